// Stand-in for the game's server, the one NetIO talks to: a plain HTTP server on 127.0.0.1 at a free
// port. Each NetIO call is a form post to <Address><call>; the answers are in the forms the game's
// callers parse (GetKey.HD and getProbability, ExchangeCode.ResultDeal). It holds a small table of gift
// codes, each good once per save (the codes used are kept in usedcodes.txt in the data folder and read
// back when it starts), the wheel's eight weights (award ids 1-8), the activity flag, and a record of
// prize reports, phone numbers and complaints. Each call prints its name and fields. Every reply's Date
// header is its date, settable (today unless set), which the game takes as the network date.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public class Server
    {
        readonly HttpListener listener = new HttpListener();
        readonly object gate = new object();
        DateTime? date;

        /// <summary>The address NetIO posts to: http://127.0.0.1:PORT/</summary>
        public string Address { get; private set; }

        /// <summary>The day the server reports (today unless set).</summary>
        public DateTime Date
        {
            get { return date ?? DateTime.Today; }
            set { date = value.Date; }
        }

        /// <summary>The activity flag (zhuanpanActivity).</summary>
        public bool Activity = true;
        /// <summary>Phone-credit prizes may be won: propablity answers "-1".</summary>
        public bool PhonePrizes = true;
        /// <summary>The wheel's weights for award ids 1-8 (the TurntableData odds in hundredths).</summary>
        public int[] Weights = { 0, 0, 0, 5, 15, 20, 20, 40 };
        /// <summary>Gift codes and their goods, "type,count|" each (1 gold, 2 diamonds, 3-6 items 1-4).</summary>
        public readonly Dictionary<string, string> Codes = new Dictionary<string, string>
        {
            { "GIFT8888", "1,8888|2,88|" },
            { "ITEMS2024", "3,2|4,2|5,2|6,2|" },
            { "NEWPLAYER1", "1,1000|2,20|3,1|4,1|5,1|6,1|" },
        };
        /// <summary>Codes already used.</summary>
        public readonly List<string> UsedCodes = new List<string>();
        /// <summary>Prize reports: award ids, in order.</summary>
        public readonly List<string> Awards = new List<string>();
        /// <summary>Phone numbers sent for phone-credit prizes: "phone,awardid".</summary>
        public readonly List<string> Phones = new List<string>();
        /// <summary>Complaints: "content|phone".</summary>
        public readonly List<string> Complaints = new List<string>();

        readonly string usedFile;

        /// <summary>Starts listening on a free loopback port; the codes used are kept in dataDir.</summary>
        public Server(string dataDir)
        {
            usedFile = Path.Combine(dataDir, "usedcodes.txt");
            if (File.Exists(usedFile)) UsedCodes.AddRange(File.ReadAllLines(usedFile));
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Address = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Address);
            listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "GameServer" }.Start();
        }

        public void Stop()
        {
            try { listener.Close(); } catch (ObjectDisposedException) { }
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(c); }
                catch (Exception) { try { c.Response.Abort(); } catch (Exception) { } }
            }
        }

        void Answer(HttpListenerContext c)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            using (StreamReader r = new StreamReader(c.Request.InputStream, Encoding.UTF8))
                foreach (string pair in r.ReadToEnd().Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0) form[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1));
                }
            string call = c.Request.Url.AbsolutePath.Trim('/');
            Console.WriteLine("[server] " + call + "(" + string.Join(", ", form.Values) + ")");
            string body;
            lock (gate) body = Reply(call, form);
            c.Response.Headers["Date"] = (Date + DateTime.Now.TimeOfDay).ToUniversalTime().ToString("r", CultureInfo.InvariantCulture);
            if (body == null)
            {
                c.Response.StatusCode = 404;
                body = "";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            c.Response.ContentType = "text/plain; charset=utf-8";
            c.Response.ContentLength64 = bytes.Length;
            c.Response.OutputStream.Write(bytes, 0, bytes.Length);
            c.Response.Close();
        }

        static string Field(Dictionary<string, string> form, string name)
        {
            string v;
            return form.TryGetValue(name, out v) ? v : "";
        }

        string Reply(string call, Dictionary<string, string> form)
        {
            switch (call)
            {
                case "zhuanpanActivity":
                    return "{\"activity\":" + (Activity ? "true" : "false") + "}";
                case "propablity":
                    return "{\"phone\":\"" + (PhonePrizes ? "-1" : "0") + "\",\"Probability\":[" + string.Join(",", Weights) + "]}";
                case "exchange":
                    string code = Field(form, "str"), goods;
                    if (Codes.TryGetValue(code, out goods) && !UsedCodes.Contains(code))
                    {
                        UsedCodes.Add(code);
                        File.AppendAllText(usedFile, code + "\n");
                        return "{\"result\":\"1\",\"code\":\"" + goods + "\"}";
                    }
                    return "{\"result\":\"0\",\"code\":\"\"}";
                case "award":
                    Awards.Add(Field(form, "awardid"));
                    return "{\"result\":\"1\"}";
                case "phone":
                    Phones.Add(Field(form, "phone") + "," + Field(form, "awardid"));
                    return "{\"result\":\"1\"}";
                case "tousu":
                    Complaints.Add(Field(form, "content") + "|" + Field(form, "phone"));
                    return "{\"result\":\"1\"}";
            }
            return null;
        }
    }
}
