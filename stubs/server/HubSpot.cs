// Stand-in for HubSpot: the sign-in page app.hubspot.com/oauth/authorize and, at api.hubapi.com, the token endpoint
// /oauth/v1/token, the account details, the token details, owners, contact and company records (read, create and
// search with filterGroups on EQ) and the call engagements /engagements/v1/engagements. One store: the portal, owners,
// contacts and companies of stubs/data/hubspot/crm.json, with what the program creates added until /nullstill (a new
// contact's association to a company becomes its associatedcompanyid).
// hs_searchable_calculated_phone_number and …_mobile_number are the digits of phone and mobilephone without the
// country code, as HubSpot keeps them.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace ZenneLin.Server
{
    public static class HubSpot
    {
        static readonly Relay.OAuth oauth = new Relay.OAuth();
        public static JObject Lager;

        public static void Registrer()
        {
            Tjener.Rute("/oauth/authorize", oauth.Autoriser, "app.hubspot.com");
            Tjener.Rute("/", Api, "api.hubapi.com");
            Nullstill();
        }

        public static void Nullstill()
        {
            oauth.Nullstill();
            lock (oauth) Lager = JObject.Parse(File.ReadAllText(Path.Combine(Tjener.Data, "hubspot", "crm.json")));
            Lager["engagements"] = new JArray();
        }

        static void Api(Foresporsel f)
        {
            if (f.Sti == "/oauth/v1/token") { Token(f); return; }
            if (f.Sti.StartsWith("/oauth/v1/access-tokens/"))
            {
                // Tokenet tilhører brukeren som logget inn: den første eieren
                Relay.Json(f, 200, new { token = f.Sti.Substring(24), hub_id = Lager["portalId"], user_id = Lager["owners"][0]["userId"], user = Lager["owners"][0]["email"] });
                return;
            }
            if (!oauth.Gyldig(f)) { Relay.Json(f, 401, new { status = "error", message = "Authentication credentials not found.", category = "INVALID_AUTHENTICATION" }); return; }
            string[] deler = f.Sti.Trim('/').Split('/');
            lock (oauth)
            {
                if (f.Sti == "/account-info/v3/details") Relay.Json(f, 200, new { portalId = Lager["portalId"], timeZone = "Europe/Oslo", currency = "NOK" });
                else if (f.Sti.StartsWith("/crm/v3/owners/"))
                {
                    JToken eier = Lager["owners"].FirstOrDefault(o => (string)o[f.Query["idProperty"] == "userId" ? "userId" : "id"] == deler[3]);
                    if (eier == null) Relay.Json(f, 404, new { status = "error", message = "Owner not found", category = "OBJECT_NOT_FOUND" });
                    else Relay.Json(f, 200, eier);
                }
                else if (f.Sti == "/engagements/v1/engagements" && f.Post.Metode == "POST")
                {
                    JObject engasjement = JObject.Parse(f.Post.Kropp);
                    engasjement["engagement"]["id"] = 7000 + Lager["engagements"].Count() + 1;
                    ((JArray)Lager["engagements"]).Add(engasjement);
                    Relay.Json(f, 200, engasjement);
                }
                else if (deler.Length >= 4 && deler[0] == "crm" && deler[2] == "objects" && Lager[deler[3]] is JArray objekter)
                {
                    if (deler.Length == 5 && deler[4] == "search" && f.Post.Metode == "POST") Sok(f, objekter);
                    else if (deler.Length == 5)
                    {
                        JToken objekt = objekter.FirstOrDefault(o => (string)o["id"] == deler[4]);
                        if (objekt == null) Relay.Json(f, 404, new { status = "error", message = "Object not found.", category = "OBJECT_NOT_FOUND" });
                        else Relay.Json(f, 200, objekt);
                    }
                    else if (f.Post.Metode == "POST")
                    {
                        JObject ny = JObject.Parse(f.Post.Kropp);
                        ny["id"] = (objekter.Count > 0 ? objekter.Max(o => (long)o["id"]) : 500) + 1 + "";
                        // En kontakt knyttet til et firma (assosiasjon 1) får firmaet som associatedcompanyid, slik oppslaget leser det
                        JToken firma = ny["associations"]?.FirstOrDefault(a => a["types"].Any(t => (int)t["associationTypeId"] == 1))?["to"]?["id"];
                        if (deler[3] == "contacts" && !string.IsNullOrEmpty((string)firma)) ny["properties"]["associatedcompanyid"] = (string)firma;
                        ny.Remove("associations");
                        objekter.Add(ny);
                        Relay.Json(f, 201, ny);
                    }
                    else Relay.Json(f, 200, new { results = objekter });
                }
                else Relay.Json(f, 404, new { status = "error", message = "Ukjent sti " + f.Sti });
            }
        }

        static void Token(Foresporsel f)
        {
            var tokens = oauth.Token(f.Post.Kropp);
            if (tokens == null)
                Relay.Json(f, 400, f.Post.Kropp.Contains("grant_type=refresh_token")
                    ? new { status = "BAD_REFRESH_TOKEN", message = "missing or unknown refresh token" }
                    : new { status = "BAD_AUTH_CODE", message = "missing or unknown auth code" });
            else Relay.Json(f, 200, new { token_type = "bearer", refresh_token = tokens.Value.refresh, access_token = tokens.Value.access, expires_in = 1800 });
        }

        // filterGroups: en gruppe treffer når alle filtrene treffer, et objekt treffer når en gruppe treffer
        static void Sok(Foresporsel f, JArray objekter)
        {
            JObject sok = JObject.Parse(f.Post.Kropp);
            var treff = objekter.Where(o => sok["filterGroups"] == null || !sok["filterGroups"].Any() || sok["filterGroups"].Any(g => g["filters"].All(filter =>
                (string)filter["operator"] == "EQ" && string.Equals(Verdi(o, (string)filter["propertyName"]), (string)filter["value"], StringComparison.OrdinalIgnoreCase)))).ToList();
            Relay.Json(f, 200, new { total = treff.Count, results = treff.Take((int?)sok["limit"] ?? 10) });
        }

        static string Verdi(JToken objekt, string navn)
        {
            if (!navn.StartsWith("hs_searchable_calculated_")) return (string)objekt["properties"][navn];
            string siffer = Regex.Replace((string)objekt["properties"][navn.Contains("mobile") ? "mobilephone" : "phone"] ?? "", "[^0-9]", "");
            if (siffer.StartsWith("0047")) siffer = siffer.Substring(4);
            else if (siffer.StartsWith("47") && siffer.Length > 8) siffer = siffer.Substring(2);
            return siffer;
        }
    }
}
