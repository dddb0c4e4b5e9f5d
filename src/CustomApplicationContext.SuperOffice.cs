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
        static readonly string[] soFirmaKolonner = { "contact.contact_id", "contact.name", "contact.address1", "contact.zipcode", "contact.city" };

        async Task<int> lookupCrmDatabaseSuperOfficeAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, bool nummerSok)
        {
            int resultat = 0;
            string status = "1";
            try
            {
                txt1881tekst2 = "";
                txt1881tekst3 = "";
                txt1881tekst4 = "";
                for (int i = 0; i < 5; i++) crmId[i] = "";
                for (int i = 0; i < 6; i++) crmInfofelter[i] = "";
                crmAntallTreff = 0;
                logg("lookupCrmDatabase:SuperOffice " + crmVersjon);
                crmAktiv = true;
                int antall = 0;
                if (crmOppslagUrl.Length < 6)
                    logg("lookupCrmDatabase:dropper oppslag på nummer med 5 eller færre siffer");
                else
                {
                    status = "2";
                    string nr = crmOppslagUrl.Replace("'", "");
                    List<Dictionary<string, string>> personer, firma;
                    if (crmVersjon == "2")
                    {
                        await SOonlineSjekkAccesToken("lookupCrmDatabase");
                        var agent = new SuperOffice.WebApi.Agents.FindAgent(soOnlineConfig);
                        personer = soRader((await agent.FindFromRestrictionsColumns2Async("person.mobilephone contains '" + nr + "'", string.Join(",", soPersonKolonner), "Dynamic", 100, 0)).ArchiveRows.Select(r => r.ColumnData.ToDictionary(k => k.Key, k => k.Value.DisplayValue ?? "")));
                        firma = soRader((await agent.FindFromRestrictionsColumns2Async("contact.phone contains '" + nr + "'", string.Join(",", soFirmaKolonner), "Dynamic", 100, 0)).ArchiveRows.Select(r => r.ColumnData.ToDictionary(k => k.Key, k => k.Value.DisplayValue ?? "")));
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
                                personer = soRader(agent.FindFromRestrictionsColumns(new[] { new ArchiveRestrictionInfo("person.mobilephone", "contains", nr) }, "Dynamic", soPersonKolonner, 100, 0).ArchiveRows.Select(r => r.ColumnData.ToDictionary(k => k.Key, k => k.Value.DisplayValue ?? "")));
                                firma = soRader(agent.FindFromRestrictionsColumns(new[] { new ArchiveRestrictionInfo("contact.phone", "contains", nr) }, "Dynamic", soFirmaKolonner, 100, 0).ArchiveRows.Select(r => r.ColumnData.ToDictionary(k => k.Key, k => k.Value.DisplayValue ?? "")));
                            }
                            SoState = mySoSession.Suspend();
                        }
                    }
                    status = "4";
                    foreach (var p in personer)
                    {
                        antall++;
                        string navn = (p["person.firstname"] + " " + p["person.lastname"]).Trim();
                        string firmaId = soId(p["person.contact_id"]);
                        if (leggTilCrmTreff(soId(p["person.person_id"]), true, firmaId == "0" ? "" : firmaId, navn, p["contact.name"], "", "", vanlig1881oppslag)) resultat = 2;
                    }
                    foreach (var f in firma)
                    {
                        antall++;
                        string id = soId(f["contact.contact_id"]);
                        if (leggTilCrmTreff(id, false, id, f["contact.name"], f["contact.address1"], f["contact.zipcode"], f["contact.city"], vanlig1881oppslag)) resultat = 1;
                    }
                }
                if (antall > 0)
                {
                    logg("lookupCrmDatabase:resultat: Funnet " + antall);
                    settSamtaleCrm(samtaleId, crmId[0], crmPerson[0] ? "1" : "0");
                }
                else
                {
                    logg("lookupCrmDatabase:resultat: Ikke funnet");
                    resultat = 0;
                    settSamtaleCrm(samtaleId, "", "");
                }
                crmAktiv = false;
            }
            catch (Exception ee)
            {
                resultat = 0;
                logg("Exception Message (lookupCrmDatabaseSuperOffice:(" + status + ")): " + ee?.ToString());
            }
            return resultat;
        }

        static List<Dictionary<string, string>> soRader(IEnumerable<Dictionary<string, string>> rader) => rader.ToList();

        // "[I:123]" -> "123"
        static string soId(string verdi) => new string((verdi ?? "").Where(char.IsDigit).ToArray());

        // Lagrer ett treff i crmId/crmPerson/crmFirma/crmNavn og vindustekstene; gir false når det er for mange
        bool leggTilCrmTreff(string id, bool person, string firmaId, string navn, string firmaEllerGate, string postnr, string sted, bool vanlig1881oppslag)
        {
            if (crmAntallTreff >= 3)
            {
                logg("lookupCrmDatabase: For mange treff, vises ikke.");
                return false;
            }
            crmAntallTreff++;
            int i = crmAntallTreff - 1;
            crmId[i] = id;
            crmPerson[i] = person;
            crmFirma[i] = firmaId;
            crmNavn[i] = person && firmaEllerGate != "" ? navn + " " + firmaEllerGate : navn;
            logg("lookupCrmDatabase:" + (person ? "person" : "firma") + " resultat: " + id + " " + crmNavn[i]);
            if (vanlig1881oppslag)
            {
                if (crmAntallTreff == 1)
                {
                    txt1881tekst2 = navn;
                    txt1881tekst3 = firmaEllerGate;
                    txt1881tekst4 = person ? "" : (postnr + " " + sted).Trim();
                }
                else if (crmAntallTreff == 2)
                {
                    txt1881tekst2 = (txt1881tekst2 + " " + txt1881tekst3).Trim();
                    txt1881tekst3 = crmNavn[i];
                    txt1881tekst4 = "";
                }
                else txt1881tekst4 = crmNavn[i];
            }
            return true;
        }

        void settSamtaleCrm(int samtaleId, string id, string person)
        {
            if (samtaleId == 1) { samtale1crmId = id; samtale1crmPerson = person; }
            else if (samtaleId == 2) { samtale2crmId = id; samtale2crmPerson = person; }
            else if (samtaleId == 9) { samtale9crmId = id; samtale9crmPerson = person; }
        }
    }
}
