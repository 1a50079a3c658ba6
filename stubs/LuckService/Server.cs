// Stand-in for the service the app calls at luck-service.example, listening on 127.0.0.1.
// Its luck answer is computed by Mobluck.GetScore from the request. Its account part stands in for a sign-in service:
// plain, with the accounts kept in memory; the mails it would send (verification, password reset) are printed instead.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Branovex.Models;
using GarlaLix.Models;
using HoroCalc202x;
using Newtonsoft.Json;
using static GarlaLix.Models.UserDataModel;

namespace LuckService
{
    public class Account
    {
        public UserLoginInfo Info;
        public bool Verified;
        public string Token;
        public List<UserData> Persons = new List<UserData>();
    }

    public class Server
    {
        readonly HttpListener _listener = new HttpListener();
        public string Url { get; }
        public Dictionary<string, Account> Accounts { get; } = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        public List<string> Feedback { get; } = new List<string>();

        public Server(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(Url + "/");
        }

        public Server Start()
        {
            _listener.Start();
            Task.Run(async () =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await _listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    _ = Task.Run(() => Answer(context));
                }
            });
            return this;
        }

        public void Stop() => _listener.Close();

        void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var query = request.QueryString;
            string body = new StreamReader(request.InputStream).ReadToEnd();
            object answer;
            int status = 200;
            try
            {
                lock (Accounts)
                    answer = Route(request.HttpMethod + " " + request.Url.AbsolutePath.TrimEnd('/'), query, body);
                if (answer == null)
                    status = 404;
            }
            catch (Exception ex)
            {
                status = ex is FormatException || ex is ArgumentException || ex is JsonException ? 400 : 500;
                answer = new { error = true, message = ex.Message };
            }
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        object Route(string route, System.Collections.Specialized.NameValueCollection query, string body)
        {
            string email = query["email"];
            Accounts.TryGetValue(email ?? "", out Account account);
            switch (route)
            {
                case "GET /mobluck/mobluck_getluck":
                    return GetLuck(query);
                case "GET /feedback":
                    if (string.IsNullOrWhiteSpace(query["text"]))
                        return new { result = false };
                    Feedback.Add(query["text"]);
                    Console.WriteLine("Feedback: " + query["text"]);
                    return new { result = true };
                case "GET /api/user/exists":
                    return new { error = false, data = account != null };
                case "GET /api/user/password":
                    return new { error = account == null, data = account != null && account.Info.Password == query["password"] };
                case "GET /api/user":
                    return account == null ? new { error = true, data = (object)null }
                        : new { error = false, data = (object)new { account.Info.Name, Email = account.Info.EmailId, account.Verified } };
                case "POST /api/user":
                    var info = JsonConvert.DeserializeObject<UserLoginInfo>(body);
                    if (string.IsNullOrWhiteSpace(info?.EmailId) || Accounts.ContainsKey(info.EmailId))
                        return new { error = true, data = false };
                    var created = new Account { Info = info, Token = Guid.NewGuid().ToString("N") };
                    Accounts[info.EmailId] = created;
                    Console.WriteLine($"Mail to {info.EmailId}: verify at {Url}/api/user/verify?email={Uri.EscapeDataString(info.EmailId)}&token={created.Token}");
                    return new { error = false, data = true };
                case "GET /api/user/verify":
                    if (account == null || account.Token != query["token"])
                        return new { error = true, data = false };
                    account.Verified = true;
                    return new { error = false, data = true };
                case "POST /api/user/forgotpassword":
                    if (account == null)
                        return new { error = true, data = false };
                    Console.WriteLine($"Mail to {account.Info.EmailId}: reset your password at {Url}/api/user/reset?email={Uri.EscapeDataString(account.Info.EmailId)}&token={account.Token}");
                    return new { error = false, data = true };
                case "POST /api/user/persons":
                    if (account == null || !account.Verified)
                        return null;
                    foreach (var person in JsonConvert.DeserializeObject<List<UserData>>(body))
                    {
                        account.Persons.RemoveAll(p => p.Name.Equals(person.Name, StringComparison.OrdinalIgnoreCase));
                        account.Persons.Add(person);
                    }
                    return account.Persons;
            }
            return null;
        }

        // The luck of the person born at dob, tob (at lat, longi, utcdiff) at the moment `time`.
        static RootObject GetLuck(System.Collections.Specialized.NameValueCollection query)
        {
            decimal lat = Coordinate(query["lat"], query["latdir"], "S");
            decimal longi = Coordinate(query["longi"], query["longdir"], "W");
            decimal utcdiff = decimal.Parse(query["utcdiff"], CultureInfo.InvariantCulture);
            var person = new Person();
            person.BirthData.SetBirthDate(Mobluck.ParseDateSpecial(query["dob"], query["tob"]));
            person.BirthData.SetLatitude(lat);
            person.BirthData.SetLongitude(longi);
            person.BirthData.GMTDiff = (double)utcdiff;
            var score = Mobluck.GetScore(Mobluck.ParseDateSpecial(query["time"]), lat, longi, utcdiff, person);
            return new RootObject { Scores = score.Item1, Luck = score.Item2, Note = score.Item3 };
        }

        static decimal Coordinate(string value, string direction, string negative)
        {
            decimal degrees = decimal.Parse(value, CultureInfo.InvariantCulture);
            return direction == negative ? -degrees : degrees;
        }

        public static void Main(string[] args)
        {
            var server = new Server(args.Length > 0 ? int.Parse(args[0]) : 5080).Start();
            Console.WriteLine("Listening on " + server.Url);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
