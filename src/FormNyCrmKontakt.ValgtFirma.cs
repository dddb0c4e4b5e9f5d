/*
 * Creates a person under the company already chosen in this form, in whichever CRM the flags
 * verSo, verXrm, verLime, verHubspot, verZendeskService or verSalesforce select; the first true
 * flag in that order wins. opprettPersonValgtFirma first checks that a company is chosen, then
 * reads the person text boxes and sends them to that backend's API. The company's id comes from a
 * field set elsewhere: xrmContactId, limeContactId, HScontactId or soContactId. Tokens, base URLs
 * and the SuperOffice session are shared through _CustomApplicationContext. On success the new
 * record is opened in a browser or client, and failures are mostly logged through
 * CustomApplicationContext.logg rather than thrown.
 */
using Newtonsoft.Json.Linq;
using SuperOffice.WebApi.Agents;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Remoting.Contexts;
using System.Text;
using System.Threading.Tasks;
using System.Web.Caching;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class FormNyCrmKontakt : Form
    {
        /// <summary>
        /// Entry point for creating a person inside the chosen company. It is async void, so
        /// callers cannot await it or see its exceptions; every failure ends in the outer catch or
        /// in a branch's own logging.
        /// </summary>
        private async void opprettPersonValgtFirma()
        {
            // Tag written into the outer catch's log line. It stays "1" throughout this method and
            // is separate from the status codes used in soOpprettPersonValgtFirmaAsync.
            string status = "1";
            try
            {
                // Stops when label1 still starts with the 12-character placeholder prefix, which
                // means no company has been picked. The Length > 11 test guards Substring(0, 12),
                // which would throw on a shorter label text.
                if (label1.Text.Length > 11 && label1.Text.Substring(0, 12) == "Firma: <Ikke")
                {
                    // Tells the user to choose a company first, or to use the option for creating
                    // a person without a company.
                    MessageBox.Show("Du må først velge hvilket firma personen skal opprettes i. Er det person uten firma så velg istedenfor 'Opprette ny person uten firmatilknytning'");
                    // Clears okLukk so the rest of the form logic knows this attempt did not
                    // complete.
                    okLukk = false;
                }
                else
                {
                    CustomApplicationContext.logg("CRM oppretter person i valgt firma");
                    // Each CRM type has its own branch. If no flag is set, nothing is created and
                    // nothing is logged beyond the line above.
                    if (verSo)
                    {
                        // The returned task is not awaited, so this method goes on and returns
                        // while the SuperOffice work runs. That method catches, logs and reports
                        // its own errors and closes the form on success.
                        soOpprettPersonValgtFirmaAsync();
                    }
                    else {
                        //xrm
                        if (verXrm)
                        {
                            // Refreshes the Dynamics token before it is copied into the
                            // Authorization header below. Otherwise a token that is about to
                            // expire would be sent.
                            _CustomApplicationContext.RenewTokenIfRequired();
                            // The Dynamics branch uses the phone text after fikstelefon, both as
                            // the phone value and possibly as the last name.
                            String telefon = fikstelefon(textBoxPersonTelefon.Text);
                            string telefonfelt = "telephone1";
                            // For consumer setups the phone goes into mobilephone instead of
                            // telephone1. A blank last name is filled with the phone number, so
                            // the contact never has an empty last name; for example, an empty last
                            // name and phone 91234567 give lastname "91234567".
                            if (verForbruker)
                            {
                                if (textBoxPersonetternavn.Text == "") textBoxPersonetternavn.Text = telefon;
                                telefonfelt = "mobilephone";
                            }
                            // Dynamics Web API body for the new contact. The key of the phone
                            // property is chosen above, so only one of telephone1 or mobilephone
                            // is sent.
                            Newtonsoft.Json.Linq.JObject contactNew = new Newtonsoft.Json.Linq.JObject {
                                            { "firstname", textBoxPersonfornavn.Text },
                                            { "lastname", textBoxPersonetternavn.Text },
                                            { "emailaddress1", textBoxPersonEpost.Text },
                                            { telefonfelt, telefon }
                                            };
                            CustomApplicationContext.logg("CRM Oppretter kontakt:" + textBoxPersonfornavn.Text + " " + textBoxPersonetternavn.Text);
                            // id and oppslagurl stay empty unless the record URI can be parsed
                            // from the response. An empty oppslagurl later stops the browser from
                            // being opened.
                            string id = "";
                            string oppslagurl = "";
                            // The client uses the handler from xrmHandler, points at the
                            // organization URI and waits up to two minutes. Both POSTs in this
                            // branch reuse it, including its default headers.
                            HttpClient client = new HttpClient(_CustomApplicationContext.xrmHandler())
                            {
                                BaseAddress = new Uri(_CustomApplicationContext.DynamicsOrganizationUri),
                                Timeout = new TimeSpan(0, 2, 0)  // 2 minutes
                                
                            };
                            HttpRequestHeaders headers = client.DefaultRequestHeaders;
                            // A bearer token is only attached when DynamicsTenant is non-empty;
                            // otherwise no Authorization header is added here.
                            if (_CustomApplicationContext.DynamicsTenant != "") headers.Authorization = new AuthenticationHeaderValue("Bearer", _CustomApplicationContext.xrmAccessToken);
                            // The OData version headers pin the Dynamics Web API to protocol 4.0
                            // for both requests on this client.
                            headers.Add("OData-MaxVersion", "4.0");
                            headers.Add("OData-Version", "4.0");
                            headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                            // Creates the contact. Dynamics answers success with the new record's
                            // URI in the Location header, and the code below depends on that
                            // header.
                            HttpResponseMessage response = await client.PostAsync("/api/data/v9.2/contacts", new StringContent(contactNew.ToString(), Encoding.UTF8, "application/json"));

                            if (response != null)
                            {
                                // The body is read synchronously here; jbody is only read when the
                                // status is a failure, where Dynamics puts its text under
                                // error.message.
                                Newtonsoft.Json.Linq.JObject jbody = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(response.Content.ReadAsStringAsync().Result);
                                if (!response.IsSuccessStatusCode)
                                {
                                    // Logs the server's error message first, then the full raw
                                    // body in the try below. A failure in that second read is
                                    // ignored so the method can go on.
                                    CustomApplicationContext.logg(jbody["error"]["message"].ToString());
                                    try
                                    {
                                        string responseContent = await response.Content.ReadAsStringAsync();
                                        CustomApplicationContext.logg("ErrorInfo : " + responseContent);
                                    }
                                    catch (Exception e) { }
                                }
                                else
                                {
                                    // Takes the new record's address from the Location header, for
                                    // example ".../contacts(<guid>)".
                                    CustomApplicationContext.logg(response.Headers.Location.ToString());
                                    string tmp = response.Headers.Location.ToString();
                                    // posi must be greater than 1, so a Location without
                                    // "/contacts(" gives -1 and skips the link and browser steps.
                                    int posi = tmp.IndexOf("/contacts(");
                                    if (posi > 1)
                                    {
                                        // Keeps what lies between "/contacts(" and the final ")".
                                        // For "org/contacts(abc)", posi is 3 and the length is 17,
                                        // so the start is 3+10=13 and the count is 17-3-11=3,
                                        // giving "abc".
                                        tmp = tmp.Substring(posi + 10, tmp.Length - posi - 11);
                                        CustomApplicationContext.logg("id:" + tmp);
                                        id = tmp;

                                        // Builds the web UI address for the new contact. The text
                                        // from _DynamicsAppId() is joined straight before
                                        // "pagetype" with no separator added here, and xrmUri() is
                                        // then put in front.
                                        oppslagurl = "/main.aspx?" + _CustomApplicationContext._DynamicsAppId() + "pagetype=entityrecord&etn=contact&id=" + id;
                                        oppslagurl = _CustomApplicationContext.xrmUri() + oppslagurl;
                                        // The full Location URI is used as the @odata.id reference
                                        // when linking the contact to the company.
                                        string contactNewUri = response.Headers.Location.ToString();
                                        // xrmContactId holds the account chosen in this form; the
                                        // link request is sent to this account's URI.
                                        Uri accountUri = new Uri(_CustomApplicationContext.DynamicsOrganizationUri + "/api/data/v9.2/accounts(" + xrmContactId.ToString() + ")");

                                        CustomApplicationContext.logg("Oppretter kobling : ");
                                        CustomApplicationContext.logg(contactNewUri);
                                        CustomApplicationContext.logg(accountUri.ToString());
                                        // Here's the part where we can create a reference (i.e. a link) to our new Contact from Account.
                                        var relationshipContent = new Newtonsoft.Json.Linq.JObject { { "@odata.id", contactNewUri } };

                                        // Posting {"@odata.id": contact URI} to the account's
                                        // contact_customer_accounts/$ref adds the contact to that
                                        // account's customer contacts. This is how the new person
                                        // becomes part of the chosen company.
                                        Uri navUri = new Uri(string.Format("{0}/contact_customer_accounts/$ref", accountUri));
                                        // This StringContent is created without a media type, so
                                        // the next line sets Content-Type to application/json
                                        // explicitly.
                                        HttpContent httpContent = new StringContent(relationshipContent.ToString());
                                        httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                                        // response is reused for the link call. If the link fails,
                                        // only the log shows it, and the browser still opens the
                                        // contact because oppslagurl is already set.
                                        response = await client.PostAsync(navUri.ToString(), httpContent);
                                        if (response != null)
                                        {
                                            // The same error handling as after the create call:
                                            // log error.message, then the raw body, and ignore a
                                            // failure while reading it.
                                            jbody = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(response.Content.ReadAsStringAsync().Result);
                                            if (!response.IsSuccessStatusCode)
                                            {
                                                CustomApplicationContext.logg(jbody["error"]["message"].ToString());
                                                try
                                                {
                                                    string responseContent = await response.Content.ReadAsStringAsync();
                                                    CustomApplicationContext.logg("ErrorInfo : " + responseContent);
                                                }
                                                catch (Exception e) { }
                                            }
                                        }
                                    }
                                }
                            }
                            // The browser opens only when the create response gave a parsable
                            // record id.
                            CustomApplicationContext.logg("crmoppslagXrm: " + oppslagurl);
                            if (oppslagurl != "") System.Diagnostics.Process.Start(oppslagurl);
                        }//xrm
                        //lime
                        else if (verLime)
                        {
                            // The Lime branch builds a LimePerson whose company is the chosen Lime
                            // company id.
                            CustomApplicationContext.LimePerson personLimeobject = new CustomApplicationContext.LimePerson();
                            // The phone text after fikstelefon decides below whether it is stored
                            // as phone or mobilephone.
                            String telefon = fikstelefon(textBoxPersonTelefon.Text);
                            personLimeobject.firstname = textBoxPersonfornavn.Text;
                            personLimeobject.lastname = textBoxPersonetternavn.Text;
                            // With an empty phone neither phone nor mobilephone is assigned, and
                            // both keep the LimePerson defaults.
                            if (telefon.Length > 0)
                            {
                                // A number starting with 4 or 9 is stored as mobile with an empty
                                // phone, and any other first digit goes to phone. For example,
                                // 91234567 becomes mobilephone and 22123456 becomes phone.
                                if (telefon.Substring(0, 1) == "4" || telefon.Substring(0, 1) == "9")
                                {
                                    personLimeobject.phone = "";
                                    personLimeobject.mobilephone = telefon;
                                }
                                else
                                {
                                    personLimeobject.phone = telefon;
                                    personLimeobject.mobilephone = "";
                                }
                            }
                            personLimeobject.email = textBoxPersonEpost.Text;
                            // _id is 0 for a record that does not exist yet; the id assigned by
                            // Lime is read back from the response below.
                            personLimeobject._id = 0;
                            personLimeobject.company = limeContactId;
                            // name joins first and last name with one space, so an empty first
                            // name leaves a leading space.
                            personLimeobject.name = textBoxPersonfornavn.Text + " " + textBoxPersonetternavn.Text;
                            // camelCase names plus NestedJsonPathConverter shape the request JSON.
                            // The same settings object is used to deserialize the response, so the
                            // property names map the same way in both directions.
                            Newtonsoft.Json.JsonSerializerSettings settings = new Newtonsoft.Json.JsonSerializerSettings {
                                ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver
                                {
                                    NamingStrategy = new Newtonsoft.Json.Serialization.CamelCaseNamingStrategy()
                                }
                            };
                            settings.Converters.Add(new NestedJsonPathConverter());
                            string limePerson = Newtonsoft.Json.JsonConvert.SerializeObject(personLimeobject, settings);
                            CustomApplicationContext.logg(limePerson);
                            // The serialized body is written both to the general log and through
                            // Limelogg.
                            Limelogg(limePerson);
                            Task<string> task = limeCreatePersonAsync(limePerson, _CustomApplicationContext);
                            // Blocks until limeCreatePersonAsync finishes, so the response string
                            // is ready for deserialization on the next lines.
                            task.Wait();
                            string result = task.Result;
                            CustomApplicationContext.logg(result);
                            CustomApplicationContext.LimePerson limeresponsePerson = Newtonsoft.Json.JsonConvert.DeserializeObject<CustomApplicationContext.LimePerson>(result, settings);

                            // Uses the _id from Lime's response. If the response cannot be parsed
                            // into a LimePerson, the outer catch logs the exception and no lookup
                            // is done.
                            string crmId = limeresponsePerson._id.ToString();
                            string oppslagurl = "/object/person/" + crmId;
                            oppslagurl = _CustomApplicationContext.CrmLimeClient + oppslagurl;
                            CustomApplicationContext.logg("crmoppslagLime: " + oppslagurl);
                            // crmLimeOppslag gets the record URL built from CrmLimeClient, the
                            // phone, and this method's name as the caller.
                            _CustomApplicationContext.crmLimeOppslag(oppslagurl, telefon, "opprettPersonValgtFirma");
                        }//lime
                        //Hubspot
                        else if (verHubspot)
                        {
                            // Renews the HubSpot token when it expires within the next 30 seconds,
                            // so it does not lapse during the request.
                            if (_CustomApplicationContext.HSexpires < DateTime.Now.AddSeconds(30)) await _CustomApplicationContext.HubspotAccessToken();
                            using (HttpClient httpClient = new HttpClient())
                            {
                                // HubSpot CRM v3 endpoint for creating contacts. Properties and
                                // the company association go in one request.
                                string apiUrl = "https://api.hubapi.com/crm/v3/objects/contacts";

                                // Placeholder variables
                                string placeholderFirstname = textBoxPersonfornavn.Text;
                                string placeholderLastname = textBoxPersonetternavn.Text;
                                // Only HubSpot gets the phone through leggTilLandskode; the other
                                // branches use fikstelefon or the raw text.
                                string placeholderPhone = leggTilLandskode(textBoxPersonTelefon.Text);
                                // HScontactName and HScontactId describe the company chosen in
                                // this form. The name goes into the company property and the id
                                // into the association.
                                string placeholderCompany = HScontactName;
                                string companyId = HScontactId;
                                string placeholderAddress = textBoxPersAdresse.Text;
                                string placeholderPnr = textBoxPersPostnr.Text;
                                string placeholderPsted = textBoxPersPoststed.Text;
                                string placeholderEmail = textBoxPersonEpost.Text;

                                // Prepare the payload with placeholders
                                var payload = new
                                {
                                    properties = new
                                    {
                                        firstname = placeholderFirstname,
                                        lastname = placeholderLastname,
                                        phone = placeholderPhone,
                                        company = placeholderCompany,
                                        address = placeholderAddress,
                                        zip = placeholderPnr,
                                        city = placeholderPsted,
                                        email = placeholderEmail
                                    },
                                    associations = new[]
                                    {
                                    new
                                    {
                                        // The association entry links the new contact to the
                                        // record with id companyId, using the HubSpot-defined
                                        // category and the type id given below.
                                        to = new
                                        {
                                            id = companyId
                                        },
                                        types = new[]
                                        {
                                            new
                                            {
                                                // These two values are sent as written; the
                                                // association is created together with the contact.
                                                associationCategory = "HUBSPOT_DEFINED",
                                                associationTypeId = 1
                                            }
                                        }
                                    }
                                }
                                };

                                // Convert payload to JSON string
                                string jsonPayload = Newtonsoft.Json.JsonConvert.SerializeObject(payload, Newtonsoft.Json.Formatting.Indented);

                                // Set Authorization header
                                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _CustomApplicationContext.HSaccessToken);

                                // Create HTTP content
                                StringContent content = new StringContent(jsonPayload, Encoding.UTF8, "application/json");

                                // Send HTTP POST request
                                HttpResponseMessage response = await httpClient.PostAsync(apiUrl, content);

                                // Check the response status code
                                if (response.IsSuccessStatusCode)
                                {
                                    // On success HubSpot returns the created contact. It is
                                    // deserialized into HSContactRoot to get the id and the stored
                                    // names.
                                    string responseContent = await response.Content.ReadAsStringAsync();
                                    CustomApplicationContext.logg("CreateContact : " + responseContent);
                                    // Deserialize JSON response
                                    CustomApplicationContext.HSContactRoot result = Newtonsoft.Json.JsonConvert.DeserializeObject<CustomApplicationContext.HSContactRoot>(responseContent);

                                    // Access and print relevant information
                                    CustomApplicationContext.logg("CreateContact ID: " + result.id);
                                    CustomApplicationContext.logg("CreateContact Name: " + result.properties.firstname + " " + result.properties.lastname);

                                    // The record URL is made of CrmHubSpotClient, the HSportalId
                                    // path segment and the new contact id, and it is opened in the
                                    // browser.
                                    string oppslagurl = "/contacts/" + _CustomApplicationContext.HSportalId + "/record/0-1/" + result.id;
                                    oppslagurl = _CustomApplicationContext.CrmHubSpotClient + oppslagurl;
                                    System.Diagnostics.Process.Start(oppslagurl);
                                }
                                else
                                {
                                    // On failure the reason phrase and the raw body are logged. No
                                    // message box is shown, so the user sees nothing.
                                    CustomApplicationContext.logg("CreateContact Error: " + response.ReasonPhrase);
                                    try
                                    {
                                        string responseContent = await response.Content.ReadAsStringAsync();
                                        CustomApplicationContext.logg("ErrorInfo : " + responseContent);
                                    }
                                    catch (Exception e) { }
                                }
                            }

                        }//Hubspot
                         //zendesk
                        else if (verZendeskService)
                        {

                            // Zendesk takes one name field, so first and last name are joined with
                            // a space. The phone is sent as typed, without normalization.
                            string placeholderPersonName = textBoxPersonfornavn.Text +" "+textBoxPersonetternavn.Text;
                            string placeholderPhone = textBoxPersonTelefon.Text;
                            string placeholderMail = textBoxPersonEpost.Text;
                            string placeholderAddress = textBoxPersAdresse.Text;
                            string placeholderPnr = textBoxPersPostnr.Text;
                            string placeholderPsted = textBoxPersPoststed.Text;
                            // HScontactId holds the chosen company's id here as well; it is sent
                            // as the user's organization_id.
                            string companyId = HScontactId; 


                            // Create the contact object
                            ZendeskServiceUser user = new ZendeskServiceUser()
                            {
                                name = placeholderPersonName,
                                phone = placeholderPhone,
                                email = placeholderMail,
                                organization_id = companyId // Pass the organization ID
                            };

                            // Create the wrapper object
                            var contactWrapper = new
                            {
                                user = user
                            };

                            // Convert the contact object to JSON
                            var json = Newtonsoft.Json.JsonConvert.SerializeObject(contactWrapper);
                            // The JSON has the shape {"user": {...}}, which is the wrapper the
                            // Zendesk users endpoint reads.
                            CustomApplicationContext.logg(json);

                            using (HttpClient httpClient = new HttpClient())
                            {
                                // ZendeskServiceUri is used as the host only, and the scheme is
                                // put in front here.
                                string apiUrl = "https://" + _CustomApplicationContext.ZendeskServiceUri + "/api/v2/users";

                                // The Zendesk access token from the shared context is sent as a
                                // bearer token. No renewal is attempted in this branch.
                                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _CustomApplicationContext.ZendeskServiceAccessToken);

                                // Set the Accept header to accept JSON
                                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                                // Create the JSON content
                                var formContent = new StringContent(json, Encoding.UTF8, "application/json");

                                // Set the User-Agent header
                                httpClient.DefaultRequestHeaders.UserAgent.ParseAdd("SmartCall/7.32.2");



                            // Creates the user. The response body is expected to hold the new user
                            // under user.id.
                            HttpResponseMessage response = await httpClient.PostAsync(apiUrl, formContent);
                              
                                if (response.IsSuccessStatusCode)
                                {
                                    string responseContent = await response.Content.ReadAsStringAsync();
                                    CustomApplicationContext.logg(responseContent);
                                    var jsonObject = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(responseContent);

                                    // Extract the "id" field from the JSON object
                                    long pid = jsonObject["user"]["id"].Value<long>();

                                    // Log the extracted user ID
                                    CustomApplicationContext.logg($"Extracted user ID: {pid}");

                                    // Opens the agent view of the new user in the browser.
                                    string Url = "https://" + _CustomApplicationContext.ZendeskServiceUri + "/agent/users/" + pid.ToString();
                                    System.Diagnostics.Process.Start(Url);
                                }
                                else
                                {
                                    // A failure is logged with its reason phrase and body only;
                                    // the form shows nothing to the user.
                                    CustomApplicationContext.logg("Error: " + response.ReasonPhrase);
                                    try
                                    {
                                        string responseContent = await response.Content.ReadAsStringAsync();
                                        CustomApplicationContext.logg("ErrorInfo : " + responseContent);
                                    }
                                    catch (Exception ee) { }
                                }
                            }

                        }//zendesk
                         //Salesforce
                        else if (verSalesforce)
                        {
                            // Renews the Salesforce token when it expires within 30 seconds,
                            // before it is used in the header below.
                            if (_CustomApplicationContext.SalesforceExpires < DateTime.Now.AddSeconds(30)) await _CustomApplicationContext.SalesforceRefreshToken();
                            try
                            {
                                // REST endpoint for creating a Contact sObject. AccountId in the
                                // body ties the contact to the chosen company.
                                string endpoint = "https://" + _CustomApplicationContext.SalesforceUri + "/services/data/v59.0/sobjects/Contact/";

                                // Contact details as entered in the form
                                string firstName = textBoxPersonfornavn.Text;
                                string lastName = textBoxPersonetternavn.Text;
                                string email = textBoxPersonEpost.Text;
                                string phone = textBoxPersonTelefon.Text;
                                // HScontactId holds the chosen Salesforce account id here.
                                string accountId = HScontactId;
                                string Address = textBoxPersAdresse.Text;
                                string Pnr = textBoxPersPostnr.Text;
                                string Psted = textBoxPersPoststed.Text;
                                // Construct JSON data for the contact
                                string jsonData = $@"
                            {{
                                ""FirstName"": {Newtonsoft.Json.JsonConvert.ToString(firstName)},
                                ""LastName"": {Newtonsoft.Json.JsonConvert.ToString(lastName)},
                                ""Email"": {Newtonsoft.Json.JsonConvert.ToString(email)},
                                ""Phone"": {Newtonsoft.Json.JsonConvert.ToString(phone)},
                                ""AccountId"": {Newtonsoft.Json.JsonConvert.ToString(accountId)},
                                ""MailingStreet"": {Newtonsoft.Json.JsonConvert.ToString(Address)},
                                ""MailingPostalCode"": {Newtonsoft.Json.JsonConvert.ToString(Pnr)},
                                ""MailingCity"": {Newtonsoft.Json.JsonConvert.ToString(Psted)}
                            }}";
                                CustomApplicationContext.logg(jsonData);
                                // Send HTTP POST request to create the contact
                                using (HttpClient client = new HttpClient())
                                {
                                    // Set the authorization header with your Salesforce access token
                                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + _CustomApplicationContext.SalesforceAccessToken);

                                    // Send POST request to create the contact
                                    HttpResponseMessage response = await client.PostAsync(endpoint, new StringContent(jsonData, Encoding.UTF8, "application/json"));

                                    // Check the response status code
                                    if (response.IsSuccessStatusCode)
                                    {
                                        // The success response carries the new record id in its
                                        // "id" field.
                                        CustomApplicationContext.logg("Contact created successfully.");
                                        string responseContent = await response.Content.ReadAsStringAsync();
                                        CustomApplicationContext.logg(responseContent);
                                        Newtonsoft.Json.Linq.JObject responseObject = Newtonsoft.Json.Linq.JObject.Parse(responseContent);

                                        // Access the "id" field from the JSON object
                                        string id = (string)responseObject["id"];

                                        // Opens the new contact in the Lightning UI.
                                        System.Diagnostics.Process.Start("https://" + _CustomApplicationContext.SalesforceUri + "/lightning/r/Contact/" + id + "/view");

                                    }
                                    else
                                    {
                                        // A failure is logged with its status code and body.
                                        CustomApplicationContext.logg($"Failed to create contact. Status code: {response.StatusCode}");
                                        try
                                        {
                                            string responseContent = await response.Content.ReadAsStringAsync();
                                            CustomApplicationContext.logg(responseContent);
                                            // When the body shows that Salesforce matched existing
                                            // records, the user is told the contact was not
                                            // created because it already exists or is nearly
                                            // identical.
                                            if (responseContent.Contains("Use one of these records"))   MessageBox.Show("Kontakt ikke opprettet, finnes fra før (eller tilnærmet identisk)");
                                        }
                                        catch (Exception eed) { }
                                    }
                                }

                            }
                            catch (Exception ee)
                            {

                                // The inner catch logs errors in this branch itself, so they never
                                // reach the outer catch.
                                CustomApplicationContext.logg("Failed to create contact. Exception: " + ee.Message);

                            }
                        }//Salesforce
                    }

                }
            }
            catch (Exception ee)
            {
                // Logs the full exception with the tag. The form stays open and no message box is
                // shown.
                CustomApplicationContext.logg("Exception Message (CRM opprett person i firma): (" + status + ")" + ee?.ToString());
            }
        }



        /// <summary>
        /// SuperOffice path. crmVersjon "2" uses the online Web API agents; any other value uses
        /// the session-based CRM services. Failures end in a message box plus a log line, and the
        /// result is true even then. status is set step by step so the log shows how far the code
        /// got.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> soOpprettPersonValgtFirmaAsync()
        {
            
            string status = "";
            // When leggeTilNummer is true, no person is created and the method returns true.
            if (leggeTilNummer)
            {
            }
            else {
                if (_CustomApplicationContext.crmVersjon=="2")
                {
                    try
                    {
                        
                       // Checks the online access token before any agent call, passing "soSok" as
                       // the argument.
                       await _CustomApplicationContext.SOonlineSjekkAccesToken("soSok");
                        SOlogg("personAgent.CreateDefaultByContactId(" + soContactId.ToString() + ")");
                        // Creates a new PersonEntity and assigns it to the given contact
                        SOlogg("Firstname=" + textBoxPersonfornavn.Text);
                        SOlogg("Lastname=" + textBoxPersonetternavn.Text);
                        SOlogg("Mobilephones=" + textBoxPersonTelefon.Text);
                        SOlogg("Email=" + textBoxPersonEpost.Text);
                        // The four text box values are copied into locals, and the person is built
                        // from these copies.
                        string textBoxPersonfornavnText = textBoxPersonfornavn.Text;
                        string textBoxPersonetternavnText = textBoxPersonetternavn.Text;
                        string textBoxPersonTelefonText = textBoxPersonTelefon.Text;
                        string textBoxPersonEpostText = textBoxPersonEpost.Text;
                        // This agent only creates the default person entity; a second agent with
                        // the same config saves it.
                        SuperOffice.WebApi.Agents.PersonAgent xpersonAgentNew = new SuperOffice.WebApi.Agents.PersonAgent(_CustomApplicationContext.soOnlineConfig);
                        status = "14";
                        // Gets a new, unsaved person entity already tied to soContactId, the
                        // company chosen in the form.
                        SuperOffice.WebApi.Data.PersonEntity cp = await xpersonAgentNew.CreateDefaultByContactIdAsync(soContactId);
                        status = "15";
                        cp.Firstname = textBoxPersonfornavnText;
                        cp.Lastname = textBoxPersonetternavnText;
                        status = "16";
                        // A single mobile phone entry is always set, even when the phone box is
                        // empty.
                        SuperOffice.WebApi.Data.EntityElement[] myPhones = new SuperOffice.WebApi.Data.EntityElement[1];
                        myPhones[0] = new SuperOffice.WebApi.Data.EntityElement();
                        myPhones[0].Value = textBoxPersonTelefonText;
                        cp.MobilePhones = myPhones;
                        status = "17";
                        // An email entry is only added when the email box has text, so an empty
                        // address is never stored.
                        if (textBoxPersonEpostText != "")
                        {
                            SuperOffice.WebApi.Data.EntityElement[] myEmails = new SuperOffice.WebApi.Data.EntityElement[1];
                            myEmails[0] = new SuperOffice.WebApi.Data.EntityElement();
                            myEmails[0].Value = textBoxPersonEpostText;
                            cp.Emails = myEmails;
                        }
                        status = "18";
                        SuperOffice.WebApi.Agents.PersonAgent personAgentNew = new SuperOffice.WebApi.Agents.PersonAgent(_CustomApplicationContext.soOnlineConfig);
                        status = "19";
                        // Saving returns the stored entity, whose PersonId is used for the lookup
                        // URL below.
                        SuperOffice.WebApi.Data.PersonEntity pNew = await personAgentNew.SavePersonEntityAsync(cp);
                        status = "20";
                        if (Program.lisensnummer == "0125")
                        {
                        }
                        // The person page is opened through CrmSodUrl with the new PersonId.
                        string oppslagurl = _CustomApplicationContext.CrmSodUrl + "default.aspx?person.main?person_id=" + pNew.PersonId.ToString();
                        CustomApplicationContext.logg("Oppslag person:" + oppslagurl);
                        System.Diagnostics.Process.Start(oppslagurl);
                        // The form only closes after a successful save; on failure the catch below
                        // leaves it open.
                        Close();
                    }
                    catch (Exception ee)
                    {
                        // The user gets a short error message, and the log gets the status reached
                        // plus the full exception.
                        MessageBox.Show("Feil under opprettelse av person");
                        CustomApplicationContext.logg("Exception Message (SO opprett person:" + status + "): " + ee?.ToString());
                    }
                }
                else
                {
                    try
                    {
                        // Stays null if the associate lookup below fails; in that case associateOk
                        // keeps it from being assigned to the person.
                        SuperOffice.CRM.Services.Associate myAssociate = null;
                        // The associate's person id is looked up before the mutex is taken.
                        int crmAss = await _crmAssociateAsync();
                        // The mutex serializes use of the shared mySoSession. It is released only
                        // after the session has been suspended and the form closed.
                        _CustomApplicationContext.mutex.WaitOne();
                        // The using block disposes the session object the field held when the
                        // block began, at the end of the block.
                        using (_CustomApplicationContext.mySoSession)
                        {
                            // With no current identity, the code first tries to resume the
                            // suspended session from SoState. If that fails, it logs and performs
                            // a new CRM login.
                            if (SuperOffice.SoContext.CurrentIdentity == null)
                            {
                                try { _CustomApplicationContext.mySoSession = SuperOffice.SoSession.Continue(_CustomApplicationContext.SoState); }
                                catch (Exception ee) //ved mange forsok blir SoContext.CurrentIdentity null og exception
                                {
                                    CustomApplicationContext.logg("NyCrmKontakt:" + ee.Message);
                                    CustomApplicationContext.logg("NyCrmKontakt:Ingen kontakt med SO, ny login");
                                    await _CustomApplicationContext.nyCrmLoginAsync();
                                }
                            }
                            // A failed associate lookup is logged but does not stop person
                            // creation; the person is then saved without an explicit Associate.
                            bool associateOk = true;
                            try
                            {
                                using (SuperOffice.CRM.Services.AssociateAgent associateAgent = new SuperOffice.CRM.Services.AssociateAgent())
                                {
                                    status = "c";
                                    status = "c-1";
                                    CustomApplicationContext.logg("crmAssociate :+" + crmAss.ToString());
                                    status = "c0";
                                    // Looks up the associate whose person id came from
                                    // _crmAssociateAsync. The status codes around it pin down any
                                    // failure in the log.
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
                            using (SuperOffice.CRM.Services.PersonAgent personAgent = new SuperOffice.CRM.Services.PersonAgent())
                            {
                                // Creates a new PersonEntity and assigns it to the given contact
                                SOlogg("personAgent.CreateDefaultByContactId(" + soContactId.ToString() + ")");
                                SOlogg("Firstname=" + textBoxPersonfornavn.Text);
                                SOlogg("Lastname=" + textBoxPersonetternavn.Text);
                                SOlogg("Mobilephones=" + textBoxPersonTelefon.Text);
                                SOlogg("Email=" + textBoxPersonEpost.Text);
                                status = "2";
                                // Gets a default, unsaved person entity tied to soContactId;
                                // nothing is stored until SavePersonEntity.
                                SuperOffice.CRM.Services.PersonEntity myPerson =
                                    personAgent.CreateDefaultByContactId(soContactId);
                                myPerson.Firstname = textBoxPersonfornavn.Text;
                                myPerson.Lastname = textBoxPersonetternavn.Text;
                                status = "2b";
                                // As in the online path, one mobile phone entry is always set,
                                // even when it is empty.
                                SuperOffice.CRM.Services.EntityElement[] myPhones = new SuperOffice.CRM.Services.EntityElement[1];
                                myPhones[0] = new SuperOffice.CRM.Services.EntityElement();
                                myPhones[0].Value = textBoxPersonTelefon.Text;
                                myPerson.MobilePhones = myPhones;
                                status = "2d";
                                // An email is only attached when one was entered.
                                if (textBoxPersonEpost.Text != "")
                                {
                                    SuperOffice.CRM.Services.EntityElement[] myEmails = new SuperOffice.CRM.Services.EntityElement[1];
                                    myEmails[0] = new SuperOffice.CRM.Services.EntityElement();
                                    myEmails[0].Value = textBoxPersonEpost.Text;
                                    myPerson.Emails = myEmails;
                                    status = "2db";
                                }
                                if (associateOk) myPerson.Associate = myAssociate;
                                // For this licence number, the interest at index 2 is marked as
                                // selected before saving.
                                if (Program.lisensnummer == "0125")
                                {
                                    myPerson.Interests[2].Selected = true;
                                }
                                // The saved entity replaces myPerson, so PersonId below is the id
                                // the server assigned.
                                myPerson = personAgent.SavePersonEntity(myPerson);
                                // For version "3" with the web client, the new person opens in the
                                // browser through CrmSoUrl1.
                                if (_CustomApplicationContext.crmVersjon == "3" && _CustomApplicationContext.CrmSoWebklient)
                                {
                                    string oppslagurl = "";
                                    oppslagurl = _CustomApplicationContext.CrmSoUrl1 + "default.aspx?person.main?person_id=" + myPerson.PersonId.ToString();
                                    CustomApplicationContext.logg("Oppslag person:" + oppslagurl);
                                    System.Diagnostics.Process.Start(oppslagurl);
                                }
                                else
                                {
                                    // For version "3" with the Windows client, the running
                                    // client's current person is switched to the new id through
                                    // COM, and the person list panel is shown.
                                    if (_CustomApplicationContext.crmVersjon == "3" && !_CustomApplicationContext.CrmSoWebklient)
                                    {
                                        SuperOffice.COM.Application.SOApplication soApp = new SuperOffice.COM.Application.SOApplicationClass();
                                        soApp.CurrentPerson.ChangeIdentity(Convert.ToInt32(myPerson.PersonId));
                                        soApp.Context.CurrentPanel = SuperOffice.COM.Application.SOContexts.sosCxPersonList;
                                    }
                                    else
                                    {
                                        // For version "2", the GDPR default legal basis preference
                                        // is read, and the person opens through CrmSodUrl. For
                                        // other versions nothing is opened.
                                        if (_CustomApplicationContext.crmVersjon == "2")
                                        {
                                            string prefTxt = "";
                                            // Get the Preference agent
                                            using (SuperOffice.CRM.Services.PreferenceAgent agent = new SuperOffice.CRM.Services.PreferenceAgent())
                                            {
                                                SuperOffice.CRM.Services.Preference pref = new SuperOffice.CRM.Services.Preference();
                                                pref = agent.GetPreferenceByName("GDPR", "GdprDefaultLegalBase", SuperOffice.Data.PreferenceLevel.Common);
                                                prefTxt = pref.RawValue;
                                            }
                                            string oppslagurl = _CustomApplicationContext.CrmSodUrl + "default.aspx?person.main?person_id=" + myPerson.PersonId.ToString();
                                            CustomApplicationContext.logg("Oppslag person:" + oppslagurl);
                                            System.Diagnostics.Process.Start(oppslagurl);
                                        }
                                    }
                                }
                            }
                            // The session state is saved in SoState so a later call can resume it
                            // through SoSession.Continue, as the check above does.
                            _CustomApplicationContext.SoState =
                                _CustomApplicationContext.mySoSession.Suspend();
                        }
                        // The form is closed before the mutex is released.
                        Close();
                        _CustomApplicationContext.mutex.ReleaseMutex();
                    }
                    catch (Exception ee)
                    {
                        // Asks the user to check the SuperOffice connection and logs the status
                        // reached plus the full exception.
                        MessageBox.Show("Feil under opprettelse av person, sjekk tilkobling til SuperOffice");
                        CustomApplicationContext.logg("Exception Message (SO opprett person:" + status + "): " + ee?.ToString());
                    }              
                }
            }
            // The result is true in every path; success or failure is only visible through the
            // message boxes, the log and whether the form closed.
            return true;
        }
    }
}
