/*
 * Looks up SuperOffice persons whose mobile phone contains a given number and companies whose
 * phone contains it, and stores each hit through lagreCrmTreff. When crmVersjon is "2", it
 * refreshes the access token and queries through the web API FindAgent. Other versions resume or
 * renew a SoSession from SoState, query through the services FindAgent and suspend the session
 * back into SoState. Both paths turn each archive row into a dictionary from column name to
 * display value, so the loops that follow read them the same way. The result is 1 if any company
 * hit was saved, else 2 if a person hit was saved, else 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SuperOffice.CRM.Services;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        // Kolonnene i SuperOffice-oppslaget: personer først, så firma
        static readonly string[] soPersonKolonner = { "person.person_id", "person.firstname", "person.lastname", "person.contact_id", "contact.name" };
        /// <summary>
        /// The loops below read these exact column names as dictionary keys, so dropping a name
        /// from either array makes the lookup throw and return 0.
        /// </summary>
        static readonly string[] soFirmaKolonner = { "contact.contact_id", "contact.name", "contact.address1", "contact.zipcode", "contact.city" };

        async Task<int> lookupCrmDatabaseSuperOfficeAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, bool nummerSok)
        {
            int resultat = 0;
            // status records the stage reached, from "1" to "4", and appears only in the exception
            // log.
            string status = "1";
            try
            {
                nullstillCrmTreff();
                logg("lookupCrmDatabase:SuperOffice " + crmVersjon);
                int antall = 0;
                // Numbers of five or fewer characters, such as "12345", are not looked up, but the
                // call is still recorded with zero hits.
                if (crmOppslagUrl.Length < 6)
                    logg("lookupCrmDatabase:dropper oppslag på nummer med 5 eller færre siffer");
                else
                {
                    status = "2";
                    // Single quotes are removed because version "2" places the number inside
                    // quotes in the restriction text.
                    string nr = crmOppslagUrl.Replace("'", "");
                    List<Dictionary<string, string>> personer, firma;
                    if (crmVersjon == "2")
                    {
                        await SOonlineSjekkAccesToken("lookupCrmDatabase");
                        var agent = new SuperOffice.WebApi.Agents.FindAgent(soOnlineConfig);
                        // Takes up to 100 rows from the first page, and a null display value
                        // becomes an empty string.
                        personer = (await agent.FindFromRestrictionsColumns2Async("person.mobilephone contains '" + nr + "'", string.Join(",", soPersonKolonner), "Dynamic", 100, 0)).ArchiveRows.Select(r => r.ColumnData.ToDictionary(k => k.Key, k => k.Value.DisplayValue ?? "")).ToList();
                        firma = (await agent.FindFromRestrictionsColumns2Async("contact.phone contains '" + nr + "'", string.Join(",", soFirmaKolonner), "Dynamic", 100, 0)).ArchiveRows.Select(r => r.ColumnData.ToDictionary(k => k.Key, k => k.Value.DisplayValue ?? "")).ToList();
                    }
                    else
                    {
                        using (mySoSession)
                        {
                            if (SuperOffice.SoContext.CurrentIdentity != null)
                                logg("lookupCrmDatabase:Logged on user is : " + SuperOffice.SoContext.CurrentIdentity.Name);
                            else
                            {
                                logg("lookupCrmDatabase:Pending a Session");
                                try
                                {
                                    // Resumes the session that was suspended after the previous
                                    // lookup; if that fails, a fresh login is made.
                                    mySoSession = SuperOffice.SoSession.Continue(SoState);
                                }
                                catch (Exception ex)
                                {
                                    logg("Exception Message (lookupCrmDatabase:SoSession.Continue: " + ex.Message);
                                    logg("lookupCrmDatabase:Ny login");
                                    await nyCrmLoginAsync();
                                }
                            }
                            status = "3";
                            using (FindAgent agent = new FindAgent())
                            {
                                personer = agent.FindFromRestrictionsColumns(new[] { new ArchiveRestrictionInfo("person.mobilephone", "contains", nr) }, "Dynamic", soPersonKolonner, 100, 0).ArchiveRows.Select(r => r.ColumnData.ToDictionary(k => k.Key, k => k.Value.DisplayValue ?? "")).ToList();
                                firma = agent.FindFromRestrictionsColumns(new[] { new ArchiveRestrictionInfo("contact.phone", "contains", nr) }, "Dynamic", soFirmaKolonner, 100, 0).ArchiveRows.Select(r => r.ColumnData.ToDictionary(k => k.Key, k => k.Value.DisplayValue ?? "")).ToList();
                            }
                            // Suspends the session into SoState so the next lookup can continue
                            // it.
                            SoState = mySoSession.Suspend();
                        }
                    }
                    status = "4";
                    foreach (var p in personer)
                    {
                        antall++;
                        string navn = (p["person.firstname"] + " " + p["person.lastname"]).Trim();
                        // soId keeps only the digits, so "[I:0]" gives "0", which is then passed
                        // as an empty company id.
                        string firmaId = soId(p["person.contact_id"]);
                        if (lagreCrmTreff(soId(p["person.person_id"]), true, firmaId == "0" ? "" : firmaId, navn, p["contact.name"], "", vanlig1881oppslag)) resultat = 2;
                    }
                    // Companies are handled after persons, so a saved company hit sets the result
                    // to 1 even when a person hit set it to 2 first.
                    foreach (var f in firma)
                    {
                        antall++;
                        string id = soId(f["contact.contact_id"]);
                        if (lagreCrmTreff(id, false, id, f["contact.name"], f["contact.address1"], (f["contact.zipcode"] + " " + f["contact.city"]).Trim(), vanlig1881oppslag)) resultat = 1;
                    }
                }
                lagreCrmSamtaletreff(samtaleId, antall);
                if (antall == 0) resultat = 0;
                crmAktiv = false;
            }
            catch (Exception ee)
            {
                resultat = 0;
                logg("Exception Message (lookupCrmDatabaseSuperOffice:(" + status + ")): " + ee?.ToString());
            }
            return resultat;
        }

        // "[I:123]" -> "123"
        static string soId(string verdi) => new string((verdi ?? "").Where(char.IsDigit).ToArray());
    }
}
