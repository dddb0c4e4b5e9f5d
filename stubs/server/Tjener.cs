// The local replacement server (see README): it stands in for every host the program calls. HTTP on
// 127.0.0.1:80, HTTPS and WSS on 127.0.0.1:443 with the test certificate that stubs/setup.sh makes, routed by
// Host header and path; a host with no route gets the files under stubs/data/<host>/. Each service is a class with a
// static Registrer that adds its routes (Rute) and websocket feeds (Feed) at the start, as Leverandor does. The control endpoint on
// http://localhost:8790/ shows what reached the server and lets a test or a try push events to a feed:
//   GET  /logg                  every request, websocket connection and message, as JSON
//   GET  /lager                 the vendor service's own store (pings, messages, view log)
//   POST /nullstill             empties the log, and each service's static Nullstill resets its store
//   POST /oppdatering?versjon=V the update files list version V
//   POST /hendelse/<feed>       the body goes as one text frame to every client connected to the feed (ably, phonero, unifon)
// Arguments: the data folder (stubs/data) and the certificate (PKCS#12, password "zennelin").
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace ZenneLin.Server
{
    // Det som nådde tjeneren: én forespørsel, websocket-tilkobling eller melding
    public class Post
    {
        public DateTime Tid = DateTime.Now;
        public string Vert, Metode, Sti, Kropp, Operasjon, Skjema;
        public string[] Verdier;
        public Dictionary<string, string> Hoder;
        public int Status;
    }

    // Én forespørsel slik tjenestene ser den
    public class Foresporsel
    {
        public Post Post;
        public string Sti;
        public NameValueCollection Query;
        public WebSocketSharp.Net.HttpListenerResponse Respons;

        public void Svar(int status, string type, byte[] innhold)
        {
            Post.Status = Respons.StatusCode = status;
            Respons.ContentType = type;
            Respons.ContentLength64 = innhold.Length;
            Respons.OutputStream.Write(innhold, 0, innhold.Length);
        }

        public void Svar(int status, string type, string tekst) => Svar(status, type + "; charset=utf-8", Encoding.UTF8.GetBytes(tekst));
    }

    public static class Tjener
    {
        public static string Data;
        static readonly List<Post> logg = new List<Post>();
        static readonly List<(string vert, string sti, Action<Foresporsel> behandler)> ruter = new List<(string, string, Action<Foresporsel>)>();
        static readonly Dictionary<string, string> feeder = new Dictionary<string, string>();
        static readonly Dictionary<string, Func<WebSocketSharp.Net.HttpListenerRequest, bool>> godkjennere = new Dictionary<string, Func<WebSocketSharp.Net.HttpListenerRequest, bool>>();
        static readonly List<HttpServer> tjenere = new List<HttpServer>();

        public static void Rute(string sti, Action<Foresporsel> behandler, params string[] verter)
        {
            foreach (string vert in verter) ruter.Add((vert, sti, behandler));
        }

        // En websocket-feed: alle stier som begynner med sti (Ably har kanalen i stien); godkjenn avviser en tilkobling
        // som ikke har gyldig sesjon (403)
        public static void Feed(string navn, string sti, Func<WebSocketSharp.Net.HttpListenerRequest, bool> godkjenn = null)
        {
            feeder[navn] = sti;
            if (godkjenn != null) godkjennere[navn] = godkjenn;
        }

        public static void Logg(Post post)
        {
            lock (logg) logg.Add(post);
        }

        static void Main(string[] args)
        {
            Data = Path.GetFullPath(args[0]);
            // Hver tjeneste (Leverandor, operatørene, CRM-ene …) har en statisk Registrer som legger til rutene sine
            foreach (Type tjeneste in typeof(Tjener).Assembly.GetTypes())
                tjeneste.GetMethod("Registrer", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null)?.Invoke(null, null);
            Feed("ably", "/channels/");

            Start(new HttpServer(IPAddress.Loopback, 80, false));
            var https = new HttpServer(IPAddress.Loopback, 443, true);
            https.SslConfiguration.ServerCertificate = new X509Certificate2(args[1], "zennelin");
            https.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;
            Start(https);

            var kontroll = new HttpServer(IPAddress.Loopback, 8790, false);
            kontroll.OnGet += Kontroll;
            kontroll.OnPost += Kontroll;
            kontroll.Start();
            Console.WriteLine("ZenneLin.Server svarer");
            Thread.Sleep(Timeout.Infinite);
        }

        static void Start(HttpServer tjener)
        {
            tjener.OnGet += Behandle;
            tjener.OnPost += Behandle;
            tjener.OnPut += Behandle;
            tjener.OnPatch += Behandle;
            tjener.OnDelete += Behandle;
            // websocket-sharp finner en websocket-tjeneste bare på eksakt sti; en feeds stier legges derfor til
            // når en klient ber om dem, i lytterens valg av autentisering, som kommer før oppslaget
            var lytter = (WebSocketSharp.Net.HttpListener)typeof(HttpServer).GetField("_listener", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tjener);
            lytter.AuthenticationSchemeSelector = req =>
            {
                string feed = feeder.Keys.FirstOrDefault(f => req.IsWebSocketRequest && req.Url.AbsolutePath.StartsWith(feeder[f]));
                if (feed != null && godkjennere.TryGetValue(feed, out var godkjenn) && !godkjenn(req))
                {
                    Logg(new Post { Vert = req.Url.Host, Metode = "WEBSOCKET", Sti = req.Url.PathAndQuery, Hoder = Hoder(req.Headers), Kropp = feed, Status = 403 });
                    return WebSocketSharp.Net.AuthenticationSchemes.None;
                }
                lock (tjener)
                    if (feed != null && !tjener.WebSocketServices.TryGetServiceHost(req.Url.AbsolutePath, out _))
                        tjener.AddWebSocketService<Klient>(req.Url.AbsolutePath, k => k.Feed = feed);
                return WebSocketSharp.Net.AuthenticationSchemes.Anonymous;
            };
            tjener.Start();
            tjenere.Add(tjener);
        }

        static void Behandle(object avsender, HttpRequestEventArgs e)
        {
            var req = e.Request;
            var f = new Foresporsel
            {
                Post = new Post { Vert = req.Url.Host.ToLowerInvariant(), Skjema = req.Url.Scheme, Metode = req.HttpMethod, Sti = req.Url.PathAndQuery, Kropp = Les(req), Hoder = Hoder(req.Headers) },
                Sti = Uri.UnescapeDataString(req.Url.AbsolutePath),
                Query = HttpUtility.ParseQueryString(req.Url.Query),
                Respons = e.Response
            };
            Logg(f.Post);
            try
            {
                var rute = ruter.FirstOrDefault(r => r.vert == f.Post.Vert && f.Sti.StartsWith(r.sti));
                (rute.behandler ?? Fil)(f);
            }
            catch (Exception ex)
            {
                f.Svar(500, "text/plain", ex.ToString());
            }
        }

        // Filene under stubs/data/<vert>/
        public static void Fil(Foresporsel f)
        {
            string fil = Path.Combine(Data, f.Post.Vert, f.Sti.TrimStart('/'));
            if (File.Exists(fil)) f.Svar(200, fil.EndsWith(".xml") ? "text/xml" : "application/octet-stream", File.ReadAllBytes(fil));
            else f.Svar(404, "text/plain", "Ikke funnet: " + f.Post.Vert + f.Sti);
        }

        static void Kontroll(object avsender, HttpRequestEventArgs e)
        {
            var req = e.Request;
            string sti = req.Url.AbsolutePath, kropp = Les(req), svar = "{}";
            int status = 200;
            if (sti == "/logg") lock (logg) svar = JsonConvert.SerializeObject(logg);
            else if (sti == "/lager") lock (Leverandor.Lager) svar = JsonConvert.SerializeObject(Leverandor.Lager);
            else if (sti == "/nullstill" && req.HttpMethod == "POST")
            {
                lock (logg) logg.Clear();
                foreach (Type tjeneste in typeof(Tjener).Assembly.GetTypes())
                    tjeneste.GetMethod("Nullstill", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null)?.Invoke(null, null);
            }
            else if (sti == "/oppdatering" && req.HttpMethod == "POST") Leverandor.Oppdateringsversjon = HttpUtility.ParseQueryString(req.Url.Query)["versjon"];
            else if (sti.StartsWith("/hendelse/") && req.HttpMethod == "POST" && feeder.ContainsKey(sti.Substring(10)))
                svar = "{\"mottakere\":" + Push(sti.Substring(10), kropp) + "}";
            else status = 404;
            byte[] innhold = Encoding.UTF8.GetBytes(svar);
            e.Response.StatusCode = status;
            e.Response.ContentType = "application/json; charset=utf-8";
            e.Response.ContentLength64 = innhold.Length;
            e.Response.OutputStream.Write(innhold, 0, innhold.Length);
        }

        // Sender teksten til alle klienter som er koblet til feeden; gir antallet
        public static int Push(string feed, string tekst)
        {
            int antall = 0;
            foreach (HttpServer tjener in tjenere)
                foreach (WebSocketServiceHost vert in tjener.WebSocketServices.Hosts.Where(v => v.Path.StartsWith(feeder[feed])))
                {
                    antall += vert.Sessions.Count;
                    vert.Sessions.Broadcast(tekst);
                    Logg(new Post { Metode = "PUSH", Sti = vert.Path, Kropp = tekst });
                }
            return antall;
        }

        static string Les(WebSocketSharp.Net.HttpListenerRequest req)
        {
            if (!req.HasEntityBody) return "";
            using (var leser = new StreamReader(req.InputStream, Encoding.UTF8)) return leser.ReadToEnd();
        }

        public static Dictionary<string, string> Hoder(NameValueCollection hoder) => hoder.AllKeys.ToDictionary(k => k, k => hoder[k]);
    }

    // En klient på en websocket-feed; det den sender og når den kobler til, havner i loggen
    public class Klient : WebSocketBehavior
    {
        public string Feed;

        protected override void OnOpen() =>
            Tjener.Logg(new Post { Vert = Context.RequestUri.Host, Metode = "WEBSOCKET", Sti = Context.RequestUri.PathAndQuery, Hoder = Tjener.Hoder(Context.Headers), Kropp = Feed });

        protected override void OnMessage(MessageEventArgs e) =>
            Tjener.Logg(new Post { Vert = Context.RequestUri.Host, Metode = "MELDING", Sti = Context.RequestUri.PathAndQuery, Kropp = e.Data });
    }
}
