// Stand-in for the app's REST API server, which is not here: a small local replacement that
// answers the calls in src/Shared/Main.cs from data.json, computing each answer per request.
// It listens on MIDAVEL_API_URL (default http://localhost:5080/, where the app points by default).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;

namespace ApiServer
{
    public class Data
    {
        public List<Client> Clients { get; set; }
        public FreeInfo FreeInfo { get; set; }
    }

    public class Client
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public UserInfo UserInfo { get; set; }
        public List<Shipment> Shipments { get; set; }
    }

    public class UserInfo
    {
        public string Name { get; set; }
        public string ProfileImage { get; set; }
    }

    public class Shipment
    {
        public string AWB { get; set; }
        public DateTime Date { get; set; }
        /// <summary>5 is delivered, 8 returned; any other status is still processing.</summary>
        public int Status { get; set; }
        public string StatusName { get; set; }
        public string ReturnReason { get; set; }
        public string ConsigneeName { get; set; }
        public string ToAddress { get; set; }
        public string ToCity { get; set; }
        public string Telephone { get; set; }
        public string Mobile { get; set; }
        public bool IsPaid { get; set; }
        public List<History> Tracking { get; set; }
    }

    public class History
    {
        public string StepStatus { get; set; }
        public string StatusName { get; set; }
        public string AuditDate { get; set; }
        public string TitleStatus { get; set; }
        public string Recipient { get; set; }
        public string RecipientName { get; set; }
    }

    public class FreeInfo
    {
        public List<Branch> Branches { get; set; }
        public string AboutUs { get; set; }
    }

    public class Branch
    {
        public string Header { get; set; }
        public string BranchAddress { get; set; }
        public string EmailId { get; set; }
        public string PhoneNumber { get; set; }
        public string PinImage { get; set; }
    }

    public class Credentials
    {
        public string username { get; set; }
        public string password { get; set; }
    }

    public class ShipmentInquiry
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }

    public static class Program
    {
        private const int Delivered = 5, Returned = 8;
        private static Data data;
        private static readonly ConcurrentDictionary<string, Client> sessions = new ConcurrentDictionary<string, Client>();

        public static void Main()
        {
            data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
            string prefix = Environment.GetEnvironmentVariable("MIDAVEL_API_URL") ?? "http://localhost:5080/";
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("API stand-in listening on " + prefix);
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 400;
                }
                context.Response.Close();
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath.Trim('/');
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();

            if (path == "Free/V3/GetFreeInfo" && request.HttpMethod == "GET")
            {
                Send(context, 200, data.FreeInfo);
                return;
            }
            if (path == "ClientUsers/V3/Login" && request.HttpMethod == "POST")
            {
                var credentials = JsonSerializer.Deserialize<Credentials>(body);
                var user = data.Clients.FirstOrDefault(c => c.Username == credentials.username && c.Password == credentials.password);
                if (user == null)
                {
                    Send(context, 401, null);
                    return;
                }
                string token = Guid.NewGuid().ToString("N");
                sessions[token] = user;
                Send(context, 200, new
                {
                    Session = new { AccessToken = token },
                    user.UserInfo,
                    ShimpmentsSummary = new
                    {
                        MainSummary = new
                        {
                            AllShipments = user.Shipments.Count,
                            Delivered = user.Shipments.Count(s => s.Status == Delivered),
                            Returned = user.Shipments.Count(s => s.Status == Returned),
                            Processing = user.Shipments.Count(s => s.Status != Delivered && s.Status != Returned)
                        },
                        ReturnedReasons = user.Shipments.Where(s => s.Status == Returned)
                            .GroupBy(s => s.ReturnReason)
                            .Select(g => new { Reason = g.Key, Count = g.Count() })
                    }
                });
                return;
            }
            if (!path.StartsWith("ClientUsers/V3/"))
            {
                Send(context, 404, null);
                return;
            }

            string accessToken = request.Headers["AccessToken"];
            if (accessToken == null || !sessions.TryGetValue(accessToken, out Client client))
            {
                Send(context, 401, null);
                return;
            }
            string call = path.Substring("ClientUsers/V3/".Length);
            if (call.StartsWith("GetShipmentDetails/") && request.HttpMethod == "GET")
            {
                string awb = Uri.UnescapeDataString(call.Substring("GetShipmentDetails/".Length));
                var shipment = client.Shipments.FirstOrDefault(s => s.AWB == awb);
                Send(context, shipment == null ? 404 : 200, shipment);
                return;
            }
            Func<Shipment, bool> category = call switch
            {
                "GetShipmentsAll" => s => true,
                "GetShipmentsDelivered" => s => s.Status == Delivered,
                "GetShipmentsReturned" => s => s.Status == Returned,
                "GetShipmentsProcessing" => s => s.Status != Delivered && s.Status != Returned,
                _ => null
            };
            if (category == null || request.HttpMethod != "POST")
            {
                Send(context, 404, null);
                return;
            }
            var inquiry = JsonSerializer.Deserialize<ShipmentInquiry>(body);
            Send(context, 200, new
            {
                Shipments = client.Shipments.Where(s => category(s) && s.Date >= inquiry.FromDate && s.Date <= inquiry.ToDate)
            });
        }

        private static void Send(HttpListenerContext context, int status, object value)
        {
            context.Response.StatusCode = status;
            if (value == null)
                return;
            byte[] bytes = JsonSerializer.SerializeToUtf8Bytes(value);
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
