/*
 * Creates a company and a contact person in a CRM from the values typed into this form, then shows
 * the new person. With one CRM setting it builds web API entities, saves the company first and
 * uses the returned company id to create the person. Otherwise it takes a shared mutex, resumes or
 * renews a service session, saves the company twice, saves the person and suspends the session
 * back into shared state. The rest of the file dispatches the OK button to the chosen create
 * action, enables the options from the typed text, creates Zendesk users for private callers,
 * searches companies and appends lines to log files.
 */
using SuperOffice.CRM.Services;
using SuperOffice.WebApi.Agents;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.UI;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class FormNyCrmKontakt : Form
    {
        /// <summary>
        /// Branches on crmVersjon: "2" uses the async web API agents, and any other value uses the
        /// session-based service agents under the shared mutex. Both branches catch every
        /// exception, show a message box and log it, so the caller never sees a failure. The method
        /// returns true in every case, whether the records were saved or not.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> soOppretteNyPersonNyttFirmaAsync()
        {
            // Set to a marker before each step and written into the exception log, so the log
            // shows how far the code got. For example, a failure inside SavePersonEntityAsync is
            // logged with "19".
            string status = "";
            if (_CustomApplicationContext.crmVersjon == "2")
            {
                try
                {
                    // Awaited before any agent is created from soOnlineConfig; an exception here
                    // goes to the catch below with no step marker set yet.
                    await _CustomApplicationContext.SOonlineSjekkAccesToken("soSok");

                    status = "2";
                    // Built locally instead of from a server default, so only the fields assigned
                    // below are sent with the first save.
                    SuperOffice.WebApi.Data.ContactEntity cn = new SuperOffice.WebApi.Data.ContactEntity();

                    // The typed values go to the event log before anything is saved, so they are
                    // on record even when the save fails.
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
                    // Each contact field is sent only when its box has text, and each becomes a
                    // one-element array. An empty phone, e-mail or web box leaves that collection
                    // unset rather than holding a blank element.
                    if (textBoxTelefon.Text != "")
                    {
                        status = "4a";
                        SuperOffice.WebApi.Data.EntityElement[] myPhonesP = new SuperOffice.WebApi.Data.EntityElement[1]; myPhonesP[0] = new SuperOffice.WebApi.Data.EntityElement(); myPhonesP[0].Value = textBoxTelefon.Text;
                        cn.Phones = myPhonesP;
                        status = "b";
                    }
                    if (textBoxEpost.Text != "")
                    {
                        status = "4b";
                        SuperOffice.WebApi.Data.EntityElement[] myepostP = new SuperOffice.WebApi.Data.EntityElement[1]; myepostP[0] = new SuperOffice.WebApi.Data.EntityElement(); myepostP[0].Value = textBoxEpost.Text;
                        cn.Emails = myepostP;
                    }
                    if (textBoxWeb.Text != "")
                    {
                        status = "4c";
                        SuperOffice.WebApi.Data.EntityElement[] myWebP = new SuperOffice.WebApi.Data.EntityElement[1]; myWebP[0] = new SuperOffice.WebApi.Data.EntityElement(); myWebP[0].Value = textBoxWeb.Text;
                        cn.Urls = myWebP;
                    }
                    status = "5";

                    cn.Business = null;

                    status = "6";

                    // An Address is attached only if at least one of the six street or postal
                    // boxes has text. The street and postal parts are built on their own. For
                    // example, typing only a postal zip gives an Address whose Postal has just
                    // Zipcode set and whose Street stays null.
                    if (textBoxBadr.Text != "" || textBoxBadrPnr.Text != "" || textBoxBadrSted.Text != "" || textBoxPadr.Text != "" || textBoxPadrPnr.Text != "" ||
                        textBoxPadrSted.Text != "")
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
                    // The person values are copied into locals before the company save is awaited,
                    // and the person entity below is filled from these copies.
                    string textBoxPersonfornavnText = textBoxPersonfornavn.Text;
                    string textBoxPersonetternavnText = textBoxPersonetternavn.Text;
                    string textBoxPersonTelefonText = textBoxPersonTelefon.Text;
                    string textBoxPersonEpostText = textBoxPersonEpost.Text;

                    status = "8";
                    SuperOffice.WebApi.Agents.ContactAgent contactAgentNew = new SuperOffice.WebApi.Agents.ContactAgent(_CustomApplicationContext.soOnlineConfig);
                    status = "9";
                    // The person can only be created after this save returns, because the
                    // ContactId on the returned entity is what links the person to the new
                    // company.
                    SuperOffice.WebApi.Data.ContactEntity cNew = await contactAgentNew.SaveContactEntityAsync(cn);
                    status = "10";
                    CustomApplicationContext.logg("soOpprettFirmaAsync Contact ID:" + cNew.ContactId.ToString());
                    status = "11";
                    CustomApplicationContext.logg("soOpprettFirmaAsync Name:" + cNew.Name);
                    status = "12";
                    int firmaid = cNew.ContactId;


                    SOlogg("Firstname= " + textBoxPersonfornavn.Text);
                    SOlogg("Lastname= " + textBoxPersonetternavn.Text);
                    SOlogg("Mobilephones= " + textBoxPersonTelefon.Text);

                    status = "13";

                    SuperOffice.WebApi.Agents.PersonAgent xpersonAgentNew = new SuperOffice.WebApi.Agents.PersonAgent(_CustomApplicationContext.soOnlineConfig);
                    status = "14";
                    // Returns a person template already tied to the new company id; the typed
                    // names and numbers are then put on top of its defaults.
                    SuperOffice.WebApi.Data.PersonEntity cp = await xpersonAgentNew.CreateDefaultByContactIdAsync(firmaid);

                    status = "15";
                    cp.Firstname = textBoxPersonfornavnText;
                    cp.Lastname = textBoxPersonetternavnText;
                    status = "16";
                    // Unlike the e-mail, the mobile number array is always set, so an empty box
                    // gives one element with an empty value.
                    SuperOffice.WebApi.Data.EntityElement[] myPhones = new SuperOffice.WebApi.Data.EntityElement[1]; myPhones[0] = new SuperOffice.WebApi.Data.EntityElement(); myPhones[0].Value = textBoxPersonTelefonText;
                    cp.MobilePhones = myPhones;
                    status = "17";
                    if (textBoxPersonEpostText != "")
                    {
                        SuperOffice.WebApi.Data.EntityElement[] myEmails = new SuperOffice.WebApi.Data.EntityElement[1]; myEmails[0] = new SuperOffice.WebApi.Data.EntityElement(); myEmails[0].Value = textBoxPersonEpostText;
                        cp.Emails = myEmails;
                    }
                    status = "18";
                    SuperOffice.WebApi.Agents.PersonAgent personAgentNew = new SuperOffice.WebApi.Agents.PersonAgent(_CustomApplicationContext.soOnlineConfig);
                    status = "19";
                    SuperOffice.WebApi.Data.PersonEntity pNew = await personAgentNew.SavePersonEntityAsync(cp);
                    status = "20";

                    // The lookup address is CrmSodUrl followed by the person page query. For
                    // person id 57 it ends in "default.aspx?person.main?person_id=57".
                    // Process.Start hands it to the default handler, and the form closes only
                    // after both saves succeeded.
                    string oppslagurl = _CustomApplicationContext.CrmSodUrl + "default.aspx?person.main?person_id=" + pNew.PersonId.ToString();
                    CustomApplicationContext.logg("Oppslag person:" + oppslagurl);
                    Process.Start(oppslagurl);
                    Close();
                }
                catch (Exception ee)
                {
                    // Any failure in this branch ends here: the form stays open and the log line
                    // carries the last step marker reached.
                    MessageBox.Show("Feil under opprettelse av firma/person");
                    CustomApplicationContext.logg("Exception Message (SO opprett firma/person): " + status + " " + ee.ToString());
                }


            }
            else
            {
                // The mutex serialises use of the shared session fields (mySoSession, SoState)
                // with other code that waits on the same mutex. It is released only after the
                // whole try/catch below has finished.
                _CustomApplicationContext.mutex.WaitOne();
                try
                {
                    using (_CustomApplicationContext.mySoSession)
                    {
                        SuperOffice.CRM.Services.Associate myAssociate = null;
                        // The associate id is fetched before the session check; it is used only
                        // for the associate lookup further down.
                        var crmAss = await _crmAssociateAsync();

                        // When no identity is current, the saved SoState is resumed. If resuming
                        // throws, the error is logged and a fresh login is awaited instead of
                        // giving up.
                        if (SuperOffice.SoContext.CurrentIdentity == null)
                        {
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
                        }
                        // Stays true unless the associate lookup throws. On failure the company is
                        // still created, only without an associate, rather than aborting the whole
                        // operation.
                        bool associateOk = true;
                        try
                        {
                            using (SuperOffice.CRM.Services.AssociateAgent associateAgent = new SuperOffice.CRM.Services.AssociateAgent())
                            {
                                status = "c";
                                status = "c-1";
                                CustomApplicationContext.logg("crmAssociate :+" + crmAss.ToString());
                                status = "c0";
                                // Looks up the associate record for the person id in crmAss; the
                                // FullName and PersonId logs that follow throw if the result is
                                // null, and then associateOk is cleared.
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
                            CustomApplicationContext.logg("Exception Message (AssociateAgent(2a)):" + status + " " + ee.ToString());
                        }
                        int firmaid = 0;
                        using (SuperOffice.CRM.Services.ContactAgent contactAgent = new SuperOffice.CRM.Services.ContactAgent())
                        {
                            SOlogg("contactAgent.CreateDefaultContactEntity()");
                            SOlogg("Name: " + textBoxFirmanavn.Text);
                            SOlogg("Telefon: " + textBoxTelefon.Text);
                            SOlogg("Adresse: " + textBoxBadr.Text);
                            SOlogg("Adresse: " + textBoxBadrPnr.Text + " " + textBoxBadrSted.Text);

                            // Starts from the server default contact and sets the name, the
                            // associate when it was found, and a fixed country id. It is saved
                            // once, and the returned entity is then edited and saved again.
                            SuperOffice.CRM.Services.ContactEntity myContact = contactAgent.CreateDefaultContactEntity();
                            myContact.Name = textBoxFirmanavn.Text;
                            if (associateOk)
                                myContact.Associate = myAssociate;
                            myContact.Country.CountryId = 578;
                            myContact = contactAgent.SaveContactEntity(myContact);
                            // Address values are written by fixed grid positions in
                            // LocalizedAddress. Rows 0 and 2 hold the street and postal line, and
                            // rows 1 and 3 hold the zip in column 0 and the city in column 1. An
                            // empty box leaves whatever the saved entity already holds.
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
                            if (textBoxTelefon.Text != "")
                            {
                                SuperOffice.CRM.Services.EntityElement[] myPhones = new SuperOffice.CRM.Services.EntityElement[1]; myPhones[0] = new SuperOffice.CRM.Services.EntityElement(); myPhones[0].Value = textBoxTelefon.Text;
                                myContact.Phones = myPhones;
                                status = "b";
                            }
                            if (textBoxEpost.Text != "")
                            {
                                SuperOffice.CRM.Services.EntityElement[] myepost = new SuperOffice.CRM.Services.EntityElement[1]; myepost[0] = new SuperOffice.CRM.Services.EntityElement(); myepost[0].Value = textBoxEpost.Text;
                                myContact.Emails = myepost;
                            }
                            if (textBoxWeb.Text != "")
                            {
                                SuperOffice.CRM.Services.EntityElement[] myWeb = new SuperOffice.CRM.Services.EntityElement[1]; myWeb[0] = new SuperOffice.CRM.Services.EntityElement(); myWeb[0].Value = textBoxWeb.Text;
                                myContact.Urls = myWeb;
                            }
                            myContact.OrgNr = textBoxOrgnummer.Text;
                            // The second save stores the address, phones, e-mail, web address and
                            // organisation number; firmaid comes from this returned entity and is
                            // used for the person.
                            myContact = contactAgent.SaveContactEntity(myContact);
                            firmaid = myContact.ContactId;
                        }



                        using (SuperOffice.CRM.Services.PersonAgent personAgent = new SuperOffice.CRM.Services.PersonAgent())
                        {
                            SOlogg("personAgent.CreateDefaultByContactId(" + firmaid.ToString() + ")");
                            SOlogg("Firstname= " + textBoxPersonfornavn.Text);
                            SOlogg("Lastname= " + textBoxPersonetternavn.Text);
                            SOlogg("Mobilephone= " + textBoxPersonTelefon.Text);
                            SOlogg("Email= " + textBoxPersonEpost.Text);

                            // The person default is tied to firmaid, so the person ends up under
                            // the company saved just above.
                            SuperOffice.CRM.Services.PersonEntity myPerson = personAgent.CreateDefaultByContactId(firmaid);
                            myPerson.Firstname = textBoxPersonfornavn.Text;
                            myPerson.Lastname = textBoxPersonetternavn.Text;
                            SuperOffice.CRM.Services.EntityElement[] myPhones = new SuperOffice.CRM.Services.EntityElement[1]; myPhones[0] = new SuperOffice.CRM.Services.EntityElement(); myPhones[0].Value = textBoxPersonTelefon.Text;
                            myPerson.MobilePhones = myPhones;
                            if (textBoxPersonEpost.Text != "")
                            {
                                SuperOffice.CRM.Services.EntityElement[] myEmails = new SuperOffice.CRM.Services.EntityElement[1]; myEmails[0] = new SuperOffice.CRM.Services.EntityElement(); myEmails[0].Value = textBoxPersonEpost.Text;
                                myPerson.Emails = myEmails;
                            }

                            // Only for this one license number, the interest entry at index 2 of
                            // the default person is selected before saving.
                            if (Program.lisensnummer == "0125")
                            {
                                myPerson.Interests[2].Selected = true;
                            }
                            myPerson = personAgent.SavePersonEntity(myPerson);
                            // How the new person is shown depends on crmVersjon and
                            // CrmSoWebklient. Version "3" with the web client opens a URL built
                            // from CrmSoUrl1. Version "3" without it drives the desktop
                            // application through COM.
                            if (_CustomApplicationContext.crmVersjon == "3" && _CustomApplicationContext.CrmSoWebklient)
                            {
                                string oppslagurl = "";
                                oppslagurl = _CustomApplicationContext.CrmSoUrl1 + "default.aspx?person.main?person_id=" + myPerson.PersonId.ToString();
                                CustomApplicationContext.logg("Oppslag person:" + oppslagurl);
                                Process.Start(oppslagurl);

                            }
                            if (_CustomApplicationContext.crmVersjon == "3" && !_CustomApplicationContext.CrmSoWebklient)
                            {
                                
                                // Moves the running desktop application to the new person and
                                // switches its current panel to the contact context.
                                SuperOffice.COM.Application.SOApplication soApp = new SuperOffice.COM.Application.SOApplicationClass();

                                soApp.CurrentPerson.ChangeIdentity(Convert.ToInt32(myPerson.PersonId));
                                soApp.Context.CurrentPanel = SuperOffice.COM.Application.SOContexts.ctxContact;
                            }
                            if (_CustomApplicationContext.crmVersjon == "2")
                            {
                                string prefTxt = "";
                                using (SuperOffice.CRM.Services.PreferenceAgent agent = new SuperOffice.CRM.Services.PreferenceAgent())
                                {
                                    SuperOffice.CRM.Services.Preference pref = new SuperOffice.CRM.Services.Preference();
                                    pref = agent.GetPreferenceByName("GDPR", "GdprDefaultLegalBase", SuperOffice.Data.PreferenceLevel.Undefined);
                                    prefTxt = pref.RawValue;
                                }

                                string oppslagurl = _CustomApplicationContext.CrmSodUrl + "default.aspx?person.main?person_id=" + myPerson.PersonId.ToString();
                                CustomApplicationContext.logg("Oppslag person:" + oppslagurl);
                                Process.Start(oppslagurl);
                            }
                        }

                        // The session is suspended and its state stored in SoState before the
                        // using block ends, so a later caller can resume it through the Continue
                        // call above.
                        _CustomApplicationContext.SoState = _CustomApplicationContext.mySoSession.Suspend();
                    }

                    // Reached only when every step succeeded; after a caught exception the form
                    // stays open with its input intact.
                    Close();
                }
                catch (Exception ee)
                {
                    // Same handling as the web API branch, but the message points the user to the
                    // connection; the log carries the last step marker.
                    MessageBox.Show("Feil under opprettelse av firma/person, sjekk tilkobling til SuperOffice");
                    CustomApplicationContext.logg("Exception Message (SO opprett firma/person): " + status + " " + ee.ToString());
                }
                // Runs after the try/catch completes, whether the work succeeded or an exception
                // was caught there.
                _CustomApplicationContext.mutex.ReleaseMutex();
            }

            // Always true, so this value does not say whether anything was created.
            return true;
        }

        private void textBoxSokFirma_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Appends one line, stamped with the current local time in the current culture's format,
        /// to a text file in a fixed subfolder of the roaming application data folder.
        /// File.AppendText creates the file if it is missing but throws if the folder does not
        /// exist. The file is opened and closed on each call, so every line is written out at once.
        /// </summary>
        public static void SOlogg(string value)
        {
            StreamWriter retLogg;
            string retFile = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Valtator\\SmartCall\\") + "SuperOffice hendelseslogg";
            retLogg = System.IO.File.AppendText(retFile + ".txt");
            retLogg.WriteLine(System.DateTime.Now.ToString() + " " + value);
            retLogg.Close();
        }
        /// <summary>
        /// Same pattern as SOlogg, but writes to a separate CRM event log file in the same folder.
        /// </summary>
        public static void XRMlogg(string value)
        {
            StreamWriter retLogg;
            string retFile = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Valtator\\SmartCall\\") + "CRM hendelseslogg";
            retLogg = System.IO.File.AppendText(retFile + ".txt");
            retLogg.WriteLine(System.DateTime.Now.ToString() + " " + value);
            retLogg.Close();
        }
        /// <summary>
        /// Same pattern as SOlogg, writing to its own event log file in the same folder.
        /// </summary>
        public static void Limelogg(string value)
        {
            StreamWriter retLogg;
            string retFile = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Valtator\\SmartCall\\") + "Lime CRM hendelseslogg";
            retLogg = System.IO.File.AppendText(retFile + ".txt");
            retLogg.WriteLine(System.DateTime.Now.ToString() + " " + value);
            retLogg.Close();
        }

        /// <summary>
        /// Every edit of the company name re-evaluates which create options are enabled and
        /// preselected.
        /// </summary>
        private void textBoxFirmanavn_TextChanged(object sender, EventArgs e)
        {
            sjekkenabled();

        }

        /// <summary>
        /// An option runs only if it is both checked and enabled, and the first match in this order
        /// wins. okLukk starts true and is reset when no option matches, so the form then stays
        /// open.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            okLukk = true;
            if (radioButtonFirma.Checked && radioButtonFirma.Enabled) opprettFirma();
            else if (radioButtonPersonFirma.Checked && radioButtonPersonFirma.Enabled) oppretteNyPersonNyttFirma(false);
            else if (radioButtonPersoniFirma.Checked && radioButtonPersoniFirma.Enabled) opprettPersonValgtFirma();
            else if (radioButtonPersonUtenFirma.Checked && radioButtonPersonUtenFirma.Enabled) opprettPersonUtenFirma();
            else if (radioButtonPersonAccount.Checked && radioButtonPersonAccount.Enabled) oppretteNyPersonAccount();
            else okLukk = false;
            if (okLukk && !verSo) Close(); // SuperOffice lukker selv når kontakten er opprettet
        }

        /// <summary>
        /// Closes the form without creating anything.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Person uten firma: samme som person i valgt firma, med tomt firma
        private void opprettPersonUtenFirma()
        {
            // Every stored company identifier is reset before the shared path runs: numeric ids to
            // 0, the Guid to Empty and the text id and name to empty strings. The shared path then
            // finds no company to attach the person to.
            soContactId = 0; xrmContactId = Guid.Empty; limeContactId = 0; HScontactId = ""; HScontactName = "";
            label1.Text = "Firma: -";
            opprettPersonValgtFirma();
        }

        // Ukjent innringer (Zendesk): opprettes uten skjermbilde, resultatet legges i crmId/crmPerson/crmFirma
        public async Task opprettAutomatiskAsync()
        {
            // When a company name was typed, the company-plus-person path does the work with its
            // flag set to true, and this method returns without creating a separate user.
            if (textBoxFirmanavn.Text != "")
            {
                await oppretteNyPersonNyttFirma(true);
                return;
            }
            // Privatperson: bare brukeren, uten organisasjon
            ZendeskServiceUser user = new ZendeskServiceUser { name = (textBoxPersonfornavn.Text + " " + textBoxPersonetternavn.Text).Trim(), phone = textBoxPersonTelefon.Text, email = textBoxPersonEpost.Text };
            // The user name is the first and last name joined by a space and trimmed, so a last
            // name alone, such as "Hansen", gives "Hansen". The request carries the stored Zendesk
            // access token as a bearer token.
            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _CustomApplicationContext.ZendeskServiceAccessToken);
                httpClient.DefaultRequestHeaders.UserAgent.ParseAdd("SmartCall/7.32.2");
                // The body is {"user": {...}}. id and role are left out while null, but
                // organization_id has no such attribute and is sent as null.
                HttpResponseMessage response = await httpClient.PostAsync("https://" + _CustomApplicationContext.ZendeskServiceUri + "/api/v2/users", new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(new { user = user }), System.Text.Encoding.UTF8, "application/json"));
                string responseContent = await response.Content.ReadAsStringAsync();
                // The raw response body is logged whether or not the call succeeded.
                CustomApplicationContext.logg(responseContent);
                // On a non-success status nothing is stored and no exception is raised, so the
                // shared result fields keep their earlier values.
                if (response.IsSuccessStatusCode)
                {
                    // The new user's id goes into result slot 0, which is marked as a person with
                    // no company and a hit count of 1.
                    _CustomApplicationContext.crmId[0] = Newtonsoft.Json.Linq.JObject.Parse(responseContent)["user"]["id"].ToString();
                    _CustomApplicationContext.crmPerson[0] = true;
                    _CustomApplicationContext.crmFirma[0] = "";
                    _CustomApplicationContext.crmAntallTreff = 1;
                }
            }
        }

        // Søker etter firma i Lime, svaret er {"_embedded":{"limeobjects":[...]}}
        static async Task<string> limeSearchAsync(string sokeTekst, CustomApplicationContext _CustomApplicationContext)
        {
            // Sends a GET relative to the shared client's base address, with the name escaped, so
            // "A&B" becomes "A%26B". The body is returned as raw JSON whatever the status code,
            // and ConfigureAwait(false) lets the continuation run off the UI thread.
            HttpResponseMessage response = await CustomApplicationContext.LimeClient.GetAsync("limeobject/company/?name=" + Uri.EscapeDataString(sokeTekst)).ConfigureAwait(false);
            CustomApplicationContext.logg(response.ToString());
            return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// A company name counts when it has 3 or more characters, and a person when the first or
        /// last name has 2 or more. For example, company "AB" with first name "Ola" enables only
        /// the person-in-company option, plus person-without-company when okPersonAlene is set.
        /// Nothing changes while verForbruker is set.
        /// </summary>
        private void sjekkenabled()
        {
            if (!verForbruker)
            {
                radioButtonFirma.Enabled = textBoxFirmanavn.Text.Length > 2;
                radioButtonPersonFirma.Enabled = textBoxFirmanavn.Text.Length > 2 && (textBoxPersonfornavn.Text.Length > 1 || textBoxPersonetternavn.Text.Length > 1);
                radioButtonPersoniFirma.Enabled = textBoxPersonfornavn.Text.Length > 1 || textBoxPersonetternavn.Text.Length > 1;
                radioButtonPersonUtenFirma.Enabled = okPersonAlene && (textBoxPersonfornavn.Text.Length > 1 || textBoxPersonetternavn.Text.Length > 1);
                // The account option additionally needs okPersonAlene and a non-empty
                // SalesforcePersonAccountId.
                radioButtonPersonAccount.Enabled = okPersonAlene && (textBoxPersonfornavn.Text.Length > 1 || textBoxPersonetternavn.Text.Length > 1) && _CustomApplicationContext.SalesforcePersonAccountId != "";
                // Preselection is skipped once person-in-company is checked. Otherwise the first
                // that fits is selected: person with company, then company only, then person in
                // company.
                if (!radioButtonPersoniFirma.Checked)
                {
                    if (textBoxFirmanavn.Text.Length > 2 && (textBoxPersonfornavn.Text.Length > 1 || textBoxPersonetternavn.Text.Length > 1))
                        radioButtonPersonFirma.Checked = true;
                    else if (textBoxFirmanavn.Text.Length > 2)
                        radioButtonFirma.Checked = true;
                    else if (textBoxPersonfornavn.Text.Length > 1 || textBoxPersonetternavn.Text.Length > 1)
                        radioButtonPersoniFirma.Checked = true;
                }
            }
        }
    }

    /// <summary>
    /// Request and response shape for a Zendesk user. The property names are serialized exactly as
    /// written, and only id and role are left out when null.
    /// </summary>
    public class ZendeskServiceUser
    {
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? id { get; set; }
        public string name { get; set; }
        public string phone { get; set; }
        public string email { get; set; }
        /// <summary>
        /// Stays null when a private person is created without a company, and is then sent as null.
        /// </summary>
        public string organization_id { get; set; }
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string role { get; set; }
    }
}
