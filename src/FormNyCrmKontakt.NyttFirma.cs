/*
 * Creates a new company together with a new person in whichever CRM backend is active, reading
 * every value from the form's text boxes. The backend flags are checked in a fixed order and only
 * the first true one runs. Most branches create the company first and then the person, linked to
 * that company's id. The Xrm branch creates the person first and binds it as the account's primary
 * contact. Results open in the browser, except in the Zendesk branch when opprettesAutomatisk is
 * set; failures are logged and the method still returns true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenneLin
{
    public partial class FormNyCrmKontakt : Form
    {
        /// <summary>
        /// Returns true whenever it runs to the end, whatever the CRM calls returned, so the result
        /// does not show whether anything was created. The opprettesAutomatisk flag is read only in
        /// the verZendeskService branch.
        /// </summary>
        private async Task<bool> oppretteNyPersonNyttFirma(bool opprettesAutomatisk)
        {
            CustomApplicationContext.logg("CRM Oppretter ny person i nytt firma:" + textBoxFirmanavn.Text);
            // Only one branch runs, chosen in the order verSo, verXrm, verLime, verHubspot,
            // verZendeskService, verSalesforce. If none of the flags is set, the method only
            // writes the log line above and returns true.
            if (verSo)
            {
                // The whole job is handed to soOppretteNyPersonNyttFirmaAsync; nothing else in
                // this method takes part in that branch.
                soOppretteNyPersonNyttFirmaAsync();
            }
            else if (verXrm)
            {
                // The token is renewed before the HttpClient below copies xrmAccessToken into its
                // Authorization header, so the header carries the renewed token.
                _CustomApplicationContext.RenewTokenIfRequired();
                string Id = "";
                string telefon = fikstelefon(textBoxPersonTelefon.Text);
                // The contact's phone normally goes to telephone1; consumer mode switches the JSON
                // key to mobilephone instead.
                string telefonfelt = "telephone1";
                if (verForbruker)
                {
                    // This writes back into the text box, so the lastname value in the payload
                    // below and the form itself both show the phone number.
                    if (textBoxPersonetternavn.Text == "") textBoxPersonetternavn.Text = telefon; // hvis dette feltet er tomt må vi fylle fra nr
                    telefonfelt = "mobilephone";
                }
                // The fourth key is chosen at run time from telefonfelt, so the same payload shape
                // serves both modes.
                JObject accountNew = new JObject()
                {
                    { "firstname", textBoxPersonfornavn.Text },
                    { "lastname", textBoxPersonetternavn.Text },
                    { "emailaddress1",textBoxPersonEpost.Text},
                    { telefonfelt,telefon}
                };
                
                // The company values are copied into locals here, before any request is sent. The
                // account payload further down is built from these copies and does not read the
                // text boxes again after the awaited contact request.
                string textBoxFirmanavnText = textBoxFirmanavn.Text;
                string textBoxWebText = textBoxWeb.Text;
                string textBoxEpostText = textBoxEpost.Text;
                string textBoxBadrText = textBoxBadr.Text;
                string textBoxBadrPnrText = textBoxBadrPnr.Text;
                string textBoxPadrStedText = textBoxPadrSted.Text;
                string textBoxPadrText = textBoxPadr.Text;
                string textBoxPadrPnrText = textBoxPadrPnr.Text;
                string textBoxBadrStedText = textBoxBadrSted.Text;
                string firmatelefon = fikstelefon(textBoxTelefon.Text);
                CustomApplicationContext.logg("CRM Oppretter kontakt:" + textBoxFirmanavn.Text);

                // One client serves both the contact and the account request and is disposed after
                // both. The relative paths "/api/data/..." are resolved against
                // DynamicsOrganizationUri. A request that runs longer than two minutes throws.
                using (HttpClient client = new HttpClient(_CustomApplicationContext.xrmHandler()) { BaseAddress = new Uri(_CustomApplicationContext.DynamicsOrganizationUri), Timeout = new TimeSpan(0, 2, 0) })
                {
                    HttpRequestHeaders headers = client.DefaultRequestHeaders;
                    // A bearer header is added only when DynamicsTenant is non-empty. Otherwise
                    // the request carries only what the handler from xrmHandler supplies.
                    if (_CustomApplicationContext.DynamicsTenant != "") headers.Authorization = new AuthenticationHeaderValue("Bearer", _CustomApplicationContext.xrmAccessToken);

                    // These OData version headers and the JSON Accept header apply to every
                    // request sent through this client, including the account POST.
                    headers.Add("OData-MaxVersion", "4.0");
                    headers.Add("OData-Version", "4.0");
                    headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // Creates the contact record from the JSON built above.
                    HttpResponseMessage response = await client.PostAsync("/api/data/v9.2/contacts", new StringContent(accountNew.ToString(), Encoding.UTF8, "application/json"));
                    if (response != null)
                    {
                        // The body is read and parsed before the status is checked. On failure the
                        // error text is taken from error.message in that JSON.
                        var jsonString = response.Content.ReadAsStringAsync();
                        jsonString.Wait();
                        JObject jbody = JsonConvert.DeserializeObject<JObject>(jsonString.Result);
                        if (!response.IsSuccessStatusCode)
                        {   // hvis det er feil i query kjøres denne koden.
                            // The message is logged first. The body is then read once more and
                            // logged raw; any exception from that second read is swallowed.
                            CustomApplicationContext.logg(jbody["error"]["message"].ToString());
                            try
                            {
                                var responseContent = await response.Content.ReadAsStringAsync();
                                CustomApplicationContext.logg("ErrorInfo : " + responseContent);
                            }
                            catch (Exception)
                            {
                                // ignorer
                            }
                        }
                        else
                        {
                            // On success, the new record's address comes back only in the Location
                            // header. The id is cut out of it, and the whole URI is reused below.
                            CustomApplicationContext.logg(response.Headers.Location.ToString());
                            string tmp = response.Headers.Location.ToString();
                            int posi = tmp.IndexOf("/contacts(");
                            // IndexOf returns -1 when "/contacts(" is absent. In that case no id
                            // is taken, no page opens and the account is never created. The check
                            // also rejects a match at position 0 or 1.
                            if (posi > 1)
                            {
                                tmp = tmp.Substring(posi + 10, tmp.Length - posi - 11);
                                CustomApplicationContext.logg("id:" + tmp);
                                Id = tmp;
                                if (Id != "")
                                {
                                    // Builds the record page URL. The text from _DynamicsAppId is
                                    // joined directly between "?" and "pagetype=", with no
                                    // separator added here.
                                    string oppslagurl = "/main.aspx?" + _CustomApplicationContext._DynamicsAppId() + "pagetype=entityrecord&etn=contact&id=" + Id;
                                    oppslagurl = _CustomApplicationContext.xrmUri() + oppslagurl;
                                    CustomApplicationContext.logg("crmoppslagXrm: " + oppslagurl);
                                    // The contact page opens before the account request is sent,
                                    // so it appears even if creating the account later fails.
                                    Process.Start(oppslagurl); // åpner firma contact
                                }
                                // The full contact URI is kept for the @odata.bind entry below,
                                // which links the new account to this contact as its primary
                                // contact.
                                var ssContactNewUri = new Uri(response.Headers.Location.ToString());

                                // The same variable is reused for the account payload. It is
                                // filled from the snapshots taken before the first request, not
                                // from the text boxes.
                                accountNew = new JObject()
                                {    // må legges litt mer informasjon på objektet før vi kjøre neste trinn som er å opprette konto parent
                                    { "name", textBoxFirmanavnText },
                                    { "websiteurl", textBoxWebText},
                                    { "emailaddress1",textBoxEpostText},
                                    { "address1_line1",textBoxBadrText},
                                    { "address1_postalcode",textBoxBadrPnrText},
                                    { "address1_city",textBoxBadrStedText},
                                    { "address2_line1",textBoxPadrText},
                                    { "address2_postalcode",textBoxPadrPnrText},
                                    { "address2_city",textBoxPadrStedText},
                                    {"telephone1",firmatelefon },
                                    {"primarycontactid@odata.bind", ssContactNewUri },//1. kontakten opprettet
                                };
                                CustomApplicationContext.logg("CRM Oppretter firma:" + textBoxFirmanavn.Text);
                                // The second POST goes through the same client, so it uses the
                                // same base address, headers and token.
                                response = await client.PostAsync("/api/data/v9.2/accounts", new StringContent(accountNew.ToString(), Encoding.UTF8, "application/json"));
                                if (response != null)
                                {
                                    // Same error handling as for the contact: the error.message
                                    // text is logged first, then the raw body.
                                    jsonString = response.Content.ReadAsStringAsync();
                                    jsonString.Wait();
                                    jbody = JsonConvert.DeserializeObject<JObject>(jsonString.Result);
                                    if (!response.IsSuccessStatusCode)
                                    {   // hvis det er feil i query kjøres denne koden.
                                        CustomApplicationContext.logg(jbody["error"]["message"].ToString());
                                        try
                                        {
                                            var responseContent = await response.Content.ReadAsStringAsync();
                                            CustomApplicationContext.logg("ErrorInfo : " + responseContent);
                                        }
                                        catch (Exception)
                                        {
                                            // ignorer
                                        }
                                    }
                                    else
                                    {
                                        CustomApplicationContext.logg(response.Headers.Location.ToString());
                                        tmp = response.Headers.Location.ToString();
                                        // "/accounts(" is also 10 characters, so the same offset
                                        // arithmetic as for the contact extracts the account id.
                                        posi = tmp.IndexOf("/accounts(");
                                        if (posi > 1)
                                        {
                                            tmp = tmp.Substring(posi + 10, tmp.Length - posi - 11);
                                            CustomApplicationContext.logg("id:" + tmp);
                                            Id = tmp;
                                            if (Id != "")
                                            {
                                                string oppslagurl = "/main.aspx?" + _CustomApplicationContext._DynamicsAppId() + "pagetype=entityrecord&etn=account&id=" + Id;
                                                oppslagurl = _CustomApplicationContext.xrmUri() + oppslagurl;
                                                CustomApplicationContext.logg("crmoppslagXrm: " + oppslagurl);
                                                // A successful run therefore opens two browser
                                                // pages: the contact first, then the account.
                                                Process.Start(oppslagurl); // åpner firma account
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (verLime)
            {
                // ok becomes true only when the company search returns no hits. It decides between
                // creating a new company and reusing the first hit.
                bool ok = false;
                // The search uses the text of textBoxSokFirma, not textBoxFirmanavn. This call and
                // every later Lime call block on Wait until their task finishes.
                var task = limeSearchAsync(textBoxSokFirma.Text, _CustomApplicationContext);
                task.Wait();
                string result = task.Result;
                CustomApplicationContext.logg(result);

                // These settings give camelCase member names. They are used both to read the Lime
                // responses and to write the company and person payloads.
                var settings = new JsonSerializerSettings();
                settings.ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver
                {
                    NamingStrategy = new Newtonsoft.Json.Serialization.CamelCaseNamingStrategy(),
                };
                // Add the custom converter to handle nested "limeobjects" array
                settings.Converters.Add(new NestedJsonPathConverter());

                // NestedJsonPathConverter is part of these settings, so it takes part in reading
                // the Limeobjects array of the search result.
                CustomApplicationContext.LimeResponseCompany limeresponseCompany = Newtonsoft.Json.JsonConvert.DeserializeObject<CustomApplicationContext.LimeResponseCompany>(result, settings);
                // With one or more hits, the user is told that the person goes into the existing
                // company, and the first hit's _id is used further down.
                if (limeresponseCompany.Limeobjects.Length != 0)
                {
                    MessageBox.Show("Dette firmaet eksisterer allerede. Personen opprettes i dette firmaet.", "SmartCall");
                    CustomApplicationContext.logg("Antall i søk:" + limeresponseCompany.Limeobjects.Length);
                    // Print the information of the first company from the search results
                    CustomApplicationContext.logg(limeresponseCompany.Limeobjects[0]._id + " " + limeresponseCompany.Limeobjects[0].name);
                }
                else
                {
                    ok = true;
                }
                // crmId first holds the company id, either newly created or taken from the first
                // hit. After the person is created, it is reused for the person id.
                string crmId;
                if (ok)
                {
                    // Create company
                    CustomApplicationContext.LimeCompany companyLimeobject = new CustomApplicationContext.LimeCompany();
                    // The company phone comes from textBoxTelefon. The person's phone further down
                    // comes from textBoxPersonTelefon.
                    string telefon = fikstelefon(textBoxTelefon.Text);
                    companyLimeobject.name = textBoxFirmanavn.Text;
                    companyLimeobject.phone = telefon;
                    companyLimeobject.postaladdress1 = textBoxPadr.Text;
                    // Fields the form does not supply are set explicitly to empty strings, or
                    // false for inactive, so the serialized company carries every member with a
                    // defined value.
                    companyLimeobject.postaladdress2 = "";
                    companyLimeobject.postalcity = textBoxPadrSted.Text;
                    companyLimeobject.postalzipcode = textBoxPadrPnr.Text;
                    companyLimeobject.visitingaddress1 = textBoxBadr.Text;
                    companyLimeobject.visitingaddress2 = "";
                    companyLimeobject.visitingcity = textBoxBadrSted.Text;
                    companyLimeobject.visitingzipcode = textBoxBadrPnr.Text;
                    companyLimeobject.www = textBoxWeb.Text;
                    companyLimeobject.fullvisitingaddress = "";
                    companyLimeobject.registrationno = "";
                    companyLimeobject.inactive = false;
                    companyLimeobject.country = "";
                    // _id 0 is sent for an object that does not yet exist. The id that counts is
                    // read from the create response below.
                    companyLimeobject._id = 0;

                    // The serialized JSON goes to both the general log and Limelogg before it is
                    // sent.
                    string limeCompany = Newtonsoft.Json.JsonConvert.SerializeObject(companyLimeobject, settings);
                    CustomApplicationContext.logg(limeCompany);
                    Limelogg(limeCompany);
                    task = limeCreateCompanyAsync(limeCompany, _CustomApplicationContext);
                    task.Wait();
                    result = task.Result;
                    CustomApplicationContext.logg(result);
                    // The create response is parsed as a company, and its _id becomes crmId, which
                    // links the person.
                    CustomApplicationContext.LimeCompany limeresponseCompanyRet = Newtonsoft.Json.JsonConvert.DeserializeObject<CustomApplicationContext.LimeCompany>(result, settings);
                    crmId = limeresponseCompanyRet._id.ToString();
                }
                else crmId = limeresponseCompany.Limeobjects[0]._id.ToString();

                CustomApplicationContext.LimePerson personLimeobject = new CustomApplicationContext.LimePerson();
                string telefon2 = fikstelefon(textBoxPersonTelefon.Text);
                personLimeobject.firstname = textBoxPersonfornavn.Text;
                personLimeobject.lastname = textBoxPersonetternavn.Text;
                // An empty phone leaves both person phone fields unset. Otherwise the first digit
                // decides the field: "41234567" starts with "4" and goes to mobilephone with phone
                // set to "", while "22123456" goes to phone with mobilephone set to "".
                if (telefon2.Length > 0)
                {
                    if (telefon2.Substring(0, 1) == "4" || telefon2.Substring(0, 1) == "9")
                    {
                        personLimeobject.phone = "";
                        personLimeobject.mobilephone = telefon2;
                    }
                    else
                    {
                        personLimeobject.phone = telefon2;
                        personLimeobject.mobilephone = "";
                    }
                }
                personLimeobject.email = textBoxPersonEpost.Text;
                personLimeobject._id = 0;
                // crmId must parse as an int here. The person is linked to the company through
                // this numeric company id.
                personLimeobject.company = Convert.ToInt32(crmId);
                // The display name is first name and last name joined by one space, so an empty
                // first name leaves a leading space.
                personLimeobject.name = textBoxPersonfornavn.Text + " " + textBoxPersonetternavn.Text;

                string limePerson = Newtonsoft.Json.JsonConvert.SerializeObject(personLimeobject, settings);
                CustomApplicationContext.logg(limePerson);
                Limelogg(limePerson);
                task = limeCreatePersonAsync(limePerson, _CustomApplicationContext);
                task.Wait();
                result = task.Result;
                CustomApplicationContext.logg(result);
                // The person's new _id replaces the company id in crmId and is used to build the
                // record path.
                CustomApplicationContext.LimePerson limeresponsePerson = Newtonsoft.Json.JsonConvert.DeserializeObject<CustomApplicationContext.LimePerson>(result, settings);
                crmId = limeresponsePerson._id.ToString();
                string oppslagurl2 = "/object/person/" + crmId;
                oppslagurl2 = _CustomApplicationContext.CrmLimeClient + oppslagurl2;
                CustomApplicationContext.logg("crmoppslagLime: " + oppslagurl2);
                // The lookup receives the full person URL, the normalised phone and this method's
                // name.
                _CustomApplicationContext.crmLimeOppslag(oppslagurl2, telefon2, "oppretteNyPersonNyttFirma");
            }
            else if (verHubspot)
            {
                // The token is refreshed when it expires less than 30 seconds from now. Example:
                // with 20 seconds of validity left, HSexpires is before now plus 30 seconds, so
                // HubspotAccessToken runs before any request.
                if (_CustomApplicationContext.HSexpires < DateTime.Now.AddSeconds(30)) await _CustomApplicationContext.HubspotAccessToken();
                // This client has no base address, so both requests below use absolute URLs. The
                // Authorization header is added once and reused for the second POST.
                using (HttpClient httpClient = new HttpClient())
                {
                    // Create a company.
                    string apiUrl = $"https://api.hubapi.com/crm/v3/objects/companies";
                    string placeholderName = textBoxFirmanavn.Text;
                    // The company phone passes through leggTilLandskode. The HubSpot values are
                    // not passed through fikstelefon, which the Xrm and Lime branches use.
                    string placeholderPhone = leggTilLandskode(textBoxTelefon.Text);
                    string placeholderOrgnummer = textBoxOrgnummer.Text;
                    string placeholderWebsite = textBoxWeb.Text;
                    string placeholderAddress = textBoxBadr.Text;
                    string placeholderZip = textBoxBadrPnr.Text;
                    string placeholderCity = textBoxBadrSted.Text;
                    string placeholderAddress2 = textBoxPadr.Text;

                    // Create a JSON payload
                    dynamic properties;
                    // The orgnummer property is sent only when MedEkstraEgendefinertOrgnummer is
                    // set; otherwise the org number from the form is not sent to HubSpot.
                    if (MedEkstraEgendefinertOrgnummer)
                    {
                        properties = new
                        {
                            name = placeholderName,
                            phone = placeholderPhone,
                            website = placeholderWebsite,
                            address = placeholderAddress,
                            address2 = placeholderAddress2,
                            city = placeholderCity,
                            zip = placeholderZip,
                            orgnummer = placeholderOrgnummer
                        };
                    }
                    else
                    {
                        properties = new
                        {
                            name = placeholderName,
                            phone = placeholderPhone,
                            website = placeholderWebsite,
                            address = placeholderAddress,
                            address2 = placeholderAddress2,
                            city = placeholderCity,
                            zip = placeholderZip
                        };
                    }
                    // The company fields are sent nested under a "properties" key.
                    var payload = new { properties = properties };
                    string placeholderFirstname = textBoxPersonfornavn.Text;
                    string placeholderLastname = textBoxPersonetternavn.Text;
                    // placeholderPhone is reused for the person's phone. The company object above
                    // already holds the earlier company phone string, so reassigning the local
                    // does not change the company payload.
                    placeholderPhone = leggTilLandskode(textBoxPersonTelefon.Text);
                    string placeholderCompany = textBoxFirmanavn.Text;
                    string placeholderPAddress = textBoxPersAdresse.Text;
                    string placeholderPnr = textBoxPersPostnr.Text;
                    string placeholderPsted = textBoxPersPoststed.Text;
                    string placeholderPEmail = textBoxPersonEpost.Text;

                    // Convert payload to JSON string.
                    string jsonPayload = JsonConvert.SerializeObject(payload, Formatting.Indented);

                    // Set the Authorization header with the access token.
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _CustomApplicationContext.HSaccessToken);
                    StringContent content = new StringContent(jsonPayload, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await httpClient.PostAsync(apiUrl, content);

                    // If the company request fails, the contact is never attempted; the else
                    // branch at the end only logs.
                    if (response.IsSuccessStatusCode)
                    {
                        // Read the response content.
                        string responseContent = await response.Content.ReadAsStringAsync();
                        CustomApplicationContext.logg("CreateContact : " + responseContent);
                        // The id and properties.name are read from the company response. The id is
                        // needed for the contact association below.
                        CustomApplicationContext.HSCompanyRoot result = JsonConvert.DeserializeObject<CustomApplicationContext.HSCompanyRoot>(responseContent);

                        // Output the response.
                        CustomApplicationContext.logg("CreateCompany ID: " + result.id);
                        CustomApplicationContext.logg("CreateCompany Name: " + result.properties.name);
                        // The company page URL is built now but opened only after the contact has
                        // also been created.
                        string oppslagurl = "/contacts/" + _CustomApplicationContext.HSportalId + "/record/0-2/" + result.id;
                        oppslagurl = _CustomApplicationContext.CrmHubSpotClient + oppslagurl;

                        apiUrl = $"https://api.hubapi.com/crm/v3/objects/contacts";

                        // The contact is linked to the company through an associations entry that
                        // points at this id.
                        string companyId = result.id;
                        // Create a JSON payload with the company associated to the contact.
                        var payload2 = new
                        {
                            properties = new
                            {
                                firstname = placeholderFirstname,
                                lastname = placeholderLastname,
                                phone = placeholderPhone,
                                company = placeholderCompany,
                                address = placeholderPAddress,
                                zip = placeholderPnr,
                                city = placeholderPsted,
                                email = placeholderPEmail,
                            },
                            associations = new List<object>
                            {
                                new
                                    {
                                        // The association target is the company created above,
                                        // identified by its returned id.
                                        to = new { id = companyId },
                                        types = new List<object>
                                            {
                                                new
                                                {
                                                    associationCategory = "HUBSPOT_DEFINED",
                                                    associationTypeId = 1 // This is the association type ID for the default association between company and contact
                                                }
                                            }
                                        }
                            }
                        };

                        // The contact payload is serialized the same way as the company payload,
                        // with indentation.
                        jsonPayload = JsonConvert.SerializeObject(payload2, Formatting.Indented);

                        // Create a new request content (old one is already used and can't be reused).
                        content = new StringContent(jsonPayload, Encoding.UTF8, "application/json");

                        // Send the API request to create the contact.
                        response = await httpClient.PostAsync(apiUrl, content);

                        if (response.IsSuccessStatusCode)
                        {
                            // Read the response content.
                            responseContent = await response.Content.ReadAsStringAsync();
                            CustomApplicationContext.logg("CreateContact : " + responseContent);
                            // The contact response is parsed only to log its id and name and to
                            // build its page URL.
                            CustomApplicationContext.HSContactRoot result2 = JsonConvert.DeserializeObject<CustomApplicationContext.HSContactRoot>(responseContent);

                            // Output the response.
                            CustomApplicationContext.logg("CreateContact ID: " + result2.id);
                            CustomApplicationContext.logg("CreateContact Name: " + result2.properties.firstname + " " + result2.properties.lastname);
                            string oppslagurl2 = "/contacts/" + _CustomApplicationContext.HSportalId + "/record/0-1/" + result2.id;
                            oppslagurl2 = _CustomApplicationContext.CrmHubSpotClient + oppslagurl2;
                            // Both pages open only here. A company that was created when the
                            // contact then failed leaves no page opened.
                            Process.Start(oppslagurl); //Company
                            Process.Start(oppslagurl2); //Contact
                        }
                        else
                        {
                            // Handle error response.
                            CustomApplicationContext.logg("CreateContact Error: " + response.ReasonPhrase);
                            try
                            {
                                responseContent = await response.Content.ReadAsStringAsync();
                                CustomApplicationContext.logg("ErrorContact : " + responseContent);
                            }
                            catch (Exception)
                            {
                                // ignorer
                            }
                        }
                    }
                    else
                    {
                        // Handle error response.
                        CustomApplicationContext.logg("CreateContact Error: " + response.ReasonPhrase);
                        // This branch handles a failed company request; the contact POST is
                        // skipped entirely.
                        try
                        {
                            var responseContent = await response.Content.ReadAsStringAsync();
                            CustomApplicationContext.logg("ErrorContact : " + responseContent);
                        }
                        catch (Exception)
                        {
                            // ignorer
                        }
                    }
                }
            }
            else if (verZendeskService)
            {
                //Opprett kontakt
                string placeholderPersonName = textBoxPersonfornavn.Text + " " + textBoxPersonetternavn.Text;
                // Unlike the Xrm and Lime branches, the Zendesk branch sends the person's phone
                // exactly as typed, without fikstelefon or leggTilLandskode.
                string placeholderPhone = textBoxPersonTelefon.Text;
                string placeholderMail = textBoxPersonEpost.Text;

                //Opprett firma først
                string placeholderName = textBoxFirmanavn.Text;
                // The organization's details text is built as one line per filled field. Example:
                // org number 123 and phone 555 give "Orgnr:123\nTlf:555\n".
                string placeholderDetails = "";
                if (textBoxOrgnummer.Text != "") placeholderDetails = placeholderDetails + "Orgnr:" + textBoxOrgnummer.Text + "\n";
                if (textBoxTelefon.Text != "") placeholderDetails = placeholderDetails + "Tlf:" + textBoxTelefon.Text + "\n";

                if (textBoxWeb.Text != "")
                {
                    if (!textBoxWeb.Text.ToUpper().Contains("HTTP")) textBoxWeb.Text = @"http://" + textBoxWeb.Text;
                    placeholderDetails = placeholderDetails + textBoxWeb.Text + "\n";
                }
                if (textBoxBadr.Text != "")
                {
                    placeholderDetails = placeholderDetails + textBoxBadr.Text + "\n";
                    // The postcode and city line is added only when at least one of the two is
                    // filled. Example: postcode "0150" with no city gives "0150 \n".
                    if (textBoxBadrPnr.Text + textBoxBadrSted.Text != "") placeholderDetails = placeholderDetails + textBoxBadrPnr.Text + " " + textBoxBadrSted.Text + "\n";
                }
                if (textBoxPadr.Text != "")
                {
                    placeholderDetails = placeholderDetails + textBoxPadr.Text + "\n";
                    if (textBoxPadrPnr.Text + textBoxPadrSted.Text != "") placeholderDetails = placeholderDetails + textBoxPadrPnr.Text + " " + textBoxPadrSted.Text + "\n";
                }

                // Create the payload for creating an organization in Zendesk Service
                CustomApplicationContext.ZendeskServiceOrganization organization = new CustomApplicationContext.ZendeskServiceOrganization
                {
                    name = placeholderName,
                    DomainNames = new List<string>(),
                    details = placeholderDetails,
                };

                string domenewww = GetDomainName(textBoxWeb.Text);
                CustomApplicationContext.logg(textBoxWeb.Text + " -> " + domenewww);
                // The web domain is registered unless it is empty or equals "facebook.com".
                if (domenewww != "" && domenewww != "facebook.com") organization.DomainNames.Add(domenewww);

                try
                {
                    // MailAddress throws on an empty or malformed company e-mail. The catch below
                    // only logs it, so the organization is still created with whatever domains it
                    // has.
                    MailAddress addr = new MailAddress(textBoxEpost.Text);
                    string domain = addr.Host;
                    CustomApplicationContext.logg(textBoxEpost.Text + " -> " + domain);
                    // The e-mail host is added only if it differs from the web domain, which
                    // prevents a duplicate entry, and is none of the listed shared mail domains.
                    if (domain != "" && domain != domenewww && domain != "gmail.com" && domain != "outlook.com" && domain != "yahoo.com" && domain != "yahoo.no" && domain != "online.no" && domain != "hotmail.com") organization.DomainNames.Add(domain);
                }
                catch (Exception)
                {
                    CustomApplicationContext.logg("Ugyldig mail " + textBoxEpost.Text);
                }

                // Wrap the organization object in an "organization" property as per Zendesk Service API
                long id = 0;
                // The organization is serialized under an "organization" key; the user request
                // below uses a "user" key the same way.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(new { organization = organization });
                CustomApplicationContext.logg(json);

                using (HttpClient httpClient = new HttpClient())
                {
                    // Create an organization.
                    string apiUrl = $"https://" + _CustomApplicationContext.ZendeskServiceUri + "/api/v2/organizations";
                    // The bearer token and JSON Accept header are set on a fresh client; the user
                    // request below repeats the same setup.
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _CustomApplicationContext.ZendeskServiceAccessToken);
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    StringContent formContent = new StringContent(json, Encoding.UTF8, "application/json");

                    // Set the User-Agent header with the application name and version
                    httpClient.DefaultRequestHeaders.UserAgent.ParseAdd("SmartCall/7.32.2");

                    HttpResponseMessage response = await httpClient.PostAsync(apiUrl, formContent);

                    if (response.IsSuccessStatusCode)
                    {
                        string responseContent = await response.Content.ReadAsStringAsync();
                        CustomApplicationContext.logg(responseContent);
                        dynamic jsonObject = JsonConvert.DeserializeObject(responseContent);
                        // The new organization id is read from organization.id in the response. It
                        // stays 0 on failure, and that blocks creating the user.
                        id = (long)jsonObject["organization"]["id"];
                    }
                    else
                    {
                        CustomApplicationContext.logg("Error: " + response.ReasonPhrase);
                        var responseContent = await response.Content.ReadAsStringAsync();
                        CustomApplicationContext.logg(responseContent);
                        // A name that is already taken shows a message box. id stays 0, so no user
                        // is created.
                        if (responseContent.Contains("has already been taken")) MessageBox.Show("Firmanavn ikke opprettet, finnes fra før");
                    }
                }

                //Opprett så bruker med oppslag av id for ny org
                if (id > 0)
                {
                    // The user is linked to the new organization through organization_id, sent as
                    // the id's string form.
                    string companyId = id.ToString();
                    ZendeskServiceUser user = new ZendeskServiceUser
                    {
                        name = placeholderPersonName,
                        phone = placeholderPhone,
                        email = placeholderMail,
                        organization_id = companyId
                    };
                    json = Newtonsoft.Json.JsonConvert.SerializeObject(new { user = user });
                    CustomApplicationContext.logg(json);
                    using (HttpClient httpClient = new HttpClient())
                    {
                        // Create a contact.
                        string apiUrl = $"https://" + _CustomApplicationContext.ZendeskServiceUri + "/api/v2/users";
                        httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _CustomApplicationContext.ZendeskServiceAccessToken);
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        StringContent formContent = new StringContent(json, Encoding.UTF8, "application/json");

                        // Set the User-Agent header with the application name and version
                        httpClient.DefaultRequestHeaders.UserAgent.ParseAdd("SmartCall/7.32.2");

                        HttpResponseMessage response = await httpClient.PostAsync(apiUrl, formContent);

                        if (response.IsSuccessStatusCode)
                        {
                            string responseContent = await response.Content.ReadAsStringAsync();
                            CustomApplicationContext.logg(responseContent);
                            dynamic jsonObject = JsonConvert.DeserializeObject(responseContent);
                            // The new user's id is read from user.id and is used either for the
                            // stored result or for the agent page URL.
                            long pid = (long)jsonObject["user"]["id"];
                            CustomApplicationContext.logg(string.Format("Extracted user ID: {0}", pid));
                            string Url = "https://" + _CustomApplicationContext.ZendeskServiceUri + "/agent/users/" + pid.ToString();
                            // In automatic mode the id is stored in slot 0 of crmId and marked as
                            // a person in crmPerson instead of opening the browser.
                            if (opprettesAutomatisk)
                            {
                                _CustomApplicationContext.crmId[0] = pid.ToString();
                                _CustomApplicationContext.crmPerson[0] = true;
                            }
                            else Process.Start(Url);
                        }
                        else
                        {
                            // Handle error response.
                            CustomApplicationContext.logg("Error: " + response.ReasonPhrase);
                            try
                            {
                                var responseContent = await response.Content.ReadAsStringAsync();
                                CustomApplicationContext.logg("ErrorInfo : " + responseContent);
                            }
                            catch (Exception)
                            {
                                // ignorer
                            }
                        }
                    }
                    // This runs after the user attempt, whether it succeeded or not, so the
                    // organization is still reported or opened.
                    CustomApplicationContext.logg(string.Format("Extracted company ID: {0}", id));
                    string Url2 = "https://" + _CustomApplicationContext.ZendeskServiceUri + "/agent/organizations/" + id.ToString();

                    // In automatic mode the organization id goes to crmFirma[0] and crmAntallTreff
                    // is set to 1, even when creating the user failed.
                    if (opprettesAutomatisk)
                    {
                        _CustomApplicationContext.crmFirma[0] = id.ToString();
                        _CustomApplicationContext.crmAntallTreff = 1;
                    }
                    else Process.Start(Url2);
                }
            }
            else if (verSalesforce)
            {
                // The token is refreshed under the same 30-second rule as in the HubSpot branch,
                // before any Salesforce request is sent.
                if (_CustomApplicationContext.SalesforceExpires < DateTime.Now.AddSeconds(30)) await _CustomApplicationContext.SalesforceRefreshToken();

                // The person values are read from the text boxes before the awaited company
                // request.
                string firstName = textBoxPersonfornavn.Text;
                string lastName = textBoxPersonetternavn.Text;
                string email = textBoxPersonEpost.Text;
                string phone = textBoxPersonTelefon.Text;
                string Address = textBoxPersAdresse.Text;
                string Pnr = textBoxPersPostnr.Text;
                string Psted = textBoxPersPoststed.Text;
                try
                {
                    // accountId stays empty unless the company is created. The contact request
                    // below runs only when it holds the new id.
                    string accountId = "";
                    string endpoint = $"https://" + _CustomApplicationContext.SalesforceUri + "/services/data/v59.0/sobjects/Account/";

                    string placeholderName = textBoxFirmanavn.Text;
                    string placeholderPhone = textBoxTelefon.Text;
                    // The org number is stored in the Description field with a prefix, so an empty
                    // org number still sends "Orgnummer:".
                    string placeholderOrgnummer = "Orgnummer:" + textBoxOrgnummer.Text;
                    string placeholderWebsite = textBoxWeb.Text;
                    string placeholderAddress = textBoxBadr.Text;
                    string placeholderZip = textBoxBadrPnr.Text;
                    string placeholderCity = textBoxBadrSted.Text;
                    string placeholderAddress2 = textBoxPadr.Text;
                    string placeholderZip2 = textBoxPadrPnr.Text;
                    string placeholderCity2 = textBoxPadrSted.Text;

                    // The JSON is written by hand. JsonConvert.ToString wraps each value in quotes
                    // and escapes special characters, so a company name containing a quote still
                    // gives valid JSON. Both countries and the Type field are fixed.
                    string jsonData = $@"
            {{
                ""Name"": {JsonConvert.ToString(placeholderName)},
                ""Phone"": {JsonConvert.ToString(placeholderPhone)},
                ""Website"": {JsonConvert.ToString(placeholderWebsite)},
                ""BillingStreet"": {JsonConvert.ToString(placeholderAddress)},
                ""BillingPostalCode"": {JsonConvert.ToString(placeholderZip)},
                ""BillingCity"": {JsonConvert.ToString(placeholderCity)},
                ""BillingCountry"": ""Norway"",
                ""ShippingStreet"": {JsonConvert.ToString(placeholderAddress2)},
                ""ShippingPostalCode"": {JsonConvert.ToString(placeholderZip2)},
                ""ShippingCity"": {JsonConvert.ToString(placeholderCity2)},
                ""ShippingCountry"": ""Norway"",
                ""Description"": {JsonConvert.ToString(placeholderOrgnummer)},
                ""Type"": ""Customer""
            }}";

                    CustomApplicationContext.logg(jsonData);
                    using (HttpClient client = new HttpClient())
                    {
                        client.DefaultRequestHeaders.Add("Authorization", "Bearer " + _CustomApplicationContext.SalesforceAccessToken);

                        // A new client is created for each request. Only the Authorization header
                        // is set; the content type comes from the StringContent.
                        HttpResponseMessage response = await client.PostAsync(endpoint, new StringContent(jsonData, Encoding.UTF8, "application/json"));

                        if (response.IsSuccessStatusCode)
                        {
                            CustomApplicationContext.logg("Company created successfully.");
                            string responseContent = await response.Content.ReadAsStringAsync();
                            CustomApplicationContext.logg(responseContent);
                            // The id of the new record is read from the "id" member of the
                            // response through a dynamic JObject.
                            dynamic responseObject = JObject.Parse(responseContent);
                            string id = responseObject.id;
                            accountId = id;
                            // The account page opens right away, before the contact is attempted.
                            Process.Start("https://" + _CustomApplicationContext.SalesforceUri + "/lightning/r/Account/" + id + "/view");
                        }
                        else
                        {
                            CustomApplicationContext.logg($"Failed to create company. Status code: {response.StatusCode}");
                            try
                            {
                                var responseContent = await response.Content.ReadAsStringAsync();
                                CustomApplicationContext.logg("ErrorInfo : " + responseContent);
                                // When the response contains "Use one of these records", the user
                                // is shown a message that a similar company already exists; other
                                // failures are only logged.
                                if (responseContent.Contains("Use one of these records")) MessageBox.Show("Firmanavn ikke opprettet, finnes fra før (eller tilnærmet identisk)");
                            }
                            catch (Exception)
                            {
                                // ignorer
                            }
                        }
                    }
                    // With no account id, no contact is attempted, so a failed or duplicate
                    // company never leaves a contact without a company.
                    if (accountId != "")
                    {
                        try
                        {
                            //Create a contact 
                            endpoint = $"https://" + _CustomApplicationContext.SalesforceUri + "/services/data/v59.0/sobjects/Contact/";
                            // The contact is linked through AccountId, and its values are escaped
                            // the same way as the account payload.
                            jsonData = $@"
                            {{
                                ""FirstName"": {JsonConvert.ToString(firstName)},
                                ""LastName"": {JsonConvert.ToString(lastName)},
                                ""Email"": {JsonConvert.ToString(email)},
                                ""Phone"": {JsonConvert.ToString(phone)},
                                ""AccountId"": {JsonConvert.ToString(accountId)},
                                ""MailingStreet"": {JsonConvert.ToString(Address)},
                                ""MailingPostalCode"": {JsonConvert.ToString(Pnr)},
                                ""MailingCity"": {JsonConvert.ToString(Psted)}
                            }}";
                            CustomApplicationContext.logg(jsonData);
                            using (HttpClient client = new HttpClient())
                            {
                                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + _CustomApplicationContext.SalesforceAccessToken);
                                HttpResponseMessage response = await client.PostAsync(endpoint, new StringContent(jsonData, Encoding.UTF8, "application/json"));

                                if (response.IsSuccessStatusCode)
                                {
                                    CustomApplicationContext.logg("Contact created successfully.");
                                    string responseContent = await response.Content.ReadAsStringAsync();
                                    CustomApplicationContext.logg(responseContent);
                                    dynamic responseObject = JObject.Parse(responseContent);
                                    string id = responseObject.id;
                                    // On success the contact page opens as a second browser page
                                    // after the account page.
                                    Process.Start("https://" + _CustomApplicationContext.SalesforceUri + "/lightning/r/Contact/" + id + "/view");
                                }
                                else
                                {
                                    CustomApplicationContext.logg($"Failed to create contact. Status code: {response.StatusCode}");
                                    try
                                    {
                                        var responseContent = await response.Content.ReadAsStringAsync();
                                        CustomApplicationContext.logg("ErrorInfo : " + responseContent);
                                        // The same duplicate-record check as for the account, with
                                        // a message about the contact instead.
                                        if (responseContent.Contains("Use one of these records")) MessageBox.Show("Kontakt ikke opprettet, finnes fra før (eller tilnærmet identisk)");
                                    }
                                    catch (Exception)
                                    {
                                        // ignorer
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions while creating the contact are caught here, so they never
                            // reach the outer catch for the company.
                            CustomApplicationContext.logg("Failed to create contact. Exception: " + ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches exceptions from building or sending the company request, such as
                    // network failures or the timeout, and only logs them.
                    CustomApplicationContext.logg("Failed to create company. Exception: " + ex.Message);
                }
            }
            // Reached after any branch, or when no backend flag is set, so callers always receive
            // true when the method completes.
            return true;
        }
    }
}
