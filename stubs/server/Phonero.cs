// Stand-in for Phonero's business-network API (Telia via Phonero) at bedriftsnett-api.phonero.net:
//   POST /authenticate (form username, password): the users in stubs/data/operatorer/phonero.json; a known user gets
//        {"customerIds":[n]} and the session cookie BNINTEGRATORAPI, an unknown one 401
//   POST /logout        ends the session
//   WSS  /events        the callStatus feed "phonero"; only a connection with a live session cookie is let in
//   POST /calls         (JSON {"to","callerId"}, with the session) dials: the call goes out as a ringing event
//   DELETE /calls/<id>  (with the session) hangs up: the call goes out as an ended event
// An event is {"topic":"callStatus","data":{"callId","direction":"in"|"out","remoteNumber","state":"ringing"|"answered"|"ended"}};
// the control endpoint pushes one as it is: curl -d '<event>' localhost:8790/hendelse/phonero
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Newtonsoft.Json;

namespace ZenneLin.Server
{
    public static class Phonero
    {
        const string Vert = "bedriftsnett-api.phonero.net";

        public class Bruker
        {
            public string Brukernavn, Passord;
            public long Kundenummer;
        }

        static readonly Dictionary<string, Bruker> sesjoner = new Dictionary<string, Bruker>();
        static int samtaler;

        public static void Registrer()
        {
            Tjener.Rute("/authenticate", Autentiser, Vert);
            Tjener.Rute("/logout", f => { lock (sesjoner) sesjoner.Remove(Sesjon(f.Post.Hoder) ?? ""); f.Svar(204, "text/plain", ""); }, Vert);
            Tjener.Rute("/calls", Samtale, Vert);
            Tjener.Feed("phonero", "/events", req => Innlogget(req.Headers["Cookie"]) != null);
        }

        public static void Nullstill()
        {
            lock (sesjoner) sesjoner.Clear();
        }

        static void Autentiser(Foresporsel f)
        {
            var skjema = HttpUtility.ParseQueryString(f.Post.Kropp);
            var brukere = JsonConvert.DeserializeObject<List<Bruker>>(File.ReadAllText(Path.Combine(Tjener.Data, "operatorer", "phonero.json")));
            Bruker bruker = brukere.FirstOrDefault(b => b.Brukernavn == skjema["username"] && b.Passord == skjema["password"]);
            if (bruker == null)
            {
                f.Svar(401, "application/json", "{\"error\":\"Invalid username or password\"}");
                return;
            }
            string sesjon = Guid.NewGuid().ToString("N");
            lock (sesjoner) sesjoner[sesjon] = bruker;
            f.Respons.AppendHeader("Set-Cookie", "BNINTEGRATORAPI=" + sesjon + "; Path=/; Secure; HttpOnly");
            f.Svar(200, "application/json", JsonConvert.SerializeObject(new { customerIds = new[] { bruker.Kundenummer } }));
        }

        static void Samtale(Foresporsel f)
        {
            if (Innlogget(f.Post.Hoder.TryGetValue("Cookie", out string c) ? c : null) == null)
            {
                f.Svar(401, "application/json", "{\"error\":\"Not authenticated\"}");
                return;
            }
            string callId, nummer = "", retning = "out", status = "ended";
            if (f.Post.Metode == "POST" && f.Sti == "/calls")
            {
                nummer = (string)Newtonsoft.Json.Linq.JObject.Parse(f.Post.Kropp)["to"];
                callId = "phonero-" + System.Threading.Interlocked.Increment(ref samtaler);
                status = "ringing";
            }
            else if (f.Post.Metode == "DELETE" && f.Sti.StartsWith("/calls/")) callId = f.Sti.Substring(7);
            else
            {
                f.Svar(405, "text/plain", "");
                return;
            }
            Tjener.Push("phonero", JsonConvert.SerializeObject(new { topic = "callStatus", data = new { callId, direction = retning, remoteNumber = nummer, state = status } }));
            f.Svar(200, "application/json", JsonConvert.SerializeObject(new { callId }));
        }

        static string Sesjon(Dictionary<string, string> hoder) => hoder.TryGetValue("Cookie", out string c) ? Informasjonskapsel(c) : null;

        static string Informasjonskapsel(string cookie) => (cookie ?? "").Split(';').Select(d => d.Trim().Split(new[] { '=' }, 2))
            .Where(d => d.Length == 2 && d[0] == "BNINTEGRATORAPI").Select(d => d[1]).FirstOrDefault();

        static Bruker Innlogget(string cookie)
        {
            lock (sesjoner) return sesjoner.TryGetValue(Informasjonskapsel(cookie) ?? "", out Bruker b) ? b : null;
        }
    }
}
