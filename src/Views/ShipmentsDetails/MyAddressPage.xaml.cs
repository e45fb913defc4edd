/*
 * Shows shipments in a data grid filtered by the view model and lets the user swipe a row to track
 * it. A swipe stores the row's shipment and index, and the track and complaint buttons act only
 * while both are set, then close the swipe and clear them.
 */
using System;
using MidaVel.Models;
using MidaVel.Shared;
using MidaVel.ViewModels.ShipmentsDetails;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.SfDataGrid.XForms.DataPager;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MidaVel.Views.Tracking;
using SwipeEndedEventArgs = Syncfusion.SfDataGrid.XForms.SwipeEndedEventArgs;

namespace MidaVel.Views.ShipmentsDetails
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAddressPage : ContentPage
    {
        private MyAddressViewModel viewModel;
        /// <summary>
        /// Set by a swipe and cleared by either button; a null shipment or an index of zero means
        /// no row is swiped.
        /// </summary>
        private ShipmentInfo SwipedShipment;
        private int SwipedRowIndex;
        public MyAddressPage(MyAddressViewModel.ShipmentTypes shipmentType)
        {
            viewModel = new MyAddressViewModel
            {
                filterTextChanged = new MyAddressViewModel.FilterChanged(OnFilterChanged),
                ShipmentType = shipmentType
            };

            // Set before InitializeComponent so the XAML bindings resolve against this view model
            // as the page loads.
            BindingContext = viewModel;
            InitializeComponent();
        }

        void OnFilterChanged()
        {
            // Skipped while the grid has no view; each later change reapplies the predicate and
            // refreshes.
            if (dataGrid.View != null)
            {
                dataGrid.View.Filter = viewModel.FilerRecords;
                dataGrid.View.RefreshFilter();
            }
        }

        void dataGrid_SwipeEnded(object sender, SwipeEndedEventArgs e)
        {
            SwipedShipment = (ShipmentInfo)e.RowData;
            SwipedRowIndex = e.RowIndex;
        }

        async void BtnTrack_Clicked(System.Object sender, System.EventArgs e)
        {
            if (SwipedShipment != null && SwipedRowIndex > 0)
            {
                // Only a true result opens the tracking page, but the swipe is closed and cleared
                // either way.
                bool Loaded = await Main.GetShipmentDetailsAPI(SwipedShipment.AWB);
                if (Loaded)
                    Application.Current.MainPage.Navigation.PushModalAsync(new ProductDeliveryTrackingPage());
                dataGrid.ResetSwipeOffset();
                SwipedShipment = null;
                SwipedRowIndex = 0;
            }
        }

        void BtnComplaint_Clicked(System.Object sender, System.EventArgs e)
        {
            if (SwipedShipment != null && SwipedRowIndex > 0)
            {
                dataGrid.ResetSwipeOffset();
                SwipedShipment = null;
                SwipedRowIndex = 0;
            }
        }
    }
}
