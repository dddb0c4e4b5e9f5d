// Stand-in for Zendesk at ZendeskServiceUri (the test name zendesk.crm.example): the sign-in page
// /oauth/authorizations/new, the token endpoint /oauth/tokens, the search /api/v2/search?query=… (terms key:value
// joined by AND, * as a wildcard; type:user, phone, role, name, email, organization_id), users, organizations and groups
// (read by id, create), and tickets (create, read). One store: the users, organizations, groups and tickets of
// stubs/data/zendesk/data.json, with what the program creates added until /nullstill.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace ZenneLin.Server
{
    /// <summary>
    /// When a search has no type: term, this stub searches users only, while Zendesk's own search
    /// then returns results of every type.
    /// </summary>
    public static class Zendesk
    {
        static readonly Relay.OAuth oauth = new Relay.OAuth();
        public static JObject Lager;
        const string Vert = "zendesk.crm.example";

        public static void Registrer()
        {
            Tjener.Rute("/oauth/authorizations/new", oauth.Autoriser, Vert);
            Tjener.Rute("/oauth/tokens", Token, Vert);
            Tjener.Rute("/api/v2/", Api, Vert);
            Nullstill();
        }

        public static void Nullstill()
        {
            oauth.Nullstill();
            lock (oauth) Lager = JObject.Parse(File.ReadAllText(Path.Combine(Tjener.Data, "zendesk", "data.json")));
        }

        static void Token(Foresporsel f)
        {
            var tokens = oauth.Token(f.Post.Kropp);
            if (tokens == null) Relay.Json(f, 400, new { error = "invalid_grant", error_description = "The provided authorization grant is invalid, expired or revoked." });
            else Relay.Json(f, 200, new { access_token = tokens.Value.access, token_type = "bearer", scope = "read write" });
        }

        static void Api(Foresporsel f)
        {
            if (!oauth.Gyldig(f)) { Relay.Json(f, 401, new { error = "Couldn't authenticate you" }); return; }
            // /api/v2/<samling>[/<id>][.json]
            string[] deler = Regex.Replace(f.Sti, @"\.json$", "").Trim('/').Split('/');
            lock (oauth)
            {
                if (deler.Length == 3 && deler[2] == "search")
                {
                    string[] termer = (f.Query["query"] ?? "").Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                    string type = termer.Select(t => Regex.Match(t, "^type:(\\w+)$")).Where(t => t.Success).Select(t => t.Groups[1].Value).FirstOrDefault() ?? "user";
                    var treff = (Lager[type + "s"] as JArray ?? new JArray()).Where(o => termer.All(t => t.StartsWith("type:") || Treffer(o, t)))
                        .Select(o => { var r = (JObject)o.DeepClone(); r["result_type"] = type; return r; }).ToList();
                    // All hits come back in one answer with next_page fixed to null, while Zendesk
                    // splits long search results into pages.
                    Relay.Json(f, 200, new { results = treff, count = treff.Count, next_page = (string)null, previous_page = (string)null });
                    return;
                }
                string samling = deler[2], entall = samling.TrimEnd('s');
                if (!(Lager[samling] is JArray poster)) { Relay.Json(f, 404, new { error = "InvalidEndpoint", description = "Not found" }); return; }
                if (f.Post.Metode == "POST" && deler.Length == 3)
                {
                    JObject ny = (JObject)JObject.Parse(f.Post.Kropp)[entall];
                    if (samling == "organizations" && poster.Any(o => (string)o["name"] == (string)ny["name"]))
                    {
                        Relay.Json(f, 422, new { error = "RecordInvalid", description = "Record validation errors", details = new { name = new[] { new { description = "Name: has already been taken", error = "DuplicateValue" } } } });
                        return;
                    }
                    ny["id"] = poster.Select(o => (long)o["id"]).DefaultIfEmpty(samling == "tickets" ? 100 : 10000).Max() + 1;
                    if (samling == "users" && ny["role"] == null) ny["role"] = "end-user";
                    if (ny["organization_id"] != null && ny["organization_id"].Type == JTokenType.String) ny["organization_id"] = (string)ny["organization_id"] == "" ? null : (JToken)long.Parse((string)ny["organization_id"]);
                    if (samling == "tickets") ny["status"] = "new";
                    poster.Add(ny);
                    Relay.Json(f, 201, new JObject(new JProperty(entall, ny)));
                }
                else
                {
                    JToken post = poster.FirstOrDefault(o => deler.Length > 3 && (string)o["id"] == deler[3]);
                    if (post == null) Relay.Json(f, 404, new { error = "RecordNotFound", description = "Not found" });
                    else Relay.Json(f, 200, new JObject(new JProperty(entall, post)));
                }
            }
        }

        // Et søkeledd felt:verdi; * står for hva som helst, telefonnummer sammenlignes uten mellomrom
        static bool Treffer(JToken post, string term)
        {
            int kolon = term.IndexOf(':');
            // A term without a field matches only the name here, while Zendesk's full-text search
            // also looks in other fields.
            if (kolon < 0) return ((string)post["name"] ?? "").ToLower().Contains(term.ToLower());
            string verdi = ((string)post[term.Substring(0, kolon)] ?? "").Replace(" ", "");
            return Regex.IsMatch(verdi, "^" + Regex.Escape(term.Substring(kolon + 1)).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase);
        }
    }
}
