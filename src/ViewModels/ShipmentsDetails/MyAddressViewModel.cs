/*
 * Loads the customer's shipments for one status category and decides, record by record, which of
 * them pass the user's text filter. Reading Shipments starts an unawaited fetch through
 * Shared.Main and returns the field as it stands. When the fetch completes, it stores the list,
 * sets StatusMsg to "Done" and raises a change for Shipments, so a bound view reads again.
 * FilerRecords is the per-record predicate. It uses FilterText, SelectedColumn and
 * SelectedCondition, and hands off to a string or numeric comparison.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using System.Collections.Generic;
using MidaVel.Shared;

using Xamarin.Forms;
using MidaVel.Models;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Net.Http.Headers;
using MidaVel.Helpers;
using System.Reflection;

namespace MidaVel.ViewModels.ShipmentsDetails

{
    [Preserve(AllMembers = true)]
    public class MyAddressViewModel : BaseViewModel
    {
        internal delegate void FilterChanged();

        /// <summary>
        /// FilterText's setter calls this through OnFilterTextChanged; while nothing has assigned
        /// it, no notice is raised.
        /// </summary>
        internal MyAddressViewModel.FilterChanged filterTextChanged;

        public List<ShipmentInfo> Shipments
        {
            set { }

            // While StatusMsg is not "Done", each read starts a fetch without awaiting it. The
            // first read therefore returns the field before data arrives, and the value passed to
            // the setter is discarded.
            get
            {
               
                    GetShipmentDetailsAsync();
                   
                return shipments;
            }
           
            
          }


        private List<ShipmentInfo> shipments;

        /********** ctor*********************/

        public MyAddressViewModel()
        {
            BackCommand = new Command(BackButtonClicked);
        }
        void BackButtonClicked(object obj)
        {

            try
            {
                Application.Current.MainPage.Navigation.PopModalAsync();
            }
            catch (Exception ex)
            { }
        }

        public Command BackCommand { get; set; }

        private async Task GetShipmentDetailsAsync()
        {
            // StatusMsg doubles as the loaded flag. After one success no further fetch runs; after
            // a failure it holds the exception message, so the next read of Shipments tries again.
            if (StatusMsg == "Done")
                return;
            try
            {
                ShipmentInquiry param = new ShipmentInquiry


                {
                    FromDate = Convert.ToDateTime("2020-01-01"),
                    ToDate = DateTime.Now.Date
                };


               
                StatusMsg = "Getting data... please wait :-)";
                ShipmentInfos result;

                // ShipmentType must be set before the first read of Shipments. Any value other
                // than AllShipments, Delivered or Returned uses the processing query. An unset
                // field holds 0, which is none of the named members, so it also gets processing
                // shipments.
                if (shipmentType == ShipmentTypes.AllShipments)
                {
                        result = await Shared.Main.GetShipmentsAll(param);
                   
                }
                else if (shipmentType == ShipmentTypes.Delivered)
                    result = await Shared.Main.GetShipmentsDelivered(param);
                else if (shipmentType == ShipmentTypes.Returned)
                    result = await Shared.Main.GetShipmentsReturned(param);
                else
                    result = await Shared.Main.GetShipmentsProcessing(param);

                shipments = result.Shipments;

                // The flag is set before the notice, so the read that the notice triggers returns
                // at once without starting another fetch.
                StatusMsg = "Done";
                NotifyPropertyChanged("Shipments");
            }

            catch (Exception ex)
            {
                StatusMsg = ex.Message;
            }
        }

        private string filterText = "";
        public string FilterText
        {
            get
            {
                return filterText;
            }
            set
            {
                filterText = value;
                this.OnFilterTextChanged();
            }
        }

        private string selectedCondition = "Equals";
        public string SelectedCondition
        {
            get
            {
                return selectedCondition;
            }
            set
            {
                // Neither SelectedCondition nor SelectedColumn raises anything when set, so a new
                // choice takes effect only when records are filtered again.
                selectedCondition = value;
            }
        }

        private string selectedColumn = "All Columns";
        public string SelectedColumn
        {
            get
            {
                return selectedColumn;
            }
            set
            {
                selectedColumn = value;
            }
        }
        public string StatusMsg { get; set; }

        ShipmentTypes shipmentType;

        public ShipmentTypes ShipmentType
        {
            get
            {
                return shipmentType;
            }
            set
            {
                shipmentType = value;
            }
        }

        public enum ShipmentTypes
        {
            AllShipments = -2,
            Delivered = 5,
            Returned = 8,
            Processing = -1
        }

        private void OnFilterTextChanged()
        {
            if (null != filterTextChanged)
            {
                this.filterTextChanged();
            }
        }

        /// <summary>
        /// option must name a public ShipmentInfo property. Its value and the filter text are both
        /// lowercased, so the value "Cairo" with text "cairo" passes Equals and fails NotEquals.
        /// </summary>
        private bool MakeStringFilter(ShipmentInfo o, string option, string condition)
        {

            var value2 = o.GetType().GetProperty(option).GetValue(o, null);
            value2 = Convert.ToString(value2).ToLower();
            string value1 = this.FilterText.ToLower();
            Type type = typeof(string);

            IEnumerable<MethodInfo> methodInfos = type.GetMethods();
            if (methodInfos.Count() != 0)
            {
                if (condition == "Contains")
                {
                    return (bool)methodInfos.Where(method => method.Name == condition).FirstOrDefault().Invoke(value2, new string[] { value1 });
                }
                else
                {
                    // Equal strings give true for Equals and false for NotEquals; unequal strings
                    // give true only for NotEquals. Any other condition ends at false.
                    if (value2.ToString().Equals(value1.ToString()))
                    {
                        bool res = string.Equals(value2.ToString(), value1.ToString());

                        if (condition == "Equals")
                            return res;
                        else if (condition == "NotEquals")
                            return !res;
                    }
                    else if (condition == "NotEquals")
                        return true;
                }
            }
            return false;
        }



        private bool MakeNumericFilter(ShipmentInfo o, string option, string condition)
        {
            var value2 = o.GetType().GetProperty(option).GetValue(o, null);
            double num;

            // If the property value does not parse as a double, every condition returns false.
            if (Double.TryParse(Convert.ToString(value2), out num))
            {
                if (condition != null)
                {
                    switch (condition)
                    {
                        case "Contains":
                            return value2.ToString().Contains(this.FilterText);

                        case "Equals":
                            try
                            {
                                // Equals needs both the same text and the same number, and
                                // FilterText is not lowercased. Value 12 with text "12.0" fails,
                                // because the strings differ though the numbers match.
                                if (value2.ToString() == this.FilterText && Convert.ToDouble(value2) == Convert.ToDouble(this.FilterText))
                                {
                                    return true;
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex);
                            }

                            break;

                        case "NotEquals":
                            try
                            {
                                // NotEquals compares numbers only, so value 12 with text "12.0"
                                // does not pass. If either conversion throws, the record passes.
                                if (Convert.ToDouble(this.FilterText) != Convert.ToDouble(value2))
                                {
                                    return true;
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex);
                                return true;
                            }

                            break;
                    }
                }
            }

            return false;
        }





        public bool FilerRecords(object o)
        {
            bool result = double.TryParse(FilterText, out double rslt);
            var shipmentInfo = o as ShipmentInfo;
            // Objects that are not ShipmentInfo never pass; with empty filter text, every
            // ShipmentInfo does.
            if (shipmentInfo != null && this.FilterText.Equals(""))
            {
                return true;
            }
            else if (shipmentInfo != null)
            {
                // Numeric text leads to a numeric comparison only when a specific column is
                // chosen.
                if (result && !this.SelectedColumn.Equals("All Columns"))
                {
                    return MakeNumericFilter(shipmentInfo, this.SelectedColumn, this.SelectedCondition);
                }
                else if (this.SelectedColumn.Equals("All Columns"))
                {
                    // A case-insensitive substring search over seven fields that ignores
                    // SelectedCondition; text "12" matches any record whose AWB, phone numbers or
                    // other listed fields contain "12".
                    if (
                   ((shipmentInfo.AWB ?? "").ToLower()).Contains(FilterText.ToLower()) ||
                   ((shipmentInfo.ToAddress ?? "").ToLower()).Contains(FilterText.ToLower()) ||
                   ((shipmentInfo.ConsigneeName ?? "").ToString().ToLower()).Contains(FilterText.ToLower()) ||
                   ((shipmentInfo.Telephone ?? "").ToString().ToLower()).Contains(FilterText.ToLower()) ||
                   ((shipmentInfo.Mobile ?? "").ToString().ToLower()).Contains(FilterText.ToLower()) ||
                   ((shipmentInfo.StatusName ?? "").ToString().ToLower()).Contains(FilterText.ToLower()) ||
                    ((shipmentInfo.ToCity ?? "").ToString().ToLower()).Contains(FilterText.ToLower()))
                    {
                        return true;

                    }

                    return false;
                }
                else
                {
                    return MakeStringFilter(shipmentInfo, this.SelectedColumn, this.SelectedCondition);
                }

            }

            return false;
        }
    }
}
