// Stand-in for the check-in server: answers the app's log action from the MCodes, staff PINs and
// clients in data.json, on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace CheckInServer
{
    public class Server : IDisposable
    {
        public const string LogActionPath = "/garritor/WRTALog_logaction.aspx";

        readonly HttpListener _listener = new HttpListener();
        readonly Data _data;
        readonly List<string> _requests = new List<string>();

        public class Data
        {
            public HashSet<string> MCodes { get; set; }
            public HashSet<string> StaffPins { get; set; }
            public HashSet<string> ClientIds { get; set; }
            public HashSet<string> Telephones { get; set; }
        }

        Server(int port, Data data)
        {
            _data = data;
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public static Server Start(int port)
        {
            var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
            var server = new Server(port, data);
            server._listener.Start();
            Task.Run(server.ListenAsync);
            return server;
        }

        /// <summary>
        /// The query of every log action received, oldest first.
        /// </summary>
        public List<string> Requests
        {
            get { lock (_requests) return new List<string>(_requests); }
        }

        async Task ListenAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }

                using (var response = context.Response)
                {
                    if (context.Request.Url.AbsolutePath != LogActionPath)
                    {
                        response.StatusCode = (int)HttpStatusCode.NotFound;
                        continue;
                    }

                    lock (_requests) _requests.Add(context.Request.Url.Query);
                    var body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(Answer(context.Request.QueryString)));
                    response.ContentType = "application/json";
                    response.OutputStream.Write(body, 0, body.Length);
                }
            }
        }

        /// <summary>
        /// 1000 accepted, 9100 unknown MCode, 9200 wrong staff PIN, 1100 unknown client ID or
        /// telephone number, 9999 a request that can't be read.
        /// </summary>
        string Answer(System.Collections.Specialized.NameValueCollection query)
        {
            var action = query["action"];
            var clientId = query["cld"];
            var telephone = query["cli"];
            if ((action != "checkin" && action != "checkout")
                || !DateTime.TryParseExact(query["cdate"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _)
                || !DateTime.TryParseExact(query["ctime"], "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out _)
                || (query["method"] != "M" && query["method"] != "A")
                || (clientId == null) == (telephone == null))
                return "9999";
            if (!_data.MCodes.Contains(query["mcode"] ?? string.Empty))
                return "9100";
            if (!_data.StaffPins.Contains(query["pin"] ?? string.Empty))
                return "9200";
            if (clientId != null ? !_data.ClientIds.Contains(clientId) : !_data.Telephones.Contains(telephone))
                return "1100";

            Console.WriteLine($"{query["cdate"]} {query["ctime"]} {action} staff {query["pin"]} {(clientId != null ? "client " + clientId : "telephone " + telephone)} method {query["method"]}");
            return "1000";
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
