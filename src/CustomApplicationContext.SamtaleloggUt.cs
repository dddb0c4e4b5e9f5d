/*
 * Creates a call-log record in the CRM that crmVersjon selects, and looks up a caller number in
 * the configured CRM. crmOpprettSamtaleloggUt takes the target record from its arguments or, when
 * _crmId is empty, from slot 0 of the shared crmId, crmFirma and crmPerson arrays. It then builds
 * a backend-specific JSON body for versions "4", "5", "7" or "10", posts it, and keeps the new
 * record's id in sisteLimeHistoryId. lookupCrmDatabaseAsync dispatches to a per-backend lookup
 * that fills those shared arrays and crmAntallTreff, and may merge a same-named person and company
 * into one hit. Logging without an explicit id therefore depends on a lookup having run first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.IO;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        /// <summary>
        /// Being async void, callers cannot await this method or see its failures. Nearly every
        /// exception ends in a log line, either from the outer catch or from the inner catches of
        /// the "4" and "10" branches. Versions "8" and "9" and any unknown crmVersjon create
        /// nothing. When a create succeeds in the "4", "5" or "7" branch, the new record id is left
        /// in sisteLimeHistoryId.
        /// </summary>
        public async void crmOpprettSamtaleloggUt(string callerId, bool Outgoing, bool medtimer, string _crmId, string _crmFirma, bool _crmPerson, string trace)
        {
            // status holds a step marker ("9.5a" to "9.5l" and "H1" to "H11") that the outer catch
            // prints, so a logged exception shows the last step reached. The "4" and "10" branches
            // never set it, so their failures report an empty marker.
            string status = "";
            bool opprettOk = true;

            logg("crmOpprettSamtaleloggUt <" + callerId + "> <" + Outgoing.ToString() + "> <" + medtimer.ToString() + "> <" + crmId?.ToString() + "> <" + crmFirma?.ToString() + "> <" + crmPerson?.ToString() + "> <" + trace + ">");

            // This is evaluated before _crmId is replaced below. An explicit id is therefore
            // accepted whatever the hit count, while an empty id needs exactly one lookup hit.
            // Example: _crmId "" with crmAntallTreff 2 makes entydigId false, only the "flere
            // treff" message is logged, and no record is created.
            bool entydigId = (_crmId != "" || crmAntallTreff == 1);
            // Falls back to the first lookup hit. If crmId[0] is also empty, the next check stops
            // here before any request is made.
            if (_crmId == "") { _crmId = crmId[0]; _crmFirma = crmFirma[0]; _crmPerson = crmPerson[0]; }
            // Cleared before any branch runs, so a skipped or failed create leaves it empty rather
            // than still holding the previous call's id.
            sisteLimeHistoryId = "";
            if (_crmId == "") logg("CRM logg - crmOpprettSamtaleloggUt - crmId er blank");
            else if (!entydigId) logg("CRM logg - crmOpprettSamtaleloggUt - flere treff, kan ikke opprette");
            else
                try
                {
                    // Posts a phonecall activity to the OData Web API under
                    // DynamicsOrganizationUri and reads the new id back from the Location header.
                    if (crmVersjon == "4")
                    {
                        //Dynamics
                        string contact = "";
                        // A person hit is linked to its company account when CrmDynamicsLoggFirma
                        // is set and _crmFirma is known, otherwise to the contact. A company hit
                        // is always linked to the account.
                        if (_crmPerson)
                        {
                            if (CrmDynamicsLoggFirma && _crmFirma != "")
                                contact = "account@odata.bind\":\"accounts(" + _crmFirma + ")";
                            else
                                contact = "contact@odata.bind\":\"contacts(" + _crmId + ")";
                        }
                        else
                        {
                            contact = "account@odata.bind\":\"accounts(" + _crmId + ")";
                        }

                        string description = "";
                        string subject = "";
                        string directioncode = "";

                        // The Outgoing flag sets the subject and flips the text order, so the user
                        // appears as caller on outgoing calls and as callee on incoming ones.
                        if (Outgoing)
                        {
                            description = "Utgående telefonsamtale: " + mbnPersonNavn + " ringer til " + callerId + " " + txt1881tekst2;
                            subject = "Utgående telefonsamtale";
                            // Kept as the bare text true or false and inserted unquoted, so the
                            // JSON carries a boolean.
                            directioncode = "true";
                        }
                        else
                        {
                            description = "Innkommende telefonsamtale: " + callerId + " " + txt1881tekst2 + " ringer til " + mbnPersonNavn;
                            subject = "Innkommende telefonsamtale";
                            directioncode = "false";
                        }

                        // On prem med påloggingens legitimasjon, online bearer-token
                        using HttpClient client = new HttpClient(xrmHandler());
                        // The URI is joined by plain concatenation, so DynamicsOrganizationUri
                        // must end with a slash. The trailing slash after v9.2 lets the relative
                        // "phonecalls" path resolve beneath it.
                        client.BaseAddress = new Uri(DynamicsOrganizationUri + "api/data/v9.2/");
                        // 2 minutters timeout
                        client.Timeout = new TimeSpan(0, 2, 0);
                        System.Net.Http.Headers.HttpRequestHeaders headers = client.DefaultRequestHeaders;
                        // A bearer token is sent only when a tenant is configured. With an empty
                        // DynamicsTenant, authentication rests entirely on the handler from
                        // xrmHandler().
                        if (DynamicsTenant != "") headers.Authorization = new AuthenticationHeaderValue("Bearer", xrmAccessToken);
                        headers.Add("OData-MaxVersion", "4.0");
                        headers.Add("OData-Version", "4.0");
                        headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        string owner = "";
                        string ownerid = "";
                        // For one licence number the record is owned by a fixed team; for every
                        // other licence it is owned by the current user.
                        if (Program.lisensnummer == "0177")
                            ownerid = "teams(cfc3264b-0faa-ee11-be37-002248a09143)";
                        else
                            ownerid = "systemusers(" + xrmUserId + ")";
                        // The owner bindings are added only when xrmUserId is known; with an empty
                        // id, the licence-specific team owner above is dropped as well. The
                        // fragment ends in a comma because phonenumber follows it.
                        if (xrmUserId != "")
                            owner = "\"createdby@odata.bind\":\"systemusers(" + xrmUserId + ")\"," +
                                "\"modifiedby@odata.bind\":\"systemusers(" + xrmUserId + ")\"," +
                                "\"ownerid@odata.bind\":\"" + ownerid + "\"," +
                                "\"owninguser@odata.bind\":\"systemusers(" + xrmUserId + ")\",";

                        // The body is built by hand. The free-text values pass through
                        // JsonConvert.ToString, which quotes and escapes them, so quotes or
                        // newlines in the caller text cannot break the JSON.
                        string jsonappend =
                            "{" +
                            "\"activitytypecode\":\"phonecall\"," +
                            "\"regardingobjectid_" + contact + "\"," +
                            "\"description\":" + JsonConvert.ToString(description) + "," +
                            "\"leftvoicemail\":false," +
                            "\"statecode\":1," +
                            "\"subject\":" + JsonConvert.ToString(subject) + "," +
                            "\"directioncode\":" + directioncode + "," + owner +
                            "\"phonenumber\":" + JsonConvert.ToString(callerId) +
                            "}";
                        // The full body goes to the log, caller number and description included.
                        logg(jsonappend);

                        byte[] buffer = Encoding.UTF8.GetBytes(jsonappend);
                        ByteArrayContent byteContent = new ByteArrayContent(buffer);
                        byteContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                        // .Result blocks the current thread until the POST returns, for at most
                        // the two-minute timeout set above.
                        var response = client.PostAsync("phonecalls", byteContent).Result;
                        // Non-success responses also enter this block. Their Location header is
                        // normally absent, so the index lookup below throws outside the inner try
                        // and the outer catch logs it with an empty status.
                        if (response != null)
                        {
                            String jsonString = await response.Content.ReadAsStringAsync();
                            logg("Phonecall: " + jsonString);
                            logg("Location:" + response.Headers.Location?.ToString());
                            // p points at "phonecalls(" and p + 11 skips those 11 characters. The
                            // 36 characters taken next are exactly a hyphenated GUID, e.g.
                            // ".../phonecalls(<36-char id>)" yields the bare id.
                            int p = response.Headers.Location.ToString().IndexOf("phonecalls(");
                            string phonecallid = "";
                            try
                            {
                                // Substring throws if fewer than 36 characters follow; the inner
                                // catch then logs it and sisteLimeHistoryId stays empty.
                                phonecallid = response.Headers.Location.ToString().Substring(p + 11, 36);
                                logg("Phonecall id: " + phonecallid);
                                sisteLimeHistoryId = phonecallid;
                                // This is a browser link to the new record; it is opened with the
                                // default handler only when CrmHistorikkAapne is set.
                                string oppslagurl = ("/main.aspx?" + _DynamicsAppId() + "pagetype=entityrecord&etn=phonecall&id=" + phonecallid);
                                oppslagurl = xrmUri() + oppslagurl;
                                logg("crmoppslagXrm: " + oppslagurl);
                                if (CrmHistorikkAapne)
                                    System.Diagnostics.Process.Start(oppslagurl);
                            }
                            catch (Exception ee)
                            {
                                logg("Location error:" + ee?.ToString());
                            }
                        }
                    }
                    else if (crmVersjon == "5")
                    {
                        //Lime
                        LimeType typeLimeobjects = new LimeType();
                        // The history type triple (id, key, text) is fixed per licence group and
                        // must match a type the target CRM already defines. Licences outside both
                        // groups get a single type for both call directions.
                        if (Program.lisensnummer == "0211" || Program.lisensnummer == "0209")
                        {
                            //Egendefinerte verdier
                            if (Outgoing)
                            {
                                typeLimeobjects.id = 753601;
                                typeLimeobjects.key = "callout";
                                typeLimeobjects.text = "Call out";
                            }
                            else
                            {
                                typeLimeobjects.id = 753501;
                                typeLimeobjects.key = "callin";
                                typeLimeobjects.text = "Call in";
                            }
                        }
                        else if (Program.lisensnummer == "0283" || Program.lisensnummer == "999263")
                        {
                            if (Outgoing)
                            {
                                typeLimeobjects.id = 489501;
                                typeLimeobjects.key = "outbound";
                                typeLimeobjects.text = "Utgående samtale";
                            }
                            else
                            {
                                typeLimeobjects.id = 489601;
                                typeLimeobjects.key = "inbound";
                                typeLimeobjects.text = "Inngående samtale";
                            }
                        }
                        else
                        {
                            typeLimeobjects.id = 168201;
                            typeLimeobjects.key = "talkedto";
                            typeLimeobjects.text = "Pratet med";
                        }

                        if (!opprettOk)
                        {
                            logg("Oppretter ikke logg for utgående anrop direkte fra mobiltelefon");
                        }
                        else
                        {
                            // From here on, each status marker narrows down which step of
                            // serialisation or the request failed if the outer catch fires.
                            status = "9.5a";
                            LimeHistory historyLimeobjects = new LimeHistory();
                            status = "9.5b";
                            if (_crmPerson)
                            {
                                status = "9.5b1<" + _crmId + "><" + _crmFirma + ">";
                                // Convert.ToInt32 throws FormatException on a non-numeric id. The
                                // marker just set then logs the offending values, e.g.
                                // "9.5b1<abc><12>".
                                historyLimeobjects.person = Convert.ToInt32(_crmId);
                                if (_crmFirma != "")
                                    historyLimeobjects.company = Convert.ToInt32(_crmFirma);
                            }
                            else
                            {
                                status = "9.5b2<" + _crmId + ">";
                                historyLimeobjects.company = Convert.ToInt32(_crmId);
                            }
                            status = "9.5c";
                            // Zero marks a new record; the id assigned by the server is read from
                            // the response further down.
                            historyLimeobjects._id = 0;
                            // This overwrites the shared mbnPersonNavn field, so the configured
                            // name also shows up in later calls and in the other branches.
                            if (CrmLimeName != "")
                                mbnPersonNavn = CrmLimeName;
                            if (Outgoing)
                                historyLimeobjects.note = "Utgående telefonsamtale: " + mbnPersonNavn + " ringer til " + callerId + " " + txt1881tekst2;
                            else
                                historyLimeobjects.note = "Innkommende telefonsamtale: " + callerId + " " + txt1881tekst2 + " ringer til " + mbnPersonNavn;
                            // Logged under a LoadDataForCaller label even though it comes from
                            // this method.
                            logg("LoadDataForCaller: <1>historyLimeobjects0.note:" + historyLimeobjects.note);
                            historyLimeobjects.type = typeLimeobjects;
                            status = "9.5d";
                            if (CrmLimeId != "")
                                historyLimeobjects.coworker = Convert.ToInt32(CrmLimeId);
                            status = "9.5e";
                            // The same settings serve both serialising the request and
                            // deserialising the response, so the camel-case property names and
                            // NestedJsonPathConverter apply in both directions.
                            JsonSerializerSettings settings = new JsonSerializerSettings
                            {
                                ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver
                                {
                                    NamingStrategy = new Newtonsoft.Json.Serialization.CamelCaseNamingStrategy()
                                }
                            };
                            settings.Converters.Add(new NestedJsonPathConverter());
                            status = "9.5f";
                            string limeHistoryJson = JsonConvert.SerializeObject(historyLimeobjects, settings);
                            status = "9.5g";
                            logg(limeHistoryJson);
                            status = "9.5h";
                            // Wait blocks inside this async method. A failure in
                            // limeCreateHistoryAsync surfaces as an AggregateException and is
                            // logged by the outer catch with status "9.5h".
                            Task<string> task = limeCreateHistoryAsync(limeHistoryJson); 
                            task.Wait();
                            string result = task.Result;
                            status = "9.5i";
                            // The raw response is stored before parsing, so it is kept even if
                            // deserialising or reading _id fails afterwards.
                            sisteLimeHistoryJson = result;
                            status = "9.5j";
                            logg(result);
                            // If the response does not deserialise to an object, reading _id on
                            // the next line throws and is reported with status "9.5k".
                            LimeHistory limeresponseHistory = JsonConvert.DeserializeObject<LimeHistory>(result, settings);
                            status = "9.5k";
                            string HistoryId = limeresponseHistory._id.ToString();
                            logg("LimeHistoryId:" + HistoryId);
                            sisteLimeHistoryId = HistoryId;
                            status = "9.5l";
                            // Only this licence group gets the note window, and it is seeded with
                            // the new history id and the note text just sent.
                            if (Program.lisensnummer == "0211" || Program.lisensnummer == "0209")
                            {
                                //Kan skrive notat på samtalen underveis
                                logg("Lime, oppretter notatvindu (1)");
                                startLimeNotatForm(this, sisteLimeHistoryId, historyLimeobjects.note);
                                logg("Lime, notatvindu opprettet (1)");
                            }
                        }
                    }
                    else if (crmVersjon == "7"){
                        //Hubspot
                        status = "H1";
                        // As in the "5" branch, a configured name replaces the shared
                        // mbnPersonNavn for this and later calls.
                        if (HSuserName != "")
                            mbnPersonNavn = HSuserName;
                        string description = "";
                        string subject = "";
                        if (Outgoing)
                        {
                            description = "Utgående telefonsamtale: " + mbnPersonNavn + " ringer til " + callerId + " " + txt1881tekst2;
                            subject = "Utgående telefonsamtale";
                        }
                        else
                        {
                            description = "Innkommende telefonsamtale: " + callerId + " " + txt1881tekst2 + " ringer til " + mbnPersonNavn;
                            subject = "Innkommende telefonsamtale";
                        }
                        status = "H2";
                        // The token is refreshed when it expires within 30 seconds. Example: if
                        // HSexpires is 20 seconds from now, Now + 30 s is later, so
                        // HubspotAccessToken runs before the request.
                        if (HSexpires < DateTime.Now.AddSeconds(30))
                            await HubspotAccessToken();
                        status = "H3";
                        using (HttpClient httpClient = new HttpClient())
                        {
                            string apiUrl = "https://api.hubapi.com/engagements/v1/engagements";
                            status = "H4";
                            DateTime currentTime = DateTime.UtcNow;
                            // Convert to Unix timestamp (seconds since Unix epoch)
                            long PlaceholderunixTime = ((DateTimeOffset)currentTime).ToUnixTimeSeconds()*1000;
                            status = "H5";
                            logg("HSportalId:" + HSportalId);
                            logg("HSuserId:" + HSuserId);
                            logg("HSuserUserId:" + HSuserUserId);
                            logg("_crmId:"+ _crmId);
                            // Convert.ToInt64 throws FormatException on an empty or non-numeric
                            // value. The outer catch then logs it with status "H5", and the first
                            // value logged above that is not a plain number is the one that
                            // failed.
                            long placeholderPortalId = Convert.ToInt64(HSportalId);
                            long placeholderCreatedBy = Convert.ToInt64(HSuserId);
                            long placeholderOwnerId = Convert.ToInt64(HSuserUserId);
                            string placeholdertoNumber = "";
                            string placeholderfromNumber = "";
                            int placeholderdurationMilliseconds = 0;
                            string placeholderdirection = "";
                            // Both ids come from the same _crmId; which of them is sent depends on
                            // which payload _crmPerson selects below.
                            long placeholdercontactIds = Convert.ToInt64(_crmId);
                            long placeholdercompanyIds = Convert.ToInt64(_crmId);
                            string placeholderBody = "";
                            // The user's own number pstnMobil8 fills the opposite side from
                            // callerId, so the from/to pair follows the call direction.
                            if (Outgoing)
                            {
                                placeholderdirection = "OUTBOUND";
                                placeholdertoNumber = callerId;
                                placeholderfromNumber = pstnMobil8;
                            }
                            else
                            {
                                placeholderdirection = "INBOUND";
                                placeholderfromNumber = callerId;
                                placeholdertoNumber = pstnMobil8;
                            }
                            status = "H6";
                            // The engagement body is HTML, so the description is wrapped in a
                            // single paragraph.
                            placeholderBody = "<div style=\"\" dir=\"auto\" data-top-level=\"true\"><p style=\"margin:0;\">" + description + "</p></div>";

                            // Associates the call with a contact only. Duration is always sent as
                            // 0, and the status and disposition are fixed.
                            var payloadContact = new
                            {
                                engagement = new
                                {
                                    portalId = placeholderPortalId,
                                    active = true,
                                    type = "CALL",
                                    createdBy = placeholderCreatedBy,
                                    ownerId = placeholderOwnerId,
                                    subject = "Samtale logget av SmartCall",
                                    timestamp = PlaceholderunixTime
                                },
                                associations = new
                                {
                                    contactIds = new List<long> { placeholdercontactIds },
                                    companyIds = new List<int> { },
                                    dealIds = new List<int> { },
                                    ownerIds = new List<long> { },
                                    ticketIds = new List<int> { }
                                },
                                metadata = new
                                {
                                    toNumber = placeholdertoNumber,
                                    fromNumber = placeholderfromNumber,
                                    status = "COMPLETED",
                                    durationMilliseconds = placeholderdurationMilliseconds,
                                    disposition = "f240bbac-87c9-4f6e-bf70-924b57d47db7",
                                    title = "Samtale logget av SmartCall",
                                    direction = placeholderdirection,
                                    body = placeholderBody
                                }
                            };
                            status = "H7";

                            // Identical to the contact payload except that the id sits in
                            // companyIds and contactIds is empty.
                            var payloadCompany = new
                            {
                                engagement = new
                                {
                                    portalId = placeholderPortalId,
                                    active = true,
                                    type = "CALL",
                                    createdBy = placeholderCreatedBy,
                                    ownerId = placeholderOwnerId,
                                    subject = "Samtale logget av SmartCall",
                                    timestamp = PlaceholderunixTime
                                },
                                associations = new
                                {
                                    contactIds = new List<int> { },
                                    companyIds = new List<long> { placeholdercompanyIds },
                                    dealIds = new List<int> { },
                                    ownerIds = new List<long> { },
                                    ticketIds = new List<int> { }
                                },
                                metadata = new
                                {
                                    toNumber = placeholdertoNumber,
                                    fromNumber = placeholderfromNumber,
                                    status = "COMPLETED",
                                    durationMilliseconds = placeholderdurationMilliseconds,
                                    disposition = "f240bbac-87c9-4f6e-bf70-924b57d47db7",
                                    title = "Samtale logget av SmartCall",
                                    direction = placeholderdirection,
                                    body = placeholderBody
                                }
                            };
                            status = "H8";
                            string jsonPayload = "";
                            if (_crmPerson)
                                jsonPayload = JsonConvert.SerializeObject(payloadContact, Formatting.Indented);
                            else
                                jsonPayload = JsonConvert.SerializeObject(payloadCompany, Formatting.Indented);

                            logg(jsonPayload);
                            status = "H9";
                            // Each call creates a new HttpClient, so adding the header here never
                            // duplicates one from an earlier call.
                            httpClient.DefaultRequestHeaders.Add("Authorization", $"Bearer {HSaccessToken}");

                            var content = new StringContent(jsonPayload,Encoding.UTF8,"application/json");

                            status = "H10";
                            var response = await httpClient.PostAsync(apiUrl, content);
                            status = "H11";
                            // On success the engagement id goes into sisteLimeHistoryId, the same
                            // field the other backends use for their new record id.
                            if (response.IsSuccessStatusCode)
                            {
                                string responseContent = await response.Content.ReadAsStringAsync();
                                logg(responseContent);
                                HSEngagementRootobject details = JsonConvert.DeserializeObject<HSEngagementRootobject>(responseContent);
                                logg("EngagementId: " + details.engagement.id.ToString());
                                sisteLimeHistoryId = details.engagement.id.ToString();
                            }
                            else
                            {
                                // A failure is only logged: the reason phrase first, then the body
                                // when it can be read. A failure while reading the body is
                                // ignored.
                                logg("Error: " + response.ReasonPhrase);
                                try
                                { 
                                    string responseContent = await response.Content.ReadAsStringAsync();
                                    logg("ErrorInfo : " + responseContent);
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                    else if (crmVersjon == "8")
                    {
                        //Zendesk
                    }
                    else if (crmVersjon == "9")
                    {
                        //CDS - Dynamics
                    }
                    else if (crmVersjon == "10")
                    {
                        //Salesforce
                        //sobjects/task
                        // Check if the access token has expired
                        if (SalesforceExpires < DateTime.Now.AddSeconds(30))
                            await SalesforceRefreshToken();

                        // Call Salesforce Rest API to create a task
                        try
                        {
                            // Salesforce API endpoint and headers
                            string endpoint = "https://" + SalesforceUri + "/services/data/v59.0/sobjects/Task/";

                            string subject = "";
                            // Without a user name the subject leaves out the user's part but keeps
                            // the direction, the number and txt1881tekst2.
                            if (mbnPersonNavn != "")
                            {
                                if (Outgoing)
                                {
                                    subject = "Utgående telefonsamtale: " + mbnPersonNavn + " ringer til " + callerId + " " + txt1881tekst2;
                                }
                                else
                                {
                                    subject = "Innkommende telefonsamtale: " + callerId + " " + txt1881tekst2 + " ringer til " + mbnPersonNavn;
                                }
                            }
                            else
                            {
                                if (Outgoing)
                                {
                                    subject = "Utgående telefonsamtale: til " + callerId + " " + txt1881tekst2;
                                }
                                else
                                {
                                    subject = "Innkommende telefonsamtale: " + callerId + " " + txt1881tekst2 + " ringer";
                                }
                            }

                            // The description is sent empty; all call text travels in Subject.
                            string description = "";

                            // Task data in JSON format
                            string jsonData;
                            // A person is sent as whoId, with its company as whatId; an empty
                            // _crmFirma is sent as an empty string. A company hit is sent only as
                            // whatId.
                            if (_crmPerson)
                                jsonData = $@"
                            {{
                                ""Subject"": {JsonConvert.ToString(subject)},
                                ""description"": {JsonConvert.ToString(description)},
                                ""whoId"": {JsonConvert.ToString(_crmId)},   
                                ""whatId"": {JsonConvert.ToString(_crmFirma)},
                                ""taskSubtype"": ""Call"" 
                            }}";
                            else
                                jsonData = $@"
                            {{
                                ""Subject"": {JsonConvert.ToString(subject)},
                                ""description"": {JsonConvert.ToString(description)},
                                ""whatId"": {JsonConvert.ToString(_crmId)}, 
                                ""taskSubtype"": ""Call"" 
                            }}";

                            logg(jsonData);
                            using (var client = new HttpClient())
                            {
                                // The bearer token is read after the expiry check above, so it is
                                // the refreshed one when a refresh was needed.
                                client.DefaultRequestHeaders.Add("Authorization", $"Bearer {SalesforceAccessToken}");
                                HttpResponseMessage response = await client.PostAsync(endpoint, new StringContent(jsonData, Encoding.UTF8, "application/json"));

                                // Only the response is logged; this branch does not set
                                // sisteLimeHistoryId.
                                if (response.IsSuccessStatusCode)
                                {
                                    logg("Task created successfully.");
                                    // Read the response content
                                    string responseContent = await response.Content.ReadAsStringAsync();
                                    logg(responseContent);
                                }
                                else
                                {
                                    // The status code and the body, when readable, are logged; no
                                    // retry is made.
                                    logg(string.Format("Failed to create task. Status code: {0}", response.StatusCode));
                                    try
                                    {
                                        string responseContent = await response.Content.ReadAsStringAsync();
                                        logg("ErrorInfo : " + responseContent);
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // This catches failures of the request itself. A failure in
                            // SalesforceRefreshToken, which runs before this try, reaches the
                            // outer catch instead.
                            logg("Failed to create task. Exception: " + ex.Message);
                        }

                    }
                }
                catch (Exception ee)
                {
                    // This is the final catch for every branch. status shows the last marker
                    // reached, or is empty for branches that set none.
                    logg("Exception Message (opprettSamtaleloggUt): " + status + " " + ee.Message);
                }
        }

        /// <summary>
        /// Opens the note window for a history record on the UI thread. Called from a worker
        /// thread, it re-invokes itself through sjekkForm.Invoke, which waits for that call, and
        /// the nested call then takes the else branch. The form is shown non-modal and kept on top,
        /// and the method returns right after Show.
        /// </summary>
        private void startLimeNotatForm(CustomApplicationContext cac, String sisteLimeHistoryId, string tekst)
        {
            string stepp = "1";
            try
            {
                logg("startLimeNotatForm" + tekst);
                if (sjekkForm.InvokeRequired)
                {
                    sjekkForm.Invoke(new StartLimeNotatFormHandler(startLimeNotatForm), new object[] { cac, sisteLimeHistoryId, tekst });
                }
                else
                {
                    stepp = "2";
                    FormLimeNotat _FormLimeNotat;

                    _FormLimeNotat = new FormLimeNotat();
                    _FormLimeNotat.init(cac, sisteLimeHistoryId, tekst);
                    stepp = "2";
                    _FormLimeNotat.TopMost = true;
                    _FormLimeNotat.Show();
                }
            }
            catch (Exception ee)
            {
                logg("Exception Message (startLimeNotatForm " + stepp + "): " + ee.Message);
            }
        }

        /// <summary>
        /// Returns the count from the selected backend lookup, or 0 when crmVersjon matches none of
        /// them or any step throws. spesialCrm takes precedence over crmVersjon. The hits
        /// themselves are left in the shared arrays, and slot 0 is what crmOpprettSamtaleloggUt
        /// uses by default.
        /// </summary>
        public async Task<int> lookupCrmDatabaseAsync(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, bool nummerSok)
        {
            int resultat = 0;

            try
            {
                // An 11-character number keeps only its last eight characters, e.g. "+4712345678"
                // becomes "12345678"; numbers of any other length pass through unchanged.
                if (crmOppslagUrl.Length == 11) crmOppslagUrl = crmOppslagUrl.Substring(3, 8);
                logg("lookupCrmDatabase: oppslag url/nr: " + crmOppslagUrl);


                if (spesialCrm)
                    resultat = lookupCrmDatabaseSpesialCrm(crmOppslagUrl, samtaleId, vanlig1881oppslag);
                else if (crmVersjon == "4")
                    resultat = await lookupCrmDatabaseDynamics(crmOppslagUrl, samtaleId, vanlig1881oppslag);
                else if (crmVersjon == "5")
                    resultat = lookupCrmDatabaseLime(crmOppslagUrl, samtaleId, vanlig1881oppslag, this);
                else if (crmVersjon == "2" || crmVersjon == "3")
                    resultat = await lookupCrmDatabaseSuperOfficeAsync(crmOppslagUrl, samtaleId, vanlig1881oppslag, nummerSok);
                else if (crmVersjon == "7")
                    resultat = await lookupCrmDatabaseHubspotAsync(crmOppslagUrl, samtaleId, vanlig1881oppslag, nummerSok);
                else if (crmVersjon == "8")
                    resultat = await lookupCrmDatabaseZendeskServiceAsync(crmOppslagUrl, samtaleId, vanlig1881oppslag, nummerSok);
                else if (crmVersjon == "10")
                    resultat = await lookupCrmDatabaseSalesforceAsync(crmOppslagUrl, samtaleId, vanlig1881oppslag, nummerSok);

                logg("lookupCrmDatabase: Antall treff etter CRM oppslag: " + crmAntallTreff.ToString());
                logg("lookupCrmDatabase: crmIgnorerLikePersonFirmaTreff: " + crmIgnorerLikePersonFirmaTreff.ToString());
                //sjekk om det er flere likt navngitte personer og firma som skal slå sammen treff
                if (crmIgnorerLikePersonFirmaTreff > 0 && crmAntallTreff == 2)
                {
                    logg("lookupCrmDatabase: crmNavn[0]:" + crmNavn[0]);
                    logg("lookupCrmDatabase: crmNavn[1]:" + crmNavn[1]);
                    logg("lookupCrmDatabase: crmPerson[0]:" + crmPerson[0].ToString());
                    logg("lookupCrmDatabase: crmPerson[1]:" + crmPerson[1].ToString());
                    logg("lookupCrmDatabase: crmId[0]:" + crmId[0]);
                    logg("lookupCrmDatabase: crmId[1]:" + crmId[1]);
                    logg("lookupCrmDatabase: crmFirma[0]:" + crmFirma[0]);
                    logg("lookupCrmDatabase: crmFirma[1]:" + crmFirma[1]);
                    // Names match when they are equal or when one is the other repeated with a
                    // space, e.g. "Ask" and "Ask Ask". One hit must be a person and the other a
                    // company.
                    if ((crmNavn[0] == crmNavn[1] || crmNavn[0] + " " + crmNavn[0] == crmNavn[1] || crmNavn[0] == crmNavn[1] + " " + crmNavn[1]) && (crmPerson[0] != crmPerson[1]))
                    {
                        //en person og en firma likt navn, og tilknytning mellom person og firma
                        if (crmPerson[0] == true && crmFirma[0] == crmId[1])
                        {
                            //person er valgt
                            crmAntallTreff = 1;
                            if (crmIgnorerLikePersonFirmaTreff == 1)
                            {
                                //velg firma
                                crmPerson[0] = crmPerson[1];
                                // All four parallel arrays are copied together so slot 0 stays one
                                // consistent hit.
                                crmId[0] = crmId[1];
                                crmFirma[0] = crmFirma[1];
                                crmNavn[0] = crmNavn[1];
                            }
                            else if (crmIgnorerLikePersonFirmaTreff == 2)
                            {
                                //velg person
                                //person er valgt fra før av
                            }
                        }
                        else if (crmPerson[1] == true && crmFirma[1] == crmId[0])
                        {
                            //firma er valgt
                            crmAntallTreff = 1;
                            if (crmIgnorerLikePersonFirmaTreff == 1)
                            {
                                //velg firma
                                //firma er valgt fra før av
                            }
                            else if (crmIgnorerLikePersonFirmaTreff == 2)
                            {
                                //velg person
                                crmPerson[0] = crmPerson[1];
                                // All four arrays are copied together to move the person from slot
                                // 1 into slot 0.
                                crmId[0] = crmId[1];
                                crmFirma[0] = crmFirma[1];
                                crmNavn[0] = crmNavn[1];
                            }
                        }
                    }
                    logg("lookupCrmDatabase: Antall treff etter CRM justering: " + crmAntallTreff.ToString());
                    logg("lookupCrmDatabase: crmNavn[0]:" + crmNavn[0]);
                    logg("lookupCrmDatabase: crmPerson[0]:" + crmPerson[0].ToString());
                    logg("lookupCrmDatabase: crmId[0]:" + crmId[0]);
                    logg("lookupCrmDatabase: crmFirma[0]:" + crmFirma[0]);
                }
            }
            catch (Exception ee)
            {
                resultat = 0;
                logg("Exception Message (lookupCrmDatabase): " + ee.Message);
                logg("Exception Message (lookupCrmDatabase): " + ee?.ToString());
            }
            return resultat;
        }
        /// <summary>
        /// Fetches a member record with a plain GET to spesialCrmWeburl plus the number and parses
        /// the reply by string offsets rather than with a JSON parser. It returns 1 when
        /// "MemberNumber": is found and parsing completes. It returns 0 when no URL is configured,
        /// the key is missing, or any step throws.
        /// </summary>
        public int lookupCrmDatabaseSpesialCrm(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag)
        {
            string stepp = "1";
            int resultat = 0;
            try
            {
                stepp = "2";
                // Through lookupCrmDatabaseAsync the number arrives already shortened, so this
                // only changes direct calls.
                if (crmOppslagUrl.Length == 11) crmOppslagUrl = crmOppslagUrl.Substring(3, 8);
                stepp = "";
                logg("lookupCrmDatabase: oppslag url/nr: " + crmOppslagUrl);

                stepp = "3";
                if (spesialCrm && spesialCrmWeburl != "")
                {
                    // Cleared before the request, so a failed or partial parse cannot leave the
                    // previous caller's id in slot 0.
                    crmId[0] = "";
                    resultat = 1;
                    try
                    {
                        WebRequest request = WebRequest.Create(spesialCrmWeburl + crmOppslagUrl);
                        request.Method = "GET";
                        Stream objStream;
                        using WebResponse response = request.GetResponse();
                        objStream = response.GetResponseStream();
                        using StreamReader objReader = new StreamReader(objStream);
                        string temp = objReader.ReadToEnd();


                        // The key "MemberNumber": is 14 characters long, so p + 14 is where its
                        // value starts.
                        int p = temp.IndexOf("MemberNumber\":");
                        if (p == -1)
                        {
                            resultat = 0;
                        }
                        else
                        {
                            string temp1 = temp.Substring(p + 14, temp.Length - p - 14);

                            p = temp1.IndexOf(",");
                            // Everything up to the first comma after the key, including any
                            // quotes, becomes the member-number text.
                            txt1881tekst3 = "Medlemsnr:" + temp1.Substring(0, p);
                            temp = temp1.Substring(p, temp1.Length - p);
                            p = temp.IndexOf(",\"Name\":");
                            logg(temp.Substring(0, p - 1));
                            // Takes characters 14 through p - 2 of the remainder, which starts at
                            // the comma. This leaves out the character just before ,"Name":.
                            crmId[0] = temp.Substring(14, p - 1 - 14);

                            // The remainder now starts at the quote that closes the key, so index
                            // 3 is the first character of a quoted value. Example: for
                            // ":"Ann","MemberType"... p is 7, and Substring(3, 3) gives Ann.
                            temp = temp.Substring(p + 6, temp.Length - p - 6);
                            p = temp.IndexOf(",\"MemberType\":");
                            txt1881tekst2 = temp.Substring(3, p - 4);
                            // This applies the same offset pattern to the MemberType value, which
                            // goes into temp3 without quotes.
                            temp = temp.Substring(p + 12, temp.Length - p - 12);
                            p = temp.IndexOf(",\"AccountStatus\":");
                            string temp3 = temp.Substring(3, p - 4);
                            logg("temp1:" + temp);
                            temp = temp.Substring(p + 15, temp.Length - p - 15);
                            logg("temp2: " + temp);
                            // The account-status text keeps everything after the two leading
                            // characters except the final character of the reply.
                            crmInfofelter[0] = temp.Substring(2, temp.Length - 3);
                            string temp2;
                            // spesialCrmListe maps the member-type value to display text; an
                            // unmapped value is shown as it came.
                            if (spesialCrmListe.TryGetValue(temp3, out temp2))
                            {
                                crmInfofelter[1] = temp2;
                            }
                            else
                            {
                                crmInfofelter[1] = temp3;
                            }
                        }
                        // Slots 2 to 5 get fixed labels and txt1881tekst4 is cleared, also when no
                        // member number was found.
                        txt1881tekst4 = "";
                        crmInfofelter[2] = "info3";
                        crmInfofelter[3] = "info4";
                        crmInfofelter[4] = "info5";
                        crmInfofelter[5] = "info6";

                    }
                    catch (Exception ee)
                    {
                        // A missing field makes a Substring length negative and lands here. Values
                        // parsed before the failure, such as txt1881tekst3 or crmId[0], are kept,
                        // but the method returns 0.
                        resultat = 0;
                        logg("Exception Message (teamdata): " + ee.Message);
                        logg("Exception Message (teamdata): " + ee?.ToString());
                        logg("Exception Message (teamdata): " + spesialCrmWeburl + crmOppslagUrl);
                    }
                }
            }
            catch (Exception ee)
            {
                logg("Exception Message (lookupCrmDatabaseSpesialCrm:(" + stepp + ")): " + ee?.ToString());
            }
            return resultat;
        }

        /// <summary>
        /// Blocks the calling thread until lookupCrmDatabaseDynamicsAsync completes and returns its
        /// count. A failure inside the task surfaces here as an AggregateException.
        /// </summary>
        private int lookupCrmDatabaseDynamicsKaller(string crmOppslagUrl, int samtaleId, bool vanlig1881oppslag, CustomApplicationContext _CustomApplicationContext)
        {
            Task<int> task = lookupCrmDatabaseDynamicsAsync(crmOppslagUrl, samtaleId, vanlig1881oppslag, _CustomApplicationContext);
            task.Wait();
            return task.Result;
        }
    }
}
