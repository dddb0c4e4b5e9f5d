// Stand-in for Salesforce: the sign-in page login.salesforce.com/services/oauth2/authorize and, at the instance
// (SalesforceUri, the test name salesforce.crm.example), the token endpoint /services/oauth2/token, SOQL queries
// /services/data/vNN.N/query?q=SELECT … FROM … [WHERE …] (conditions with =, LIKE and IN joined by AND and OR; count();
// other text in WHERE is a malformed query)
// and records /services/data/vNN.N/sobjects/<type>/ (create and read; a new Contact gets its Name from FirstName and LastName).
// One store: the records of
// stubs/data/salesforce/data.json by type, with what the program creates added until /nullstill. A type the store
// lacks (FieldDefinition, RecordType) has no records, so person accounts are off.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace ZenneLin.Server
{
    public static class Salesforce
    {
        static readonly Relay.OAuth oauth = new Relay.OAuth();
        public static JObject Lager;
        const string Vert = "salesforce.crm.example";

        public static void Registrer()
        {
            Tjener.Rute("/services/oauth2/authorize", oauth.Autoriser, "login.salesforce.com");
            Tjener.Rute("/services/oauth2/token", Token, Vert);
            Tjener.Rute("/services/data/", Api, Vert);
            Nullstill();
        }

        public static void Nullstill()
        {
            oauth.Nullstill();
            lock (oauth) Lager = JObject.Parse(File.ReadAllText(Path.Combine(Tjener.Data, "salesforce", "data.json")));
        }

        static void Token(Foresporsel f)
        {
            var tokens = oauth.Token(f.Post.Kropp);
            string utstedt = DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString();
            if (tokens == null)
                Relay.Json(f, 400, f.Post.Kropp.Contains("grant_type=refresh_token")
                    ? new { error = "invalid_grant", error_description = "expired access/refresh token" }
                    : new { error = "invalid_grant", error_description = "authentication failure" });
            else if (f.Post.Kropp.Contains("grant_type=refresh_token"))
                Relay.Json(f, 200, new { access_token = tokens.Value.access, instance_url = "https://" + Vert, token_type = "Bearer", issued_at = utstedt });
            else
                Relay.Json(f, 200, new { access_token = tokens.Value.access, refresh_token = tokens.Value.refresh, instance_url = "https://" + Vert, token_type = "Bearer", issued_at = utstedt });
        }

        static void Api(Foresporsel f)
        {
            if (!oauth.Gyldig(f)) { Relay.Json(f, 401, new[] { new { message = "Session expired or invalid", errorCode = "INVALID_SESSION_ID" } }); return; }
            string[] deler = f.Sti.Trim('/').Split('/');
            lock (oauth)
            {
                if (deler.Length == 4 && deler[3] == "query") Sporring(f, f.Query["q"]);
                else if (deler.Length >= 5 && deler[3] == "sobjects")
                {
                    // Any type name gets an empty list here and accepts new records, whereas
                    // Salesforce answers an unknown sObject type with an error.
                    if (Lager[deler[4]] == null) Lager[deler[4]] = new JArray();
                    JArray poster = (JArray)Lager[deler[4]];
                    if (f.Post.Metode == "POST")
                    {
                        JObject ny = JObject.Parse(f.Post.Kropp);
                        // A new Id is the first three letters of the type in upper case plus the
                        // 1-based record count and NEW. A fifth Contact becomes
                        // CON000000000005NEW. Salesforce instead gives each object type a fixed
                        // key prefix, such as 003 for Contact.
                        string id = deler[4].Substring(0, 3).ToUpper() + (poster.Count + 1).ToString("D12") + "NEW";
                        ny.AddFirst(new JProperty("Id", id));
                        if (deler[4] == "Contact") ny["Name"] = ((string)ny["FirstName"] + " " + (string)ny["LastName"]).Trim();
                        poster.Add(ny);
                        Relay.Json(f, 201, new { id, success = true, errors = new string[0] });
                    }
                    else
                    {
                        JToken post = poster.FirstOrDefault(p => deler.Length > 5 && (string)p["Id"] == deler[5]);
                        if (post == null) Relay.Json(f, 404, new[] { new { message = "The requested resource does not exist", errorCode = "NOT_FOUND" } });
                        else Relay.Json(f, 200, post);
                    }
                }
                else Relay.Json(f, 404, new[] { new { message = "The requested resource does not exist", errorCode = "NOT_FOUND" } });
            }
        }

        static void Sporring(Foresporsel f, string soql)
        {
            Match m = Regex.Match(soql ?? "", @"^\s*SELECT\s+(.+?)\s+FROM\s+(\w+)(?:\s+WHERE\s+(.+?))?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success) { Relay.Json(f, 400, new[] { new { message = "unexpected token: " + soql, errorCode = "MALFORMED_QUERY" } }); return; }
            string type = m.Groups[2].Value;
            string[] felter = m.Groups[1].Value.Split(',').Select(s => s.Trim()).ToArray();
            // An unknown type yields zero records here, whereas Salesforce rejects a query on it
            // with INVALID_TYPE.
            IEnumerable<JObject> poster = (Lager.Properties().FirstOrDefault(p => p.Name.Equals(type, StringComparison.OrdinalIgnoreCase))?.Value as JArray ?? new JArray()).Cast<JObject>();
            if (m.Groups[3].Success) poster = poster.Where(p => Hvor(p, m.Groups[3].Value));
            List<JObject> treff;
            try { treff = poster.ToList(); }
            catch (FormatException) { Relay.Json(f, 400, new[] { new { message = "unexpected token: " + m.Groups[3].Value, errorCode = "MALFORMED_QUERY" } }); return; }
            if (felter.Length == 1 && felter[0].Equals("count()", StringComparison.OrdinalIgnoreCase))
            {
                f.Svar(200, "application/json", "{\"totalSize\":" + treff.Count + ",\"done\":true,\"records\":[]}");
                return;
            }
            var svar = treff.Select(p =>
            {
                // The url always names v59.0, whatever API version the request path used, unlike
                // Salesforce.
                var ut = new JObject(new JProperty("attributes", new JObject(new JProperty("type", type), new JProperty("url", "/services/data/v59.0/sobjects/" + type + "/" + p["Id"]))));
                foreach (string felt in felter)
                {
                    JProperty kilde = p.Properties().FirstOrDefault(q => q.Name.Equals(felt, StringComparison.OrdinalIgnoreCase));
                    ut[kilde?.Name ?? felt] = kilde?.Value.DeepClone() ?? JValue.CreateNull();
                }
                return ut;
            });
            Relay.Json(f, 200, new { totalSize = treff.Count, done = true, records = svar });
        }

        // Betingelsene leses fra venstre mot høyre; AND binder sterkere enn OR. Annen tekst mellom dem (som resten
        // av en streng som et ' avsluttet for tidlig) gir FormatException
        static bool Hvor(JObject post, string hvor)
        {
            bool resultat = false, gruppe = true;
            int slutt = 0;
            // Conditions that SOQL accepts but this pattern lacks end up as MALFORMED_QUERY here.
            // Examples are parentheses for grouping, != and <, and unquoted numbers or dates.
            foreach (Match b in Regex.Matches(hvor, @"(\w+)\s*(=|LIKE\b|IN\b)\s*('(?:[^'\\]|\\.)*'|\([^)]*\)|true\b|false\b)", RegexOptions.IgnoreCase))
            {
                string mellom = hvor.Substring(slutt, b.Index - slutt).Trim();
                if (mellom.Equals("OR", StringComparison.OrdinalIgnoreCase)) { resultat |= gruppe; gruppe = true; }
                else if (slutt > 0 ? !mellom.Equals("AND", StringComparison.OrdinalIgnoreCase) : mellom != "") throw new FormatException(mellom);
                slutt = b.Index + b.Length;
                string verdi = (string)post.Properties().FirstOrDefault(q => q.Name.Equals(b.Groups[1].Value, StringComparison.OrdinalIgnoreCase))?.Value;
                IEnumerable<string> mulige = Regex.Matches(b.Groups[3].Value, @"'((?:[^'\\]|\\.)*)'|^(true|false)$").Cast<Match>()
                    .Select(v => v.Groups[2].Success ? v.Groups[2].Value : Regex.Replace(v.Groups[1].Value, @"\\(.)", "$1"));
                string op = b.Groups[2].Value.ToUpper();
                gruppe &= verdi != null && mulige.Any(v => op == "LIKE"
                    ? Regex.IsMatch(verdi, "^" + Regex.Escape(v).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline)
                    : verdi.Equals(v, StringComparison.OrdinalIgnoreCase));
            }
            if (hvor.Substring(slutt).Trim() != "" || slutt == 0) throw new FormatException(hvor.Substring(slutt));
            return resultat | gruppe;
        }
    }
}
