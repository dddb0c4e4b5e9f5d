/*
 * Creates a company in SuperOffice CRM from the values typed into this form. It also holds helpers
 * that post company and person JSON to Lime, reformat Norwegian phone numbers and resolve the CRM
 * user's associate id. Company creation takes one of two routes: the online Web API when
 * crmVersjon is "2" with xFullversjon set, otherwise the NetServer service agents inside a session
 * kept in the shared application context. Both routes read the same text boxes, save the contact,
 * open follow-up pages or the client on the new contact id, and close the form. The NetServer
 * route and the non-online path of _crmAssociateAsync pass their session along through SoState:
 * each continues it when no identity is current and suspends it back when done.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SuperOffice;
using SuperOffice.COM.Application;
using SuperOffice.CRM.Services;
using System.Threading.Tasks;
using System.Net.Http;
using SuperOffice.WebApi.Agents;
using SuperOffice.WebApi;
using System.Diagnostics;
using System.Text.Json;
using RestSharp;
using System.Net.WebSockets;



namespace ZenneLin
{
    public partial class FormNyCrmKontakt : Form
    {
        /// <summary>
        /// Returns true on every path that reaches its end, including after a failure was caught
        /// and shown, so the result does not say whether the company was saved.
        /// </summary>
        private async Task<bool> soOpprettFirmaAsync()    
        {
            // The online route needs both conditions; a version "2" setup without xFullversjon
            // falls to the NetServer route below, whose version "2" branch opens the same
            // follow-up pages.
            if (_CustomApplicationContext.crmVersjon == "2" && _CustomApplicationContext.xFullversjon)
            {
                // status is advanced as steps complete and is written to the log by the catch; a
                // logged "8" means constructing the agent failed, and "9" means
                // SaveContactEntityAsync did.
                string status = "1";
                try
                {
                    // Awaited before any Web API call; if it throws, the catch logs status "1" and
                    // nothing is saved.
                    await _CustomApplicationContext.SOonlineSjekkAccesToken("soSok");
                    status = "2";

                    SuperOffice.WebApi.Data.ContactEntity cn = new SuperOffice.WebApi.Data.ContactEntity();
                    SOlogg("contactAgent.CreateDefaultContactEntity()");
                    SOlogg("Name: " + textBoxFirmanavn.Text);
                    SOlogg("Telefon: " + textBoxTelefon.Text);
                    SOlogg("Adresse: " + textBoxBadr.Text);
                    SOlogg("Adresse: " + textBoxBadrPnr.Text + " " + textBoxBadrSted.Text);
                    status = "3";
                    cn.Name = textBoxFirmanavn.Text;
                    status = "3b";

                    cn.OrgNr = textBoxOrgnummer.Text;
                    status = "3c";

                    status = "4";
                    // Phone, e-mail and web are each sent as a one-element array only when their
                    // box is non-empty; an empty box leaves that property as the new entity has
                    // it, rather than sending an empty value.
                    if (textBoxTelefon.Text != "")
                    {
                        SuperOffice.WebApi.Data.EntityElement[] myPhones = new SuperOffice.WebApi.Data.EntityElement[1];
                        myPhones[0] = new SuperOffice.WebApi.Data.EntityElement();
                        myPhones[0].Value = textBoxTelefon.Text;
                        cn.Phones = myPhones;
                        status = "b";
                    }

                    if (textBoxEpost.Text != "")
                    {
                        SuperOffice.WebApi.Data.EntityElement[] myepost = new SuperOffice.WebApi.Data.EntityElement[1];
                        myepost[0] = new SuperOffice.WebApi.Data.EntityElement();
                        myepost[0].Value = textBoxEpost.Text;
                        cn.Emails = myepost;
                    }

                    if (textBoxWeb.Text != "")
                    {
                        SuperOffice.WebApi.Data.EntityElement[] myWeb = new SuperOffice.WebApi.Data.EntityElement[1];
                        myWeb[0] = new SuperOffice.WebApi.Data.EntityElement();
                        myWeb[0].Value = textBoxWeb.Text;
                        cn.Urls = myWeb;
                    }
                    status = "5";
                    cn.Business = null;
                    status = "6";
                    // An Address is attached only when at least one of the six address boxes has
                    // text. Within it, Street and Postal are each built only when one of their own
                    // three boxes is filled, and each empty box leaves its field unset. Example:
                    // if only textBoxPadrSted is filled, the Address has Postal.City set and no
                    // Street.
                    if (textBoxBadr.Text != "" || textBoxBadrPnr.Text != "" || textBoxBadrSted.Text != ""
                        || textBoxPadr.Text != "" || textBoxPadrPnr.Text != "" || textBoxPadrSted.Text != "")
                    {
                        SuperOffice.WebApi.Data.Address adr = new SuperOffice.WebApi.Data.Address();
                        if (textBoxBadr.Text != "" || textBoxBadrPnr.Text != "" || textBoxBadrSted.Text != "")
                        {
                            SuperOffice.WebApi.Data.StructuredAddress adrStreet = new SuperOffice.WebApi.Data.StructuredAddress();
                            if (textBoxBadr.Text != "")
                                adrStreet.Address1 = textBoxBadr.Text;
                            if (textBoxBadrPnr.Text != "")
                                adrStreet.Zipcode = textBoxBadrPnr.Text;
                            if (textBoxBadrSted.Text != "")
                                adrStreet.City = textBoxBadrSted.Text;
                            adr.Street = adrStreet;
                        }
                        if (textBoxPadr.Text != "" || textBoxPadrPnr.Text != "" || textBoxPadrSted.Text != "")
                        {

                            SuperOffice.WebApi.Data.StructuredAddress adrPostal = new SuperOffice.WebApi.Data.StructuredAddress();
                            if (textBoxPadr.Text != "")
                                adrPostal.Address1 = textBoxPadr.Text;
                            if (textBoxPadrPnr.Text != "")
                                adrPostal.Zipcode = textBoxPadrPnr.Text;
                            if (textBoxPadrSted.Text != "")
                                adrPostal.City = textBoxPadrSted.Text;
                            adr.Postal = adrPostal;
                        }
                        cn.Address = adr;
                    }

                    status = "8";
                    // A new agent is built per call from the shared soOnlineConfig; the awaited
                    // save returns the stored entity, whose ContactId is the new company's id used
                    // in every link below.
                    SuperOffice.WebApi.Agents.ContactAgent contactAgentNew = new SuperOffice.WebApi.Agents.ContactAgent(_CustomApplicationContext.soOnlineConfig);
                    status = "9";
                    SuperOffice.WebApi.Data.ContactEntity cNew = await contactAgentNew.SaveContactEntityAsync(cn);
                    status = "10";
                    CustomApplicationContext.logg("soOpprettFirmaAsync Contact ID:" + cNew.ContactId.ToString());
                    status = "11";
                    CustomApplicationContext.logg("soOpprettFirmaAsync Name:" + cNew.Name);


                    status = "12";
                    // The three flags are independent, so zero to three browser pages can open.
                    // The first two use the ticket script under CrmSodUrl with the new id as id or
                    // custId, and the third opens the company card under the same base.
                    if (_CustomApplicationContext.CrmSoService == true)
                    {
                        status = "13";
                        string oppslagurl = _CustomApplicationContext.CrmSodUrl + "CS/scripts/ticket.fcgi?_sf=0&action=viewCompany&id=" + cNew.ContactId.ToString(); ;
                        Process.Start(oppslagurl);
                        CustomApplicationContext.logg("crmoppslagSOonline service: " + oppslagurl);
                    }
                    if (_CustomApplicationContext.CrmSoNySak == true)
                    {
                        status = "14";
                        string oppslagurl = _CustomApplicationContext.CrmSodUrl + "CS/scripts/ticket.fcgi?_sf=0&action=newTicket&custId=" + cNew.ContactId.ToString(); ;
                        Process.Start(oppslagurl);
                        CustomApplicationContext.logg("crmoppslagSOonline ny sak: " + oppslagurl);
                    }
                    if (_CustomApplicationContext.CrmSoFirmakort == true)
                    {
                        status = "15";
                        string oppslagurl = _CustomApplicationContext.CrmSodUrl + "default.aspx?contact.main.minimonth.personarchive?contact_id=" + cNew.ContactId.ToString();
                        CustomApplicationContext.logg("Oppslag firma:" + oppslagurl);
                        Process.Start(oppslagurl);
                    }
                    status = "i";
                    // Close is reached only after a successful save, so a failure leaves the form
                    // open with its values intact.
                    Close();
                }
                catch (Exception ee)
                {
                    MessageBox.Show("Feil under opprettelse av firma, sjekk tilkobling til SuperOffice");
                    // The status string in the log tells which step was last reached before the
                    // exception.
                    CustomApplicationContext.logg("Exception Message (SO opprett firma):" + status + " " + ee?.ToString());
                }
            }
            else {
                // Taken before any NetServer work and released only after the try/catch, so any
                // other WaitOne on this mutex waits until the company is saved or has failed.
                _CustomApplicationContext.mutex.WaitOne();
                string status = "1";
                try
                {
                    status = "2";
                    SuperOffice.CRM.Services.Associate myAssociate = null;
                    // Resolves the user's associate person id, or reuses the cached one; 0 comes
                    // back when no match was found or the lookup threw.
                    int crmAss = await _crmAssociateAsync();
                    status = "2b";
               // Hent brukerinformasjon
               status = "3";
                    // When no identity is current, the suspended SoState is continued; if that
                    // throws, a fresh login is awaited instead, so the agents below run after
                    // either a continued session or a new login.
                    if (SuperOffice.SoContext.CurrentIdentity != null)
                    {
                        status = "4";
                       
                    }
                    else
                    {
                        status = "5";
                        CustomApplicationContext.logg("Pending a Session, SoState:" + _CustomApplicationContext.SoState);
                        status = "5";
                        try
                        {
                            _CustomApplicationContext.mySoSession = SuperOffice.SoSession.Continue(_CustomApplicationContext.SoState);
                        }
                        catch (Exception ee)
                        {
                            CustomApplicationContext.logg("NyCrmKontakt:" + ee.Message);
                            CustomApplicationContext.logg("NyCrmKontakt:Ingen kontakt med SO, ny login");
                            await _CustomApplicationContext.nyCrmLoginAsync();
                        }
                        status = "6";
                    }
                    // Associate lookup failures are contained here: associateOk turns false and
                    // the contact is still created, only without the Associate field being
                    // assigned.
                    bool associateOk = true;
                    try
                    {
                        using (SuperOffice.CRM.Services.AssociateAgent associateAgent = new SuperOffice.CRM.Services.AssociateAgent())
                        {
                            status = "c";
                            status = "c-1";
                            CustomApplicationContext.logg("crmAssociate :+" + crmAss.ToString());
                            status = "c0";
                            // A null result would throw on FullName below and land in this inner
                            // catch, the same as a failed lookup.
                            myAssociate = associateAgent.GetAssociateByPersonId(crmAss);
                            status = "c1";
                            CustomApplicationContext.logg("myAssociate.FullName :+" + myAssociate.FullName);
                            status = "c2";
                            CustomApplicationContext.logg("myAssociate.PersonId :+" + myAssociate.PersonId.ToString());
                            status = "c3";
                            status = "d";

                            status = "e";
                        }
                    }
                    catch (Exception ee)
                    {
                        associateOk = false;
                        CustomApplicationContext.logg("Exception Message (AssociateAgent(1)):" + status + " " + ee?.ToString());
                    }
                    status = "7";
                    using (SuperOffice.CRM.Services.ContactAgent contactAgent = new SuperOffice.CRM.Services.ContactAgent())
                    {
                        status = "8";
                        SOlogg("contactAgent.CreateDefaultContactEntity()");
                        SOlogg("Name: " + textBoxFirmanavn.Text);
                        SOlogg("Telefon: " + textBoxTelefon.Text);
                        SOlogg("Adresse: " + textBoxBadr.Text);
                        SOlogg("Adresse: " + textBoxBadrPnr.Text + " " + textBoxBadrSted.Text);
                        // The Country.CountryId assignment below relies on this default entity
                        // already carrying a Country object.
                        SuperOffice.CRM.Services.ContactEntity myContact = contactAgent.CreateDefaultContactEntity();
                        status = "9";
                        status = "9b";
                        myContact.Name = textBoxFirmanavn.Text;
                        myContact.OrgNr = textBoxOrgnummer.Text;
                        status = "a";

                        if (textBoxTelefon.Text != "")
                        {
                            SuperOffice.CRM.Services.EntityElement[] myPhones = new SuperOffice.CRM.Services.EntityElement[1];
                            myPhones[0] = new SuperOffice.CRM.Services.EntityElement();
                            myPhones[0].Value = textBoxTelefon.Text;
                            myContact.Phones = myPhones;
                            status = "b";
                        }

                        if (textBoxEpost.Text != "")
                        {
                            SuperOffice.CRM.Services.EntityElement[] myepost = new SuperOffice.CRM.Services.EntityElement[1];
                            myepost[0] = new SuperOffice.CRM.Services.EntityElement();
                            myepost[0].Value = textBoxEpost.Text;
                            myContact.Emails = myepost;
                        }

                        if (textBoxWeb.Text != "")
                        {
                            SuperOffice.CRM.Services.EntityElement[] myWeb = new SuperOffice.CRM.Services.EntityElement[1];
                            myWeb[0] = new SuperOffice.CRM.Services.EntityElement();
                            myWeb[0].Value = textBoxWeb.Text;
                            myContact.Urls = myWeb;
                        }
                        myContact.Business = null;
                        status = "f";
                        // Velger Norge som alltid som default
                        myContact.Country.CountryId = 578;
                        status = "g";

                        // When the lookup failed, the default entity's associate is kept as it is.
                        if (associateOk)
                            myContact.Associate = myAssociate;
                        status = "g1";
                        // The address is not set before this first save. The cells below are
                        // written into the LocalizedAddress grid of the entity this save returns,
                        // and the second save stores them.
                        myContact = contactAgent.SaveContactEntity(myContact);
                        status = "h";
                        // Cell layout: row 0 column 0 is the street line, row 1 columns 0 and 1
                        // are the street zip and city, row 2 column 0 is the postal line, and row
                        // 3 columns 0 and 1 are the postal zip and city. Empty boxes leave the
                        // saved value in place.
                        if (textBoxBadr.Text != "")
                            myContact.Address.LocalizedAddress[0][0].Value = textBoxBadr.Text;
                        if (textBoxBadrPnr.Text != "")
                            myContact.Address.LocalizedAddress[1][0].Value = textBoxBadrPnr.Text;
                        if (textBoxBadrSted.Text != "")
                            myContact.Address.LocalizedAddress[1][1].Value = textBoxBadrSted.Text;
                        if (textBoxPadr.Text != "")
                            myContact.Address.LocalizedAddress[2][0].Value = textBoxPadr.Text;
                        if (textBoxPadrPnr.Text != "")
                            myContact.Address.LocalizedAddress[3][0].Value = textBoxPadrPnr.Text;
                        if (textBoxPadrSted.Text != "")
                            myContact.Address.LocalizedAddress[3][1].Value = textBoxPadrSted.Text;

                        myContact = contactAgent.SaveContactEntity(myContact);

                        // The follow-up depends on crmVersjon. "3" with the web client opens the
                        // company card under CrmSoUrl1, "3" without it switches the running client
                        // through COM, and "2" repeats the online route's three optional pages.
                        // Any other version opens nothing.
                        if (_CustomApplicationContext.crmVersjon == "3" && _CustomApplicationContext.CrmSoWebklient == true)
                        {
                            string oppslagurl = "";
                            oppslagurl = _CustomApplicationContext.CrmSoUrl1 + "default.aspx?contact.main.minimonth.personarchive?contact_id=" + myContact.ContactId.ToString();
                            CustomApplicationContext.logg("Oppslag firma:" + oppslagurl);
                            Process.Start(oppslagurl);
                        }
                        else if (_CustomApplicationContext.crmVersjon == "3" && _CustomApplicationContext.CrmSoWebklient == false)
                        {
                            // Moves the desktop client's current contact to the new id and shows
                            // the BaseSO panel; ContactId goes through Convert.ToInt32 for the COM
                            // call.
                            SOApplication soApp = new SOApplicationClass();
                            soApp.CurrentContact.ChangeIdentity(Convert.ToInt32(myContact.ContactId));
                            soApp.Context.CurrentPanel = SOContexts.BaseSO;
                        }
                        else if (_CustomApplicationContext.crmVersjon == "2")
                        {
                            if (_CustomApplicationContext.CrmSoService == true)
                            {
                                string oppslagurl = _CustomApplicationContext.CrmSodUrl + "CS/scripts/ticket.fcgi?_sf=0&action=viewCompany&id=" + myContact.ContactId.ToString(); ;
                                Process.Start(oppslagurl);
                                CustomApplicationContext.logg("crmoppslagSOonline service: " + oppslagurl);
                            }
                            if (_CustomApplicationContext.CrmSoNySak == true)
                            {
                                string oppslagurl = _CustomApplicationContext.CrmSodUrl + "CS/scripts/ticket.fcgi?_sf=0&action=newTicket&custId=" + myContact.ContactId.ToString(); ;
                                Process.Start(oppslagurl);
                                CustomApplicationContext.logg("crmoppslagSOonline ny sak: " + oppslagurl);
                            }
                            if (_CustomApplicationContext.CrmSoFirmakort == true)
                            {
                                string oppslagurl = _CustomApplicationContext.CrmSodUrl + "default.aspx?contact.main.minimonth.personarchive?contact_id=" + myContact.ContactId.ToString();
                                CustomApplicationContext.logg("Oppslag firma:" + oppslagurl);
                                Process.Start(oppslagurl);
                            }
                        }
                        status = "i";
                    }
                    // Suspending stores the session state in SoState, which the next caller
                    // continues at its start. This line runs only on success, since a failure
                    // jumps straight to the catch.
                    _CustomApplicationContext.SoState = this._CustomApplicationContext.mySoSession.Suspend();
                    Close();
                }
                catch (Exception ee)
                {
                    MessageBox.Show("Feil under opprettelse av firma, sjekk tilkobling til SuperOffice");
                    CustomApplicationContext.logg("Exception Message (SO opprett firma):" + status + " " + ee?.ToString());
                }
                // Reached after success and after any failure caught above, so the mutex is
                // released in both cases.
                _CustomApplicationContext.mutex.ReleaseMutex();
            }
            return true;
        }
        //
        // LIME
        //
        static async Task<string> limeCreateCompanyAsync(string _object, CustomApplicationContext _CustomApplicationContext)
        {
            // With ikkeLagreLime set, nothing is sent: the JSON is shown in a message box and an
            // empty string is returned instead of a response body.
            if (CustomApplicationContext.ikkeLagreLime)
            {
                MessageBox.Show(_object);
                return "";
            }
            // Posted as a relative path on the shared LimeClient. ConfigureAwait(false) lets the
            // logging and body read continue off the UI thread. The body is returned whatever the
            // HTTP status, so an error response reaches the caller as its text.
            HttpResponseMessage response = await CustomApplicationContext.LimeClient.PostAsync("limeobject/company/", new StringContent(_object, Encoding.UTF8, "application/json")).ConfigureAwait(false);
            CustomApplicationContext.logg(response.ToString());

            string jsonContent = await response.Content.ReadAsStringAsync();
            return jsonContent;
        }

        /// <summary>
        /// Same flow as limeCreateCompanyAsync, but posts to the person endpoint.
        /// </summary>
        static async Task<string> limeCreatePersonAsync(string _object, CustomApplicationContext _CustomApplicationContext)
        {
            if (CustomApplicationContext.ikkeLagreLime)
            {
                MessageBox.Show(_object);
                return "";
            }
            HttpResponseMessage response = await CustomApplicationContext.LimeClient.PostAsync("limeobject/person/", new StringContent(_object, Encoding.UTF8, "application/json")).ConfigureAwait(false);
            CustomApplicationContext.logg(response.ToString());

            string jsonContent = await response.Content.ReadAsStringAsync();
            return jsonContent;
        }


        /// <summary>
        /// Strips a leading "+47", or a "47" in front of eight digits, and formats only numbers
        /// that end up exactly eight characters long; other lengths come back stripped but
        /// unformatted. A first digit of 4 or 9 picks the mobile style and anything else the
        /// landline style, then CrmFormatLandskode adds a country prefix. Example: "+4791234567"
        /// becomes "91234567", CrmFormatMobil 1 makes it "91 23 45 67", and CrmFormatLandskode 4
        /// makes it "+47 91 23 45 67".
        /// </summary>
        private string fikstelefon(string telefon)
        {
            string formatertTelefon = telefon;
            //Ta bort +47
            if (telefon.Length > 2)
                if (telefon.Substring(0, 3) == "+47")
                    telefon = telefon.Substring(3, telefon.Length - 3);
            // Only a ten-character value starting with "47" is treated as country-prefixed, so
            // "4722334455" becomes "22334455"; a ten-character value with any other start is left
            // alone and returned unformatted.
            if (telefon.Length == 10)
                if (telefon.Substring(0, 2) == "47")
                    telefon = telefon.Substring(2, telefon.Length - 2);
            formatertTelefon = telefon;
            if (telefon.Length == 8)
            {
                // Norsk standard telefonnr
                if (formatertTelefon.Substring(0, 1) == "4" || formatertTelefon.Substring(0, 1) == "9")
                {
                    switch (_CustomApplicationContext.CrmFormatMobil)
                    {
                        case 0:
                            break;
                        case 1:
                            // Style 1 splits the eight digits into pairs, and a setting of 0 or
                            // any unlisted value keeps the digits unspaced; the landline switch
                            // below follows the same rule.
                            formatertTelefon = formatertTelefon.Substring(0, 2) + " " + formatertTelefon.Substring(2, 2) + " " + formatertTelefon.Substring(4, 2) + " " + formatertTelefon.Substring(6, 2);
                            break;
                    }
                }
                else
                {
                    switch (_CustomApplicationContext.CrmFormatFast)
                    {
                        case 0:
                            break;
                        case 1:
                            formatertTelefon = formatertTelefon.Substring(0, 2) + " " + formatertTelefon.Substring(2, 2) + " " + formatertTelefon.Substring(4, 2) + " " + formatertTelefon.Substring(6, 2);
                            break;
                        case 2:
                            // Style 2 groups the digits 3-2-3, so "22334455" becomes "223 34 455".
                            formatertTelefon = formatertTelefon.Substring(0, 3) + " " + formatertTelefon.Substring(3, 2) + " " + formatertTelefon.Substring(5, 3);
                            break;

                    }

                }

                // Applied after grouping, so the prefix sits in front of the spaced number, and
                // values other than 1 to 4 add nothing. Example: landline "22334455" with
                // CrmFormatFast 1 and CrmFormatLandskode 2 gives "47 22 33 44 55".
                switch (_CustomApplicationContext.CrmFormatLandskode)
                {
                    case 0:
                        break;
                    case 1:
                        formatertTelefon = "47" + formatertTelefon;
                        break;
                    case 2:
                        formatertTelefon = "47 " + formatertTelefon;
                        break;
                    case 3:
                        formatertTelefon = "+47" + formatertTelefon;
                        break;
                    case 4:
                        formatertTelefon = "+47 " + formatertTelefon;
                        break;
                }
            }
            return formatertTelefon;
        }
        
        /// <summary>
        /// Returns the cached crmAssociate when it is non-zero; otherwise it looks the id up and
        /// stores it, so later calls skip the CRM. While the cache stays 0, each call tries again.
        /// </summary>
        private async Task<int> _crmAssociateAsync()
        {
            string status = "1";

            try
            {
                CustomApplicationContext.logg("_crmAssociate()");
                if (this._CustomApplicationContext.crmAssociate == 0)
                {
                    status = "2";

                    if (this._CustomApplicationContext.crmVersjon == "2" && _CustomApplicationContext.xFullversjon )
                    {
                        await _CustomApplicationContext.SOonlineSjekkAccesToken("soSok");
                        SuperOffice.WebApi.Agents.FindAgent assAgent = new SuperOffice.WebApi.Agents.FindAgent(_CustomApplicationContext.soOnlineConfig);
                        // Prefix match on userName in the AllUsers archive, first page of up to
                        // 100 rows. The id is taken only when exactly one row matches, so zero or
                        // several matches leave it 0 and show a message.
                        SuperOffice.WebApi.Data.FindResults res2 = assAgent.FindFromRestrictions2Async("userName begins '" + _CustomApplicationContext.crmSoUser + "'", "AllUsers", 100, 0).Result;
                        if (res2.ArchiveRows.Length == 1)
                        {
                            this._CustomApplicationContext.crmAssociate = res2.ArchiveRows[0].PrimaryKey;
                            CustomApplicationContext.logg(" _crmAssociate:" + this._CustomApplicationContext.crmAssociate.ToString());
                        }
                        else
                        {
                            MessageBox.Show("Fant ikke gyldig SuperOffice CRM bruker, sjekk brukernavn under innstillinger.");
                            CustomApplicationContext.logg(" _crmAssociate: Ugyldig: " + res2.ArchiveRows.Length.ToString() + " " + _CustomApplicationContext.crmSoUser);
                        }
                    }
                    else {
                        // The using block disposes the session object the field held on entry when
                        // the block ends, even though the field may be replaced inside it and is
                        // suspended into SoState just before.
                        using (this._CustomApplicationContext.mySoSession)
                        {
                            if (SuperOffice.SoContext.CurrentIdentity != null)
                            {
                               
                            }
                            else
                            {
                                try
                                {
                                    this._CustomApplicationContext.mySoSession = SuperOffice.SoSession.Continue(this._CustomApplicationContext.SoState);
                                }
                                catch (Exception ee)
                                {
                                    CustomApplicationContext.logg("NyCrmKontakt:" + ee.Message);
                                    CustomApplicationContext.logg("NyCrmKontakt:Ingen kontakt med SO, ny login");
                                    await _CustomApplicationContext.nyCrmLoginAsync();
                                }
                            }

                            status = "3";
                            using (SuperOffice.CRM.Services.FindAgent find = new SuperOffice.CRM.Services.FindAgent())
                            {
                                CustomApplicationContext.logg("_crmAssociate():associate.name EQUALS " + _CustomApplicationContext.crmSoUser);
                                string[] archiveColumns = new string[] { "associate.name", "associate.person_id" };

                                ArchiveRestrictionInfo[] restriction = new ArchiveRestrictionInfo[] {
                                    new ArchiveRestrictionInfo("associate.name", "EQUALS", _CustomApplicationContext.crmSoUser) };
                                status = "4";
                                // Exact match on associate.name in the "Dynamic" provider with no
                                // row limit. Every matching row overwrites crmAssociate, so the
                                // last row wins and no matching row leaves it 0.
                                SuperOffice.CRM.Services.FindResults results = find.FindFromRestrictionsColumns(restriction, "Dynamic", archiveColumns, Int32.MaxValue, 0);
                                status = "5";
                                foreach (SuperOffice.CRM.Services.ArchiveListItem row in results.ArchiveRows)
                                {
                                    CustomApplicationContext.logg("crmAssociate:associate.name" + row.ColumnData["associate.name"].DisplayValue);
                                    CustomApplicationContext.logg("crmAssociate:associate.person_id" + row.ColumnData["associate.person_id"].DisplayValue);
                                    string tmp = row.ColumnData["associate.person_id"].DisplayValue;

                                    // The display value is trimmed by dropping its first three
                                    // characters and its last one before parsing; a
                                    // seven-character value keeps the characters at positions 3 to
                                    // 5. A remainder that is not an integer throws and ends in the
                                    // outer catch with status "5".
                                    this._CustomApplicationContext.crmAssociate = Convert.ToInt32(tmp.Substring(3, tmp.Length - 4));
                                }
                                status = "6";
                            }
                            this._CustomApplicationContext.SoState = this._CustomApplicationContext.mySoSession.Suspend();
                        }
                    }
                }
                CustomApplicationContext.logg("crmAssociate:" + this._CustomApplicationContext.crmAssociate.ToString());
                return this._CustomApplicationContext.crmAssociate;
            }
            catch (Exception ee)
            {
                // Any failure returns 0, even if crmAssociate was already set during this call;
                // the logged status shows the last step reached.
                CustomApplicationContext.logg("Exception Message (_crmAssociate(" + status + ")): " + ee?.ToString());
                return 0;
            }
        }
    }
}
