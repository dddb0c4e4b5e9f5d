/*
 * Looks up a phone number in a Dynamics Web API (v9.2) and records the matching contacts and
 * accounts through lagreCrmTreff; it also creates incident records and fetches an hourly price
 * through a custom action. On premises (DynamicsTenant empty) requests go out with the login
 * credentials, through dynamicsClient or a handler from xrmHandler; online they carry the bearer
 * token xrmAccessToken. The lookup searches contacts first and accounts second, matching both the
 * raw number and the form xrmTelefon predicts is stored in the CRM. When Legal365 is on and
 * exactly one hit is found, it also reads that client's newest case or offer into
 * avant_nyesteSakHenvId. Failures are logged and become a zero result or a default object instead
 * of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        async Task<int> lookupCrmDatabaseDynamics(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag)
        {
            // Forwards to the worker with this as the context argument.
            return await lookupCrmDatabaseDynamicsAsync(crmOppslagUrl, samtaleId, vanlig1881oppslag, this);
        }

        async Task<int> lookupCrmDatabaseDynamicsAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, CustomApplicationContext cac)
        {
            int resultat = 0;
            // Step marker ("1" to "4") written into the exception log, so a failure shows which of
            // the requests was running.
            string status = "1";
            try
            {
                // Earlier hits and the Legal365 case fields are cleared first, so a failed or
                // skipped lookup never leaves the previous caller's data behind.
                nullstillCrmTreff();
                avantIt_projectcount = 0;
                avant_nyesteSakHenvId = "";
                logg("lookupCrmDatabase:Dynamics");
                int antall = 0;
                // A string of 5 characters or fewer skips every request, but lagreCrmSamtaletreff
                // is still called below with a count of 0.
                if (crmOppslagUrl.Length < 6)
                    logg("lookupCrmDatabase:dropper oppslag på nummer med 5 eller færre siffer");
                else
                {
                    RenewTokenIfRequired();
                    // On prem brukes klienten fra påloggingen, online bearer-token
                    HttpClient client = DynamicsTenant == "" && dynamicsClient != null ? dynamicsClient : new HttpClient();
                    if (client != dynamicsClient)
                    {
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", xrmAccessToken);
                        client.DefaultRequestHeaders.Add("OData-MaxVersion", "4.0");
                        client.DefaultRequestHeaders.Add("OData-Version", "4.0");
                        client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    }
                    string api = DynamicsOrganizationUri + "api/data/v9.2/";
                    // Doubling single quotes escapes them inside OData string literals.
                    string nr = crmOppslagUrl.Replace("'", "''"), formatert = xrmTelefon(crmOppslagUrl).Replace("'", "''");
                    // Example: nr "91234567" with CrmFormatMobil 1 and no country code gives
                    // formatted "91 23 45 67", so each of the three phone fields is tested against
                    // both values, six clauses joined by "or"; Distinct shrinks this to three when
                    // both forms are equal.
                    string filter = string.Join(" or ", new[] { "telephone1", "mobilephone", "telephone2" }.SelectMany(felt => new[] { nr, formatert }.Distinct().Select(v => felt + " eq '" + v + "'")));
                    status = "2";
                    string svar = await client.GetStringAsync(api + "contacts?$select=contactid,yomifullname,address1_line1,address1_postalcode,address1_city&$expand=parentcustomerid_account($select=accountid,name)&$filter=" + Uri.EscapeDataString(filter)).ConfigureAwait(false);
                    // Every returned contact counts toward antall; a stored hit marks the result 2
                    // (person).
                    foreach (xrmContact c in JsonConvert.DeserializeObject<xrmRootobjectContacts>(svar).value)
                    {
                        antall++;
                        if (lagreCrmTreff(c.contactid, true, c.parentcustomerid_account?.accountid ?? "", c.yomifullname, c.parentcustomerid_account?.name ?? "", "", vanlig1881oppslag)) resultat = 2;
                    }
                    status = "3";
                    filter = string.Join(" or ", new[] { nr, formatert }.Distinct().Select(v => "telephone1 eq '" + v + "'"));
                    svar = await client.GetStringAsync(api + "accounts?$select=accountid,name,address1_line1,address1_postalcode,address1_city&$filter=" + Uri.EscapeDataString(filter)).ConfigureAwait(false);
                    // Account hits are processed after contacts, so a stored account hit leaves
                    // the result at 1 even if a contact hit set 2.
                    foreach (xrmAccount a in JsonConvert.DeserializeObject<xrmRootobjectAccounts>(svar).value)
                    {
                        antall++;
                        if (lagreCrmTreff(a.accountid, false, "", a.name, a.address1_line1, (a.address1_postalcode + " " + a.address1_city).Trim(), vanlig1881oppslag)) resultat = 1;
                    }
                    status = "4";
                    // Legal365: nyeste sak (ellers tilbud) hos klienten
                    string klient = crmAntallTreff == 1 ? (crmPerson[0] ? crmFirma[0] : crmId[0]) : "";
                    if (Legal365 && klient != "")
                    {
                        var saker = JsonConvert.DeserializeObject<avantit_legalprojects>(await client.GetStringAsync(api + "avantit_legalprojects?$select=avantit_legalprojectid,createdon&$filter=" + Uri.EscapeDataString("_avantit_client_value eq " + klient) + "&$orderby=createdon desc").ConfigureAwait(false)).value;
                        var tilbud = JsonConvert.DeserializeObject<avantit_presales>(await client.GetStringAsync(api + "avantit_presales?$select=avantit_presaleid,createdon&$filter=" + Uri.EscapeDataString("_avantit_client_value eq " + klient) + "&$orderby=createdon desc").ConfigureAwait(false)).value;
                        avantIt_projectcount = saker.Length + tilbud.Length;
                        avant_nyesteSakHenvErSak = saker.Length > 0;
                        // Both queries sort by createdon descending, so index 0 is the newest; a
                        // case wins over an offer even if the offer is newer.
                        avant_nyesteSakHenvId = saker.Length > 0 ? saker[0].avantit_legalprojectid : tilbud.Length > 0 ? tilbud[0].avantit_presaleid : "";
                        logg("lookupCrmDatabase:Legal365 saker " + avantIt_projectcount + " nyeste " + avant_nyesteSakHenvId);
                    }
                }
                lagreCrmSamtaletreff(samtaleId, antall);
                // With no rows at all the result is forced back to 0.
                if (antall == 0) resultat = 0;
                crmAktiv = false;
            }
            catch (Exception ee)
            {
                resultat = 0;
                logg("Exception Message (lookupCrmDatabaseDynamics:(" + status + ")): " + ee?.ToString());
            }
            return resultat;
        }

        // Nummeret slik innstillingene (CrmFormatMobil/Fast/Landskode) sier det står i Dynamics
        string xrmTelefon(string nr)
        {
            // Only 8-character numbers are reformatted; anything else is searched unchanged.
            if (nr.Length != 8) return nr;
            bool mobil = nr[0] == '4' || nr[0] == '9';
            int format = mobil ? CrmFormatMobil : CrmFormatFast;
            // Example: "91234567" with format 1 becomes "91 23 45 67"; a landline "22334455" with
            // format 2 becomes "223 34 455".
            if (format == 1) nr = nr.Substring(0, 2) + " " + nr.Substring(2, 2) + " " + nr.Substring(4, 2) + " " + nr.Substring(6, 2);
            else if (format == 2 && !mobil) nr = nr.Substring(0, 3) + " " + nr.Substring(3, 2) + " " + nr.Substring(5, 3);
            string[] landskode = { "", "47", "47 ", "+47", "+47 " };
            // CrmFormatLandskode 1 to 4 picks a prefix, e.g. 4 turns "223 34 455" into "+47 223 34
            // 455"; any other value adds nothing.
            return CrmFormatLandskode > 0 && CrmFormatLandskode < 5 ? landskode[CrmFormatLandskode] + nr : nr;
        }

        // Web API-et on prem med påloggingens legitimasjon (online brukes bearer-token)
        public HttpClientHandler xrmHandler() =>
            new HttpClientHandler { Credentials = DynamicsTenant == "" ? new System.Net.NetworkCredential(DynamicsBrukernavn, DynamicsPassord, DynamicsAppId) : null };

        // Dynamics: oppretter en sak (incident) på kunden for samtalen og åpner den i stedet for kundekortet
        async void crmOpprettSak(string callerId, bool Outgoing, bool medtimer, string _crmId, string _crmFirma, bool _crmPerson, string trace)
        {
            logg("crmOpprettSak " + callerId + " " + trace);
            // Without explicit customer data the first CRM hit of the current lookup is used.
            if (_crmId == "") { _crmId = crmId[0]; _crmFirma = crmFirma[0]; _crmPerson = crmPerson[0]; }
            if (_crmId == "") { logg("crmOpprettSak - crmId er blank"); return; }
            try
            {
                RenewTokenIfRequired();
                HttpClient client = new HttpClient(xrmHandler());
                if (DynamicsTenant != "") client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", xrmAccessToken);
                client.DefaultRequestHeaders.Add("OData-MaxVersion", "4.0");
                client.DefaultRequestHeaders.Add("OData-Version", "4.0");
                // The customer is bound by OData reference to either contacts(id) or accounts(id),
                // depending on whether the hit is a person.
                var sak = new Dictionary<string, string>
                {
                    ["title"] = (Outgoing ? "Utgående telefonsamtale " : "Innkommende telefonsamtale ") + callerId + " " + txt1881tekst2,
                    [_crmPerson ? "customerid_contact@odata.bind" : "customerid_account@odata.bind"] = _crmPerson ? "contacts(" + _crmId + ")" : "accounts(" + _crmId + ")"
                };
                if (xrmUserId != "") sak["ownerid@odata.bind"] = "systemusers(" + xrmUserId + ")";
                HttpResponseMessage svar = await client.PostAsync(DynamicsOrganizationUri + "api/data/v9.2/incidents",
                    new StringContent(JsonConvert.SerializeObject(sak), System.Text.Encoding.UTF8, "application/json")).ConfigureAwait(false);
                // The created record's URL arrives in the Location header; its id is the
                // 36-character GUID that follows "incidents(" (10 characters), taken out two lines
                // below.
                string lokasjon = svar.Headers.Location?.ToString() ?? "";
                logg("crmOpprettSak Location:" + lokasjon);
                int p = lokasjon.IndexOf("incidents(");
                if (!svar.IsSuccessStatusCode || p < 0) { logg("crmOpprettSak feil: " + svar.StatusCode); return; }
                string url = xrmUri() + "/main.aspx?" + _DynamicsAppId() + "pagetype=entityrecord&etn=incident&id=" + lokasjon.Substring(p + 10, 36);
                logg("crmOpprettSak: " + url);
                // Opens the new incident in the default browser.
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ee)
            {
                logg("Exception Message (crmOpprettSak): " + ee?.ToString());
            }
        }

        // Legal365: timepris og avtalerabatt for saken, timetypen og brukeren (handlingen avantit_SetHourPriceOnTimeEntry)
        async Task<avantlegal_hourprice> avantlegal_timepris(string legalprojectId)
        {
            // This empty price object is returned when the call throws, fails or returns a JSON
            // null.
            avantlegal_hourprice pris = new avantlegal_hourprice();
            try
            {
                HttpClient client = new HttpClient(xrmHandler());
                if (DynamicsTenant != "") client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", xrmAccessToken);
                client.DefaultRequestHeaders.Add("OData-MaxVersion", "4.0");
                client.DefaultRequestHeaders.Add("OData-Version", "4.0");
                HourPriceOnTimeEntry inn = new HourPriceOnTimeEntry
                {
                    InLegalProject = new InLegalProject { avantit_legalprojectid = legalprojectId, odatatype = "Microsoft.Dynamics.CRM.avantit_legalproject" },
                    InHourType = new InHourType { avantit_hourtypeid = avant_hourtype, odatatype = "Microsoft.Dynamics.CRM.avantit_hourtype" },
                    InOwner = new InOwner { ownerid = xrmUserId, odatatype = "Microsoft.Dynamics.CRM.systemuser" },
                    InDate = DateTime.Now.ToString("yyyy-MM-dd")
                };
                HttpResponseMessage svar = await client.PostAsync(DynamicsOrganizationUri + "api/data/v9.2/avantit_SetHourPriceOnTimeEntry",
                    new StringContent(JsonConvert.SerializeObject(inn), System.Text.Encoding.UTF8, "application/json")).ConfigureAwait(false);
                string json = await svar.Content.ReadAsStringAsync().ConfigureAwait(false);
                logg("avantit_SetHourPriceOnTimeEntry: " + json);
                if (svar.IsSuccessStatusCode) pris = JsonConvert.DeserializeObject<avantlegal_hourprice>(json) ?? pris;
            }
            catch (Exception ee)
            {
                logg("Exception avantit_SetHourPriceOnTimeEntry " + ee?.ToString());
            }
            return pris;
        }
    }
}
