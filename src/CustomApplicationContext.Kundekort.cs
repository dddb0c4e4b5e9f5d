/*
 * Opens customer records for a call in the configured CRM, reports to a licence service on timers,
 * wraps history calls to a REST API, and reads the display scaling factor. The four crmKundekort*
 * methods share one decision. CrmSoNysamtale, flipped by omvendt and forced off by fraAnropsliste,
 * decides whether the looked-up id's own record is opened. If not, CrmSamtalePerson (or
 * CrmSoHentFirma in crmKundekortLime) chooses between the person and company records.
 * crmKundekortLime passes its URL to crmLimeOppslag, which, for a LIMECRM-prefixed client, builds
 * the target from the client string as a template, formats the phone number with leggtilLandskode
 * and inserts sisteLimeHistoryId. The timer handlers call the licence service, and
 * SjekkProgramstatus may end, restart or cut back the program depending on the code it gets back,
 * with timerKill_Tick as a delayed forced exit.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Net.Http;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        /// <summary>
        /// Builds a record path from the id and the person flag, prefixes it with CrmLimeClient and
        /// passes it to crmLimeOppslag. Any exception is logged and swallowed, including one raised
        /// inside crmLimeOppslag, so the caller never sees a failure.
        /// </summary>
        public void crmKundekortLime(bool Outgoing, bool omvendt, bool fraAnropsliste, string crmIdOppslag, bool crmPersonOppslag, string crmNummerOppslag, string crmIdOppslagCompany)
        {
            try
            {
                // Every input and the CrmSoNysamtale setting are logged before any decision, so
                // the log shows why a given record was opened.
                logg("crmKundekortLime");
                if (Outgoing == true)
                    logg("crmKundekortLime Outgoing: true");
                else
                    logg("crmKundekortLime Outgoing: false");
                if (omvendt == true)
                    logg("crmKundekortLime Omvendt: true");
                else
                    logg("crmKundekortLime Omvendt: false");
                if (fraAnropsliste == true)
                    logg("crmKundekortLime fraAnropsliste: true");
                else
                    logg("crmKundekortLime fraANropsliste: false");

                if (crmPersonOppslag == true)
                    logg("crmKundekortLime crmPersonOppslag: true");
                else
                    logg("crmKundekortLime crmPersonOppslag: false");
                logg("crmKundekortLime crmIdOppslag: " + crmIdOppslag);
                logg("crmKundekortLime crmNummerOppslag: " + crmNummerOppslag);
                if (this.CrmSoNysamtale == true)
                    logg("crmKundekortLime CrmSoNysamtale: true");
                else
                    logg("crmKundekortLime CrmSoNysamtale: false");
                // Decides whether the looked-up record is opened directly. For example,
                // CrmSoNysamtale true with omvendt true gives false. fraAnropsliste true always
                // gives false, whatever the other two are. The same rule appears in all four
                // crmKundekort methods.
                bool aktiverAktivitet = this.CrmSoNysamtale;
                if (omvendt == true)
                    aktiverAktivitet = !this.CrmSoNysamtale;
                if (fraAnropsliste == true)
                    aktiverAktivitet = false;
                string oppslagurl = "";
                if (aktiverAktivitet == true)
                {
                    // In direct mode a person id opens its person path and any other id opens its
                    // company path.
                    if (crmPersonOppslag == true)
                        oppslagurl = "/object/person/" + crmIdOppslag;
                    else
                        oppslagurl = "/object/company/" + crmIdOppslag;
                }
                else
                {
                    logg("crmKundekortLime Oppretter IKKE ny aktivitet");
                    // With a person id and CrmSoHentFirma set, the id is still crmIdOppslag but
                    // goes under the company path. The other two cases differ only in the path
                    // prefix.
                    if (crmPersonOppslag == true && this.CrmSoHentFirma==true)
                        oppslagurl = "/object/company/" + crmIdOppslag;
                    else if (crmPersonOppslag == true)
                        oppslagurl = "/object/person/" + crmIdOppslag;
                    else
                        oppslagurl = "/object/company/" + crmIdOppslag;
                }
                logg("crmKundekortLime: client:" + this.CrmLimeClient);
                logg("crmKundekortLime: oppslagurl:" + oppslagurl);
                // The path is appended to the client string. When that client string starts with
                // LIMECRM, crmLimeOppslag discards this value and builds the target from the
                // client string alone.
                oppslagurl = this.CrmLimeClient + oppslagurl;
                crmLimeOppslag(oppslagurl, crmNummerOppslag, "crmKundekortLime");
            }
            catch (Exception ee)
            {
                logg("Exception Message (crmKundekortLime): " + ee.Message);
            }
        }
        /// <summary>
        /// Opens a record URL. For a LIMECRM-prefixed client it instead formats the phone number
        /// and fills the %NUMBER% and %ID% tokens in CrmLimeClient. There is no try/catch here, so
        /// exceptions propagate to the caller; crmKundekortLime catches them.
        /// </summary>
        public void crmLimeOppslag(string oppslagurl, string crmNummerOppslag, string trace)
        {
            logg("crmLimeOppslag:" + oppslagurl + " " + crmNummerOppslag + " " + trace);
            // Nothing happens when the client is LIMECRM-prefixed and the number has two
            // characters or fewer. Every other client opens the given URL whatever the number's
            // length.
            if (crmNummerOppslag.Length > 2 || !this.CrmLimeClient.ToUpper().StartsWith("LIMECRM"))
            {
                // The LIMECRM test ignores case. A matching client builds the target from its own
                // template; any other client logs and opens the URL exactly as passed in.
                if (this.CrmLimeClient.ToUpper().Substring(0, 7) == "LIMECRM")
                {
                    // Strips the +47 country prefix before grouping. "+4791234567" becomes
                    // "91234567", and a bare "4791234567" (over 8 characters, starting 47) also
                    // becomes "91234567". An 8-digit "47123456" is kept, because it is not longer
                    // than 8.
                    if (crmNummerOppslag.Length > 3 && crmNummerOppslag.Substring(0, 3) == "+47")
                        crmNummerOppslag = crmNummerOppslag.Substring(3, crmNummerOppslag.Length - 3);
                    else if (crmNummerOppslag.Length > 8 && crmNummerOppslag.Substring(0, 2) == "47")
                        crmNummerOppslag = crmNummerOppslag.Substring(2, crmNummerOppslag.Length - 2);
                    // Numbers under 8 characters are not grouped but still pass through the
                    // country-code step below. Numbers starting with 4 or 9 use the mobile
                    // setting; all others use the fixed-line setting.
                    if (crmNummerOppslag.Length < 8)
                        logg("crmLimeOppslag: kort nummer formateres ikke");
                    else if (crmNummerOppslag.Substring(0, 1) == "4" || crmNummerOppslag.Substring(0, 1) == "9")
                    {
                        switch (this.CrmFormatMobil)
                        {
                            case 1:
                                // Pair grouping: "91234567" becomes "91 23 45 67". Any
                                // CrmFormatMobil value other than 1 leaves the number unchanged.
                                crmNummerOppslag = crmNummerOppslag.Substring(0, 2) + " " + crmNummerOppslag.Substring(2, 2) + " " + crmNummerOppslag.Substring(4, 2) + " " + crmNummerOppslag.Substring(6, 2);  // tosifret visning
                                break;
                        }
                    }
                    else
                    {
                        switch (this.CrmFormatFast)
                        {
                            case 1:
                                crmNummerOppslag = crmNummerOppslag.Substring(0, 2) + " " + crmNummerOppslag.Substring(2, 2) + " " + crmNummerOppslag.Substring(4, 2) + " " + crmNummerOppslag.Substring(6, 2);  // tosifret visning
                                break;
                            case 2:
                                // 3+2+3 grouping: "22123456" becomes "221 23 456". CrmFormatFast
                                // values other than 1 and 2 leave the number unchanged.
                                crmNummerOppslag = crmNummerOppslag.Substring(0, 3) + " " + crmNummerOppslag.Substring(3, 2) + " " + crmNummerOppslag.Substring(5, 3);  // 3+2+3 visning
                                break;
                        }
                    }
                    // Mode 1 adds the code with no plus and no space, 2 adds a space after the
                    // code, 3 adds a plus, and 4 adds both. For example, "91 23 45 67" in mode 4
                    // becomes "+47 91 23 45 67". Any other value adds no code.
                    switch (this.CrmFormatLandskode)
                    {
                        case 1:
                            crmNummerOppslag = leggtilLandskode(crmNummerOppslag, "47", false, false);
                            break;
                        case 2:
                            crmNummerOppslag = leggtilLandskode(crmNummerOppslag, "47", false, true);
                            break;
                        case 3:
                            crmNummerOppslag = leggtilLandskode(crmNummerOppslag, "47", true, false);
                            break;
                        case 4:
                            crmNummerOppslag = leggtilLandskode(crmNummerOppslag, "47", true, true);
                            break;
                    }

                    // From here the incoming URL is dropped, and the client setting itself is the
                    // template that gets opened.
                    oppslagurl = this.CrmLimeClient;

                    // %NUMBER% is eight characters long, so the remaining text starts at
                    // _posStartIndex + 8. The token is replaced by the formatted number and
                    // everything else is kept. If the token is not found, the template is logged
                    // as an error and still opened unchanged.
                    int _posStartIndex = oppslagurl.IndexOf("%NUMBER%");
                    if (_posStartIndex > 0)
                    {
                        oppslagurl = oppslagurl.Substring(0, _posStartIndex) + crmNummerOppslag + oppslagurl.Substring(_posStartIndex + 8, oppslagurl.Length - _posStartIndex - 8);
                        logg("crmoppslagLime Win: " + oppslagurl);
                    }
                    else
                    {
                        logg("crmoppslagLime Win (error): " + oppslagurl);
                    }

                    // Same replacement for the four-character %ID% token, using
                    // sisteLimeHistoryId. It runs on the string that already holds the number.
                    _posStartIndex = oppslagurl.IndexOf("%ID%");
                    if (_posStartIndex > 0)
                    {
                        oppslagurl = oppslagurl.Substring(0, _posStartIndex) + sisteLimeHistoryId + oppslagurl.Substring(_posStartIndex + 4, oppslagurl.Length - _posStartIndex - 4);
                        logg("crmoppslagLime Win: " + oppslagurl);
                    }
                    else
                    {
                        logg("crmoppslagLime Win (error): " + oppslagurl);
                    }
                }
                else
                {
                    logg("crmoppslagLime Url: " + oppslagurl);
                }
                // Both the template case and the plain case end here with Process.Start; a failure
                // propagates to crmKundekortLime.
                Process.Start(oppslagurl);
            }
        }

        /// <summary>
        /// Opens contact or company record pages built from CrmHubSpotClient and HSportalId. Person
        /// ids use the 0-1 record segment and company ids use 0-2.
        /// </summary>
        public void crmKundekortHubSpot(bool Outgoing, bool omvendt, bool fraAnropsliste, string crmIdOppslag, bool crmPersonOppslag, string crmNummerOppslag, string crmIdOppslagCompany)
        {
            try
            {
                logg("crmKundekortHubSpot");
                if (Outgoing == true)
                    logg("crmKundekortHubSpot Outgoing: true");
                else
                    logg("crmKundekortHubSpot Outgoing: false");
                if (omvendt == true)
                    logg("crmKundekortHubSpot Omvendt: true");
                else
                    logg("crmKundekortHubSpot Omvendt: false");
                if (fraAnropsliste == true)
                    logg("crmKundekortHubSpot fraAnropsliste: true");
                else
                    logg("crmKundekortHubSpot fraAnropsliste: false");

                if (crmPersonOppslag == true)
                    logg("crmKundekortHubSpot crmPersonOppslag: true");
                else
                    logg("crmKundekortHubSpot crmPersonOppslag: false");
                logg("crmKundekortHubSpot crmIdOppslag: " + crmIdOppslag);
                logg("crmKundekortHubSpot crmNummerOppslag: " + crmNummerOppslag);
                if (this.CrmSoNysamtale == true)
                    logg("crmKundekortHubSpot CrmSoNysamtale: true");
                else
                    logg("crmKundekortHubSpot CrmSoNysamtale: false");
                bool aktiverAktivitet = this.CrmSoNysamtale;
                if (omvendt == true)
                    aktiverAktivitet = !this.CrmSoNysamtale;
                if (fraAnropsliste == true)
                    aktiverAktivitet = false;
                string oppslagurl = "";
                // Direct mode opens exactly one page, for crmIdOppslag.
                if (aktiverAktivitet == true)
                {
                    if (crmPersonOppslag == true)
                        oppslagurl = "/contacts/" + this.HSportalId + "/record/0-1/" + crmIdOppslag;
                    else
                        oppslagurl = "/contacts/" + this.HSportalId + "/record/0-2/" + crmIdOppslag;
                    oppslagurl = CrmHubSpotClient + oppslagurl;
                    Process.Start(oppslagurl);
                    logg(oppslagurl);
                }
                else
                {
                    logg("crmKundekortHubSpot Oppretter IKKE ny aktivitet");
                    // Indirect mode with a person id works as follows. CrmSamtalePerson 0, or an
                    // empty company id, opens the person. 1 opens crmIdOppslagCompany as a
                    // company. 2 opens both, person first. The empty-id test comes first, so a
                    // person without a company falls back to the person page even when 1 or 2 is
                    // set. Values above 2 open nothing.
                    if (crmPersonOppslag == true)
                    {
                        if (this.CrmSamtalePerson == 0 || crmIdOppslagCompany == "")
                        {
                            oppslagurl = "/contacts/" + this.HSportalId + "/record/0-1/" + crmIdOppslag;
                            oppslagurl = CrmHubSpotClient + oppslagurl;
                            Process.Start(oppslagurl);
                            logg(oppslagurl);
                        }
                        else if (this.CrmSamtalePerson == 1)
                        {
                            oppslagurl = "/contacts/" + this.HSportalId + "/record/0-2/" + crmIdOppslagCompany;
                            oppslagurl = CrmHubSpotClient + oppslagurl;
                            Process.Start(oppslagurl);
                            logg(oppslagurl);
                        }
                        else if (this.CrmSamtalePerson == 2)
                        {
                            oppslagurl = "/contacts/" + this.HSportalId + "/record/0-1/" + crmIdOppslag;
                            oppslagurl = CrmHubSpotClient + oppslagurl;
                            Process.Start(oppslagurl);
                            logg(oppslagurl);
                            oppslagurl = "/contacts/" + this.HSportalId + "/record/0-2/" + crmIdOppslagCompany;
                            oppslagurl = CrmHubSpotClient + oppslagurl;
                            Process.Start(oppslagurl);
                            logg(oppslagurl);
                        }
                    }
                    else
                    {
                        // A company lookup opens the company page whatever CrmSamtalePerson is.
                        oppslagurl = "/contacts/" + this.HSportalId + "/record/0-2/" + crmIdOppslag;
                        oppslagurl = CrmHubSpotClient + oppslagurl;
                        Process.Start(oppslagurl);
                        logg(oppslagurl);
                    }

                }
            }
            catch (Exception ee)
            {
                logg("Exception Message (crmKundekortHubSpot): " + ee.Message);
            }
        }
        /// <summary>
        /// Makes the same choices as crmKundekortHubSpot. With CrmZdTicket set, the ids are sent as
        /// "user:&lt;id&gt;" or "organization:&lt;id&gt;" messages through
        /// ZendeskSendMessageToAllClients instead of opening a page. Being async void, it cannot be
        /// awaited by callers; exceptions, including those from awaited sends, are caught and
        /// logged here.
        /// </summary>
        public async void crmKundekortZendeskService(bool Outgoing, bool omvendt, bool fraAnropsliste, string crmIdOppslag, bool crmPersonOppslag, string crmNummerOppslag, string crmIdOppslagCompany)
        {
            try
            {
                logg("crmKundekortZendeskService");
                if (Outgoing == true)
                    logg("crmKundekortZendeskService Outgoing: true");
                else
                    logg("crmKundekortZendeskService Outgoing: false");
                if (omvendt == true)
                    logg("crmKundekortZendeskService Omvendt: true");
                else
                    logg("crmKundekortZendeskService Omvendt: false");
                if (fraAnropsliste == true)
                    logg("crmKundekortZendeskService fraAnropsliste: true");
                else
                    logg("crmKundekortZendeskService fraAnropsliste: false");

                if (crmPersonOppslag == true)
                    logg("crmKundekortZendeskService crmPersonOppslag: true");
                else
                    logg("crmKundekortZendeskService crmPersonOppslag: false");
                logg("crmKundekortZendeskService crmIdOppslag: " + crmIdOppslag);
                logg("crmKundekortZendeskService crmNummerOppslag: " + crmNummerOppslag);
                if (this.CrmSoNysamtale == true)
                    logg("crmKundekortZendeskService CrmSoNysamtale: true");
                else
                    logg("crmKundekortZendeskService CrmSoNysamtale: false");
                bool aktiverAktivitet = this.CrmSoNysamtale;
                if (omvendt == true)
                    aktiverAktivitet = !this.CrmSoNysamtale;
                if (fraAnropsliste == true)
                    aktiverAktivitet = false;
                string oppslagurl = "";
                if (this.CrmZdTicket)
                {
                    String entityType = "";
                    if (aktiverAktivitet)
                    {
                        if (crmPersonOppslag == true)
                            entityType = "user";
                        else
                            entityType = "organization";
                        string message = entityType + ":" + crmIdOppslag;
                        logg("Zendesk Sending request(1): " + message);
                        await ZendeskSendMessageToAllClients(message);
                    }
                    else
                    {
                        logg("crmKundekortZendesk Oppretter IKKE ny aktivitet");
                        if (crmPersonOppslag == true)
                        {
                            if (this.CrmSamtalePerson == 0 || crmIdOppslagCompany == "")
                            {
                                entityType = "user";
                                string message = entityType + ":" + crmIdOppslag;
                                logg("Zendesk Sending request(2): " + message);
                                await ZendeskSendMessageToAllClients(message);
                            }
                            else if (this.CrmSamtalePerson == 1)
                            {
                                entityType = "organization";
                                string message = entityType + ":" + crmIdOppslagCompany;
                                logg("Zendesk Sending request(3): " + message);
                                await ZendeskSendMessageToAllClients(message);
                            }
                            else if (this.CrmSamtalePerson == 2)
                            {
                                // When both records are wanted, the organization send starts only
                                // after the user send has completed.
                                entityType = "user";
                                string message = entityType + ":" + crmIdOppslag;
                                logg("Zendesk Sending request(4): " + message);
                                await ZendeskSendMessageToAllClients(message);
                                entityType = "organization";
                                message = entityType + ":" + crmIdOppslagCompany;
                                logg("Zendesk Sending request(5): " + message);
                                await ZendeskSendMessageToAllClients(message);
                            }
                        }
                        else
                        {
                            entityType = "organization";
                            string message = entityType + ":" + crmIdOppslag;
                            logg("Zendesk Sending request: " + message);
                            await ZendeskSendMessageToAllClients(message);
                        }

                    }
                }
                else
                {
                    if (aktiverAktivitet == true)
                    {
                        if (crmPersonOppslag == true)
                            oppslagurl = "/agent/users/" + crmIdOppslag;
                        else
                            oppslagurl = "/agent/organizations/" + crmIdOppslag;
                        oppslagurl = "https://" + ZendeskServiceUri + oppslagurl;
                        Process.Start(oppslagurl);
                        logg(oppslagurl);
                    }
                    else
                    {
                        logg("crmKundekortZendesk Oppretter IKKE ny aktivitet");
                        if (crmPersonOppslag == true)
                        {
                            if (this.CrmSamtalePerson == 0 || crmIdOppslagCompany == "")
                            {
                                oppslagurl = "/agent/users/" + crmIdOppslag;
                                oppslagurl = "https://" + ZendeskServiceUri + oppslagurl;
                                Process.Start(oppslagurl);
                                logg(oppslagurl);
                            }
                            else if (this.CrmSamtalePerson == 1)
                            {
                                oppslagurl = "/agent/organizations/" + crmIdOppslagCompany;
                                oppslagurl = "https://" + ZendeskServiceUri + oppslagurl;
                                Process.Start(oppslagurl);
                                logg(oppslagurl);
                            }
                            else if (this.CrmSamtalePerson == 2)
                            {
                                oppslagurl = "/agent/users/" + crmIdOppslag;
                                oppslagurl = "https://" + ZendeskServiceUri + oppslagurl;
                                Process.Start(oppslagurl);
                                logg(oppslagurl);
                                oppslagurl = "/agent/organizations/" + crmIdOppslagCompany;
                                oppslagurl = "https://" + ZendeskServiceUri + oppslagurl;
                                Process.Start(oppslagurl);
                                logg(oppslagurl);
                            }
                        }
                        else
                        {
                            oppslagurl = "/agent/organizations/" + crmIdOppslag;
                            oppslagurl = "https://" + ZendeskServiceUri + oppslagurl;
                            Process.Start(oppslagurl);
                            logg(oppslagurl);
                        }

                    }

                }
            }
            catch (Exception ee)
            {
                logg("Exception Message (crmKundekortZendeskService): " + ee.Message);
            }
        }
        public void crmKundekortSalesforce(bool Outgoing, bool omvendt, bool fraAnropsliste, string crmIdOppslag, bool crmPersonOppslag, string crmNummerOppslag, string crmIdOppslagCompany)
        {
            try
            {
                logg("crmKundekortSalesforce");
                if (Outgoing == true)
                    logg("crmKundekortSalesforce Outgoing: true");
                else
                    logg("crmKundekortSalesforce Outgoing: false");
                if (omvendt == true)
                    logg("crmKundekortSalesforce Omvendt: true");
                else
                    logg("crmKundekortSalesforce Omvendt: false");
                if (fraAnropsliste == true)
                    logg("crmKundekortSalesforce fraAnropsliste: true");
                else
                    logg("crmKundekortSalesforce fraAnropsliste: false");

                if (crmPersonOppslag == true)
                    logg("crmKundekortSalesforce crmPersonOppslag: true");
                else
                    logg("crmKundekortSalesforce crmPersonOppslag: false");
                logg("crmKundekortSalesforce crmIdOppslag: " + crmIdOppslag);
                logg("crmKundekortSalesforce crmIdOppslagCompany: " + crmIdOppslagCompany);
                logg("crmKundekortSalesforce crmNummerOppslag: " + crmNummerOppslag);
                if (this.CrmSoNysamtale == true)
                    logg("crmKundekortSalesforce CrmSoNysamtale: true");
                else
                    logg("crmKundekortSalesforce CrmSoNysamtale: false");
                bool aktiverAktivitet = this.CrmSoNysamtale;
                if (omvendt == true)
                    aktiverAktivitet = !this.CrmSoNysamtale;
                if (fraAnropsliste == true)
                    aktiverAktivitet = false;
                string oppslagurl = "";
                if (aktiverAktivitet == true)
                {
                    if (crmPersonOppslag == true)
                        oppslagurl = "/lightning/r/Contact/" + crmIdOppslag + "/view";
                    else
                        oppslagurl = "/lightning/r/Account/" + crmIdOppslag + "/view";
                    oppslagurl = "https://" + SalesforceUri + oppslagurl;
                    logg(oppslagurl);
                    Process.Start(oppslagurl);
                }
                else
                {
                    logg("crmKundekortSalesforce Oppretter IKKE ny aktivitet");
                    if (crmPersonOppslag == true)
                    {
                        // Same fallback as the HubSpot branch: the Contact when CrmSamtalePerson
                        // is 0 or there is no company id, the Account of crmIdOppslagCompany for
                        // 1, both for 2, and nothing otherwise.
                        if (this.CrmSamtalePerson == 0 || crmIdOppslagCompany == "")
                        {
                            oppslagurl = "/lightning/r/Contact/" + crmIdOppslag + "/view";
                            oppslagurl = "https://" + SalesforceUri + oppslagurl;
                            logg(oppslagurl);
                            Process.Start(oppslagurl);
                        }
                        else if (this.CrmSamtalePerson == 1)
                        {
                            oppslagurl = "/lightning/r/Account/" + crmIdOppslagCompany + "/view";
                            oppslagurl = "https://" + SalesforceUri + oppslagurl;
                            logg(oppslagurl);
                            Process.Start(oppslagurl);
                        }
                        else if (this.CrmSamtalePerson == 2)
                        {
                            oppslagurl = "/lightning/r/Contact/" + crmIdOppslag + "/view";
                            oppslagurl = "https://" + SalesforceUri + oppslagurl;
                            logg(oppslagurl);
                            Process.Start(oppslagurl);
                            oppslagurl = "/lightning/r/Account/" + crmIdOppslagCompany + "/view";
                            oppslagurl = "https://" + SalesforceUri + oppslagurl;
                            logg(oppslagurl);
                            Process.Start(oppslagurl);
                        }
                    }
                    else
                    {
                        oppslagurl = "/lightning/r/Account/" + crmIdOppslag + "/view";
                        oppslagurl = "https://" + SalesforceUri + oppslagurl;
                        logg(oppslagurl);
                        Process.Start(oppslagurl);
                    }

                }
            }
            catch (Exception ee)
            {
                logg("Exception Message (crmKundekortSalesforce): " + ee.Message);
            }
        }
        /// <summary>
        /// Adds a country code, with medpluss adding a leading plus and blank adding a space after
        /// the code. The checks run on a copy reduced to digits and plus signs, but the returned
        /// text keeps the original spacing.
        /// </summary>
        private string leggtilLandskode(string nummer, string landskode, bool medpluss, bool blank)
        {
            string _nummer = Regex.Replace(nummer, "[^+0-9]", "");
            // An already prefixed "+4791234567" is returned unchanged when medpluss is set, or as
            // "4791234567" when it is not. blank is ignored in this case.
            if (_nummer.Substring(0, 1) == "+")
            {
                if (medpluss == true)
                    return nummer;
                else
                    return nummer.Substring(1, nummer.Length - 1);
            }
            else if (_nummer.Length > 8 && _nummer.Substring(0, 2) == landskode)
            {
                // The digits already start with the code and are longer than 8. "4791234567" only
                // gains a plus when medpluss is set, and no space is inserted.
                if (medpluss == true)
                    return "+" + nummer;
                else
                    return nummer;
            }
            else
            {
                // Otherwise the code is prefixed. "91 23 45 67" with medpluss and blank gives "+47
                // 91 23 45 67"; with neither it gives "4791 23 45 67".
                if (medpluss == true)
                    return "+" + landskode + (blank ? " " : "") + nummer;
                else
                    return landskode + (blank ? " " : "") + nummer;
            }
        }
        /// <summary>
        /// Posts a JSON history object to limeobject/history/, relative to LimeClient's base
        /// address, and returns the response body whatever the status code. When ikkeLagreLime is
        /// true, no request is made and a fixed JSON object containing an _id is returned, so
        /// callers that read the id keep working. Network errors propagate to the awaiting caller.
        /// </summary>
        static async Task<string> limeCreateHistoryAsync(string _object)
        {
            logg("LimeHistory create:" + _object);
            if (ikkeLagreLime == false)
            {
                // ConfigureAwait(false) lets the rest of the method continue off the UI thread;
                // the code after it only logs and reads the body.
                HttpResponseMessage response = await LimeClient.PostAsync("limeobject/history/", new StringContent(_object, Encoding.UTF8, "application/json")).ConfigureAwait(false);
                logg(response.ToString());
                var jsonContent = await response.Content.ReadAsStringAsync();
                return jsonContent;
            }
            else
            {
                return "{ \"txt\": \"IkkeLagreLime testing\", \"_id\": 14147}";
            }
        }
        /// <summary>
        /// Same as limeCreateHistoryAsync, but sends a PUT to the record's own path, with the id
        /// placed between slashes, and logs the returned body. ikkeLagreLime returns the same fixed
        /// JSON.
        /// </summary>
        internal static async Task<string> limeUpdateHistoryAsync(string id, string _object)
        {
            logg("LimeHistory update:" + id + " " + _object);
            if (ikkeLagreLime == false)
            {
                HttpResponseMessage response = await LimeClient.PutAsync("limeobject/history/" + id + "/", new StringContent(_object, Encoding.UTF8, "application/json")).ConfigureAwait(false);
                logg(response.ToString());
                var jsonContent = await response.Content.ReadAsStringAsync();
                logg("LimeHistory " + id + " json: " + jsonContent);
                return jsonContent;
            }
            else
            {
                return "{ \"txt\": \"IkkeLagreLime testing\", \"_id\": 14147}";
            }
        }
        /// <summary>
        /// Reads one history record with GET and returns its body. It has no ikkeLagreLime branch,
        /// so the request is made even when writes are suppressed.
        /// </summary>
        internal static async Task<string> limeGetHistoryAsync(string id)
        {
            HttpResponseMessage response = await LimeClient.GetAsync("limeobject/history/" + id + "/").ConfigureAwait(false);
            logg("LimeHistory " + id + " " + response.ToString());
            var jsonContent = await response.Content.ReadAsStringAsync();
            logg("LimeHistory " + id + " json: " + jsonContent);
            return jsonContent;
        }
        /// <summary>
        /// Opens the first entry of crmId as a URL. An empty or null crmId raises an exception that
        /// is caught and logged.
        /// </summary>
        public void crmoppslagTeamdata(bool Outgoing, bool omvendt, bool fraAnropsliste)
        {
            try
            {
                logg("crmoppslagTeamdata()");

                string oppslagurl = crmId[0];
                logg("crmoppslagTeamdata: " + oppslagurl);
                Process.Start(oppslagurl);

            }
            catch (Exception ee)
            {
                logg("Exception Message (crmoppslagTeamdata): " + ee.Message);
            }
        }
        /// <summary>
        /// Reports the licence, the version and an encrypted machine-user identity to the service.
        /// The fourth argument is true when the last successful ping was today; it is evaluated
        /// before sisteping is updated.
        /// </summary>
        private void timerPing_Tick(object sender, EventArgs e)
        {

            try
            {
                var myBinding = new BasicHttpBinding();
                var myEndpoint = new EndpointAddress("http://service.example/service.svc");
                var client = new ZenneLin.ServiceReference1.Service1Client(myBinding, myEndpoint);
                string a = client.GetSrvPingV1(Program.lisensnummer, Program.lisenskey, Program.thisversion + " " + SOversion, sisteping.Date == DateTime.Now.Date, Program.Crypt(maskinbrukernavn + "*" + programUserId, "CRYPT_KEY_PLACEHOLDER", true), false);
                // Close is reached only when the call succeeds; a throwing call skips it and the
                // rest of the block.
                client.Close();
                // Only a successful ping records its time and sets the interval to one hour
                // (3,600,000 ms). After a failure the timer keeps its current interval and tries
                // again at that rate.
                sisteping = System.DateTime.Now;
                logg("ServerPing:" + a);
                logg("ServerPing: setter intervall til 1 time");
                _timerPing.Interval = 3600000;
            }

            catch (Exception ee)
            {
                logg("Exception Message (ping): " + ee.Message);
            }
        }
        private void timerProgramstatus_Tick(object sender, EventArgs e)
        {
            SjekkProgramstatus();
        }
        /// <summary>
        /// Asks the service for a status code and acts on it. "1" stops services and kills the
        /// process at once. "2" and a newer required three-digit version warn the user and then
        /// exit. "3" restarts, and "4" only shuts the APIs down. Anything else does nothing. Errors
        /// are logged under the ping label and the program keeps running.
        /// </summary>
        private void SjekkProgramstatus()
        {

            try
            {
                var myBinding = new BasicHttpBinding();
                var myEndpoint = new EndpointAddress("http://service.example/service.svc");
                var client = new ZenneLin.ServiceReference1.Service1Client(myBinding, myEndpoint);
                string a = client.programstatus(Program.lisensnummer, "959102384SmartCall");
                logg("Programstatus:" + a);
                if (a == "1")
                {
                    logg("Programstatus:shutdown");
                    avsluttTjenester(true,7);
                    Process.GetCurrentProcess().Kill();
                }
                else if (a == "2")
                {
                    logg("Programstatus:shutdown/message");
                    // A two-minute (120,000 ms) kill timer is started before the modal message
                    // box, so the process still ends if nobody answers. Forms timers keep ticking
                    // while a modal dialog pumps messages. stoppTimere then stops the regular
                    // timers.
                    _timerKill = new System.Windows.Forms.Timer();
                    _timerKill.Interval = 120000;
                    _timerKill.Tick += new EventHandler(timerKill_Tick);
                    _timerKill.Start();
                    logg("Programstatus:shutdown/message(2)");
                    stoppTimere();
                    logg("Programstatus:shutdown/message(3)");
                    avsluttTjenester(true, 8);
                    logg("Programstatus:shutdown/message(4)");
                    // The process is killed after the dialog whichever button is chosen. With Yes,
                    // the support window is shown modally first, still bounded by the kill timer.
                    DialogResult result = MessageBox.Show("SmartCall avsluttes dessverre da lisensen er midlertidig låst og systemansvarlig/leverandør må kontaktes. Ønsker du å åpne vindu for leverandør kontaktinfo?", "SmartCall", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        fSupport = new FormSupport();
                        fSupport.init(this);
                        fSupport.initFeilvindu();
                        fSupport.FormClosing += new FormClosingEventHandler(this.fManage_FormSupportClosing);
                        fSupport.ShowDialog();
                    }
                    logg("Programstatus:shutdown/message(5)");
                    Process.GetCurrentProcess().Kill();
                }
                else if (a == "3")
                {
                    logg("Programstatus:restart");
                    avsluttTjenester(true, 9);
                    // The new instance is started from the startup folder before this process is
                    // killed, so for a moment both exist.
                    Process.Start(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "ZenneLin.exe"));
                    Process.GetCurrentProcess().Kill();
                }
                else if (a == "4")
                {
                    logg("Programstatus:avslutt api'er");
                    // Unlike the other codes, "4" leaves the program running with its APIs
                    // stopped.
                    avsluttApier();
                }
                else if (a.Length == 3)
                {
                    // Digits of Program.thisversion are compared as strings with the
                    // three-character code. For example, "2.14" gives "214"; a returned "215"
                    // compares greater, so the user is told the lowest accepted version is 2.15
                    // and the program exits. A code that does not compare greater is ignored.
                    string pversjon = Regex.Replace(Program.thisversion, @"[^0-9]", "");
                    if (String.Compare(a, pversjon) > 0)
                    {
                        logg("Programstatus:versjon");
                        _timerKill = new System.Windows.Forms.Timer();
                        _timerKill.Interval = 120000;
                        _timerKill.Tick += new EventHandler(timerKill_Tick);
                        _timerKill.Start();
                        stoppTimere();
                        avsluttTjenester(true, 10);
                        DialogResult result = MessageBox.Show("SmartCall avsluttes dessverre da programmet er utdatert og må oppdateres. Denne versjonen er " + Program.thisversion + " og laveste aksepterte utgave er " + a.Substring(0, 1) + "." + a.Substring(1, 2) + ". Systemansvarlig/leverandør må kontaktes. Ønsker du å åpne vindu for leverandør kontaktinfo?", "SmartCall", MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            fSupport = new FormSupport();
                            fSupport.init(this);
                            fSupport.initFeilvindu();
                            fSupport.FormClosing += new FormClosingEventHandler(this.fManage_FormSupportClosing);
                            fSupport.ShowDialog();
                        }
                        Process.GetCurrentProcess().Kill();
                    }
                }
            }

            catch (Exception ee)
            {
                logg("Exception Message (ping): " + ee.Message);
            }
        }
        /// <summary>
        /// Backstop started by SjekkProgramstatus: ends the process without cleanup if it is still
        /// running two minutes after the timer started.
        /// </summary>
        private void timerKill_Tick(object sender, EventArgs e)
        {
            Process.GetCurrentProcess().Kill();
        }
        private void ModalityCallback(IAsyncResult ar)
        {

        }
        /// <summary>
        /// Returns physical over logical vertical resolution of the desktop. For example, 2160
        /// physical rows and 1440 logical rows give 1.5.
        /// </summary>
        private float getScalingFactor()
        {
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            IntPtr desktop = g.GetHdc();

            int LogicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);
            int PhysicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);

            float ScreenScalingFactor = (float)PhysicalScreenHeight / (float)LogicalScreenHeight;

            // The device context must be released before the Graphics object that handed it out is
            // disposed.
            g.ReleaseHdc(desktop);
            g.Dispose();

            return ScreenScalingFactor;
        }

    }


}
