/*
 * Builds the dashboard's state once, in the constructor, from Main.UserData: four category cards
 * with their counts and one card per returned reason. Tapping a card opens the shipments page for
 * that card's category. The track command checks the entered AWB, asks Main for that shipment's
 * details and opens the tracking page only when the call reports success. AwbNo is the one
 * property that notifies changes; the others are fixed after construction.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MidaVel.Helpers;
using MidaVel.Shared;
using MidaVel.ViewModels.ShipmentsDetails;
using MidaVel.Views.ShipmentsDetails;
using MidaVel.Views.Tracking;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using static MidaVel.ViewModels.ShipmentsDetails.MyAddressViewModel;

namespace MidaVel.ViewModels.Dashboard
{
    /// <summary>
    /// Backs the dashboard from the logged-in user's data: a card per shipment category with its
    /// count, the returned shipments per reason, and tracking a shipment by its AWB.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class HealthCareViewModel : BaseViewModel
    {
        private string awbNo;

        public HealthCareViewModel()
        {
            // Needs Main.UserData and its shipment summary to be set already; if either is null,
            // this line throws a NullReferenceException.
            var summary = Main.UserData.ShimpmentsSummary.MainSummary;
            CardItems = new ObservableCollection<CategoryItem>
            {
                new CategoryItem("All Shipments", summary.AllShipments, "AllShipments.png", "Blue", ShipmentTypes.AllShipments),
                new CategoryItem("Delivered", summary.Delivered, "Delivered.png", "Green", ShipmentTypes.Delivered),
                new CategoryItem("Returned", summary.Returned, "Returned.png", "Red", ShipmentTypes.Returned),
                new CategoryItem("Processing", summary.Processing, "Processing.png", "Orange", ShipmentTypes.Processing)
            };
            // One card per reason, in the order the summary lists them. Example: a reason with
            // Count 3 when summary.Returned is 10 gets the subheading "3 of 10".
            ListItems = new ObservableCollection<ReasonItem>(Main.UserData.ShimpmentsSummary.ReturnedReasons
                .Select(reason => new ReasonItem
                {
                    ImageSource = "Returned.png",
                    MainHeading = reason.Reason,
                    SubHeading = reason.Count + " of " + summary.Returned,
                    Subject = reason.Count + " returned shipments gave this reason",
                    Gradient1 = StaticResources.GetResource<Color>("PrimaryLight"),
                    Gradient2 = StaticResources.GetResource<Color>("Gray-White")
                }));
            CategorySelectedCommand = new Command(CategorySelected);
            TrackClickedCommand = new Command(TrackClicked);
        }

        public string WelcomeUsername => "Welcome " + Main.UserData.UserInfo.Name;

        /// <summary>
        /// Built anew on each read by appending the user's image file name to App.BaseImageUrl.
        /// </summary>
        public Uri ProfileImage => new Uri(App.BaseImageUrl + Main.UserData.UserInfo.ProfileImage);

        public ObservableCollection<CategoryItem> CardItems { get; }

        public ObservableCollection<ReasonItem> ListItems { get; }

        public string AwbNo
        {
            get
            {
                return awbNo;
            }
            set
            {
                awbNo = value;
                NotifyPropertyChanged("AwbNo");
            }
        }

        public Command CategorySelectedCommand { get; }

        public Command TrackClickedCommand { get; }

        /// <summary>
        /// The command parameter must be a CategoryItem, as the card items are; anything else
        /// throws an invalid cast. The page opened is given that card's ShipmentType.
        /// </summary>
        private async void CategorySelected(object item)
        {
            await Application.Current.MainPage.Navigation.PushModalAsync(new MyAddressPage(((CategoryItem)item).ShipmentType));
        }

        /// <summary>
        /// Blank or whitespace input only shows an alert. Otherwise the AWB is trimmed for the
        /// lookup, but the failure alert quotes the text as entered. The tracking page is pushed
        /// without arguments.
        /// </summary>
        private async void TrackClicked(object obj)
        {
            if (string.IsNullOrWhiteSpace(AwbNo))
                await Application.Current.MainPage.DisplayAlert("Track", "Enter an AWB number", "OK");
            else if (await Main.GetShipmentDetailsAPI(AwbNo.Trim()))
                await Application.Current.MainPage.Navigation.PushModalAsync(new ProductDeliveryTrackingPage());
            else
                await Application.Current.MainPage.DisplayAlert("Track", "No shipment has AWB " + AwbNo, "OK");
        }
    }

    /// <summary>
    /// One category card: its title, shipment count, icon and colour.
    /// </summary>
    public class CategoryItem
    {
        /// <summary>
        /// The count is turned into text once. The colour key is looked up in the application
        /// resources now, and a missing key gives default(Color).
        /// </summary>
        public CategoryItem(string title, int count, string icon, string colorKey, ShipmentTypes shipmentType)
        {
            LocalizedTitle = title;
            ItemCountInformation = count.ToString();
            Icon = icon;
            BackgroundColor = StaticResources.GetResource<Color>(colorKey);
            ShipmentType = shipmentType;
        }

        public string LocalizedTitle { get; }
        public string ItemCountInformation { get; }
        public string Icon { get; }
        public Color BackgroundColor { get; }
        public ShipmentTypes ShipmentType { get; }
    }

    /// <summary>
    /// One returned-reason card.
    /// </summary>
    public class ReasonItem
    {
        public string ImageSource { get; set; }
        public string MainHeading { get; set; }
        public string SubHeading { get; set; }
        public string Subject { get; set; }
        public Color Gradient1 { get; set; }
        public Color Gradient2 { get; set; }
    }
}
