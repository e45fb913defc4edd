/*
 * Central static gateway for the app's data: it opens a local SQLite database, restores the last
 * saved session and user info from it, and wraps JSON calls to a remote HTTP API.
 * InitializeSettings must run first, since it creates UserData and DB. BaseUrl must be set before
 * any API method, because each endpoint URL is built by appending a path to it. Each API method
 * goes through CallAPI, which returns the body text only on HTTP 200, and then parses that text
 * with Json.NET; login also rewrites the local tables, while shipment details and free info are
 * kept in static properties. The public methods report failures through false or null results, or
 * ignore them, rather than throwing.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MidaVel.Models;
using SQLite;
using System.IO;
using System.Net.Http;
using System.Net;

namespace MidaVel.Shared
{
    /// <summary>
    /// All state is static, so every caller shares one session, one database connection and the
    /// last fetched shipment details and free info.
    /// </summary>
    public static class Main
    {
        /// <summary>
        /// Shipment Info
        /// </summary>
        public static ShipmentInfo ShipmentInfo { get; set; }
        /// <summary>
        /// Free Info
        /// </summary>
        public static FreeInfo FreeInfo { get; set; }
        /// <summary>
        /// User Data
        /// </summary>
        public static UserData UserData { get; set; }
        /// <summary>
        /// Base Url
        /// </summary>
        public static string BaseUrl { get; set; }
        /// <summary>
        /// DB
        /// </summary>
        public static SQLiteConnection DB { get; set; }
        /// <summary>
        /// Selects which HttpClient call CallAPI makes; only POST and PUT send the serialized body.
        /// </summary>
        private enum MethodTypes { GET, POST, PUT, DELETE };


        /// <summary>
        /// Call API
        /// </summary>
        private static async Task<object> CallAPI(string url, object contents, MethodTypes method)
        {
            // Any exception, such as a network failure or a null UserData at the session check,
            // propagates to the caller; every public caller here catches it and returns false or
            // null.
            try
            {
                // The body is serialized even for GET and DELETE, where it is ignored; callers of
                // those pass an empty anonymous object, which Json.NET writes as {}.
                var Content = new StringContent(JsonConvert.SerializeObject(contents), Encoding.UTF8, "application/json");
                var client = new HttpClient();
                // Session is null when no row was found in the local table at startup, so requests
                // are then sent without an AccessToken header.
                if (UserData.Session != null)
                {
                    client.DefaultRequestHeaders.Add("AccessToken", UserData.Session.AccessToken);
                }
                // Starts as a 400 response so the variable is always assigned; any status other
                // than 200 ends in a null result.
                HttpResponseMessage httpResponse = new HttpResponseMessage(System.Net.HttpStatusCode.BadRequest);
                switch (method)
                {
                    case MethodTypes.GET:
                        httpResponse = await client.GetAsync(url);
                        break;
                    case MethodTypes.POST:
                        httpResponse = await client.PostAsync(url, Content);
                        break;
                    case MethodTypes.PUT:
                        httpResponse = await client.PutAsync(url, Content);
                        break;
                    case MethodTypes.DELETE:
                        httpResponse = await client.DeleteAsync(url);
                        break;
                }
                // Only exactly 200 counts as success: a 201 or 204 reply also returns null, which
                // callers treat the same as a failure.
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await httpResponse.Content.ReadAsStringAsync();
                }
                else
                    return null;


            }
            catch (Exception ex)
            {
                throw ex;
            }

        }



        /// <summary>
        /// Create Tables In Local DB
        /// </summary>
        public static void CreateLocalDB()
        {
            // Each table has its own try block so a failure creating one does not stop the rest
            // from being created; errors are discarded.
            try
            {
                Main.DB.CreateTable<Session>();
            }
            catch (System.Exception ex)
            {
            }
            try
            {
                Main.DB.CreateTable<UserInfo>();
            }
            catch (System.Exception ex)
            {
            }
            try
            {
                Main.DB.CreateTable<MainSummary>();
            }
            catch (Exception ex)
            {
            }
            try
            {
                Main.DB.CreateTable<ReturnedReason>();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Initialize Settings
        /// </summary>
        /// <returns>Return True if function success, return false if function failed</returns>
        public static bool InitializeSettings()
        {
            // Opens DispatchClient.db in the application data folder, passing true as the second
            // argument so sqlite-net stores DateTime values as ticks. Returns false only if
            // creating UserData, opening the connection or another step outside the inner try
            // blocks throws; failures reading the saved rows are ignored and still give true.
            try
            {
                //Initialize user data
                UserData = new UserData();
                //Initialize DB
                DB = new SQLiteConnection(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DispatchClient.db"), true);
                //Create local DB tables
                CreateLocalDB();
                try
                {
                    // FirstOrDefault yields null on an empty table, which leaves the app logged
                    // out; LoginAPI keeps at most one row in this table.
                    UserData.Session = DB.Table<Session>().FirstOrDefault();
                }
                catch (System.Exception ex)
                {
                }
                try
                {
                    UserData.UserInfo = DB.Table<UserInfo>().FirstOrDefault();
                }
                catch (System.Exception ex)
                {
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Log In API
        /// </summary>
        /// <returns>Return True if function success, return false if function failed</returns>
        public static async Task<bool> LoginAPI(string username, string password)
        {

            // Paths are appended directly, so BaseUrl must end with a separator for the URL to be
            // well formed.
            string url = BaseUrl + "ClientUsers/V3/Login";
            try
            {
                var credentials = new { username = username, password = password };
                // A null response means a non-200 status and returns false without touching
                // UserData or the database.
                object response = await Main.CallAPI(url, credentials, MethodTypes.POST);
                if (response == null)
                    return false;
                // Replaces the whole UserData object with the server's reply, so any previously
                // loaded session is dropped.
                UserData = JsonConvert.DeserializeObject<UserData>(response.ToString());
                if (UserData != null)
                {
                    // If the reply has no Session, this throws and the catch below reports false
                    // before anything is written to the database.
                    UserData.Session.Username = username;
                    UserData.Session.Password = password;
                    // Each table is cleared before inserting so it holds only the latest login's
                    // rows, which InitializeSettings reads back with FirstOrDefault on the next
                    // start.
                    Main.DB.DeleteAll<Session>();
                    Main.DB.Insert(UserData.Session);

                    Main.DB.DeleteAll<UserInfo>();
                    Main.DB.Insert(UserData.UserInfo);

                    Main.DB.DeleteAll<MainSummary>();
                    Main.DB.Insert(UserData.ShimpmentsSummary.MainSummary);

                    Main.DB.DeleteAll<ReturnedReason>();
                    // InsertAll writes the whole list of returned reasons in one call.
                    Main.DB.InsertAll(UserData.ShimpmentsSummary.ReturnedReasons);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Get Shipment Details API
        /// </summary>
        /// <returns>Return True if function success, return false if function failed</returns>
        public static async Task<bool> GetShipmentDetailsAPI(string AWB)
        {
            // The AWB is added as the last path segment exactly as given.
            string url = BaseUrl + "ClientUsers/V3/GetShipmentDetails/" + AWB;
            try
            {
                var credentials = new { };
                object response = await Main.CallAPI(url, credentials, MethodTypes.GET);
                if (response == null)
                    return false;
                // The parsed result is kept in the static ShipmentInfo for other code to read; the
                // return value only signals whether it was set.
                ShipmentInfo = JsonConvert.DeserializeObject<ShipmentInfo>(response.ToString());
                if (ShipmentInfo != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Get All Shipments API
        /// </summary>
        /// <returns>Return shipment infos if success, return null if function failed</returns>
        public static async Task<ShipmentInfos> GetShipmentsAll(ShipmentInquiry shipmentInquiry)
        {

            // Posts the inquiry as the JSON body and returns the parsed list directly instead of
            // storing it; GetShipmentsDelivered, GetShipmentsReturned and GetShipmentsProcessing
            // follow the same steps with other endpoints.
            string url = BaseUrl + "ClientUsers/V3/GetShipmentsAll";
            try
            {
                object response = await Main.CallAPI(url, shipmentInquiry, MethodTypes.POST);
                if (response == null)
                    return null;
                ShipmentInfos shipmentInfos = JsonConvert.DeserializeObject<ShipmentInfos>(response.ToString());
                if (UserData != null)
                {
                    return shipmentInfos;
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Get Delivered Shipments API
        /// </summary>
        /// <returns>Return shipment infos if success, return null if function failed</returns>
        public static async Task<ShipmentInfos> GetShipmentsDelivered(ShipmentInquiry shipmentInquiry)
        {

            // Same flow as GetShipmentsAll, differing only in the endpoint path.
            string url = BaseUrl + "ClientUsers/V3/GetShipmentsDelivered";
            try
            {
                object response = await Main.CallAPI(url, shipmentInquiry, MethodTypes.POST);
                if (response == null)
                    return null;
                ShipmentInfos shipmentInfos = JsonConvert.DeserializeObject<ShipmentInfos>(response.ToString());
                if (UserData != null)
                {
                    return shipmentInfos;
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Get Returned Shipments API
        /// </summary>
        /// <returns>Return shipment infos if success, return null if function failed</returns>
        public static async Task<ShipmentInfos> GetShipmentsReturned(ShipmentInquiry shipmentInquiry)
        {

            string url = BaseUrl + "ClientUsers/V3/GetShipmentsReturned";
            try
            {
                object response = await Main.CallAPI(url, shipmentInquiry, MethodTypes.POST);
                if (response == null)
                    return null;
                ShipmentInfos shipmentInfos = JsonConvert.DeserializeObject<ShipmentInfos>(response.ToString());
                if (UserData != null)
                {
                    return shipmentInfos;
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Get Processing Shipments API
        /// </summary>
        /// <returns>Return shipment infos if success, return null if function failed</returns>
        public static async Task<ShipmentInfos> GetShipmentsProcessing(ShipmentInquiry shipmentInquiry)
        {

            string url = BaseUrl + "ClientUsers/V3/GetShipmentsProcessing";
            try
            {
                object response = await Main.CallAPI(url, shipmentInquiry, MethodTypes.POST);
                if (response == null)
                    return null;
                ShipmentInfos shipmentInfos = JsonConvert.DeserializeObject<ShipmentInfos>(response.ToString());
                if (UserData != null)
                {
                    return shipmentInfos;
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Get Free Info
        /// </summary>
        /// <returns>Return True if function success, return false if function failed</returns>
        public static async Task<bool> GetFreeInfo()
        {
            string url = BaseUrl + "Free/V3/GetFreeInfo";
            try
            {
                var credentials = new { };
                object response = await Main.CallAPI(url, credentials, MethodTypes.GET);
                if (response == null)
                    return false;
                // Stored in the static FreeInfo; a reply of JSON null leaves it null and gives
                // false.
                FreeInfo = JsonConvert.DeserializeObject<FreeInfo>(response.ToString());
                if (FreeInfo != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
