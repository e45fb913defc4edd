/*
 * Checks the dashboard reached after logging in: its greeting and profile image, category counts,
 * tapping a category, returned reasons and the Track command. Each test logs in afresh through the
 * shared fixture. Tests read labels with Texts and fire gesture recognizers directly instead of
 * tapping the screen. Expected counts and AWBs are those the local server holds for the default
 * user.
 */
using System.Linq;
using MidaVel.ViewModels.Dashboard;
using MidaVel.ViewModels.ShipmentsDetails;
using MidaVel.Views.ShipmentsDetails;
using MidaVel.Views.Tracking;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xunit;

namespace MidaVel.Tests
{
    [Collection("App")]
    public class DashboardTests
    {
        private readonly AppFixture app;

        public DashboardTests(AppFixture app) => this.app = app;

        /// <summary>
        /// The first SfListView in tree order is taken as the category list, and
        /// ReturnedReasonsAreCountedPerReason takes the last one as the reasons list.
        /// </summary>
        private SfListView Categories(Page page) => AppFixture.Find<SfListView>(page).First();

        [Fact]
        public void TitleBarWelcomesTheUser()
        {
            var page = app.LogIn();
            Assert.Contains("Welcome Nile Traders", AppFixture.Texts(page));
            // The expected address is built from AppFixture.Url, so it follows the port the
            // fixture uses.
            Assert.Equal(AppFixture.Url + "Images/client1.png", ((HealthCareViewModel)page.BindingContext).ProfileImage.ToString());
        }

        [Fact]
        public void CategoriesShowTheUsersCounts()
        {
            var texts = AppFixture.Texts(Categories(app.LogIn()));
            // Texts keeps tree order, so this also checks each title sits before its count; 4 + 3
            // + 4 = 11 matches the all-shipments count.
            Assert.Equal(new[] { "All Shipments", "11", "Delivered", "4", "Returned", "3", "Processing", "4" }, texts);
        }

        [Fact]
        public void TappingACategoryOpensTheGridOfThatType()
        {
            // Several views are bound to the same CategoryItem; requiring a gesture recognizer
            // picks the tappable one.
            var returned = AppFixture.Find<View>(Categories(app.LogIn()))
                .First(view => view.BindingContext is CategoryItem item && item.LocalizedTitle == "Returned" && view.GestureRecognizers.Any());
            ((TapGestureRecognizer)returned.GestureRecognizers[0]).SendTapped(returned);
            // The grid opens as a modal after the tap, so the test waits before reading its
            // BindingContext.
            AppFixture.WaitFor(() => app.TopModal is MyAddressPage);
            var viewModel = (MyAddressViewModel)app.TopModal.BindingContext;
            Assert.Equal(MyAddressViewModel.ShipmentTypes.Returned, viewModel.ShipmentType);
            // Rows load asynchronously, so the test waits for any before comparing the full list.
            AppFixture.WaitFor(() => ShipmentsGridTests.GridAwbs(app.TopModal).Any());
            Assert.Equal(new[] { "100203", "100206", "100208" }, ShipmentsGridTests.GridAwbs(app.TopModal));
        }

        [Fact]
        public void ReturnedReasonsAreCountedPerReason()
        {
            var reasons = AppFixture.Find<SfListView>(app.LogIn()).Last();
            var texts = AppFixture.Texts(reasons);
            // The two spaces around the bar belong to the label; 2 of 3 and 1 of 3 add up to the
            // three returned shipments.
            Assert.Contains("Consignee refused  |  2 of 3", texts);
            Assert.Contains("Wrong address  |  1 of 3", texts);
        }

        [Fact]
        public void TrackOpensAKnownAwbAndTellsOfAnEmptyOrUnknownOne()
        {
            var viewModel = (HealthCareViewModel)app.LogIn().BindingContext;
            // The first run has an empty AwbNo, so it should only raise the "Enter an AWB number"
            // alert.
            viewModel.TrackClickedCommand.Execute(null);
            viewModel.AwbNo = "200301";
            viewModel.TrackClickedCommand.Execute(null);
            // Alerts keeps the order they were raised, so the empty-number message must come
            // first.
            AppFixture.WaitFor(() => app.Alerts.Count == 2);
            Assert.Equal(new[] { "Enter an AWB number", "No shipment has AWB 200301" }, app.Alerts.Select(alert => alert.Message));
            // Neither failed lookup may open the tracking modal.
            Assert.Empty(app.App.MainPage.Navigation.ModalStack);

            viewModel.AwbNo = "100207";
            viewModel.TrackClickedCommand.Execute(null);
            AppFixture.WaitFor(() => app.TopModal is ProductDeliveryTrackingPage);
            Assert.Contains("100207", AppFixture.Texts(app.TopModal));
        }
    }
}
