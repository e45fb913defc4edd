/*
 * Checks the shipments grid page and the tracking page it leads to. OpenGrid logs in, pushes a
 * MyAddressPage of the given type as a modal and waits until rows appear. GridAwbs reads which
 * shipments the grid's cells are bound to. The tests cover paging and search, the processing
 * subset, swipe-to-track, and the tracking page's fields and step statuses.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MidaVel.Models;
using MidaVel.Shared;
using MidaVel.ViewModels.ShipmentsDetails;
using MidaVel.Views.ShipmentsDetails;
using MidaVel.Views.Tracking;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.SfDataGrid.XForms.DataPager;
using Syncfusion.XForms.ProgressBar;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xunit;

namespace MidaVel.Tests
{
    [Collection("App")]
    public class ShipmentsGridTests
    {
        private readonly AppFixture app;

        public ShipmentsGridTests(AppFixture app) => this.app = app;

        /// <summary>The AWB of each row that the page's grid shows.</summary>
        public static List<string> GridAwbs(Page page) =>
            AppFixture.Find<View>(page.FindByName<SfDataGrid>("dataGrid")).Select(view => view.BindingContext)
                .OfType<ShipmentInfo>().Select(shipment => shipment.AWB).Distinct().ToList();

        private MyAddressPage OpenGrid(MyAddressViewModel.ShipmentTypes type)
        {
            app.LogIn();
            var page = new MyAddressPage(type);
            // The push is not awaited; the wait below covers it.
            app.App.MainPage.Navigation.PushModalAsync(page);
            AppFixture.WaitFor(() => GridAwbs(page).Any());
            return page;
        }

        [Fact]
        public void GridShowsTheTypeTenAPageFilteredBySearchText()
        {
            var page = OpenGrid(MyAddressViewModel.ShipmentTypes.AllShipments);
            // A page holds ten rows: "00" padding on 1 to 10 gives 100201 through 100210, and page
            // index 1 holds only the eleventh.
            Assert.Equal(Enumerable.Range(1, 10).Select(n => "1002" + n.ToString("00")), GridAwbs(page));

            page.FindByName<SfDataPager>("dataPager").MoveToPage(1);
            Assert.Equal(new[] { "100211" }, GridAwbs(page));

            // Going back to page index 0 puts the filtered rows on the page being read.
            page.FindByName<SfDataPager>("dataPager").MoveToPage(0);
            // The filtered rows are checked with no wait, so setting the search text filters the
            // grid at once.
            page.FindByName<SearchBar>("filterText").Text = "cairo";
            Assert.Equal(new[] { "100201", "100206", "100210" }, GridAwbs(page));

            ((MyAddressViewModel)page.BindingContext).BackCommand.Execute(null);
            // BackCommand closes the grid's modal, leaving the stack empty.
            Assert.Empty(app.App.MainPage.Navigation.ModalStack);
        }

        [Fact]
        public void ProcessingGridHoldsNeitherDeliveredNorReturned()
        {
            // Of the eleven shipments, these four are neither delivered nor returned, matching the
            // dashboard's processing count.
            Assert.Equal(new[] { "100204", "100207", "100210", "100211" }, GridAwbs(OpenGrid(MyAddressViewModel.ShipmentTypes.Processing)));
        }

        [Fact]
        public void SwipedRowsTrackButtonOpensItsTracking()
        {
            var page = OpenGrid(MyAddressViewModel.ShipmentTypes.Delivered);
            // Several cells are bound to the shipment; the one with a gesture recognizer is the
            // swipeable one.
            var cell = AppFixture.Find<View>(page.FindByName<SfDataGrid>("dataGrid"))
                .First(view => view.BindingContext is ShipmentInfo shipment && shipment.AWB == "100205" && view.GestureRecognizers.Any());
            ((SwipeGestureRecognizer)cell.GestureRecognizers[0]).SendSwiped(cell, SwipeDirection.Right);
            var track = AppFixture.Find<SfButton>(page).Single(button => AppFixture.Texts(button).Contains("Track"));
            ((TapGestureRecognizer)track.GestureRecognizers[0]).SendTapped(track);
            AppFixture.WaitFor(() => app.TopModal is ProductDeliveryTrackingPage);
            // The track action leaves the chosen shipment in the static Main.ShipmentInfo, which
            // the tracking page shows.
            Assert.Equal("100205", Main.ShipmentInfo.AWB);
        }

        [Fact]
        public async Task TrackingPageShowsTheShipmentAndOneStepPerHistoryEntry()
        {
            app.LogIn();
            // Details are loaded into Main's shared state before the page is created, so the new
            // page shows them.
            Assert.True(await Main.GetShipmentDetailsAPI("100204"));
            var page = new ProductDeliveryTrackingPage();
            var texts = AppFixture.Texts(page);
            foreach (var field in new[] { "100204", "Sara Hany", "30 Canal Street", "062345678", "01001234504", "Picked up" })
                Assert.Contains(texts, text => text.Contains(field));
            var steps = AppFixture.Find<StepView>(page).ToList();
            // One StepView per history entry, with statuses in entry order.
            Assert.Equal(new[] { StepStatus.Completed, StepStatus.InProgress, StepStatus.NotStarted }, steps.Select(step => step.Status));
        }
    }
}
