// Stand-in for the SuperOffice Online sign-in (OpenID Connect) at https://online.superoffice.com/login: the discovery
// document, the signing key (JWKS), authorize and the token endpoint. Authorize signs in the first associate of
// stubs/data/superoffice.json without a form and answers the page a browser posts on by itself (form_post): code,
// id_token and state to the program's loopback redirect_uri. The id_token is signed RS256 with a key made at the first
// sign-in and carries nonce, c_hash and the tenant's claims (webapi_url, ctx). The token endpoint swaps a code (with its
// PKCE verifier) or a refresh token it gave for an access token. POST /avbrudd here makes it fail for a while (Relay.cs).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenneLin.Server
{
    public static class SuperOfficeOnline
    {
        const string Vert = "online.superoffice.com", Utsteder = "https://" + Vert, Rot = Utsteder + "/login";
        // Kundens (tenantens) id og adresse; web-API-et ligger under den
        const string Kunde = "Cust26759", Claim = "http://schemes.superoffice.net/identity/";
        /// <summary>
        /// The key lasts only as long as the process, so each restart publishes a new key and kid,
        /// and earlier id_tokens no longer verify against the JWKS. A provider's signing keys
        /// outlast restarts.
        /// </summary>
        static readonly Lazy<RSACryptoServiceProvider> nokkel = new Lazy<RSACryptoServiceProvider>(() => new RSACryptoServiceProvider(2048));
        static readonly Dictionary<string, NameValueCollection> koder = new Dictionary<string, NameValueCollection>();
        static readonly Dictionary<string, string> idTokens = new Dictionary<string, string>();
        static readonly HashSet<string> refresh = new HashSet<string>();

        public static void Registrer()
        {
            Tjener.Rute("/login/.well-known/openid-configuration", Relay.MedAvbrudd(Oppdagelse), Vert);
            Tjener.Rute("/login/.well-known/jwks", Relay.MedAvbrudd(Nokler), Vert);
            Tjener.Rute("/login/common/oauth/authorize", Relay.MedAvbrudd(Autoriser), Vert);
            Tjener.Rute("/login/common/oauth/tokens", Relay.MedAvbrudd(Token), Vert);
        }

        public static void Nullstill()
        {
            lock (koder) { koder.Clear(); idTokens.Clear(); refresh.Clear(); }
        }

        static void Oppdagelse(Foresporsel f) => Relay.Json(f, 200, new
        {
            issuer = Utsteder,
            authorization_endpoint = Rot + "/common/oauth/authorize",
            token_endpoint = Rot + "/common/oauth/tokens",
            jwks_uri = Rot + "/.well-known/jwks",
            response_types_supported = new[] { "code", "id_token", "code id_token" },
            subject_types_supported = new[] { "public" },
            id_token_signing_alg_values_supported = new[] { "RS256" },
            scopes_supported = new[] { "openid", "profile", "api" },
            token_endpoint_auth_methods_supported = new[] { "client_secret_post", "client_secret_basic" }
        });

        static void Nokler(Foresporsel f)
        {
            RSAParameters p = nokkel.Value.ExportParameters(false);
            Relay.Json(f, 200, new { keys = new[] { new { kty = "RSA", use = "sig", alg = "RS256", kid = Kid(), n = B64(p.Modulus), e = B64(p.Exponent) } } });
        }

        // Brukeren er allerede logget inn: siden poster kode, id_token og state tilbake til programmet
        static void Autoriser(Foresporsel f)
        {
            NameValueCollection q = f.Query;
            string tilbake = q["redirect_uri"] ?? "";
            if (!(q["response_type"] ?? "").Split(' ').Contains("code") || !tilbake.StartsWith("http://127.0.0.1:") || q["client_id"] == null)
            {
                f.Svar(400, "text/html", "<html><body>invalid_request</body></html>");
                return;
            }
            JToken bruker = JObject.Parse(File.ReadAllText(Path.Combine(Tjener.Data, "superoffice.json")))["associate"][0];
            string kode = Guid.NewGuid().ToString("N");
            long naa = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var krav = new JObject
            {
                ["iss"] = Utsteder, ["aud"] = q["client_id"], ["sub"] = (string)bruker["name"], ["iat"] = naa, ["nbf"] = naa, ["exp"] = naa + 3600,
                ["nonce"] = q["nonce"], ["c_hash"] = Hash(kode), ["name"] = (string)bruker["fullname"],
                [Claim + "associateid"] = (string)bruker["associate_id"], [Claim + "ctx"] = Kunde,
                [Claim + "webapi_url"] = Utsteder + "/" + Kunde + "/api/", [Claim + "netserver_url"] = Utsteder + "/" + Kunde + "/Remote/Services88/"
            };
            if (q["nonce"] == null) krav.Remove("nonce");
            string idToken = Signer(krav);
            // Codes here stay valid until used or reset, with no expiry, whereas an OAuth
            // provider's authorization codes are short-lived.
            lock (koder) { koder[kode] = q; idTokens[kode] = idToken; }
            var felter = new[] { ("code", kode), ("id_token", idToken), ("state", q["state"] ?? "") };
            f.Svar(200, "text/html", "<html><body onload=\"document.forms[0].submit()\">\n<form method=\"post\" action=\"" + HttpUtility.HtmlAttributeEncode(tilbake) + "\">\n"
                + string.Concat(felter.Select(v => "<input type=\"hidden\" name=\"" + v.Item1 + "\" value=\"" + HttpUtility.HtmlAttributeEncode(v.Item2) + "\"/>\n"))
                + "</form>\n</body></html>");
        }

        static void Token(Foresporsel f)
        {
            // Neither client_id nor client_secret is checked here, and a code is not tied to the
            // client that asked for it. An OpenID Connect provider authenticates the client at its
            // token endpoint by the methods its discovery document lists.
            NameValueCollection s = HttpUtility.ParseQueryString(f.Post.Kropp);
            string rt = s["refresh_token"], idToken = null;
            lock (koder)
            {
                if (s["grant_type"] == "authorization_code")
                {
                    if (!koder.TryGetValue(s["code"] ?? "", out NameValueCollection q) || q["redirect_uri"] != s["redirect_uri"]
                        || (q["code_challenge"] != null && q["code_challenge"] != B64(Sha256(s["code_verifier"] ?? ""))))
                    {
                        Relay.Json(f, 400, new { error = "invalid_grant" });
                        return;
                    }
                    idToken = idTokens[s["code"]];
                    koder.Remove(s["code"]);
                    idTokens.Remove(s["code"]);
                    refresh.Add(rt = Guid.NewGuid().ToString("N"));
                }
                else if (s["grant_type"] != "refresh_token" || !refresh.Contains(rt ?? ""))
                {
                    Relay.Json(f, 400, new { error = "invalid_grant" });
                    return;
                }
            }
            var svar = new JObject { ["access_token"] = Guid.NewGuid().ToString("N"), ["token_type"] = "Bearer", ["expires_in"] = 3600, ["refresh_token"] = rt };
            if (idToken != null) svar["id_token"] = idToken;
            f.Svar(200, "application/json", svar.ToString(Formatting.None));
        }

        static string Signer(JObject krav)
        {
            string hode = B64(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { alg = "RS256", kid = Kid(), typ = "JWT" })));
            string innhold = hode + "." + B64(Encoding.UTF8.GetBytes(krav.ToString(Formatting.None)));
            return innhold + "." + B64(nokkel.Value.SignData(Encoding.ASCII.GetBytes(innhold), CryptoConfig.MapNameToOID("SHA256")));
        }

        static string Kid() => B64(Sha256(B64(nokkel.Value.ExportParameters(false).Modulus))).Substring(0, 16);

        // c_hash: venstre halvdel av SHA-256 av koden
        static string Hash(string verdi) => B64(Sha256(verdi).Take(16).ToArray());

        static byte[] Sha256(string verdi)
        {
            using (var sha = SHA256.Create()) return sha.ComputeHash(Encoding.ASCII.GetBytes(verdi));
        }

        static string B64(byte[] data) => Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }
}
