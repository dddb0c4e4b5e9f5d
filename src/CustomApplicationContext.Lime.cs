/*
 * Looks up a caller's number through the REST API behind LimeClient, searching person records
 * first and then company records, on the phone fields the settings enable. limeNummer first
 * rewrites an 8-digit number into the spelling the CrmFormat* settings choose. limeGetAsync runs
 * each GET, and the lookup blocks on it. Each unique hit is saved through lagreCrmTreff and the
 * hit count through lagreCrmSamtaletreff, and any exception ends the lookup with result 0.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        public class LimeType
        {
            public int id { get; set; }
            public string key { get; set; }
            public string text { get; set; }
        }

        /// <summary>
        /// History record shape; the nullable links let one record point at a person, a company, a
        /// coworker or none of them.
        /// </summary>
        public class LimeHistory
        {
            public int _id { get; set; }
            public int? person { get; set; }
            public int? company { get; set; }
            public int? coworker { get; set; }
            public string note { get; set; }
            public LimeType type { get; set; }
        }

        // Søker i Lime på telefonfeltene innstillingene velger (personer først, så firma), nummeret på formen CrmFormat* gir
        int lookupCrmDatabaseLime(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, CustomApplicationContext cac)
        {
            // Stage marker for the exception log: 1 length check, 2 formatting, 3 person search, 4
            // company search, 5 saving the count.
            string status = "1";
            // 0 means no hit was stored; otherwise 2 or 1 tells whether the last hit lagreCrmTreff
            // accepted was a person or a company, so a stored company hit overrides an earlier
            // person.
            int resultat = 0;
            int antall = 0;
            try
            {
                nullstillCrmTreff();
                logg("lookupCrmDatabase:Lime");
                // Numbers of 5 or fewer characters skip the search but still reach step 5, so a
                // count of 0 is saved and 0 returned.
                if (crmOppslagUrl.Length < 6)
                {
                    logg("lookupCrmDatabase:dropper oppslag på nummer med 5 eller færre siffer");
                }
                else
                {
                    status = "2";
                    string nummer = limeNummer(crmOppslagUrl);
                    logg("lookupCrmDatabase:Lime nummer: " + nummer);
                    JsonSerializerSettings settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
                    settings.Converters.Add(new NestedJsonPathConverter());
                    // Keys are 'p' or 'c' plus the id, so a record matched on both mobile and
                    // fixed phone counts once, while person 12 ('p12') and company 12 ('c12') stay
                    // distinct.
                    List<string> funnet = new List<string>();

                    void leggTilTreff(string id, bool person, string firma, string navn, string tekst3, string tekst4)
                    {
                        if (funnet.Contains((person ? "p" : "c") + id)) return;
                        funnet.Add((person ? "p" : "c") + id);
                        antall++;
                        if (lagreCrmTreff(id, person, firma, navn, tekst3, tekst4, vanlig1881oppslag)) resultat = person ? 2 : 1;
                    }

                    status = "3";
                    // Fields not selected in the settings become empty strings and are skipped;
                    // mobile is queried before fixed.
                    foreach (string felt in new[] { CrmLimePersonMobil ? "mobilephone" : "", CrmLimePersonFast ? "phone" : "" })
                    {
                        if (felt == "") continue;
                        // Escaping keeps the spaces and '+' of a formatted number intact in the
                        // query; a missing _embedded.limeobjects token yields an empty person
                        // list.
                        JToken treff = JObject.Parse(limeGetAsync("limeobject/person/?" + felt + "=" + Uri.EscapeDataString(nummer)).GetAwaiter().GetResult()).SelectToken("_embedded.limeobjects");
                        foreach (LimePerson person in treff?.ToObject<LimePerson[]>(JsonSerializer.Create(settings)) ?? new LimePerson[0])
                        {
                            string firmanavn = "";
                            // A null company compares false, so only persons linked to a company
                            // cost an extra GET to fetch its name.
                            if (person.company > 0)
                                firmanavn = JsonConvert.DeserializeObject<LimeCompany>(limeGetAsync("limeobject/company/" + person.company + "/").GetAwaiter().GetResult(), settings).name;
                            leggTilTreff(person._id.ToString(), true, person.company > 0 ? person.company.ToString() : "", person.name, firmanavn, "");
                        }
                    }
                    status = "4";
                    foreach (string felt in new[] { CrmLimeFirmaMobil ? "mobilephone" : "", CrmLimeFirmaFast ? "phone" : "" })
                    {
                        if (felt == "") continue;
                        LimeResponseCompany svar = JsonConvert.DeserializeObject<LimeResponseCompany>(limeGetAsync("limeobject/company/?" + felt + "=" + Uri.EscapeDataString(nummer)).GetAwaiter().GetResult(), settings);
                        foreach (LimeCompany firma in svar.Limeobjects ?? new LimeCompany[0])
                            leggTilTreff(firma._id.ToString(), false, "", firma.name, firma.visitingaddress1, firma.visitingzipcode + " " + firma.visitingcity);
                    }
                }

                status = "5";
                lagreCrmSamtaletreff(samtaleId, antall);
                if (antall == 0) resultat = 0;
            }
            catch (Exception ee)
            {
                resultat = 0;
                logg("Exception Message (lookupCrmDatabaseLime:(" + status + ")): " + ee.Message);
            }
            // Cleared on every path, including after an exception.
            crmAktiv = false;
            return resultat;
        }

        // Nummeret slik det står i Lime: norske 8-sifrede nummer formateres etter CrmFormatMobil/CrmFormatFast/CrmFormatLandskode
        string limeNummer(string nummer)
        {
            // Any other length is returned untouched, with no country prefix.
            if (nummer.Length != 8) return nummer;
            // A leading 4 or 9 counts as mobile, every other 8-digit number as fixed.
            if (nummer.Substring(0, 1) == "4" || nummer.Substring(0, 1) == "9")
            {
                // Example: mobile '41234567' with format 1 becomes '41 23 45 67', other values
                // leave it unspaced; fixed format 2 turns '22334455' into '223 34 455'.
                if (CrmFormatMobil == 1)
                    nummer = nummer.Substring(0, 2) + " " + nummer.Substring(2, 2) + " " + nummer.Substring(4, 2) + " " + nummer.Substring(6, 2);
            }
            else if (CrmFormatFast == 1)
                nummer = nummer.Substring(0, 2) + " " + nummer.Substring(2, 2) + " " + nummer.Substring(4, 2) + " " + nummer.Substring(6, 2);
            else if (CrmFormatFast == 2)
                nummer = nummer.Substring(0, 3) + " " + nummer.Substring(3, 2) + " " + nummer.Substring(5, 3);
            // Values 1 to 4 pick a prefix: with 4, '41 23 45 67' becomes '+47 41 23 45 67'; 0 or
            // an out-of-range value adds none.
            if (CrmFormatLandskode > 0 && CrmFormatLandskode < 5)
                nummer = new[] { "", "47", "47 ", "+47", "+47 " }[CrmFormatLandskode] + nummer;
            return nummer;
        }

        static async Task<string> limeGetAsync(string sti)
        {
            // ConfigureAwait(false) lets the continuations run without the calling thread, which
            // matters because the caller blocks on the result with GetResult.
            HttpResponseMessage response = await LimeClient.GetAsync(sti).ConfigureAwait(false);
            // The status is logged before EnsureSuccessStatusCode, so failed calls show up in the
            // log too.
            logg("Lime " + sti + " " + response.StatusCode);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        }
    }
}
