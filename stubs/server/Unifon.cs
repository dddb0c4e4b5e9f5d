// Stand-in for Unifon's business-network API at bnapi.unifon.no:
//   POST /bn/auth/login   (JSON {"username","password"}): the users in stubs/data/operatorer/unifon.json; gives
//                         {"accessToken","refreshToken","expires","wsToken"}, an unknown user 401
//   POST /bn/auth/refresh (JSON {"refreshToken"}): new tokens for a refresh token it gave, else 401
//   GET  /bn/me           (Bearer): {"name","mainNumber","extraNumber"}
//   POST /bn/calls        (Bearer, JSON {"to"}): dials; the call goes out on the feed as a ringing event
//   WSS  /bn/ws?token=<wsToken>  the event feed "unifon"; an unknown token is turned away
// An event is {"event":"call","callId","state":"ringing"|"answered"|"ended","direction":"in"|"out","from","to","queue"};
// the control endpoint pushes one as it is: curl -d '<event>' localhost:8790/hendelse/unifon
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenneLin.Server
{
    public static class Unifon
    {
        const string Vert = "bnapi.unifon.no";

        public class Bruker
        {
            public string Brukernavn, Passord, Navn, Hovednummer, Tilleggsnummer;
        }

        // token (access, refresh eller websocket) -> bruker
        static readonly Dictionary<string, Bruker> tokener = new Dictionary<string, Bruker>();
        static int samtaler;

        public static void Registrer()
        {
            Tjener.Rute("/bn/auth/", Token, Vert);
            Tjener.Rute("/bn/me", f => Med(f, b => f.Svar(200, "application/json",
                JsonConvert.SerializeObject(new { name = b.Navn, mainNumber = b.Hovednummer, extraNumber = b.Tilleggsnummer }))), Vert);
            Tjener.Rute("/bn/calls", f => Med(f, b =>
            {
                string callId = "unifon-" + System.Threading.Interlocked.Increment(ref samtaler);
                string til = (string)JObject.Parse(f.Post.Kropp)["to"];
                Tjener.Push("unifon", JsonConvert.SerializeObject(new { @event = "call", callId, state = "ringing", direction = "out", from = b.Hovednummer, to = til, queue = "" }));
                f.Svar(200, "application/json", JsonConvert.SerializeObject(new { callId }));
            }), Vert);
            Tjener.Feed("unifon", "/bn/ws", req => Eier("ws:" + HttpUtility.ParseQueryString(req.Url.Query)["token"]) != null);
        }

        public static void Nullstill()
        {
            lock (tokener) tokener.Clear();
        }

        static void Token(Foresporsel f)
        {
            JObject kropp = JObject.Parse(f.Post.Kropp);
            Bruker bruker = null;
            if (f.Sti == "/bn/auth/login")
                bruker = JsonConvert.DeserializeObject<List<Bruker>>(File.ReadAllText(Path.Combine(Tjener.Data, "operatorer", "unifon.json")))
                    .FirstOrDefault(b => b.Brukernavn == (string)kropp["username"] && b.Passord == (string)kropp["password"]);
            else if (f.Sti == "/bn/auth/refresh")
                lock (tokener)
                    if (tokener.TryGetValue("refresh:" + (string)kropp["refreshToken"], out bruker)) tokener.Remove("refresh:" + (string)kropp["refreshToken"]);
            if (bruker == null)
            {
                f.Svar(401, "application/json", "{\"error\":\"invalid_grant\"}");
                return;
            }
            string access = Guid.NewGuid().ToString("N"), refresh = Guid.NewGuid().ToString("N"), ws = Guid.NewGuid().ToString("N");
            lock (tokener)
            {
                tokener["access:" + access] = tokener["refresh:" + refresh] = tokener["ws:" + ws] = bruker;
            }
            f.Svar(200, "application/json", JsonConvert.SerializeObject(new
            {
                accessToken = access, refreshToken = refresh, expires = DateTime.UtcNow.AddHours(1).ToString("o"), wsToken = ws
            }));
        }

        // Kjører svar for brukeren som eier Bearer-tokenet, ellers 401
        static void Med(Foresporsel f, Action<Bruker> svar)
        {
            string autorisasjon = f.Post.Hoder.TryGetValue("Authorization", out string a) ? a : "";
            Bruker bruker = autorisasjon.StartsWith("Bearer ") ? Eier("access:" + autorisasjon.Substring(7)) : null;
            if (bruker == null) f.Svar(401, "application/json", "{\"error\":\"invalid_token\"}");
            else svar(bruker);
        }

        static Bruker Eier(string token)
        {
            lock (tokener) return tokener.TryGetValue(token, out Bruker b) ? b : null;
        }
    }
}
