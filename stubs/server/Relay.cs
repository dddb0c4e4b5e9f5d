// Stand-in for the vendor's OAuth relay. The sign-in pages of HubSpot, Zendesk and Salesforce send the browser back to
// https://smartcall.example/SmartCallRest/Hubspot?code=…&state=…; the relay keeps the code under its state, and the
// program polls https://relay.vendor.example (HubSpot, Zendesk) or https://sc.vendor.example (Salesforce)
// /SmartCallRest/Hubspot/Code?state=… and gets the code as a JSON string, "Unknown" until it has come.
// A test or a try can make a sign-in service fail as one that is down does: POST /avbrudd?antall=N on a relay host or on
// online.superoffice.com gives the next N requests there 503 and an error page, or with &brudd=1 a broken connection.
// Relay.OAuth is the providers' side that HubSpot.cs, Zendesk.cs and Salesforce.cs share: the sign-in page gives a
// code for its redirect_uri (the user is the stand-in browser, stubs/bin/xdg-open), the token endpoint swaps a code or
// a refresh token for tokens, and the APIs accept only access tokens it gave.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using Newtonsoft.Json;

namespace ZenneLin.Server
{
    public static class Relay
    {
        static readonly Dictionary<string, string> koder = new Dictionary<string, string>();
        static readonly Dictionary<string, (int antall, bool brudd)> avbrudd = new Dictionary<string, (int, bool)>();

        public static void Registrer()
        {
            Tjener.Rute("/SmartCallRest/Hubspot", Motta, "smartcall.example");
            Tjener.Rute("/SmartCallRest/Hubspot/Code", MedAvbrudd(Hent), "relay.vendor.example", "sc.vendor.example");
            Tjener.Rute("/avbrudd", SettAvbrudd, "relay.vendor.example", "sc.vendor.example", "online.superoffice.com");
        }

        public static void Nullstill()
        {
            lock (koder) koder.Clear();
            lock (avbrudd) avbrudd.Clear();
        }

        static void SettAvbrudd(Foresporsel f)
        {
            lock (avbrudd) avbrudd[f.Post.Vert] = (int.Parse(f.Query["antall"] ?? "1"), f.Query["brudd"] == "1");
            f.Svar(200, "text/plain", "OK");
        }

        // Behandleren, men de neste forespørslene til en vert med avbrudd får en feilside eller en brutt tilkobling
        public static Action<Foresporsel> MedAvbrudd(Action<Foresporsel> behandler) => f =>
        {
            (int antall, bool brudd) a;
            lock (avbrudd)
            {
                if (avbrudd.TryGetValue(f.Post.Vert, out a) && a.antall > 0) avbrudd[f.Post.Vert] = (a.antall - 1, a.brudd);
            }
            if (a.antall <= 0) behandler(f);
            else if (a.brudd) f.Respons.Abort();
            else f.Svar(503, "text/html", "<html><body><h1>503 Service Unavailable</h1></body></html>");
        };

        static void Motta(Foresporsel f)
        {
            lock (koder) koder[f.Query["state"] ?? ""] = f.Query["code"];
            f.Svar(200, "text/html", "<html><body>Innloggingen er fullført, du kan lukke vinduet.</body></html>");
        }

        static void Hent(Foresporsel f)
        {
            string kode;
            lock (koder) koder.TryGetValue(f.Query["state"] ?? "", out kode);
            f.Svar(200, "application/json", JsonConvert.ToString(kode ?? "Unknown"));
        }

        public static void Videresend(Foresporsel f, string url)
        {
            f.Respons.RedirectLocation = url;
            f.Svar(302, "text/plain", url);
        }

        public static void Json(Foresporsel f, int status, object svar) => f.Svar(status, "application/json", JsonConvert.SerializeObject(svar));

        // Én leverandørs innlogging: koder, refresh tokens og access tokens den har gitt
        public class OAuth
        {
            readonly Dictionary<string, string> koder = new Dictionary<string, string>();
            readonly HashSet<string> refresh = new HashSet<string>(), tilgang = new HashSet<string>();

            // Innloggingssiden: brukeren godtar, nettleseren sendes til redirect_uri med kode og state
            public void Autoriser(Foresporsel f)
            {
                string kode = Guid.NewGuid().ToString("N"), tilbake = f.Query["redirect_uri"];
                lock (this) koder[kode] = tilbake;
                Videresend(f, tilbake + (tilbake.Contains("?") ? "&" : "?") + "code=" + kode + "&state=" + HttpUtility.UrlEncode(f.Query["state"] ?? ""));
            }

            // Tokenendepunktet: gir (access, refresh) for en gyldig kode eller et kjent refresh token, ellers null.
            // Et refresh token kan brukes om igjen; med kode gis et nytt refresh token
            public (string access, string refresh)? Token(string kropp)
            {
                NameValueCollection skjema = HttpUtility.ParseQueryString(kropp);
                lock (this)
                {
                    string rt = skjema["refresh_token"];
                    if (skjema["grant_type"] == "authorization_code")
                    {
                        if (!koder.TryGetValue(skjema["code"] ?? "", out string tilbake) || tilbake != skjema["redirect_uri"]) return null;
                        koder.Remove(skjema["code"]);
                        refresh.Add(rt = Guid.NewGuid().ToString("N"));
                    }
                    else if (skjema["grant_type"] != "refresh_token" || !refresh.Contains(rt ?? "")) return null;
                    string access = Guid.NewGuid().ToString("N");
                    tilgang.Add(access);
                    return (access, rt);
                }
            }

            public bool Gyldig(Foresporsel f)
            {
                string hode = f.Post.Hoder.ContainsKey("Authorization") ? f.Post.Hoder["Authorization"] : "";
                lock (this) return hode.StartsWith("Bearer ") && tilgang.Contains(hode.Substring(7));
            }

            public void Nullstill()
            {
                lock (this) { koder.Clear(); refresh.Clear(); tilgang.Clear(); }
            }
        }
    }
}
