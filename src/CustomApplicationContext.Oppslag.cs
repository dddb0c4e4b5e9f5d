/*
 * Looks up a caller's phone number in Salesforce and in the 1881 directory, and writes the results
 * into shared instance fields that hold display lines and CRM hit slots.
 * lookupCrmDatabaseSalesforceAsync queries Salesforce contacts and then accounts. It stores up to
 * three hits in the crmId, crmPerson, crmNavn and crmFirma slots and in txt1881tekst2..4, and it
 * copies the first hit to the fields for call slot 1, 2 or 9. oppslag1881 normalises the number
 * and passes it to apioppslag1881nyver, which asks a SOAP service and parses a brace-delimited
 * reply. urloppslag1881 scrapes the 1881 web page instead, and search1881API deserialises XML from
 * the 1881 business search API. Results come back through fields and ref parameters, while return
 * values carry only counts, result kinds or status strings.
 */
using IdentityModel;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using NLog;
using SmartCall;
using SuperOffice.SuperID.Client;
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.ServiceModel;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using Logger = NLog.Logger;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        /// <summary>
        /// Makes a value safe inside a single-quoted SOQL literal. Backslashes are doubled first
        /// and quotes escaped second, because the reverse order would double the backslash just
        /// added before each quote. Example: a value containing O'B becomes O\'B, and a\b becomes
        /// a\\b.
        /// </summary>
        static string SoqlVerdi(string verdi)
        {
            return verdi.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns 2 when only contacts were stored and 1 when the later account query stored at
        /// least one hit, because that query overwrites the value. It returns 0 when nothing is
        /// found or the number is too short. After an exception it returns whatever was set before
        /// the failure. All display text and hit details go into the shared fields, not the return
        /// value.
        /// </summary>
        public async Task<int> lookupCrmDatabaseSalesforceAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, bool nummerSok)
        {
            // Progress marker that is overwritten step by step and added to the exception log
            // entry, so a logged failure shows roughly how far the lookup got.
            string status = "1";
            int resultat = 0;
            try
            {
                {
                    // Clears the three display lines and the five id slots before every lookup,
                    // including one that is then skipped for being too short, so stale text from
                    // an earlier call never survives.
                    txt1881tekst2 = "";
                    txt1881tekst3 = "";
                    txt1881tekst4 = "";
                    crmId[0] = "";
                    crmId[1] = "";
                    crmId[2] = "";
                    crmId[3] = "";
                    crmId[4] = "";
                    // Number of hits stored so far across both the contact and the account query.
                    // It is capped at three by the checks below, so only slots 0 to 2 of the
                    // arrays are written here.
                    crmAntallTreff = 0;
                    status = "2";
                    logg("lookupCrmDatabase:Salesforce");
                    // Set while the lookup runs and cleared both on normal exit and in the catch
                    // block, so it does not stay set after a failure.
                    crmAktiv = true;
                    // Numbers of five characters or fewer skip both queries. The whole result
                    // section below is inside this else branch, so the per-call id and person
                    // fields stay unchanged and 0 is returned.
                    if (crmOppslagUrl.Length < 6)
                    {
                        logg("lookupCrmDatabase:dropper oppslag på nummer med 5 eller færre siffer");
                    }
                    else
                    {
                        status = "4";
                        // The info fields are cleared only when a query will actually run.
                        crmInfofelter[0] = "";
                        crmInfofelter[1] = "";
                        crmInfofelter[2] = "";
                        crmInfofelter[3] = "";
                        crmInfofelter[4] = "";
                        crmInfofelter[5] = "";
                            logg("lookupCrmDatabase:Salesforce (1)");
                            status = "8";
                            logg("lookupCrmDatabase:Salesforce (2)");
                            if (nummerSok)
                                logg("lookupCrmDatabase:Nummersøk");
                            else
                                logg("lookupCrmDatabase:Navnsøk");
                            // Keeps the unescaped input, because the LIKE patterns below are built
                            // from single characters and must be escaped only after the %
                            // separators are inserted.
                            string sokeverdi = crmOppslagUrl;
                            crmOppslagUrl = SoqlVerdi(crmOppslagUrl);
                            string format1 = crmOppslagUrl;
                            string format2 = crmOppslagUrl;
                            string format3 = crmOppslagUrl;
                            // Only eight-character numbers get spaced variants: 12345678 gives
                            // format2 "12 34 56 78" and format3 "123 45 678". For any other
                            // length, format2 and format3 stay equal to format1.
                            if (crmOppslagUrl.Length == 8)
                            {
                                format2 = crmOppslagUrl.Substring(0, 2) + " " + crmOppslagUrl.Substring(2, 2) + " " + crmOppslagUrl.Substring(4, 2) + " " + crmOppslagUrl.Substring(6, 2);
                                format3 = crmOppslagUrl.Substring(0, 3) + " " + crmOppslagUrl.Substring(3, 2) + " " + crmOppslagUrl.Substring(5, 3);
                            }
                            // Country-code variants: 47 prefixed with and without a space, and a
                            // plus form written with a literal backslash before the plus because
                            // the strings are verbatim.
                            string format4 = "47" + crmOppslagUrl;
                            string format5 = "47 " + format2;
                            string format6 = "47 " + format3;
                            string format7 = @"\+47" + crmOppslagUrl;
                            string format8 = @"\+47 " + crmOppslagUrl;
                            string format9 = @"\+47 " + format2;
                            string format10 = @"\+47 " + format3;
                            
                            // Puts % between every character, so 12345678 becomes 1%2%3%4%5%6%7%8.
                            // The LIKE pattern then matches stored numbers with spaces, dashes or
                            // other characters between the digits. Escaping after the join keeps
                            // an escape backslash next to the character it escapes.
                            string format11 = SoqlVerdi(String.Join("%", sokeverdi.ToCharArray()));
                            // Same wildcard pattern with 47 in front, for example
                            // 4%7%1%2%3%4%5%6%7%8. format13 puts %2B, the URL-encoded plus sign,
                            // in front of that pattern.
                            string format12 = "47" + sokeverdi;
                            format12 = SoqlVerdi(String.Join("%", format12.ToCharArray()));
                            string format13 = "%2B" + format12;

                            status = "9";
                            int antall = 0;

                            status = "14";
                            bool funnet = false;

                            // Refreshes the bearer token when it expires within 30 seconds, so it
                            // stays valid for the requests below. The account query later in the
                            // method does not check the token again.
                            if (SalesforceExpires < DateTime.Now.AddSeconds(30))
                                await SalesforceRefreshToken();

                            using (HttpClient httpClient = new HttpClient())
                            {
                                string apiUrl = "https://" + SalesforceUri + @"/services/data/v59.0/query/?q=SELECT+ID,NAME,Firstname,LastName,AccountId+FROM+Contact+WHERE+PHONE+IN+('" + format1 + "','"+format2+"','"+format3+"','"+format4+"','"+format5+"','"+format6+"','"+format7+"','"+format8+"','"+format9+"','"+format10+"')+OR+MOBILEPHONE+IN+('"+format1+"','" + format2 + "','" + format3 + "','" + format4 + "','" + format5 + "','" + format6 + "','" + format7 + "','" + format8 + "','" + format9 + "','" + format10 + "')+OR+OTHERPHONE+IN+('" + format1 + "','" + format2 + "','" + format3 + "','" + format4 + "','" + format5 + "','" + format6 + "','" + format7 + "','" + format8 + "','" + format9 + "','" + format10 + "')";
                                // The query that is sent matches a contact when Phone, MobilePhone
                                // or OtherPhone is LIKE any of the three wildcard patterns. Each
                                // plus in the query string stands for a space in the SOQL text.
                                apiUrl = "https://" + SalesforceUri + @"/services/data/v59.0/query/?q=SELECT+ID,NAME,Firstname,LastName,AccountId+FROM+Contact+WHERE+PHONE+LIKE+'" + format11 + "'+OR+PHONE+LIKE+'" + format12 + "'+OR+PHONE+LIKE+'"+format13+"'+OR+MOBILEPHONE+LIKE+'" + format11 + "'+OR+MOBILEPHONE+LIKE+'" + format12 + "'+OR+MOBILEPHONE+LIKE+'" + format13 + "'+OR+OTHERPHONE+LIKE+'" + format11 + "'+OR+OTHERPHONE+LIKE+'" + format12 + "'+OR+OTHERPHONE+LIKE+'" + format13+"'";

                                logg(apiUrl);



                                // Add authorization header with your access token
                                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + SalesforceAccessToken);

                                // A failed status does not throw here. It is handled by the else
                                // branch, which logs the reason and still lets the account query
                                // run.
                                HttpResponseMessage response = await httpClient.GetAsync(apiUrl);

                                if (response.IsSuccessStatusCode)
                                {
                                    string responseContent = await response.Content.ReadAsStringAsync();
                                    logg(responseContent);
                                    // The JSON is mapped onto SalesforceRootContacts, and the loop
                                    // reads its records list.
                                    SalesforceRootContacts root = JsonConvert.DeserializeObject<SalesforceRootContacts>(responseContent);

                                    // Every returned record is counted in antall, even records
                                    // that are not stored because three hits are already held. The
                                    // final found or not-found decision uses that count.
                                    foreach (var result in root.records)
                                    {
                                        logg("---------------");
                                        logg("ID: " + result.Id);
                                        logg("Name: " + result.Name);
                                        logg("associatedcompanyid: " + result.AccountId);

                                        antall++;
                                        int crmAntallTreffSiste = crmAntallTreff;
                                        // Limits stored hits to three across both queries. A
                                        // fourth record is only logged and counted.
                                        if (crmAntallTreff >= 3)
                                        {
                                            logg("lookupCrmDatabase: For mange treff, vises ikke.");
                                        }
                                        else
                                        {
                                            // Marks a contact hit. An account hit later in the
                                            // method replaces this with 1.
                                            resultat = 2;
                                            crmAntallTreff++;
                                            if (vanlig1881oppslag && crmAntallTreff == 2)
                                            {
                                                txt1881tekst2 = txt1881tekst2 + " " + txt1881tekst3;
                                                txt1881tekst3 = "";
                                                txt1881tekst4 = "";
                                            }
                                            logg("lookupCrmDatabase: Person crmAntallTreff: " + crmAntallTreff.ToString());
                                            // Slot index is the hit number minus one, which is 0,
                                            // 1 or 2 because of the cap above.
                                            crmId[crmAntallTreff - 1] = result.Id;
                                            status = "23";
                                            crmPerson[crmAntallTreff - 1] = true;
                                            status = "24";
                                            crmNavn[crmAntallTreff - 1] = "";
                                            bool medfirma = false;
                                            status = "24a";
                                            logg("lookupCrmDatabase:person resultat: " + crmId[crmAntallTreff - 1]);
                                            status = "24b";
                                            // Display lines and crmNavn are filled only in normal
                                            // display mode. Otherwise crmNavn stays empty for this
                                            // slot.
                                            if (vanlig1881oppslag)
                                            {
                                                if (crmAntallTreff == 1)
                                                {
                                                    txt1881tekst2 = result.Name;
                                                }
                                                else if (crmAntallTreff == 2)
                                                    txt1881tekst3 = result.Name;
                                                else if (crmAntallTreff == 3)
                                                    txt1881tekst4 = result.Name;
                                                crmNavn[crmAntallTreff - 1] = result.Name;
                                            }

                                            // A contact with a linked account gets a second query
                                            // by account id to add the company name. Without one,
                                            // the company slot is cleared in the else branch.
                                            if (result.AccountId != null && result.AccountId != "")
                                            {
                                                crmFirma[crmAntallTreff - 1] = result.AccountId;

                                                // Companys
                                                {
                                                    // The account id is escaped with SoqlVerdi like the
                                                    // search values, because it is placed inside a
                                                    // quoted SOQL literal.
                                                    apiUrl = "https://" + SalesforceUri + @"/services/data/v59.0/query/?q=SELECT+ID,NAME,ShippingStreet,ShippingPostalCode,ShippingCity+FROM+Account+WHERE+Id='" + SoqlVerdi(result.AccountId) + "'";

                                                    logg(apiUrl);



                                                    // Reuses the same client, so the Authorization
                                                    // header added above also applies to this request.
                                                    response = await httpClient.GetAsync(apiUrl);

                                                    if (response.IsSuccessStatusCode)
                                                    {
                                                        responseContent = await response.Content.ReadAsStringAsync();
                                                        logg(responseContent);

                                                        SalesforceRootAccounts rootComp = JsonConvert.DeserializeObject<SalesforceRootAccounts>(responseContent);

                                                        foreach (var sfresult in rootComp.records)
                                                        {
                                                            logg("CompanyName: " + sfresult.Name);
                                                            if (vanlig1881oppslag)
                                                            {
                                                                if (crmAntallTreff == 1)
                                                                    txt1881tekst3 = sfresult.Name;
                                                                else if (crmAntallTreff == 2)
                                                                    txt1881tekst3 = txt1881tekst3 + " " + sfresult.Name;
                                                                else if (crmAntallTreff == 3)
                                                                    txt1881tekst4 = txt1881tekst4 + " " + sfresult.Name;
                                                                crmNavn[crmAntallTreff - 1] = crmNavn[crmAntallTreff - 1] + " " + sfresult.Name;
                                                            }
                                                        }

                                                        medfirma = true;
                                                    }
                                                    else
                                                    {
                                                        logg("Error Salesforce Company: " + response.ReasonPhrase);
                                                        logg("apiurl: " + apiUrl);
                                                        crmFirma[crmAntallTreff - 1] = "";

                                                        medfirma = false;
                                                        if (vanlig1881oppslag && crmAntallTreff == 1) txt1881tekst3 = "";

                                                        // Reading the error body is wrapped separately, so a
                                                        // failure while reading only loses the log text and
                                                        // does not end the lookup.
                                                        try
                                                        {
                                                            var responseContentErr = await response.Content.ReadAsStringAsync();
                                                            logg("ErrorInfo : " + responseContentErr);
                                                        }
                                                        catch (Exception eErr)
                                                        {

                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                logg("lookupCrmDatabase:CRM Name(company): ikke definert");
                                                medfirma = false;
                                                crmFirma[crmAntallTreff - 1] = "";
                                                if (vanlig1881oppslag && crmAntallTreff == 1) txt1881tekst3 = "";
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A failed contact query is logged with its reason phrase and
                                    // body, and the lookup carries on with the account query.
                                    logg("Salesforce Contact search: " + response.ReasonPhrase);

                                    try
                                    {
                                        var responseContent = await response.Content.ReadAsStringAsync();
                                        logg("ErrorInfo : " + responseContent);
                                    }
                                    catch (Exception eErr)
                                    {

                                    }
                                }
                            }

                        // Companies
                        {
                            // Second search, for accounts whose Phone matches the same three
                            // wildcard patterns. It runs even when the contact query failed, and
                            // its hits are numbered after any contact hits. Example: with two
                            // contact hits stored, only the first account fills slot 2.
                            using (HttpClient httpClient = new HttpClient())
                            {
                                string apiUrl = "https://" + SalesforceUri + @"/services/data/v59.0/query/?q=SELECT+ID,NAME,ShippingStreet,ShippingPostalCode,ShippingCity+FROM+Account+WHERE+PHONE+LIKE+'" + format11 + "'+OR+PHONE+LIKE+'" + format12 + "'+OR+PHONE+LIKE+'"+format13+"'";
                                
                                logg(apiUrl);

                                // Add authorization header with your access token
                                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + SalesforceAccessToken);

                                // Same failure handling as the contact query: a bad status is
                                // logged, and the method goes on to evaluate the hit count.
                                HttpResponseMessage response = await httpClient.GetAsync(apiUrl);

                                if (response.IsSuccessStatusCode)
                                {
                                    string responseContent = await response.Content.ReadAsStringAsync();
                                    logg(responseContent);

                                    SalesforceRootAccounts root = JsonConvert.DeserializeObject<SalesforceRootAccounts>(responseContent);

                                    foreach (var result in root.records)
                                    {
                                        logg("---------------");
                                        logg("ID: " + result.Id);
                                        logg("Name: " + result.Name);

                                        antall++;
                                        int crmAntallTreffSiste = crmAntallTreff;
                                        // The same cap of three applies, because crmAntallTreff
                                        // already includes the contact hits.
                                        if (crmAntallTreff >= 3)
                                        {
                                            logg("lookupCrmDatabase: For mange treff, vises ikke.");
                                        }
                                        else
                                        {
                                            // Marks an account hit. Since this query runs last, a
                                            // stored account hit decides the return value.
                                            resultat = 1;
                                            crmAntallTreff++;
                                            if (vanlig1881oppslag && crmAntallTreff == 2)
                                            {
                                                txt1881tekst2 = txt1881tekst2 + " " + txt1881tekst3;
                                                txt1881tekst3 = "";
                                                txt1881tekst4 = "";
                                            }
                                            logg("lookupCrmDatabase: Firma crmAntallTreff: " + crmAntallTreff.ToString());
                                            crmId[crmAntallTreff - 1] = result.Id;
                                            status = "23";
                                            // false marks the slot as a company, and the per-call
                                            // person flag below is derived from it.
                                            crmPerson[crmAntallTreff - 1] = false;
                                            status = "24";
                                            crmNavn[crmAntallTreff - 1] = "";

                                            status = "24a";
                                            logg("lookupCrmDatabase:company resultat: " + crmId[crmAntallTreff - 1]);
                                            status = "24b";
                                            if (vanlig1881oppslag)
                                            {
                                                if (crmAntallTreff == 1)
                                                {
                                                    txt1881tekst2 = result.Name;
                                                    txt1881tekst3 = result.ShippingStreet;
                                                    txt1881tekst4 = result.ShippingPostalCode + " " + result.ShippingCity;
                                                }
                                                else if (crmAntallTreff == 2)
                                                    txt1881tekst3 = result.Name;
                                                else if (crmAntallTreff == 3)
                                                    txt1881tekst4 = result.Name;
                                                crmNavn[crmAntallTreff - 1] = result.Name;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    logg("Salesforce Account search: " + response.ReasonPhrase);

                                    try
                                    {
                                        var responseContent = await response.Content.ReadAsStringAsync();
                                        logg("ErrorInfo : " + responseContent);
                                    }
                                    catch (Exception eErr)
                                    {

                                    }
                                }
                            }
                        }

                        // antall includes records beyond the cap of three, so the log can report
                        // more hits than are stored.
                        status = "17";
                        if (antall == 0)
                        {
                            status = "18";
                            logg("lookupCrmDatabase:resultat: Ingen oppslag");
                            status = "19";
                            status = "20";
                        }
                        else
                        {
                            status = "21";
                            if (antall > 1)
                                logg("lookupCrmDatabase:resultat: flere oppslag: " + antall.ToString());
                            else logg("lookupCrmDatabase:resultat: ett oppslag");
                            status = "22";
                        }
                        // Only the first slot is copied to the per-call fields, as the id plus "1"
                        // for a person or "0" for a company. Call ids other than 1, 2 and 9 get
                        // nothing stored.
                        if (antall > 0)
                        {
                            logg("lookupCrmDatabase:resultat: Funnet");
                            if (samtaleId == 1)
                            {
                                samtale1crmId = crmId[0];
                                if (crmPerson[0])
                                    samtale1crmPerson = "1";
                                else
                                    samtale1crmPerson = "0";
                            }
                            else if (samtaleId == 2)
                            {
                                samtale2crmId = crmId[0];
                                if (crmPerson[0])
                                    samtale2crmPerson = "1";
                                else
                                    samtale2crmPerson = "0";
                            }
                            else if (samtaleId == 9)
                            {
                                samtale9crmId = crmId[0];
                                if (crmPerson[0])
                                    samtale9crmPerson = "1";
                                else
                                    samtale9crmPerson = "0";
                            }
                        }
                        else
                        {
                            // With no hit from either query, the per-call id and person flag are
                            // cleared and the result is forced to 0.
                            logg("lookupCrmDatabase:resultat: Ikke funnet");
                            resultat = 0;
                            if (samtaleId == 1)
                            {
                                samtale1crmId = "";
                                samtale1crmPerson = "";
                            }
                            else if (samtaleId == 2)
                            {
                                samtale2crmId = "";
                                samtale2crmPerson = "";
                            }
                            else if (samtaleId == 9)
                            {
                                samtale9crmId = "";
                                samtale9crmPerson = "";
                            }
                        }
                    }
                }
                crmAktiv = false;
            }
            catch (Exception ee)
            {
                // The flag is cleared here too. The log entry includes the status marker, and the
                // method then returns whatever result had been set before the exception.
                crmAktiv = false;
                logg("Exception Message (lookupCrmDatabaseSalesforce:(" + status + ")): " + ee?.ToString());
            }
            return resultat;
        }

        /// <summary>
        /// Strips Norwegian country-code prefixes from the caller id and runs the SOAP directory
        /// lookup only for 8- or 5-character numbers. Results go into txt1881tekst2..4 and
        /// api1881resultat, and flereTreff1881 records whether more than one hit was reported.
        /// </summary>
        void oppslag1881(string callerId)
        {
            try
            {
                txt1881tekst2 = "";
                logg("txt1881tekst2.1=" + txt1881tekst2);
                txt1881tekst3 = "";
                txt1881tekst4 = "";
                flereTreff1881 = false;
                // The length guards keep Substring from throwing on short input. The 0047 form is
                // removed first, then +47. Example: +4712345678 becomes 12345678, and 004712345
                // becomes 12345.
                if (callerId.Length > 3 && callerId.Substring(0, 4) == "0047")
                    callerId = callerId.Substring(4, callerId.Length - 4);
                if (callerId.Length > 2 && callerId.Substring(0, 3) == "+47")
                    callerId = callerId.Substring(3, callerId.Length - 3);
                // A bare leading 47 is removed only when it leaves 8 or 5 characters. So
                // 4712345678 becomes 12345678, while an 8-digit number that starts with 47 is kept
                // as it is.
                if (callerId.Length == 10 && callerId.Substring(0, 2) == "47")
                    callerId = callerId.Substring(2, callerId.Length - 2);
                if (callerId.Length == 7 && callerId.Substring(0, 2) == "47")
                    callerId = callerId.Substring(2, callerId.Length - 2);
                if (callerId.Length != 8 && callerId.Length != 5)
                {
                    logg("Ikke Oppslag 1881: " + callerId);
                    txt1881tekst2 = "Nummer mangler hos 1881";
                    txt1881tekst3 = callerId;
                }
                else
                {
                    logg("Oppslag 1881: " + callerId);
                    // The fields are passed by ref, so apioppslag1881nyver writes the display
                    // lines and result object directly. Its return value is the reported hit
                    // count, and more than one sets flereTreff1881.
                    flereTreff1881 = (apioppslag1881nyver(callerId, ref txt1881tekst2, ref txt1881tekst3, ref txt1881tekst4, ref api1881resultat) > 1);
                    logg("txt1881tekst2.3=" + txt1881tekst2);
                }
            }
            catch (Exception eee)
            {
                // Only the message is logged. Display lines already cleared above stay empty.
                logg("Exception Message (oppslag1881): " + eee.Message);
            }
        }


        /// <summary>
        /// Fetches the 1881 web search page for the number and pulls name, street and postal line
        /// out of the HTML by searching for fixed markup strings. Results go into the ref
        /// parameters. c stays 0 on every path, and 0 is also returned after an exception.
        /// </summary>
        int urloppslag1881(string callerId, ref string _txt1881tekst2, ref string _txt1881tekst3, ref string _txt1881tekst4, ref string _txt1881orgnummer)
        {
            try
            {
                int c = 0;
                _txt1881tekst2 = "";
                _txt1881tekst3 = "";
                _txt1881tekst4 = "";
                _txt1881orgnummer = "";
                logg("_txt1881tekst2.0=" + callerId);
                // The caller id is appended to the query string as it is, without escaping.
                WebRequest requestObjGet = WebRequest.Create("https://www.1881.no/?query=" + callerId);

                requestObjGet.Method = "GET";



                Stream dataStream;
                using WebResponse responseGet = requestObjGet.GetResponse();

                dataStream = responseGet.GetResponseStream();
                using StreamReader sr = new StreamReader(dataStream);
                string resp = sr.ReadToEnd();

                string strTxt = resp;
                string orgnummer = resp;
                if (utvidetLogging) logg("Respons fra 1881:" + strTxt);
                // Fixed Norwegian page texts mean the owner is reserved from listing or the number
                // is unknown, and each case sets fixed display texts instead of parsing. A match
                // only counts at a position greater than 0.
                if (strTxt.IndexOf("Kunden er reservert mot nummeropplysning") > 0)
                {
                    _txt1881tekst2 = "Reservert";
                    _txt1881tekst3 = "Kunden er reservert mot nummeropplysning";
                    logg("Kunden er reservert mot nummeropplysning");
                    logg("_txt1881tekst2.1=" + _txt1881tekst2);
                }
                else if (strTxt.IndexOf("Nummeret finnes ikke i vår database") > 0)
                {
                    _txt1881tekst2 = "Ingen treff";
                    _txt1881tekst3 = "Finnes ikke hos 1881";
                    logg("Nummeret finnes ikke i vår database (1)");
                    logg("_txt1881tekst2.2=" + _txt1881tekst2);
                }
                else
                {
                    // Three page layouts are tried in order: a business details block, a
                    // result-list link ending in query=<number>, and a person details heading. If
                    // none match, fixed no-hit texts are set.
                    string strTxtTmp = "";
                    string strTxtTmp2 = "";
                    int pos = 0;
                    strTxtTmp2 = "<div class=\"details details--business\">";
                    pos = strTxt.IndexOf(strTxtTmp2);
                    if (pos > 0)
                    {
                        // Cuts the page to the text after the business marker, so the searches
                        // that follow find the heading and address inside that block.
                        strTxtTmp = strTxt.Substring(pos + strTxtTmp2.Length, strTxt.Length - pos - strTxtTmp2.Length);
                        strTxtTmp2 = "<h2 class=\"details__name\">";
                        pos = strTxtTmp.IndexOf(strTxtTmp2);
                        if (pos > -1)
                        {
                            strTxtTmp = strTxtTmp.Substring(pos + strTxtTmp2.Length, strTxtTmp.Length - pos - strTxtTmp2.Length);
                            pos = strTxtTmp.IndexOf("</h2>");
                            // The name is the text up to the closing h2, with HTML entities
                            // decoded. If no closing tag is found, IndexOf gives -1, Substring
                            // throws, and the outer catch returns 0.
                            _txt1881tekst2 = WebUtility.HtmlDecode(strTxtTmp.Substring(0, pos));
                            logg("_txt1881tekst2.4=" + _txt1881tekst2);
                            strTxtTmp2 = "<p class=\"details__address\">";
                            pos = strTxtTmp.IndexOf(strTxtTmp2);

                            // The address paragraph is cut at its closing p. When it contains a
                            // map link, everything up to the first quote-and-angle-bracket pair is
                            // dropped, along with the two characters after it.
                            if (pos > 0)
                            {
                                logg("<p class=\"details__address\">" + strTxtTmp2.Length.ToString());
                                strTxtTmp = strTxtTmp.Substring(pos + strTxtTmp2.Length, strTxtTmp.Length - pos - strTxtTmp2.Length);
                                logg("debug1");
                                pos = strTxtTmp.IndexOf("</p>");
                                logg("debug2");
                                strTxtTmp = strTxtTmp.Substring(0, pos);
                                logg("debug3");
                                logg("Adressedel:<" + strTxtTmp + ">");
                                logg("debug4");
                                if (strTxtTmp.Contains("href=\"https://kart.1881.no"))
                                {
                                    pos = strTxtTmp.IndexOf("\">");
                                    strTxtTmp = strTxtTmp.Substring(pos + 4, strTxtTmp.Length - pos - 4);
                                    logg("Uten kartlink:<" + strTxtTmp + ">");
                                }
                                else
                                {
                                    logg("Inneholder ikke kartlink");
                                }

                                pos = strTxtTmp.IndexOf("<span>");
                                if (pos > -1)
                                {
                                    _txt1881tekst3 = WebUtility.HtmlDecode(strTxtTmp.Substring(0, pos));
                                    _txt1881tekst3 = _txt1881tekst3.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim();
                                    if (_txt1881tekst3.Length > 0 && _txt1881tekst3.Substring(_txt1881tekst3.Length - 1, 1) == ",")
                                        _txt1881tekst3 = _txt1881tekst3.Substring(0, _txt1881tekst3.Length - 1).TrimEnd();
                                    strTxtTmp2 = "<span>";
                                    logg("_txt1881tekst3.5=<" + _txt1881tekst3 + ">" + _txt1881tekst3.Length.ToString());
                                    pos = strTxtTmp.IndexOf(strTxtTmp2);
                                    if (pos > -1)
                                    {
                                        strTxtTmp = strTxtTmp.Substring(pos + strTxtTmp2.Length, strTxtTmp.Length - pos - strTxtTmp2.Length);
                                        pos = strTxtTmp.IndexOf("</span>");
                                        _txt1881tekst4 = WebUtility.HtmlDecode(strTxtTmp.Substring(0, pos));
                                        _txt1881tekst4 = _txt1881tekst4.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim();
                                        logg("_txt1881tekst4.5=<" + _txt1881tekst4 + ">" + _txt1881tekst4.Length.ToString());
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // List layout: the name is the link text after an href ending in
                        // query=<number>. Exactly 250 characters are taken after the marker, so a
                        // page ending sooner makes Substring throw, and the outer catch returns 0.
                        strTxtTmp2 = "query=" + callerId + "\">";
                        pos = strTxt.IndexOf(strTxtTmp2);
                        if (pos > 0)
                        {
                            strTxtTmp = strTxt.Substring(pos + strTxtTmp2.Length, 250);
                            pos = strTxtTmp.IndexOf("</a>");
                            _txt1881tekst2 = WebUtility.HtmlDecode(strTxtTmp.Substring(0, pos));
                            logg("_txt1881tekst2.4=" + _txt1881tekst2);
                            strTxtTmp2 = "<p class=\"listing__address\">";
                            // Unlike the business branch, the address paragraph is searched from
                            // the start of the whole page, and a fixed 350-character window is
                            // taken after its marker.
                            pos = strTxt.IndexOf(strTxtTmp2);

                            if (pos > 0)
                            {
                                logg("<p class=\"listing__address\">" + strTxtTmp2.Length.ToString());
                                strTxtTmp = strTxt.Substring(pos + strTxtTmp2.Length, 350);
                                pos = strTxtTmp.IndexOf("</p>");
                                strTxtTmp = strTxtTmp.Substring(0, pos);
                                logg("Adressedel:<" + strTxtTmp + ">");
                                if (strTxtTmp.Contains("href=\"https://kart.1881.no"))
                                {
                                    pos = strTxtTmp.IndexOf("\">");
                                    strTxtTmp = strTxtTmp.Substring(pos + 4, strTxtTmp.Length - pos - 4);
                                    logg("Uten kartlink:<" + strTxtTmp + ">");
                                }
                                else
                                {
                                    logg("Inneholder ikke kartlink");
                                }

                                pos = strTxtTmp.IndexOf("<span>");
                                if (pos > -1)
                                {
                                    _txt1881tekst3 = WebUtility.HtmlDecode(strTxtTmp.Substring(0, pos));
                                    _txt1881tekst3 = _txt1881tekst3.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim();
                                    if (_txt1881tekst3.Length > 0 && _txt1881tekst3.Substring(_txt1881tekst3.Length - 1, 1) == ",")
                                        _txt1881tekst3 = _txt1881tekst3.Substring(0, _txt1881tekst3.Length - 1).TrimEnd();
                                    strTxtTmp2 = "<span>";
                                    logg("_txt1881tekst3.5=<" + _txt1881tekst3 + ">" + _txt1881tekst3.Length.ToString());
                                    pos = strTxtTmp.IndexOf(strTxtTmp2);
                                    if (pos > -1)
                                    {
                                        strTxtTmp = strTxtTmp.Substring(pos + strTxtTmp2.Length, strTxtTmp.Length - pos - strTxtTmp2.Length);
                                        pos = strTxtTmp.IndexOf("</span>");
                                        _txt1881tekst4 = WebUtility.HtmlDecode(strTxtTmp.Substring(0, pos));
                                        _txt1881tekst4 = _txt1881tekst4.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim();
                                        logg("_txt1881tekst4.5=<" + _txt1881tekst4 + ">" + _txt1881tekst4.Length.ToString());
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Person layout: the name comes from the details heading, using the
                            // same fixed 250- and 350-character windows and the same street and
                            // postal line cleanup as the list layout.
                            strTxtTmp2 = "<h2 class=\"details-person-name\">";
                            pos = strTxt.IndexOf(strTxtTmp2);
                            if (pos > 0)
                            {
                                strTxtTmp = strTxt.Substring(pos + strTxtTmp2.Length, 250);
                                pos = strTxtTmp.IndexOf("</h2>");
                                _txt1881tekst2 = WebUtility.HtmlDecode(strTxtTmp.Substring(0, pos));
                                logg("_txt1881tekst2.5=<" + _txt1881tekst2 + ">" + _txt1881tekst2.Length.ToString());
                                strTxtTmp2 = "<p class=\"details__address\">";
                                pos = strTxt.IndexOf(strTxtTmp2);
                                if (pos > 0)
                                {
                                    logg("<p class=\"details__address\">" + strTxtTmp2.Length.ToString());
                                    strTxtTmp = strTxt.Substring(pos + strTxtTmp2.Length, 350);
                                    pos = strTxtTmp.IndexOf("</p>");
                                    strTxtTmp = strTxtTmp.Substring(0, pos);
                                    logg("Adressedel:<" + strTxtTmp + ">");
                                    // This check looks for the full opening anchor tag, while the
                                    // other two layouts look only for the href text.
                                    if (strTxtTmp.Contains("<a href=\"https://kart.1881.no"))
                                    {
                                        pos = strTxtTmp.IndexOf("\">");
                                        strTxtTmp = strTxtTmp.Substring(pos + 4, strTxtTmp.Length - pos - 4);
                                        logg("Uten kartlink:<" + strTxtTmp + ">");
                                    }
                                    else
                                    {
                                        logg("Inneholder ikke kartlink");
                                    }

                                    pos = strTxtTmp.IndexOf("<span>");
                                    if (pos > -1)
                                    {
                                        _txt1881tekst3 = WebUtility.HtmlDecode(strTxtTmp.Substring(0, pos));
                                        _txt1881tekst3 = _txt1881tekst3.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim();
                                        if (_txt1881tekst3.Length > 0 && _txt1881tekst3.Substring(_txt1881tekst3.Length - 1, 1) == ",")
                                            _txt1881tekst3 = _txt1881tekst3.Substring(0, _txt1881tekst3.Length - 1).TrimEnd();
                                        strTxtTmp2 = "<span>";
                                        logg("_txt1881tekst3.5=<" + _txt1881tekst3 + ">" + _txt1881tekst3.Length.ToString());
                                        pos = strTxtTmp.IndexOf(strTxtTmp2);
                                        if (pos > -1)
                                        {
                                            strTxtTmp = strTxtTmp.Substring(pos + strTxtTmp2.Length, strTxtTmp.Length - pos - strTxtTmp2.Length);
                                            pos = strTxtTmp.IndexOf("</span>");
                                            _txt1881tekst4 = WebUtility.HtmlDecode(strTxtTmp.Substring(0, pos));
                                            _txt1881tekst4 = _txt1881tekst4.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim();
                                            logg("_txt1881tekst4.5=<" + _txt1881tekst4 + ">" + _txt1881tekst4.Length.ToString());
                                        }
                                    }
                                }
                                else
                                {
                                    logg("<ingen adresse>");
                                }
                            }
                            else
                            {
                                _txt1881tekst2 = "Ingen treff";
                                logg("_txt1881tekst2.8=" + _txt1881tekst2);
                                _txt1881tekst3 = "Beklager, ingen treff (3)";
                                logg("Beklager, ingen treff (3)");
                            }
                        }
                    }
                }

                sr.Close();
                dataStream.Close();
                responseGet.Close();

                return c;
            }
            catch (Exception ee)
            {
                // Ref parameters keep whatever was written before the failure. They were cleared
                // at the start, so they are empty or partly filled.
                logg("Exception Message (urloppslag1881): " + ee.Message);
                return 0;
            }
        }





        /// <summary>
        /// Asks a SOAP directory service about the number, and returns the hit count it reports, or
        /// 0 on any failure. Before the call, every output string and result field is cleared, so a
        /// failed call leaves them empty. Name, address lines and org number reach the caller only
        /// through the ref parameters.
        /// </summary>
        public int apioppslag1881nyver(string callerId, ref string _txt1881tekst2, ref string _txt1881tekst3, ref string _txt1881tekst4, ref Api1881Resultat _api1881resultat)
        {
            try
            {
                logg("Apioppslag1881nyver: " + callerId);
                int ret = 0;
                _txt1881tekst2 = "";
                _txt1881tekst3 = "";
                _txt1881tekst4 = "";
                _api1881resultat.innringernavn = "";
                _api1881resultat.orgnummer = "";
                _api1881resultat.id1881 = "";
                _api1881resultat.epost = "";
                _api1881resultat.www = "";
                _api1881resultat.nummermobil = "";
                _api1881resultat.nummerfast = "";

                // Each request is tied to a timestamp and a random value: Next(1000, 9999) gives
                // 1000 to 9998, always four digits.
                string d = DateTime.Now.ToString("yyyy-MM-dd HH':'mm':'ss");
                Random rand = new Random();
                string lk = rand.Next(1000, 9999).ToString();

                // License number, random value, timestamp and user id are joined and passed to
                // Program.Crypt. Its result is sent to the service as the second argument of
                // hentnummer2.
                string err = Program.Crypt(Program.lisensnummer + lk + d + programUserId, "YOUR_CRYPT_KEY", true);
                logg("Apioppslag1881nyver:(1) " + Program.lisensnummer);
                logg("Apioppslag1881nyver:(2) " + lk);
                logg("Apioppslag1881nyver:(3) " + d);
                logg("Apioppslag1881nyver:(4) " + programUserId);

                // The client is built in code with a basic HTTP binding and a fixed endpoint, so
                // it does not depend on service settings in the configuration file.
                BasicHttpBinding myb = new BasicHttpBinding();
                EndpointAddress myea = new EndpointAddress(new Uri("http://lookup.example/service.svc"));

                using ServiceReference1.Service1Client client = new ServiceReference1.Service1Client(myb, myea);
                string result = client.hentnummer2("YOUR_CLIENT_ID", err, callerId);
                logg("Apioppslag1881nyver: " + result);
                string rest = "";
                // Each step finds the next "}{", takes the text between the leading brace and that
                // point, and keeps the rest starting at the next opening brace. For
                // {N}{S}{P}{O}{2}, the first step yields N and leaves {S}{P}{O}{2}.
                int _startpos = result.IndexOf("}{");
                string _txt1881tekst2w = result.Substring(1, _startpos - 1);
                rest = result.Substring(_startpos + 1, result.Length - _startpos - 1);

                _startpos = rest.IndexOf("}{");
                string _txt1881tekst3w = rest.Substring(1, _startpos - 1);
                rest = rest.Substring(_startpos + 1, rest.Length - _startpos - 1);

                _startpos = rest.IndexOf("}{");
                string _id1881 = rest.Substring(1, _startpos - 1);
                rest = rest.Substring(_startpos + 1, rest.Length - _startpos - 1);


                _startpos = rest.IndexOf("}{");
                // With fewer than four separators, IndexOf returns -1, Substring is given a
                // negative length and throws, and the outer catch returns 0.
                string _txt1881orgnummerw = rest.Substring(1, _startpos - 1);
                rest = rest.Substring(_startpos + 1, rest.Length - _startpos - 1);

                // The last field is read without its surrounding braces, so {2} gives "2".
                string retSiffer = rest.Substring(1, rest.Length - 2);

                _txt1881tekst2 = _txt1881tekst2w.Trim();
                // Only the last eight characters are used to classify the number. A first digit of
                // 4 or 9 counts as mobile, and anything else as landline. Example: 4798765432
                // becomes 98765432, which counts as mobile.
                if (callerId.Length > 8) callerId = callerId.Substring(callerId.Length - 8, 8);
                if (callerId.Substring(0, 1) == "4" || callerId.Substring(0, 1) == "9")
                    _api1881resultat.nummermobil = callerId;
                else
                    _api1881resultat.nummerfast = callerId;

                if (med1881pluss)
                {
                    _txt1881tekst3 = _txt1881tekst3w;
                    _txt1881tekst4 = _id1881;
                    _api1881resultat.orgnummer = _txt1881orgnummerw;
                }
                else
                {
                    logg("Apioppslag1881nyver: Uten 1881+ Dvs uten adresse og orgnummer");
                }

                _api1881resultat.innringernavn = _txt1881tekst2w;

                try
                {
                    // A count that does not parse as a 16-bit integer is ignored and leaves the
                    // return value at 0. A non-zero count is returned only when every step before
                    // it succeeded.
                    ret = System.Convert.ToInt16(retSiffer);
                }
                catch { }

                return ret;
            }
            catch (Exception ee)
            {
                logg("Exception Message (apioppslag1881nyver): " + ee.Message);
                return 0;
            }
        }

        /// <summary>
        /// Queries the 1881 business search API and returns a status string: "OK" after the XML is
        /// deserialised into the ref parameter, fixed texts for a failed login or no results, or an
        /// exception message. The ref parameter is assigned only in the "OK" case.
        /// </summary>
        public string search1881API(string sok, ref SearchResponse _resultingMessage)
        {
            try
            {
                string strGrossistnr = "";
                string gstrPassord = "";
                string url = "";
                using (var client = new WebClient())
                {
                    try
                    {
                        // The search text is escaped with Uri.EscapeDataString. The fixed
                        // parameters ask for level 2, catalogues 0, 1 and 5, and up to 25 results
                        // per page.
                        url = "https://api.1881bedrift.no/search/search?userName=" + strGrossistnr + "&password=" + gstrPassord + "&msisdn=00000000&query=" + Uri.EscapeDataString(sok) + "&level=2&catalogueIds=0|1|5&pageSize=25";
                        string response = client.DownloadString(url);
                        if (response.Contains("Autenticate failed"))
                        {
                            logg("Ugyldig 1881 API innlogging: <" + strGrossistnr + ">");
                            return "Ugyldig 1881 API innlogging";
                        }
                        else
                        if (response.Contains("<ResultItem xsi:nil=\"true\" />") && response.Contains("<TotalNumberOfResults>1</TotalNumberOfResults>"))
                        {
                            logg("1881API: Ingen resultater");
                            return "Ingen resultater";
                        }
                        else
                        {
                            // The serializer is stored in a field of the class and rebuilt for
                            // SearchResponse on every successful call.
                            serializer = new XmlSerializer(typeof(SearchResponse));

                            using (StringReader reader = new StringReader(response))
                            {
                                _resultingMessage = (SearchResponse)serializer.Deserialize(reader);
                            }
                            return "OK";
                        }
                    }
                    catch (Exception ee)
                    {
                        // Download and deserialisation errors are caught here and returned as the
                        // status text. The outer catch only covers failures outside this block.
                        logg("Connect Exception Message 1881 API: " + ee.Message);
                        return ee.Message;
                    }

                }
            }
            catch (Exception ee)
            {
                logg("Exception Message (search1881api): " + ee.Message);
                return ee.Message;
            }
        }

        /// <summary>
        /// Only shows a message box saying that the function needs a 1881 subscription. It returns
        /// nothing and changes no state.
        /// </summary>
        public void advarsel1881API()
        {

            MessageBox.Show("Denne funksjonen krever et abonnement fra 1881. Kontakt Valtator eller din leverandør for nærmere informasjon.");
        }



    }

}
