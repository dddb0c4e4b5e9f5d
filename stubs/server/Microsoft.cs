// Stand-in for Microsoft's sign-in (Entra ID) at login.microsoftonline.com, as the Dynamics 365 online login asks it
// through Microsoft.Identity.Client: the instance discovery (/common/discovery/instance), the tenant's OpenID
// configuration and the token endpoint /<tenant>/oauth2/v2.0/token for client credentials. The app registrations
// (tenant, client id, secret, the resources it may reach) are in stubs/data/dynamics/microsoft/apper.json; a token
// is a random string kept here with its resource and expiry, so Dynamics can check the bearer tokens it gets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;

namespace ZenneLin.Server
{
    public static class MicrosoftInnlogging
    {
        const string Vert = "login.microsoftonline.com";
        static readonly Dictionary<string, (string ressurs, DateTime utloper)> tokens = new Dictionary<string, (string, DateTime)>();

        public static void Registrer() => Tjener.Rute("/", Behandle, Vert);

        // Et gyldig token for ressursen (organisasjonens URI)
        public static bool Gyldig(string token, string ressurs)
        {
            lock (tokens)
                return tokens.TryGetValue(token, out var t) && t.utloper > DateTime.UtcNow
                    && string.Equals(t.ressurs.TrimEnd('/'), ressurs.TrimEnd('/'), StringComparison.OrdinalIgnoreCase);
        }

        static void Behandle(Foresporsel f)
        {
            string[] deler = f.Sti.Trim('/').Split('/');
            string tenant = deler[0], basis = "https://" + Vert + "/" + tenant;
            if (f.Sti.EndsWith("/discovery/instance"))
            {
                Relay.Json(f, 200, new Dictionary<string, object>
                {
                    ["tenant_discovery_endpoint"] = "https://" + Vert + "/" + tenant + "/v2.0/.well-known/openid-configuration",
                    ["api-version"] = "1.1",
                    ["metadata"] = new[] { new { preferred_network = Vert, preferred_cache = Vert, aliases = new[] { Vert } } }
                });
                return;
            }
            JObject app = Apper().FirstOrDefault(a => string.Equals((string)a["tenant"], tenant, StringComparison.OrdinalIgnoreCase));
            if (app == null) { Feil(f, 400, "invalid_request", 90002, "Tenant '" + tenant + "' not found."); return; }
            if (f.Sti.EndsWith("/.well-known/openid-configuration"))
            {
                Relay.Json(f, 200, new
                {
                    issuer = "https://" + Vert + "/" + app["tenant"] + "/v2.0",
                    authorization_endpoint = basis + "/oauth2/v2.0/authorize",
                    token_endpoint = basis + "/oauth2/v2.0/token",
                    token_endpoint_auth_methods_supported = new[] { "client_secret_post", "client_secret_basic" }
                });
                return;
            }
            // The authorize endpoint named in the configuration is served as a plain file here,
            // with no interactive sign-in as the real endpoint gives.
            if (!f.Sti.EndsWith("/oauth2/v2.0/token") || f.Post.Metode != "POST") { Tjener.Fil(f); return; }
            var skjema = HttpUtility.ParseQueryString(f.Post.Kropp);
            app = Apper().FirstOrDefault(a => string.Equals((string)a["tenant"], tenant, StringComparison.OrdinalIgnoreCase) && (string)a["client_id"] == skjema["client_id"]);
            string scope = skjema["scope"] ?? "", ressurs = scope.EndsWith("/.default") ? scope.Substring(0, scope.Length - 8) : "";
            // Only the client credentials grant is accepted here, while the real token endpoint
            // also takes grants such as authorization code and refresh token; every other grant
            // gets unsupported_grant_type.
            if (skjema["grant_type"] != "client_credentials") Feil(f, 400, "unsupported_grant_type", 70003, "The app requested an unsupported grant type.");
            else if (app == null) Feil(f, 400, "unauthorized_client", 700016, "Application with identifier '" + skjema["client_id"] + "' was not found in the directory '" + tenant + "'.");
            else if ((string)app["client_secret"] != skjema["client_secret"]) Feil(f, 401, "invalid_client", 7000215, "Invalid client secret provided.");
            else if (!app["ressurser"].Any(r => ((string)r).TrimEnd('/') == ressurs.TrimEnd('/'))) Feil(f, 400, "invalid_scope", 500011, "The resource principal named " + ressurs + " was not found in the tenant.");
            else
            {
                string token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
                lock (tokens) tokens[token] = (ressurs, DateTime.UtcNow.AddSeconds(3599));
                Relay.Json(f, 200, new { token_type = "Bearer", expires_in = 3599, ext_expires_in = 3599, access_token = token });
            }
        }

        static IEnumerable<JObject> Apper() =>
            JArray.Parse(File.ReadAllText(Path.Combine(Tjener.Data, "dynamics", "microsoft", "apper.json"))).Cast<JObject>();

        static void Feil(Foresporsel f, int status, string feil, int kode, string tekst) =>
            Relay.Json(f, status, new { error = feil, error_description = "AADSTS" + kode + ": " + tekst, error_codes = new[] { kode }, timestamp = DateTime.UtcNow.ToString("u"), trace_id = Guid.NewGuid(), correlation_id = Guid.NewGuid() });
    }
}
