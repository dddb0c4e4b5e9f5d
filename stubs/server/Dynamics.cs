// Stand-in for the Dynamics 365 Web API (api/data/v9.2/) at dynamics.crm.example: entity sets kept in one store,
// seeded from stubs/data/dynamics/<entityset>.json at the start and by POST /nullstill. GET <set>?$select&$filter
// answers {"value":[…]}; the filter forms are "field eq 'v'" and "contains(field,'v')" joined by "or", and
// $expand=parentcustomerid_account adds a contact's account. POST <set> adds the record under a new id (a contact with
// fullname and yomifullname from first and last name) and answers 204 with the record's URL in Location; a body
// with a comma before a closing brace or bracket is not JSON and gets 400.
// POST avantit_SetHourPriceOnTimeEntry answers the hour type's price and
// the case's agreement discount. A lookup bound with "x@odata.bind" is stored as "_x_value", and POST
// <set>(id)/contact_customer_accounts/$ref binds the contact to the account. Without credentials (no Authorization,
// or a Bearer without a token) it asks for them (401, Basic); Basic credentials must be a system user's domain name
// and password (systemusers.json); a Bearer token must be one that the Microsoft sign-in
// stand-in (Microsoft.cs) gave for this organisation's URI (online).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenneLin.Server
{
    public static class Dynamics
    {
        public static readonly Dictionary<string, JArray> Lager = new Dictionary<string, JArray>();
        const string Api = "/api/data/v9.2/";

        public static void Registrer()
        {
            // The new-contact window builds some URLs as the organisation URI (ending in "/") + "/api/…"
            Tjener.Rute(Api, Behandle, "dynamics.crm.example");
            Tjener.Rute("/" + Api, Behandle, "dynamics.crm.example");
            Nullstill();
        }

        public static void Nullstill()
        {
            lock (Lager)
            {
                Lager.Clear();
                foreach (string fil in Directory.GetFiles(Path.Combine(Tjener.Data, "dynamics"), "*.json"))
                    Lager[Path.GetFileNameWithoutExtension(fil)] = JArray.Parse(File.ReadAllText(fil));
            }
        }

        static JArray Sett(string navn)
        {
            if (!Lager.TryGetValue(navn, out JArray sett)) Lager[navn] = sett = new JArray();
            return sett;
        }

        // websocket-sharp lets no handler set these response headers (restricted); its own internal setter does
        static void Hode(Foresporsel f, string navn, string verdi) =>
            f.Respons.Headers.GetType().GetMethod("InternalSet", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                null, new[] { typeof(string), typeof(string), typeof(bool) }, null).Invoke(f.Respons.Headers, new object[] { navn, verdi, true });

        // On prem: "DOMENE\bruker:passord" for a system user (domainname, passord)
        static bool Bruker(string basic)
        {
            string[] deler = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(basic.Trim())).Split(new[] { ':' }, 2);
            string navn = deler[0].Substring(deler[0].IndexOf('\\') + 1);
            lock (Lager) return deler.Length == 2 && Sett("systemusers").Any(u => string.Equals((string)u["domainname"], navn, StringComparison.OrdinalIgnoreCase) && (string)u["passord"] == deler[1]);
        }

        static void Behandle(Foresporsel f)
        {
            string pass = f.Post.Hoder.FirstOrDefault(h => h.Key.Equals("Authorization", StringComparison.OrdinalIgnoreCase)).Value ?? "";
            if (pass.Trim() == "" || pass.Trim() == "Bearer" || pass.StartsWith("Basic ") && !Bruker(pass.Substring(6)))
            {
                Hode(f, "WWW-Authenticate", "Basic realm=\"Dynamics\"");
                f.Svar(401, "application/json", "{\"error\":{\"message\":\"Ikke pålogget\"}}");
                return;
            }
            if (pass.StartsWith("Bearer ") && !MicrosoftInnlogging.Gyldig(pass.Substring(7).Trim(), "https://" + f.Post.Vert))
            {
                Hode(f, "WWW-Authenticate", "Bearer error=\"invalid_token\"");
                f.Svar(401, "application/json", "{\"error\":{\"code\":\"0x80072243\",\"message\":\"Ugyldig token\"}}");
                return;
            }
            string sti = f.Sti.TrimStart('/').Substring(Api.Length - 1);
            lock (Lager)
            {
                if (f.Post.Metode == "GET")
                {
                    JArray sett = Sett(sti);
                    var termer = Regex.Matches(f.Query["$filter"] ?? "", @"contains\((\w+),\s*'((?:[^']|'')*)'\)|(\w+) eq '?((?:[^']|'')*?)'?(?=\s+or\s|\s+and\s|\)|$)").Cast<Match>()
                        .Select(m => m.Groups[1].Success ? (m.Groups[1].Value, m.Groups[2].Value.Replace("''", "'"), true) : (m.Groups[3].Value, m.Groups[4].Value.Replace("''", "'"), false)).ToList();
                    var rader = sett.Cast<JObject>().Where(r => termer.Count == 0 || termer.Any(t => t.Item3
                        ? ((string)r[t.Item1] ?? "").IndexOf(t.Item2, StringComparison.OrdinalIgnoreCase) >= 0
                        : string.Equals((string)r[t.Item1], t.Item2, StringComparison.OrdinalIgnoreCase)));
                    if ((f.Query["$orderby"] ?? "").EndsWith(" desc")) rader = rader.OrderByDescending(r => (string)r[f.Query["$orderby"].Split(' ')[0]]);
                    var svar = rader.Select(r =>
                    {
                        JObject kopi = (JObject)r.DeepClone();
                        kopi.Remove("passord");
                        if ((f.Query["$expand"] ?? "").StartsWith("parentcustomerid_account"))
                            kopi["parentcustomerid_account"] = Sett("accounts").FirstOrDefault(a => (string)a["accountid"] == (string)r["_parentcustomerid_value"]);
                        return kopi;
                    });
                    f.Svar(200, "application/json", new JObject { ["value"] = new JArray(svar) }.ToString(Formatting.None));
                    return;
                }
                // A body that is not JSON, such as one with a comma before a closing brace, is refused
                if (Regex.IsMatch(f.Post.Kropp, @"^(?:""(?:[^""\\]|\\.)*""|[^""])*?,\s*[}\]]"))
                {
                    f.Svar(400, "application/json", "{\"error\":{\"message\":\"Ugyldig JSON\"}}");
                    return;
                }
                // Legal365's action: the hour type's price, less the case's agreement discount
                if (sti == "avantit_SetHourPriceOnTimeEntry")
                {
                    JObject inn = JObject.Parse(f.Post.Kropp);
                    JToken type = Sett("avantit_hourtypes").FirstOrDefault(t => (string)t["avantit_hourtypeid"] == (string)inn["InHourType"]?["avantit_hourtypeid"]);
                    JToken sak = Sett("avantit_legalprojects").FirstOrDefault(t => (string)t["avantit_legalprojectid"] == (string)inn["InLegalProject"]?["avantit_legalprojectid"]);
                    if (type == null) { f.Svar(404, "application/json", "{\"error\":{\"message\":\"Ukjent timetype\"}}"); return; }
                    f.Svar(200, "application/json", new JObject { ["OutHourPrice"] = type["avantit_hourprice"], ["OutAgreementDiscount"] = sak?["avantit_agreementdiscount"] ?? 0 }.ToString(Formatting.None));
                    return;
                }
                // The contact as the account's contact: its parent customer
                Match kobling = Regex.Match(sti, @"^accounts\(([0-9a-f-]{36})\)/contact_customer_accounts/\$ref$");
                if (kobling.Success)
                {
                    string kontakt = Regex.Match((string)JObject.Parse(f.Post.Kropp)["@odata.id"] ?? "", @"contacts\(([0-9a-f-]{36})\)").Groups[1].Value;
                    JToken konto = Sett("accounts").FirstOrDefault(a => (string)a["accountid"] == kobling.Groups[1].Value);
                    JToken person = Sett("contacts").FirstOrDefault(c => (string)c["contactid"] == kontakt);
                    if (konto == null || person == null) { f.Svar(404, "application/json", "{\"error\":{\"message\":\"Finnes ikke\"}}"); return; }
                    person["_parentcustomerid_value"] = kobling.Groups[1].Value;
                    f.Svar(204, "application/json", "");
                    return;
                }
                JObject rad = JObject.Parse(f.Post.Kropp);
                foreach (JProperty bind in rad.Properties().Where(p => p.Name.EndsWith("@odata.bind")).ToList())
                {
                    rad["_" + bind.Name.Substring(0, bind.Name.Length - 11).ToLowerInvariant() + "_value"] = Regex.Match((string)bind.Value, @"\(([^)]*)\)").Groups[1].Value;
                    bind.Remove();
                }
                string id = Guid.NewGuid().ToString();
                rad[sti.TrimEnd('s') + "id"] = id;
                rad["createdon"] = DateTime.UtcNow.ToString("o");
                if (sti == "contacts") rad["fullname"] = rad["yomifullname"] = ((string)rad["firstname"] + " " + (string)rad["lastname"]).Trim();
                Sett(sti).Add(rad);
                Hode(f, "Location", "https://dynamics.crm.example" + Api + sti + "(" + id + ")");
                f.Svar(204, "application/json", "");
            }
        }
    }
}
