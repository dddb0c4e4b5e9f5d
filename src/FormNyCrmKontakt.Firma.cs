/*
 * Creates a company record, or in a second method a person account, in whichever CRM the form is
 * set up for, using the values in the form's text boxes, and then opens the new record in the
 * browser. opprettFirma tests the flags verSo, verXrm, verLime, verHubspot, verZendeskService and
 * verSalesforce in that order and runs only the first branch whose flag is true. The So branch
 * hands off to soOpprettFirmaAsync. Each other branch uses a token held on
 * _CustomApplicationContext, builds a JSON body, POSTs it, reads the new record id from the reply
 * and starts a record URL with Process.Start. GetDomainName reduces a web address to its
 * registrable domain for the Zendesk branch. Failures go to CustomApplicationContext.logg, and a
 * message box appears only for the duplicate cases the code recognises.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class FormNyCrmKontakt : Form
    {
        /// <summary>
        /// Being async void, the method returns to its caller at the first awaited call that has
        /// not yet completed and cannot itself be awaited, so the caller never learns when creation
        /// finished or whether it failed. The outcome shows only in the log and in the browser page
        /// it opens. Phone text goes through fikstelefon in the Dynamics and Lime branches and
        /// through leggTilLandskode in HubSpot, and is sent as typed to Zendesk and Salesforce.
        /// </summary>
        private async void opprettFirma()
        {
            CustomApplicationContext.logg("CRM Oppretter firma:" + textBoxFirmanavn.Text);

            // Because this is an else-if chain, only the first true flag counts when several are
            // set, and nothing is created when none is set.
            if (verSo)
            {
                // The returned task is not awaited, so this method ends while the So creation may
                // still be running, and any exception in it is not seen here.
                soOpprettFirmaAsync();
            }
            else if (verXrm)
            {
                // Owner as an OData bind path. When the licence number equals "0177", the account
                // is bound to one fixed team. Otherwise it is bound to the systemuser whose id the
                // application context holds in xrmUserId.
                string ownerid = "";
                if (Program.lisensnummer == "0177")
                    ownerid = "/teams(cfc3264b-0faa-ee11-be37-002248a09143)";
                else
                    ownerid = "/systemusers(" + _CustomApplicationContext.xrmUserId + ")";
                // Renewed before the client is built, because the Authorization header below
                // copies xrmAccessToken at that moment and a later renewal would not reach this
                // request.
                _CustomApplicationContext.RenewTokenIfRequired();

                string telefon = fikstelefon(textBoxTelefon.Text);
                // Keys are Web API column names of the account table. address1 receives the
                // visiting address boxes (Badr) and address2 the postal address boxes (Padr).
                var accountNew = new JObject
                {
                    { "ownerid@odata.bind", ownerid},
                    { "name", textBoxFirmanavn.Text },
                    { "websiteurl", textBoxWeb.Text},
                    { "emailaddress1", textBoxEpost.Text },
                    { "address1_line1",  textBoxBadr.Text },
                    { "address1_postalcode", textBoxBadrPnr.Text },
                    { "address1_city",  textBoxBadrSted.Text },
                    { "address2_line1", textBoxPadr.Text},
                    { "address2_postalcode",  textBoxPadrPnr.Text },
                    { "address2_city", textBoxPadrSted.Text},
                    { "telephone1", telefon}
                };

                CustomApplicationContext.logg("CRM Oppretter firma:" + textBoxFirmanavn.Text);
                string id = "";
                // A new client is built for this single POST, on the handler from xrmHandler, with
                // the base address of the organisation so the relative accounts path below
                // resolves against it.
                var client = new HttpClient(_CustomApplicationContext.xrmHandler());
                client.BaseAddress = new Uri(_CustomApplicationContext.DynamicsOrganizationUri);
                client.Timeout = new TimeSpan(0, 2, 0);   // 2 min
                HttpRequestHeaders headers = client.DefaultRequestHeaders;
                // The bearer header is only set when DynamicsTenant is non-empty; with an empty
                // tenant this code adds no Authorization header.
                if (_CustomApplicationContext.DynamicsTenant != "") headers.Authorization = new AuthenticationHeaderValue("Bearer", _CustomApplicationContext.xrmAccessToken);
                // The Web API expects OData 4.0 version headers, and Accept asks for a JSON reply.
                headers.Add("OData-MaxVersion", "4.0");
                headers.Add("OData-Version", "4.0");
                headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                // The create reply identifies the new record through its Location header, which
                // the success branch parses rather than reading the body.
                var response = await client.PostAsync("/api/data/v9.2/accounts", new StringContent(accountNew.ToString(), Encoding.UTF8, "application/json"));
                if (response != null)
                {
                    // The body is read with .Result and parsed before the status is checked; on
                    // failure the message is taken from error.message, and the whole body is
                    // logged again below.
                    JObject jbody = JsonConvert.DeserializeObject<JObject>(response.Content.ReadAsStringAsync().Result);
                    if (!response.IsSuccessStatusCode)
                    {
                        CustomApplicationContext.logg(jbody["error"]["message"].ToString());
                        try
                        {
                            var responseContent = await response.Content.ReadAsStringAsync();
                            CustomApplicationContext.logg("ErrorInfo : " + responseContent);
                        }
                        catch (Exception sende)
                        {
                        }
                    }
                    else
                    {
                        CustomApplicationContext.logg(response.Headers.Location.ToString());
                        string tmp = response.Headers.Location.ToString();
                        // The id is the text between "/accounts(" and the final character of the
                        // Location value.
                        var posi = tmp.IndexOf("/accounts(");
                        if (posi > 1)
                        {
                            // Start skips the ten characters of "/accounts(", and the length drops
                            // those plus the closing parenthesis. For "ab/accounts(42)" (length
                            // 15), posi is 2, start is 12 and count is 15 - 2 - 11 = 2, giving
                            // "42".
                            tmp = tmp.Substring(posi + 10, tmp.Length - posi - 11);
                            CustomApplicationContext.logg("id:" + tmp);
                            id = tmp;
                        }
                    }
                }
                // id stays empty when the POST failed, returned null or its Location held no
                // "/accounts(" after position 1, so no page is opened.
                if (id != "")
                {
                    // Whatever _DynamicsAppId returns is placed verbatim between "?" and
                    // "pagetype=", so it becomes the leading query text; xrmUri then supplies the
                    // host in front of the path.
                    string oppslagurl = "/main.aspx?" + _CustomApplicationContext._DynamicsAppId() + "pagetype=entityrecord&etn=account&id=" + id;
                    oppslagurl = _CustomApplicationContext.xrmUri() + oppslagurl;
                    CustomApplicationContext.logg("crmoppslagXrm: " + oppslagurl);
                    Process.Start(oppslagurl);
                }
            }
            else if (verLime)
            {
                // Oppretter LIME firma
                bool ok = false;
                // Finnes firmaet fra før
                var task = limeSearchAsync(textBoxSokFirma.Text, _CustomApplicationContext);
                // The duplicate search uses textBoxSokFirma, not the company name box. Wait blocks
                // this thread until it finishes, and Result is the raw JSON text of the search
                // reply.
                task.Wait();
                var result = task.Result;
                CustomApplicationContext.logg(result);
                
                // One settings object serves three steps: reading the search reply, writing the
                // new company and reading the create reply. CamelCase names and the nested-path
                // converter therefore apply to all of them.
                var settings = new JsonSerializerSettings
                {
                    ContractResolver = new DefaultContractResolver
                    {
                        NamingStrategy = new CamelCaseNamingStrategy()
                    }
                };
                settings.Converters.Add(new NestedJsonPathConverter()); // fordi limefeltet ligger i fakturaparametere i respons
                var limeresponseCompany = JsonConvert.DeserializeObject<CustomApplicationContext.LimeResponseCompany>(result, settings);
                // Any hit stops creation. The first hit is opened for editing through
                // crmLimeOppslag with the normalised phone and the tag "opprettFirma", and the
                // rest are only counted in the log.
                if (limeresponseCompany.Limeobjects.Length > 0)
                {
                    MessageBox.Show("Dette firmaet eksisterer allerede. Åpnes istedenfor slik at det kan redigeres.", "SmartCall");
                    CustomApplicationContext.logg("Antall i søk:" + limeresponseCompany.Limeobjects.Length.ToString());
                    CustomApplicationContext.logg(limeresponseCompany.Limeobjects[0]._id.ToString() + " " + limeresponseCompany.Limeobjects[0].name);
                    string oppslagurl = "/object/company/" + limeresponseCompany.Limeobjects[0]._id.ToString();
                    oppslagurl = _CustomApplicationContext.CrmLimeClient + oppslagurl;
                    CustomApplicationContext.logg("crmoppslagLime: " + oppslagurl);
                    _CustomApplicationContext.crmLimeOppslag(oppslagurl, fikstelefon(textBoxTelefon.Text), "opprettFirma");
                }
                else
                {
                    // Creation goes ahead only when the search returned zero objects.
                    ok = true;
                }

                if (ok)
                {
                    // Postal fields come from the Padr boxes and visiting fields from the Badr
                    // boxes. Second address lines, full visiting address, registration number and
                    // country are sent as empty strings.
                    var limeCompany = new CustomApplicationContext.LimeCompany();
                    string telefon = fikstelefon(textBoxTelefon.Text);
                    limeCompany.name = textBoxFirmanavn.Text;
                    limeCompany.phone = telefon;
                    limeCompany.postaladdress1 = textBoxPadr.Text;
                    limeCompany.postaladdress2 = "";
                    limeCompany.postalcity = textBoxPadrSted.Text;
                    limeCompany.postalzipcode = textBoxPadrPnr.Text;
                    limeCompany.visitingaddress1 = textBoxBadr.Text;
                    limeCompany.visitingaddress2 = "";
                    limeCompany.visitingcity = textBoxBadrSted.Text;
                    limeCompany.visitingzipcode = textBoxBadrPnr.Text;
                    limeCompany.www = textBoxWeb.Text;
                    limeCompany.fullvisitingaddress = "";
                    limeCompany.registrationno = "";
                    limeCompany.inactive = false;
                    limeCompany.country = "";
                    // _id 0 is sent for the new record; the id used afterwards is the one in the
                    // create reply.
                    limeCompany._id = 0;

                    string jsonCompany = JsonConvert.SerializeObject(limeCompany, settings);
                    CustomApplicationContext.logg(jsonCompany);
                    // The body goes both to the general log and to Limelogg.
                    Limelogg(jsonCompany);
                    // The task variable is reused and blocked on again, so the reply is complete
                    // before it is parsed.
                    task = limeCreateCompanyAsync(jsonCompany, _CustomApplicationContext);
                    task.Wait();
                    result = task.Result;
                    CustomApplicationContext.logg(result);

                    // The reply is parsed as a LimeCompany, and its _id forms the /object/company/
                    // path, opened the same way as an existing hit above.
                    CustomApplicationContext.LimeCompany company = JsonConvert.DeserializeObject<CustomApplicationContext.LimeCompany>(result, settings);
                    string crmId = company._id.ToString();
                    string oppslagurl = "/object/company/" + crmId;
                    oppslagurl = _CustomApplicationContext.CrmLimeClient + oppslagurl;
                    CustomApplicationContext.logg("crmoppslagLime: " + oppslagurl);
                    _CustomApplicationContext.crmLimeOppslag(oppslagurl, telefon, "opprettFirma");
                }
            }
            else if (verHubspot)
            {
                // The token is refreshed when it expires within the next 30 seconds. For example,
                // an expiry 20 seconds from now is earlier than now plus 30 seconds, so it
                // refreshes first.
                if (_CustomApplicationContext.HSexpires < DateTime.Now.AddSeconds(30))
                    await _CustomApplicationContext.HubspotAccessToken();

                // The client is created and disposed for this one request, and its header carries
                // the token as it stands after the refresh check.
                using (var httpClient = new HttpClient())
                {
                    string apiUrl = @"https://api.hubapi.com/crm/v3/objects/companies";

                    // https://developers.hubspot.com/docs/api/crm/companies
                   
                    string placeholderName = textBoxFirmanavn.Text;
                    // Only this branch passes the phone through leggTilLandskode.
                    string placeholderPhone = leggTilLandskode(textBoxTelefon.Text);
                    string placeholderOrgnummer = textBoxOrgnummer.Text;
                    string placeholderWebsite = textBoxWeb.Text;
                    string placeholderAddress = textBoxBadr.Text;
                    string placeholderZip = textBoxBadrPnr.Text;
                    string placeholderCity = textBoxBadrSted.Text;
                    string placeholderAddress2 = textBoxPadr.Text;

                    object properties;
                    // The org number property is sent only when MedEkstraEgendefinertOrgnummer is
                    // set; otherwise textBoxOrgnummer is ignored in this branch. The two anonymous
                    // types differ only in that field.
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

                    // The create endpoint takes the fields nested under a "properties" object,
                    // which this wrapper supplies.
                    var payload = new
                    {
                        properties = properties
                    };

                    // Serialize the payload to JSON
                    string jsonPayload = JsonConvert.SerializeObject(payload, Formatting.Indented);

                    // Add the authorization header
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _CustomApplicationContext.HSaccessToken);

                    // Create a StringContent object with JSON content type
                    var content = new StringContent(jsonPayload, Encoding.UTF8, "application/json");

                    // Make the HTTP POST request
                    var response = await httpClient.PostAsync(apiUrl, content);

                    // Check if the request was successful (status code 2xx)
                    if (response.IsSuccessStatusCode)
                    {
                        string responseContent = await response.Content.ReadAsStringAsync();
                        CustomApplicationContext.logg("CreateContact : " + responseContent);
                        // The reply is parsed as HSCompanyRoot; its id is the new company's id,
                        // and properties.name is logged to confirm the stored name.
                        CustomApplicationContext.HSCompanyRoot result = JsonConvert.DeserializeObject<CustomApplicationContext.HSCompanyRoot>(responseContent);

                        CustomApplicationContext.logg("CreateContact ID: " + result.id);
                        CustomApplicationContext.logg("CreateContact Name: " + result.properties.name);

                        // The record URL is assembled from CrmHubSpotClient, the portal id held by
                        // the context and the new id.
                        string oppslagurl = "/contacts/" + _CustomApplicationContext.HSportalId + "/record/0-2/" + result.id + "";
                        oppslagurl = _CustomApplicationContext.CrmHubSpotClient + oppslagurl;
                        Process.Start(oppslagurl);
                    }
                    else
                    {
                        // A failed create is only logged, first the reason phrase and then the
                        // body; no message is shown to the user.
                        CustomApplicationContext.logg("CreateContact Error: " + response.ReasonPhrase);
                        try
                        {
                            var responseContent = await response.Content.ReadAsStringAsync();
                            CustomApplicationContext.logg("ErrorInfo : " + responseContent);
                        }
                        catch (Exception sende)
                        {
                        }
                    }
                }
            }
            else if (verZendeskService)
            {
                string placeholderName = textBoxFirmanavn.Text;
                // No separate fields are filled here, so org number, phone, web and addresses are
                // gathered into details as newline-ended lines, each only when its box is
                // non-empty. Org number "123" and phone "456" with the rest empty give
                // "Orgnr:123\nTlf:456\n".
                string placeholderDetails = "";
                if (textBoxOrgnummer.Text != "") placeholderDetails += "Orgnr:" + textBoxOrgnummer.Text + "\n";
                if (textBoxTelefon.Text != "") placeholderDetails += "Tlf:" + textBoxTelefon.Text + "\n";
                if (textBoxWeb.Text != "")
                {
                    if (!textBoxWeb.Text.ToUpper().Contains("HTTP")) textBoxWeb.Text="http://" + textBoxWeb.Text;
                    placeholderDetails += textBoxWeb.Text + "\n";
                }
                if (textBoxBadr.Text != "")
                {
                    placeholderDetails += textBoxBadr.Text + "\n";
                    // The postcode and place line is added only under a street line, and only when
                    // at least one of the two is non-empty.
                    if (textBoxBadrPnr.Text + textBoxBadrSted.Text != "")
                        placeholderDetails += textBoxBadrPnr.Text + " " + textBoxBadrSted.Text + "\n";
                }
                if (textBoxPadr.Text != "")
                {
                    placeholderDetails += textBoxPadr.Text + "\n";
                    if (textBoxPadrPnr.Text + textBoxPadrSted.Text != "")
                        placeholderDetails += textBoxPadrPnr.Text + " " + textBoxPadrSted.Text + "\n";
                }

                var organization = new CustomApplicationContext.ZendeskServiceOrganization
                {
                    name = placeholderName,
                    DomainNames = new List<string>(),
                    details = placeholderDetails
                };
                string domenewww = GetDomainName(textBoxWeb.Text);
                CustomApplicationContext.logg(textBoxWeb.Text + " -> " + domenewww);
                // An empty result is not added, and neither is facebook.com.
                if (domenewww != "" && domenewww != "facebook.com") organization.DomainNames.Add(domenewww);

                // mail
                 try
                {
                    // MailAddress throws on empty or malformed text, which lands in the catch
                    // below. An empty mail box therefore just logs and leaves the list holding at
                    // most the web domain.
                    var addr = new System.Net.Mail.MailAddress(textBoxEpost.Text);
                    string domain = addr.Host;
                    CustomApplicationContext.logg(textBoxEpost.Text + " -> " + domain);
                    // The mail domain is added only when it differs from the web domain and is not
                    // one of the listed free-mail hosts. The comparisons are exact, case-sensitive
                    // string tests.
                    if (domain != "" && domain!=domenewww && domain != "gmail.com" && domain != "outlook.com" && domain != "yahoo.com" && domain != "yahoo.no" && domain != "online.no" && domain != "hotmail.com") organization.DomainNames.Add(domain);
                }
                catch (Exception ia)
                {
                    CustomApplicationContext.logg("Ugyldig mail " + textBoxEpost.Text);
                }

                // The organization is sent wrapped in an "organization" object, and the reply
                // carries it under the same key, read below.
                var wrapper = new { organization = organization };

                var json = JsonConvert.SerializeObject(wrapper);
                CustomApplicationContext.logg(json);

                using (var httpClient = new HttpClient())
                {
                    string apiUrl = @"https://" + _CustomApplicationContext.ZendeskServiceUri + "/api/v2/organizations";

                    // Add the authorization header
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _CustomApplicationContext.ZendeskServiceAccessToken);
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var formContent = new StringContent(json, Encoding.UTF8, "application/json");

                    // The user agent is set on this client only, like the bearer token above.
                    httpClient.DefaultRequestHeaders.UserAgent.ParseAdd("SmartCall/7.32.2");
                    HttpResponseMessage response = await httpClient.PostAsync(apiUrl, formContent);

                    if (response.IsSuccessStatusCode)
                    {
                        var responseContent = await response.Content.ReadAsStringAsync();
                        CustomApplicationContext.logg(responseContent);
                        JObject jsonObject = JsonConvert.DeserializeObject<JObject>(responseContent);
                        // The new id is read as a long from organization.id and used in the agent
                        // page URL that is opened.
                        long id = jsonObject["organization"]["id"].Value<long>();
                        CustomApplicationContext.logg(String.Format("Extracted company ID: {0}", id));

                        string Url = @"https://" + _CustomApplicationContext.ZendeskServiceUri + "/agent/organizations/" + id;
                        Process.Start(Url);
                    }
                    else
                    {
                        CustomApplicationContext.logg("Error: " + response.ReasonPhrase);
                        var responseContent = await response.Content.ReadAsStringAsync();
                        CustomApplicationContext.logg(responseContent);
                        // A name clash is recognised by the text "has already been taken" in the
                        // error body and shown to the user; other errors are only logged.
                        if (responseContent.Contains("has already been taken")) MessageBox.Show("Firmanavn ikke opprettet, finnes fra før");
                    }
                    
                }
            }
            else if (verSalesforce)
            {
                // Same rule as HubSpot: refresh when the token expires within 30 seconds. This
                // call sits outside the try below, so its exceptions are not caught there.
                if (_CustomApplicationContext.SalesforceExpires < DateTime.Now.AddSeconds(30)) await _CustomApplicationContext.SalesforceRefreshToken();
                //https://developer.salesforce.com/docs/atlas.en-us.api_rest.meta/api_rest/resources_sobject_account.htm
                try
                {
                    string endpoint = @"https://" + _CustomApplicationContext.SalesforceUri + "/services/data/v59.0/sobjects/Account/";

                    string placeholderName = textBoxFirmanavn.Text;
                    string placeholderPhone = textBoxTelefon.Text;
                    // The org number has no field of its own here and goes into Description with
                    // the "Orgnummer:" prefix, even when the box is empty.
                    string placeholderOrgnummer = "Orgnummer:" + textBoxOrgnummer.Text;
                    string placeholderWebsite = textBoxWeb.Text;
                    string placeholderAddress = textBoxBadr.Text;
                    string placeholderZip = textBoxBadrPnr.Text;
                    string placeholderCity = textBoxBadrSted.Text;
                    string placeholderAddress2 = textBoxPadr.Text;
                    string placeholderZip2 = textBoxPadrPnr.Text;
                    string placeholderCity2 = textBoxPadrSted.Text;

                    // Create JSON data string with placeholders
                    string jsonData = @"
            {
                ""Name"": " + JsonConvert.ToString(placeholderName) + @",
                ""Phone"": " + JsonConvert.ToString(placeholderPhone) + @",
                ""Website"": " + JsonConvert.ToString(placeholderWebsite) + @",
                ""BillingStreet"": " + JsonConvert.ToString(placeholderAddress) + @",
                ""BillingPostalCode"": " + JsonConvert.ToString(placeholderZip) + @",
                ""BillingCity"": " + JsonConvert.ToString(placeholderCity) + @",
                ""BillingCountry"": ""Norway"",
                ""ShippingStreet"": " + JsonConvert.ToString(placeholderAddress2) + @",
                ""ShippingPostalCode"": " + JsonConvert.ToString(placeholderZip2) + @",
                ""ShippingCity"": " + JsonConvert.ToString(placeholderCity2) + @",
                ""ShippingCountry"": ""Norway"",
                ""Description"": " + JsonConvert.ToString(placeholderOrgnummer) + @",
                ""Type"": ""Customer""
            }";
                    // JsonConvert.ToString turns each value into a quoted, escaped JSON string
                    // literal, so quotes or backslashes typed into the boxes keep the hand-built
                    // body valid. Both countries are fixed to Norway and Type to Customer.
                    CustomApplicationContext.logg(jsonData);
                    using (HttpClient client = new HttpClient())
                    {
                        //set Request header

                        client.DefaultRequestHeaders.Add("Authorization", "Bearer " + _CustomApplicationContext.SalesforceAccessToken);

                        // Send POST request
                        HttpResponseMessage response = await client.PostAsync(endpoint, new StringContent(jsonData, Encoding.UTF8, "application/json"));

                        // Check if request was successful
                        if (response.IsSuccessStatusCode)
                        {
                            CustomApplicationContext.logg("Company created successfully.");
                            var responseContent = await response.Content.ReadAsStringAsync();
                            CustomApplicationContext.logg(responseContent);
                            JObject responseObject = JObject.Parse(responseContent);
                            // The create reply holds the new id under "id", which forms the
                            // Lightning view URL.
                            string id = (string)responseObject["id"];

                            Process.Start(@"https://"+_CustomApplicationContext.SalesforceUri+ "/lightning/r/Account/"+ id + "/view");

                        }
                        else
                        {
                            CustomApplicationContext.logg($"Failed to create company. Status code: {response.StatusCode}");
                            try
                            {
                                var responseContent = await response.Content.ReadAsStringAsync();
                                CustomApplicationContext.logg("ErrorInfo : " + responseContent);
                                // A duplicate is recognised by "Use one of these records" in the
                                // error body; only then is a message shown.
                                if (responseContent.Contains("Use one of these records")) MessageBox.Show("Firmanavn ikke opprettet, finnes fra før (eller tilnærmet identisk)");
                            }
                            catch (Exception sende)
                            {
                            }
                        }
                    }
                }
                catch (Exception ee)
                {
                    // Exceptions from building, sending or parsing land here and are only logged
                    // with their message.
                    CustomApplicationContext.logg("Failed to create company. Exception: " + ee.Message);
                }
            }

        }
        /// <summary>
        /// Creates a Salesforce person account from the person boxes with the same refresh, POST
        /// and open-record steps as the Salesforce company branch. When verSalesforce is false,
        /// only the log line runs. It is async void too, so callers cannot await it.
        /// </summary>
        private async void oppretteNyPersonAccount()
        {
            CustomApplicationContext.logg("CRM Oppretter Salesforce personAccount:" + textBoxPersonfornavn.Text + " " + textBoxPersonetternavn.Text);
            if (verSalesforce)
            {
                // The token is refreshed when it expires within 30 seconds, outside the try, as in
                // the company branch.
                if (_CustomApplicationContext.SalesforceExpires < DateTime.Now.AddSeconds(30)) await _CustomApplicationContext.SalesforceRefreshToken();
                //https://developer.salesforce.com/docs/atlas.en-us.api_rest.meta/api_rest/resources_sobject_account.htm
                try
                {
                    string endpoint = @"https://" + _CustomApplicationContext.SalesforceUri + "/services/data/v59.0/sobjects/Account/";

                    string placeholderFirstname = textBoxPersonfornavn.Text;
                    string placeholderLastname = textBoxPersonetternavn.Text;
                    string placeholderPhone = textBoxPersonTelefon.Text;
                    string placeholderAddress = textBoxPersAdresse.Text;
                    string placeholderZip = textBoxPersPostnr.Text;
                    string placeholderCity = textBoxPersPoststed.Text;

                    // Create JSON data string with placeholders
                    string jsonData = @"
            {
                ""Lastname"": " + JsonConvert.ToString(placeholderLastname) + @",
                ""Firstname"": " + JsonConvert.ToString(placeholderFirstname) + @",
                ""Phone"": " + JsonConvert.ToString(placeholderPhone) + @",
                ""BillingStreet"": " + JsonConvert.ToString(placeholderAddress) + @",
                ""BillingPostalCode"": " + JsonConvert.ToString(placeholderZip) + @",
                ""BillingCity"": " + JsonConvert.ToString(placeholderCity) + @",
                ""BillingCountry"": ""Norway"",
                ""ShippingCountry"": ""Norway"",
                ""Type"": ""Customer"",
                ""recordtypeId"" : " + JsonConvert.ToString(_CustomApplicationContext.SalesforcePersonAccountId) + @"
            }";
                    // Unlike the company body, this one sends Lastname and Firstname instead of
                    // Name, adds recordtypeId from SalesforcePersonAccountId, and has no website,
                    // shipping address or description.
                    CustomApplicationContext.logg(jsonData);
                    using (HttpClient client = new HttpClient())
                    {
                        //set Request header

                        client.DefaultRequestHeaders.Add("Authorization", "Bearer " + _CustomApplicationContext.SalesforceAccessToken);

                        // Send POST request
                        HttpResponseMessage response = await client.PostAsync(endpoint, new StringContent(jsonData, Encoding.UTF8, "application/json"));

                        // Check if request was successful
                        if (response.IsSuccessStatusCode)
                        {
                            CustomApplicationContext.logg("Company created successfully.");
                            var responseContent = await response.Content.ReadAsStringAsync();
                            CustomApplicationContext.logg(responseContent);
                            JObject responseObject = JObject.Parse(responseContent);
                            // The new id from the reply forms the same Account view URL used for
                            // companies.
                            string id = (string)responseObject["id"];

                            Process.Start(@"https://" + _CustomApplicationContext.SalesforceUri + "/lightning/r/Account/" + id + "/view");

                        }
                        else
                        {
                            CustomApplicationContext.logg($"Failed to create company. Status code: {response.StatusCode}");
                            try
                            {
                                var responseContent = await response.Content.ReadAsStringAsync();
                                CustomApplicationContext.logg("ErrorInfo : " + responseContent);
                                // The log and message texts here reuse the company wording, and
                                // the duplicate test looks for the same phrase as the company
                                // branch.
                                if (responseContent.Contains("Use one of these records")) MessageBox.Show("Firmanavn ikke opprettet, finnes fra før (eller tilnærmet identisk)");
                            }
                            catch (Exception sende)
                            {
                            }
                        }
                    }
                }
                catch (Exception ee)
                {
                    CustomApplicationContext.logg("Failed to create company. Exception: " + ee.Message);
                }
            }
        }
        /// <summary>
        /// Turns a web address into the last two host labels, or the last three when the
        /// second-to-last label is shorter than three letters or in the listed set. Any failure,
        /// including a null or unparsable url, is logged and returns "".
        /// </summary>
        private string GetDomainName(string url)
        {
            string domain = "";
            try
            {
                if (!url.ToUpper().Contains("HTTP://") && (!url.ToUpper().Contains("HTTPS://"))) url = "http://" + url;
                // DnsSafeHost drops scheme, port and path, and lower-casing makes the label checks
                // below case-insensitive.
                string host = new Uri(url).DnsSafeHost.ToLower();

                // remove subdomain
                //in the first way in case of a third level name the first name part in length less than 3 letters or specific words are for example twitter.com.so, www. or cdn.  
                //always removed in case of three level name separated by dots

                string[] words = host.Split('.');
                // A single-label host such as "localhost" gives "".
                if (words.Length < 2)
                {
                    host = "";
                }
                else if (words.Length > 2)
                {
                    string[] arr = new string[] { "info", "firm", "name", "com", "biz", "gen", "ltd", "web", "net", "pro", "org" };
                    int antallNivaa, ekstraNivaa;
                    if ((words[words.Length - 2].Length < 3) || (arr.Contains(words[words.Length - 2]))) ekstraNivaa = 1; else ekstraNivaa = 0;
                    antallNivaa = 2 + ekstraNivaa;
                    // Joins the last antallNivaa labels; with four labels and three levels it
                    // starts at index 1.
                    host = String.Join(".", words, words.Length - antallNivaa, antallNivaa);
                }
                domain = host;
            }
            catch (Exception ai)
            {
                // Malformed addresses end up here, and domain keeps its initial empty value.
                CustomApplicationContext.logg("Domain:" + ai.Message);
            }
            return domain;
        }

    }


}
