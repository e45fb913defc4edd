/*
 * Holds one product's delivery tracking data for a page to bind: its history entries, image, name,
 * description, shipment status and order ID. Each property keeps its value in a private field and,
 * when set, calls NotifyPropertyChanged with its own name so bound views refresh. The DataContract
 * and DataMember attributes give each property a lowercase serialization name. The image property
 * is the only one that changes its value on read.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using Xamarin.Forms.Internals;
using MidaVel.Models;

namespace MidaVel.ViewModels.Tracking
{ 
    /// <summary>
    /// Preserve(AllMembers) keeps every member through the Xamarin linker, so members used only by
    /// bindings or serialization are not stripped.
    /// </summary>
    [Preserve(AllMembers = true)] 
    [DataContract]
    public class ProductDeliveryTrackingViewModel : BaseViewModel
    {
        #region CurShipmentInfo
        /// <summary>
        /// The shipment that Main.GetShipmentDetailsAPI loaded last; the page binds its fields and
        /// tracking history.
        /// </summary>
        public ShipmentInfo CurShipmentInfo
        {
            get
            {
                return Shared.Main.ShipmentInfo;
            }
        }
        #endregion

        #region ProductDeliveryTrackings
        private ObservableCollection<History> productDeliveryTrackings;

        /// <summary>
        /// Replacing the whole collection raises a change notice; items added to or removed from it
        /// are reported by the ObservableCollection itself.
        /// </summary>
        [DataMember(Name = "productdeliverytrackings")]
        public ObservableCollection<History> ProductDeliveryTrackings
        {
            get
            {
                return productDeliveryTrackings;
            }
            set
            {
                productDeliveryTrackings = value;
                NotifyPropertyChanged("ProductDeliveryTrackings");
            }
        }
        #endregion

        #region ProductImage
        private string productImage;

        [DataMember(Name = "productimage")]
        public string ProductImage
        {
            get
            {
                // Only the relative part is stored, and reads prepend App.BaseImageUrl. A stored
                // "p1.png" reads back as the base URL followed by "p1.png", and a null field reads
                // as the base URL alone.
                return App.BaseImageUrl + productImage;
            }
            set
            {
                productImage = value;
                NotifyPropertyChanged("ProductImage");
            }
        }
        #endregion

        #region ProductName
        private string productName;

        [DataMember(Name = "productname")]
        public string ProductName
        {
            get
            {
                return productName;
            }
            set
            {
                productName = value;
                NotifyPropertyChanged("ProductName");
            }
        }
        #endregion

        #region ProductDescription
        private string description;

        [DataMember(Name = "description")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
                NotifyPropertyChanged("Description");
            }
        }
        #endregion

        #region ShipmentStatus
        private string status;

        [DataMember(Name = "status")]
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
                NotifyPropertyChanged("Status");
            }
        }

        #endregion

        #region OrderID
        private string orderId;

        [DataMember(Name = "orderid")]
        public string OrderID
        {
            get
            {
                return orderId;
            }
            set
            {
                orderId = value;
                NotifyPropertyChanged("OrderID");
            }
        }

        #endregion
    }
}
