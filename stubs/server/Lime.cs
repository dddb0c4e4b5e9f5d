// Stand-in for Lime CRM's REST API at lime.crm.example (CrmLimeApi, e.g. https://lime.crm.example/lime/api/v1/),
// the objects under .../limeobject/<type>/: GET with ?<field>=<value> filters (exact match, case aside; fields
// starting with "_" are paging) answers the HAL list {"_embedded":{"limeobjects":[...]}}; GET <type>/<id>/ one
// object; POST <type>/ creates one with the next _id; PUT <type>/<id>/ changes the fields it is given. Every call
// needs the X-API-Key header. Persons, companies, coworkers (the users: Innstillinger finds the user by ?email=) and
// history start from stubs/data/lime/limeobjects.json and stay in this one store (the lookup, the call history, the
// new-contact window and the settings all use it) until POST /nullstill.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ZenneLin.Server
{
    public static class Lime
    {
        public static readonly Dictionary<string, List<JObject>> Lager = new Dictionary<string, List<JObject>>();
        static int nesteId;

        public static void Registrer()
        {
            Tjener.Rute("/", Behandle, "lime.crm.example");
            Nullstill();
        }

        public static void Nullstill()
        {
            lock (Lager)
            {
                Lager.Clear();
                foreach (JProperty type in JObject.Parse(File.ReadAllText(Path.Combine(Tjener.Data, "lime", "limeobjects.json"))).Properties())
                    Lager[type.Name] = type.Value.Children<JObject>().ToList();
                nesteId = Lager.Values.SelectMany(l => l).Max(o => (int)o["_id"]) + 1;
            }
        }

        static void Behandle(Foresporsel f)
        {
            int p = f.Sti.IndexOf("/limeobject/");
            if (p < 0) { Svar(f, 404, "Ikke funnet"); return; }
            if (!f.Post.Hoder.Any(h => h.Key.Equals("x-api-key", StringComparison.OrdinalIgnoreCase) && h.Value != "")) { Svar(f, 401, "Mangler X-API-Key"); return; }
            string[] deler = f.Sti.Substring(p + 12).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            lock (Lager)
            {
                if (deler.Length == 0 || !Lager.TryGetValue(deler[0], out List<JObject> objekter)) { Svar(f, 404, "Ukjent type"); return; }
                JObject obj = deler.Length > 1 ? objekter.FirstOrDefault(o => (string)o["_id"] == deler[1]) : null;
                if (deler.Length > 1 && obj == null) { Svar(f, 404, "Ukjent " + deler[0] + " " + deler[1]); return; }
                if (f.Post.Metode == "GET" && obj != null) f.Svar(200, "application/hal+json", obj.ToString());
                else if (f.Post.Metode == "GET")
                {
                    string[] felt = f.Query.AllKeys.Where(k => k != null && !k.StartsWith("_")).ToArray();
                    var treff = objekter.Where(o => felt.All(k => string.Equals((string)o[k], f.Query[k], StringComparison.OrdinalIgnoreCase)));
                    f.Svar(200, "application/hal+json", new JObject { ["_embedded"] = new JObject { ["limeobjects"] = new JArray(treff) } }.ToString());
                }
                else if (f.Post.Metode == "POST" && obj == null)
                {
                    JObject ny = JObject.Parse(f.Post.Kropp);
                    ny["_id"] = nesteId++;
                    objekter.Add(ny);
                    f.Svar(201, "application/hal+json", ny.ToString());
                }
                else if (f.Post.Metode == "PUT" && obj != null)
                {
                    JObject endring = JObject.Parse(f.Post.Kropp);
                    endring.Remove("_id");
                    obj.Merge(endring);
                    f.Svar(200, "application/hal+json", obj.ToString());
                }
                else Svar(f, 405, "Ikke tillatt");
            }
        }

        static void Svar(Foresporsel f, int status, string melding) => f.Svar(status, "application/json", new JObject { ["error"] = melding }.ToString());
    }
}
