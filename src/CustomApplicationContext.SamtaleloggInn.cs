/*
 * Records a phone call as an activity in the configured CRM and, for one Dynamics setup, also
 * books a time entry or opens the newest case. crmOpprettSamtaleloggInn first picks the record
 * from its arguments, or else from the first entry of the shared crmId, crmFirma and crmPerson
 * arrays. It then branches on crmVersjon to post a phone call to the Dynamics Web API, a history
 * to Lime, an engagement to HubSpot or a task to Salesforce, and stores any new id in
 * sisteLimeHistoryId. crmOpprettTimeforing and crmAapneNyesteSak act only when crmVersjon is "4"
 * and Legal365 is set, and they read case and hour fields such as avant_nyesteSakHenvId,
 * avant_hours and avantIt_projectcount that these methods never set. All three are async void, so
 * callers cannot await them and see results only through shared fields and the log.
 */
namespace ZenneLin
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading.Tasks;
    using System.Web.Services;
    using System.Windows.Forms;
    using System.Net;
    using System.Net.Sockets;
    using System.Net.Http;
    using System.Drawing.Imaging;
    using IdentityModel.OidcClient;
    using System.Xml;
    using System.Net.Http.Headers;
    using MessageBox = System.Windows.Forms.MessageBox;
    using static System.Windows.Forms.LinkLabel;
    using Microsoft.Web.WebView2.Core;
    using Newtonsoft.Json;
    using Task = System.Threading.Tasks.Task;
    


    public partial class CustomApplicationContext : ApplicationContext
    {
        /// <summary>
        /// Logs an answered call in whichever CRM crmVersjon selects. An empty _crmId means "use
        /// the single search hit", which comes from index 0 of the shared arrays. Because the
        /// method is async void, an exception that escapes after the first await could not be
        /// caught by the caller, which is why every branch sits inside try blocks.
        /// </summary>
        public async void crmOpprettSamtaleloggInn(string callerId, string _crmId, string _crmFirma, bool _crmPerson, string trace)
        {
            bool Outgoing = false;
            logg("CRM logg - crmOpprettSamtaleloggInnkommendeBesvart - callerId:" + callerId + " crmId:" + _crmId + " trace:" + trace);
            string status = "";

            // The record counts as unambiguous when the caller named it or when the last search
            // returned exactly one hit. Example: _crmId "" with crmAntallTreff 3 gives false, and
            // nothing is created further down.
            bool entydigId = (_crmId != "" || crmAntallTreff == 1);
            // Falls back to the first search hit only after entydigId has been computed, so the
            // fallback does not turn an ambiguous search into a valid target.
            if (_crmId == "")
            {
                _crmId = crmId[0];
                _crmFirma = crmFirma[0];
                _crmPerson = crmPerson[0];

            }
            // Cleared before branching, so a failed request, or a branch that never assigns it
            // such as Salesforce, leaves it empty instead of still holding the previous call's id.
            sisteLimeHistoryId = "";
            // The three-way check creates nothing when no id could be resolved or when several
            // hits make the target unclear; only the final else path talks to a CRM.
            if (_crmId == "") logg("Dynamics logg - crmOpprettSamtaleloggInnkommendeBesvart - crmId er blank");
            else if (!entydigId) logg("Dynamics logg - crmOpprettSamtaleloggInnkommendeBesvart - flere treff, kan ikke opprette");
            else
            {
                // The outer try catches anything the Dynamics branch throws, for example the
                // missing Location header handled further down, and logs it with the current
                // status marker.
                try
                {
                    logg("CRM logg - crmOpprettSamtaleloggInnkommendeBesvart - Oppretter history ved samtalestart (innkommende) crmid:<" + _crmId + ">");

                    // DYNAMICS
                    if (crmVersjon == "4")
                    {


                        string contact = "";
                        // Picks the regarding record for the activity. A person is logged against
                        // its company when CrmDynamicsLoggFirma is set and a company id exists,
                        // and otherwise against the contact itself; a non-person hit is always an
                        // account.
                        if (_crmPerson)
                        {
                            if (CrmDynamicsLoggFirma && _crmFirma != "") contact = "account@odata.bind\":\"accounts(" + _crmFirma + ")";
                            else contact = "contact@odata.bind\":\"contacts(" + _crmId + ")";

                        }
                        else
                        {
                            contact = "account@odata.bind\":\"accounts(" + _crmId + ")";
                        }

                        string description = "";
                        string subject = "";
                        string directioncode = "";
                        // The direction flag drives both the human-readable text and
                        // directioncode, which goes into the JSON unquoted as a boolean literal.
                        if (Outgoing)
                        {
                            description = "Utgående telefonsamtale: " + mbnPersonNavn + " ringer til " + callerId + " " + txt1881tekst2;
                            subject = "Utgående telefonsamtale";
                            directioncode = "true";

                        }
                        else
                        {
                            description = "Innkommende telefonsamtale: " + callerId + " " + txt1881tekst2 + " ringer til " + mbnPersonNavn;
                            subject = "Innkommende telefonsamtale";
                            directioncode = "false";
                        }


                        // On prem med påloggingens legitimasjon, online bearer-token
                        using HttpClient client = new HttpClient(xrmHandler())
                        {
                            BaseAddress = new Uri(DynamicsOrganizationUri + "api/data/v9.2/"),
                            Timeout = new TimeSpan(0, 2, 0)
                        };

                        // A bearer token is sent only when DynamicsTenant is set. Otherwise
                        // authentication is left to the handler returned by xrmHandler.
                        HttpRequestHeaders headers = client.DefaultRequestHeaders;
                        if (DynamicsTenant != "") headers.Authorization = new AuthenticationHeaderValue("Bearer", xrmAccessToken);
                        headers.Add("OData-MaxVersion", "4.0");
                        headers.Add("OData-Version", "4.0");
                        headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                        string owner = "";
                        string ownerid = "";
                        // When Program.lisensnummer is "0177", ownership is bound to a fixed team
                        // record instead of the signed-in user.
                        if (Program.lisensnummer == "0177") ownerid = "teams(cfc3264b-0faa-ee11-be37-002248a09143)";
                        else ownerid = "systemusers(" + xrmUserId + ")";
                        // The owner fragment ends with a comma so that it can sit directly before
                        // "phonenumber". When xrmUserId is empty the fragment is left out entirely
                        // and no owner bindings are sent.
                        if (xrmUserId != "") owner = "\"createdby@odata.bind\":\"systemusers(" + xrmUserId + ")\",\"modifiedby@odata.bind\":\"systemusers(" + xrmUserId + ")\",\"ownerid@odata.bind\":\"" + ownerid + "\",\"owninguser@odata.bind\":\"systemusers(" + xrmUserId + ")\",";


                        // The body is assembled by hand. Free-text values pass through
                        // JsonConvert.ToString, which adds the surrounding quotes and escapes
                        // special characters, while contact and owner are inserted raw, so their
                        // ids must not contain quotes.
                        string jsonappend = "{\"activitytypecode\":\"phonecall\",\"regardingobjectid_" + contact + "\",\"description\":" + JsonConvert.ToString(description) + ",\"leftvoicemail\":false,\"statecode\":1,\"subject\":" + JsonConvert.ToString(subject) + ",\"directioncode\":" + directioncode + "," + owner + "\"phonenumber\":" + JsonConvert.ToString(callerId) + "}";
                        logg(jsonappend);

                        byte[] buffer = System.Text.Encoding.UTF8.GetBytes(jsonappend);
                        ByteArrayContent byteContent = new ByteArrayContent(buffer);
                        byteContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                        // Blocks on the POST with .Result instead of awaiting it; the HttpClient
                        // timeout of two minutes bounds how long this can hold the thread.
                        HttpResponseMessage response = client.PostAsync("phonecalls", byteContent).Result;
                        if (response != null)
                        {
                            string jsonString = await response.Content.ReadAsStringAsync();
                            logg("Phonecall: " + jsonString);
                            logg("Location:" + response.Headers.Location?.ToString());
                            // Dynamics returns the new record's URI in the Location header. If the
                            // header is missing, ToString throws here, outside the inner try, and
                            // the outer catch logs it.
                            var p = response.Headers.Location.ToString().IndexOf("phonecalls(");
                            string phonecallid = "";
                            try
                            {
                                // Cuts the id out of the Location URI. "phonecalls(" is 11
                                // characters and a GUID is 36, so for ".../phonecalls(<guid>)" the
                                // substring starts right after the parenthesis and stops just
                                // before the closing one.
                                phonecallid = response.Headers.Location.ToString().Substring(p + 11, 36);
                                logg("Phonecall id: " + phonecallid);
                                sisteLimeHistoryId = phonecallid;




                                // Builds a link that opens the new phone call record in the
                                // Dynamics web client. The browser is only launched when
                                // CrmHistorikkAapne is set.
                                string oppslagurl = "/main.aspx?" + _DynamicsAppId() + "pagetype=entityrecord&etn=phonecall&id=" + phonecallid;
                                oppslagurl = xrmUri() + oppslagurl;
                                logg("crmoppslagXrm: " + oppslagurl);
                                if(CrmHistorikkAapne) System.Diagnostics.Process.Start(oppslagurl);

                            }
                            catch (Exception ee)
                            {
                                logg("Location error:" + ee?.ToString());


                            }


                        }








                    }

                    // LimeCRM
                    else if (crmVersjon == "5")
                    {
                        // The status string is advanced between steps so that the catch below
                        // reports how far the Lime branch got. For example, "9.5b1<x><y>" means
                        // the integer conversion of the person or company id failed.
                        try // trinn 9.5
                        {
                            logg("Lime logg - crmOpprettSamtaleloggInnkommendeBesvart - Oppretter history ved samtalestart (innkommende) crmid:<" + _crmId + ">");
                            LimeType typeLimeobjects0 = new LimeType();

                            // The history type id, key and text depend on Program.lisensnummer and
                            // on direction. Any other value falls back to a single type that
                            // ignores direction.
                            if (Program.lisensnummer == "0211" || Program.lisensnummer == "0209")
                            {
                                if (Outgoing)
                                {
                                    typeLimeobjects0.id = 753601;
                                    typeLimeobjects0.key = "callout";
                                    typeLimeobjects0.text = "Call out";
                                }
                                else
                                {
                                    typeLimeobjects0.id = 753501;
                                    typeLimeobjects0.key = "callin";
                                    typeLimeobjects0.text = "Call in";
                                } 

                            }
                            else if (Program.lisensnummer == "0283" || Program.lisensnummer == "9263")
                            {
                                if (Outgoing)
                                {
                                    typeLimeobjects0.id = 489501;
                                    typeLimeobjects0.key = "outbound";
                                    typeLimeobjects0.text = "Utgående samtale";
                                }
                                else
                                {
                                    typeLimeobjects0.id = 489601;
                                    typeLimeobjects0.key = "inbound";
                                    typeLimeobjects0.text = "Inngående samtale";
                                }


                            }
                            else
                            {
                                typeLimeobjects0.id = 168201;
                                typeLimeobjects0.key = "talkedto";
                                typeLimeobjects0.text = "Pratet med";
                            }
                            status = "9.5a";
                            LimeHistory historyLimeobjects0 = new LimeHistory();

                            status = "9.5b";
                            if (_crmPerson)
                            {
                                status = "9.5b1<" + _crmId + "><" + _crmFirma + ">";
                                // Lime ids must parse as Int32. A non-numeric or empty id throws
                                // FormatException, which ends up in the catch with the matching
                                // status marker.
                                historyLimeobjects0.person = Convert.ToInt32(_crmId);
                                if (_crmFirma != "") historyLimeobjects0.company = Convert.ToInt32(_crmFirma);
                            }
                            else
                            {
                                status = "9.5b2<" + _crmId + ">";
                                historyLimeobjects0.company = Convert.ToInt32(_crmId);
                            }

                            status = "9.5c";
                            historyLimeobjects0._id = 0;
                            // Overwrites the shared mbnPersonNavn field, not a local, so the Lime
                            // name remains in use for every later call that reads it.
                            if (CrmLimeName != "") mbnPersonNavn = CrmLimeName;
                            if (Outgoing) historyLimeobjects0.note = "Utgående telefonsamtale: " + mbnPersonNavn + " ringer til " + callerId + " " + txt1881tekst2;
                            else
                                if ((Program.lisensnummer == "0293" || Program.lisensnummer == "0263") && _crmId == "103983") historyLimeobjects0.note = "Innkommende telefonsamtale: anonym ringer til " + mbnPersonNavn;
                            else historyLimeobjects0.note = "Innkommende telefonsamtale: " + callerId + " " + txt1881tekst2 + " ringer til " + mbnPersonNavn;
                            logg("crmOpprettSamtaleloggInn: <2>historyLimeobjects0.note:" + historyLimeobjects0.note);
                            historyLimeobjects0.type = typeLimeobjects0;

                            status = "9.5d";
                            if (CrmLimeId != "") historyLimeobjects0.coworker = Convert.ToInt32(CrmLimeId);
                            status = "9.5e";


                            // Camel-case naming makes C# members serialize as lowercase-first
                            // keys. The same settings object is reused to read the response, so
                            // both directions map keys the same way.
                            var settings = new Newtonsoft.Json.JsonSerializerSettings
                            {
                                ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver
                                {
                                    NamingStrategy = new Newtonsoft.Json.Serialization.CamelCaseNamingStrategy()
                                }
                            };
                            settings.Converters.Add(new NestedJsonPathConverter());
                            status = "9.5f";


                            string limeHistoryJson = Newtonsoft.Json.JsonConvert.SerializeObject(historyLimeobjects0, settings);
                            status = "9.5g";
                            logg(limeHistoryJson);
                            status = "9.5h";


                            // Waits synchronously on the Lime request. A failure inside the task
                            // surfaces as an AggregateException, so the logged Message belongs to
                            // that wrapper.
                            Task<string> limeResponselimeHistoryJson = limeCreateHistoryAsync(limeHistoryJson);
                            limeResponselimeHistoryJson.Wait();
                            string result = limeResponselimeHistoryJson.Result;
                            status = "9.5i";
                            sisteLimeHistoryJson = result;
                            status = "9.5j";
                            logg(result);
                            // The created history is read back to get its _id, which becomes
                            // sisteLimeHistoryId. A null or unparsable response throws here and is
                            // logged with status 9.5k.
                            LimeHistory limeresponseHistory = Newtonsoft.Json.JsonConvert.DeserializeObject<LimeHistory>(result, settings);
                            status = "9.5k";
                            string HistoryId = limeresponseHistory._id.ToString();
                            logg("LimeHistoryId:" + HistoryId);
                            sisteLimeHistoryId = HistoryId;
                            status = "9.5l";
                            // For these Program.lisensnummer values a note window opens right
                            // away. It receives the new history id so that edits can be attached
                            // to the record just created.
                            if (Program.lisensnummer == "0211" || Program.lisensnummer == "0209") // notat som popup
                            {
                                logg("Lime, oppretter notatvindu (2)");
                                startLimeNotatForm(this, sisteLimeHistoryId, historyLimeobjects0.note);
                                logg("Lime, notatvindu opprettet (2)");
                            }
                        }
                        catch (Exception ee)
                        {
                            logg("[crmOpprettSamtaleloggInn:] Exception Message (LimeLogg2:" + status + "): " + ee.Message);

                        }
                    }

                    // HubSpot
                    else if (crmVersjon == "7")
                    {
                        try // trinn 9.5
                        {
                            logg("Hubspot logg - crmOpprettSamtaleloggInnkommendeBesvart - Oppretter history ved samtalestart (innkommende) crmid:<" + _crmId + ">");

                            // Like the Lime branch, this replaces the shared mbnPersonNavn with
                            // the HubSpot user name for this call and for later ones.
                            if (HSuserName != "") mbnPersonNavn = HSuserName;
                            string description = "";
                            string subject = "";
                            if (Outgoing)
                            {
                                description = "Utgående telefonsamtale: " + mbnPersonNavn + " ringer til " + callerId + " " + txt1881tekst2;
                                subject = "Utgående telefonsamtale";

                            }
                            else
                            {
                                description = "Innkommende telefonsamtale: " + callerId + " " + txt1881tekst2 + " ringer til " + mbnPersonNavn; ;
                                subject = "Innkommende telefonsamtale";

                            }

                            // Refreshes the token when it expires within the next 30 seconds, so
                            // the request below does not start with a token that is about to
                            // lapse.
                            if (HSexpires < DateTime.Now.AddSeconds(30)) await HubspotAccessToken();

                            using (var httpClient = new HttpClient())
                            {


                                string apiUrl = $"https://api.hubapi.com/engagements/v1/engagements";
                                DateTime currentTime = DateTime.UtcNow;
                                // HubSpot timestamps are in milliseconds. Seconds are multiplied
                                // by 1000, so for example 1700000000 s becomes 1700000000000 and
                                // any sub-second part is dropped.
                                long PlaceholderunixTime = ((DateTimeOffset)currentTime).ToUnixTimeSeconds() * 1000L;

                                // Create an instance of the root object with placeholder values
                                long placeholderPortalId = Convert.ToInt64(HSportalId); // Placeholder portal ID
                                // HSportalId, HSuserId, HSuserUserId and _crmId must be numeric
                                // strings. Convert.ToInt64 throws on anything else, and the branch
                                // catch logs it.
                                long placeholderCreatedBy = Convert.ToInt64(HSuserId); ; // Placeholder user
                                long placeholderOwnerId = Convert.ToInt64(HSuserUserId); ; // Placeholder owner ID
                                string placeholdertoNumber = "";
                                string placeholderfromNumber = "";
                                int placeholderdurationMilliseconds = 0; // Placeholder varighet
                                string placeholderdirection = ""; // Placeholder direction

                                // The same id fills both the contact and the company slot; only
                                // one of the two payloads is sent, chosen by _crmPerson further
                                // down.
                                long placeholdercontactIds = Convert.ToInt64(_crmId);
                                long placeholdercompanyIds = Convert.ToInt64(_crmId);

                                // For an inbound call the caller is the "from" number and
                                // pstnMobil8 is the "to" number; the outbound case swaps the two.
                                if (Outgoing)
                                {
                                    placeholderdirection = "OUTBOUND";
                                    placeholdertoNumber = callerId; // Placeholder til-nr
                                    placeholderfromNumber = pstnMobil8; // Placeholder fra-nr
                                }
                                else
                                {
                                    placeholderdirection = "INBOUND";
                                    placeholderfromNumber = callerId; // Placeholder fra-nr
                                    placeholdertoNumber = pstnMobil8; // Placeholder til-nr

                                }
                                string placeholderBody = "<div style=\"\" dir=\"auto\" data-top-level=\"true\"><p style=\"margin:0;\">" + description + "</p></div>";

                                // Create an instance of the root object
                                var payloadContact = new
                                {
                                    engagement = new // eksisterende leads, eller leads på bunnen som kan opprettes (da med vilkårlige contactid og companyid
                                    {
                                        portalId = placeholderPortalId,
                                        active = true,
                                        type = "CALL",
                                        createdBy = placeholderCreatedBy,
                                        ownerId = placeholderOwnerId,
                                        bodyPreview = "Samtale logget av SmartCall",
                                        timestamp = PlaceholderunixTime,
                                    },
                                    associations = new
                                    {
                                        contactIds = new List<long> { placeholdercontactIds },
                                        companyIds = new List<int> { },
                                        dealIds = new List<int> { },
                                        ownerIds = new List<long> { },
                                        workflowIds = new List<int> { }
                                    },
                                    metadata = new
                                    {
                                        toNumber = placeholdertoNumber,
                                        fromNumber = placeholderfromNumber,
                                        status = "COMPLETED",
                                        durationMilliseconds = placeholderdurationMilliseconds,
                                        externalId = "f240bbac-87c9-4f6e-bf70-924b57d47db7",
                                        subject = "Samtale logget av SmartCall",
                                        direction = placeholderdirection,
                                        body = placeholderBody
                                    }

                                };

                                // Create an instance of the root object
                                var payloadCompany = new
                                {
                                    engagement = new // eksisterende leads, eller leads på bunnen som kan opprettes (da med vilkårlige contactid og companyid)
                                    {
                                        portalId = placeholderPortalId,
                                        active = true,
                                        type = "CALL",
                                        createdBy = placeholderCreatedBy,
                                        ownerId = placeholderOwnerId,
                                        bodyPreview = "Samtale logget av SmartCall",
                                        timestamp = PlaceholderunixTime,
                                    },
                                    associations = new
                                    {
                                        contactIds = new List<int> { },
                                        companyIds = new List<long> { placeholdercompanyIds },
                                        dealIds = new List<int> { },
                                        ownerIds = new List<long> { },
                                        workflowIds = new List<int> { }
                                    },
                                    metadata = new
                                    {
                                        toNumber = placeholdertoNumber,
                                        fromNumber = placeholderfromNumber,
                                        status = "COMPLETED",
                                        durationMilliseconds = placeholderdurationMilliseconds,
                                        externalId = "f240bbac-87c9-4f6e-bf70-924b57d47db7",
                                        subject = "Samtale logget av SmartCall",
                                        direction = placeholderdirection,
                                        body = placeholderBody
                                    }

                                };
                                // Serialize the payload to JSON
                                string jsonPayload = "";
                                // Object to serialize
                                if (_crmPerson) jsonPayload = JsonConvert.SerializeObject(payloadContact, Newtonsoft.Json.Formatting.Indented);
                                else jsonPayload = JsonConvert.SerializeObject(payloadCompany, Newtonsoft.Json.Formatting.Indented);
                                // Both payloads share the same engagement and metadata and differ
                                // only in whether the id goes to contactIds or to companyIds.
                                logg(jsonPayload);
                                // Add the Authorization header with your access token
                                httpClient.DefaultRequestHeaders.Add("Authorization", $"Bearer {HSaccessToken}");

                                // Create the content for the POST request
                                var content = new StringContent(jsonPayload, Encoding.UTF8, "application/json");

                                // Make the POST request
                                var response = await httpClient.PostAsync(apiUrl, content);

                                // On success the engagement id is parsed from the response and
                                // stored in sisteLimeHistoryId. On failure the reason and, if it
                                // can be read, the response body are logged, and the id stays
                                // empty.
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
                                    logg("Error: " + response.ReasonPhrase);
                                    try
                                    {
                                        string responseContent = await response.Content.ReadAsStringAsync();
                                        logg("ErrorInfo : " + responseContent);
                                    }
                                    catch (System.Exception) { }
                                    
                                }
                            }
                        }
                        catch (Exception ee)
                        {
                            logg("[crmOpprettSamtaleloggInn:] Exception Message (DynbamicsLogg2:" + status + "): " + ee.Message);

                        }
                    }

                    // 8 Zendesk (Elis)
                    else if (crmVersjon == "8" && ZendeskValbelor)
                    {
                    }
                    // 8 Zendesk med Insight (Layout) 
                    else if (crmVersjon == "8")
                    {
                    }

                    // 9 Primo
                    else if (crmVersjon == "9")
                    {
                    }

                    // SALESFORCE 10
                    else if (crmVersjon == "10")
                    {
                        // Refreshes the Salesforce token when it has less than 30 seconds left,
                        // mirroring the HubSpot check.
                        if (SalesforceExpires < DateTime.Now.AddSeconds(30)) await SalesforceRefreshToken();

                        // Oppretter task. WhoID må være Contact ID, WhatID må være Account ID
                        try
                        {
                            // API endpoint to create a task
                            string endpoint = $"https://{SalesforceUri}/services/data/v59.0/sobjects/Task/";

                            // Task data in JSON format
                            string subject = "";
                            string description = "";
                            // Without an agent name the subject still carries the number and the
                            // text, just without the "ringer til" part.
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
                            string jsonData = "";
                            // Salesforce links a task to a person through whoId (a Contact) and to
                            // a company through whatId (an Account). A person hit sends both ids,
                            // while a company hit sends only whatId. Doubled braces and quotes in
                            // the verbatim string produce literal JSON.
                            if (_crmPerson) jsonData = $@"
                            {{
                                ""Subject"": {JsonConvert.ToString(subject)},
                                ""description"": {JsonConvert.ToString(description)},
                                ""whoId"": {JsonConvert.ToString(_crmId)},   
                                ""whatId"": {JsonConvert.ToString(_crmFirma)},
                                ""taskSubtype"": ""Call"" 
                            }}";
                            else jsonData = $@"
                            {{
                                ""Subject"": {JsonConvert.ToString(subject)},
                                ""description"": {JsonConvert.ToString(description)},
                                ""whatId"": {JsonConvert.ToString(_crmId)}, 
                                ""taskSubtype"": ""Call"" 
                            }}";



                            logg(jsonData);
                            // Create HttpClient
                            using (HttpClient client = new HttpClient())
                            {
                                // Set headers for authentication
                                client.DefaultRequestHeaders.Add("Authorization", $"Bearer {SalesforceAccessToken}");

                                // Send POST request to create the task
                                HttpResponseMessage response = await client.PostAsync(endpoint, new StringContent(jsonData, Encoding.UTF8, "application/json"));

                                // Check response status
                                if (response.IsSuccessStatusCode)
                                {
                                    // Salesforce responses are only logged; no id is stored, so
                                    // sisteLimeHistoryId stays as cleared above.
                                    logg("Task created successfully.");
                                    string responseContent = await response.Content.ReadAsStringAsync();
                                    logg(responseContent);
                                }
                                else
                                {
                                    logg($"Failed to create task. Status code: {response.StatusCode}");
                                    try
                                    {
                                        string responseContent = await response.Content.ReadAsStringAsync();
                                        logg("ErrorInfo : " + responseContent);
                                    }
                                    catch (System.Exception) { }
                                }
                            }
                        }
                        catch (Exception ee)
                        {
                            logg("Failed to create task. Exception: " + ee.Message);
                        }
                    }
                }
                catch (Exception ee)
                {
                    logg("[crmOpprettSamtaleloggInn:] Exception Message (DynbamicsLogg2:" + status + "): " + ee.Message);

                }
            }
        }

        /// <summary>
        /// Books a time entry in avantit_timeentries for an answered call, but only for Dynamics
        /// with Legal365. The entry is tied to an account when the hit is unambiguous and carries
        /// no client when there were several hits.
        /// </summary>
        private async void crmOpprettTimeforing(string callerId, bool Outgoing, bool medtimer, string _crmId, string _crmFirma, bool _crmPerson, string trace)
        {

            if (crmVersjon == "4" && Legal365)
            {
                string status = "1";
                logg("crmOpprettTimeforing - " + callerId + " " + trace);

                // Same rule as in crmOpprettSamtaleloggInn: an explicit id or exactly one search
                // hit counts as unambiguous, and the fallback to index 0 happens afterwards.
                bool entydigId = (_crmId != "" || crmAntallTreff == 1);
                if (_crmId == "")
                {
                    _crmId = crmId[0];
                    _crmFirma = crmFirma[0];
                    _crmPerson = crmPerson[0];

                }



                logg("Dynamics logg - crmOpprettTimeforing - crmAntallTreff:" + crmAntallTreff.ToString());
                if (crmAntallTreff == 0) logg("Dynamics logg - crmOpprettTimeforing - Ingen treff - Oppretter ikke timeføring");
                else if (entydigId) logg("Dynamics logg - crmOpprettTimeforing - Ett treff - Oppretter timeføring knyttet til klient");
                else logg("Dynamics logg - crmOpprettTimeforing - Flere treff - Oppretter timeføring uten klient");

                // With zero hits nothing is posted. The two nested try blocks log through
                // different loggers, and the outer one reports status, which stays "1" in this
                // method.
                if (crmAntallTreff > 0)
                {
                    try
                    {

                        try
                        {
                            string Account = "";
                            // The client account is filled only when exactly one hit exists. For a
                            // person it is the person's company, otherwise the hit itself is the
                            // account.
                            if (crmAntallTreff == 1)
                            {
                                if (_crmPerson) Account = _crmFirma;
                                else Account = _crmId;

                            }

                            Program.logger.Info("AvantOpprettTime Account:" + Account);
                            // The token is renewed before the client is built, so the bearer
                            // header set just below carries the current xrmAccessToken.
                            RenewTokenIfRequired();
                            using HttpClient client = new HttpClient(xrmHandler())
                            {
                                BaseAddress = new Uri(DynamicsOrganizationUri + "api/data/v9.2/"),
                                Timeout = new TimeSpan(0, 2, 0)
                            };
                            HttpRequestHeaders headers = client.DefaultRequestHeaders;
                            if (DynamicsTenant != "") headers.Authorization = new AuthenticationHeaderValue("Bearer", xrmAccessToken);
                            headers.Add("OData-MaxVersion", "4.0");
                            headers.Add("OData-Version", "4.0");
                            headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                            string jsonappend = "";

                            string ownerid = "";
                            if (Program.lisensnummer == "0177") ownerid = "teams(cfc3264b-0faa-ee11-be37-002248a09143)";
                            else ownerid = "systemusers(" + xrmUserId + ")";

                            string owner = "";
                            if (xrmUserId != "") owner = "\"createdby@odata.bind\":\"systemusers(" + xrmUserId + ")\",\"modifiedby@odata.bind\":\"systemusers(" + xrmUserId + ")\",\"ownerid@odata.bind\":\"" + ownerid + "\",\"owninguser@odata.bind\":\"systemusers(" + xrmUserId + ")\",";
                            // Turns a decimal comma into a dot so the hours are valid JSON
                            // numbers. Example: 0,25 under a comma culture becomes 0.25.
                            string hours = avant_hours.ToString().Replace(",",".");


                            string subject = "";
                            string treffnavn = "";
                            if (crmAntallTreff == 1)  treffnavn = txt1881tekst2; // txt1881tekst2 er initiert som callerid
                            else
                            {
                                treffnavn = "Flere treff:"; 
                                for (int i = 0; i < crmAntallTreff; i++)
                                {
                                    if (i > 0) treffnavn = treffnavn + ", ";
                                    treffnavn = treffnavn + crmNavn[i];
                                }
                            }

                            string legalproject = "";
                            // The case binding is added only when the newest reference is a case
                            // rather than a presale and has an id; the trailing comma lets it sit
                            // directly before "avantit_subject".
                            if (avant_nyesteSakHenvErSak && avant_nyesteSakHenvId != "")
                            {
                                legalproject = "\"avantit_LegalProject@odata.bind\":\"avantit_legalprojects(" + avant_nyesteSakHenvId + ")\",";
                            }



                            // Looks up the hourly price and discount for the newest case id. Both
                            // are written with InvariantCulture so they always use a dot.
                            avantlegal_hourprice avantlegal_Hourprice = await avantlegal_timepris(avant_nyesteSakHenvId);

                            if (Outgoing) subject = "Utgående telefonsamtale";
                            else subject = "Innkommende telefonsamtale";
                            // The two bodies differ only in the avantit_ClientID binding.
                            // JsonConvert.SerializeObject(DateTime.Now) yields a quoted date
                            // string, and hours go into both the hours and billable-hours fields.
                            if (entydigId) jsonappend = "{\"avantit_ClientID@odata.bind\":\"accounts(" + Account + ")\"," + owner + legalproject + "\"avantit_subject\":\"" + subject + "\",\"avantit_date\":" + JsonConvert.SerializeObject(DateTime.Now) + ",\"avantit_hours\":" + hours + ",\"avantit_billablehours\":" + hours + ",\"avantit_hourprice\":" + avantlegal_Hourprice.OutHourPrice.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",\"avantit_discount\":" + avantlegal_Hourprice.OutAgreementDiscount.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",\"avantit_HourType@odata.bind\":\"avantit_hourtypes(" + avant_hourtype + ")\"}";
                            else jsonappend = "{" + owner + legalproject + "\"avantit_subject\":\"" + subject + "\",\"avantit_date\":" + JsonConvert.SerializeObject(DateTime.Now) + ",\"avantit_hours\":" + hours + ",\"avantit_billablehours\":" + hours + ",\"avantit_hourprice\":" + avantlegal_Hourprice.OutHourPrice.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",\"avantit_discount\":" + avantlegal_Hourprice.OutAgreementDiscount.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",\"avantit_HourType@odata.bind\":\"avantit_hourtypes(" + avant_hourtype + ")\"}";
                            Program.logger.Info(jsonappend);

                            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(jsonappend);
                            ByteArrayContent byteContent = new ByteArrayContent(buffer);
                            byteContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                            // Blocks on the POST with .Result, as in the Dynamics phone call
                            // branch.
                            HttpResponseMessage response = client.PostAsync("avantit_timeentries", byteContent).Result;
                            if (response.IsSuccessStatusCode)
                            {
                                // The shared flag is set only after a successful POST. Parsing the
                                // Location header afterwards does not affect it.
                                avantOpprettetTimeManuelt = true;
                                Program.logger.Info("crmOpprettTimeforing: avantOpprettetTimeManuelt = true");
                                string jsonString = await response.Content.ReadAsStringAsync();
                                Program.logger.Info("avantit_timeentry crmOpprettTimeforing: " + jsonString);
                                Program.logger.Info("Location:" + response.Headers.Location?.ToString());
                                var p = response.Headers.Location.ToString().IndexOf("avantit_timeentry(");
                                string avantit_timeentryid = "";
                                try
                                {
                                    var pp = response.Headers.Location.ToString().IndexOf("avantit_timeentries(");
                                    // "avantit_timeentries(" is 20 characters, so the 36-character
                                    // GUID starts right after it. The extracted id is only logged.
                                    avantit_timeentryid = response.Headers.Location.ToString().Substring(pp + 20, 36);
                                    Program.logger.Info("avantit_timeentry id crmOpprettTimeforing: " + avantit_timeentryid);
                                }
                                catch (Exception ee)
                                {
                                    Program.logger.Info("Location error:" + ee?.ToString());


                                }

                            }
                        }
                        catch (Exception ee)
                        {
                            Program.logger.Info("Exception AvantOpprettTime: " + ee.Message);
                        }

                    }

                    catch (Exception ee)
                    {
                        logg("[crmOpprettTimeforing:] Exception Message (DynbamicsLogg2:" + status + "): " + ee.Message);

                    }
                }

            }

        }

        /// <summary>
        /// Opens the newest case or presale in the Dynamics web client in the default browser. It
        /// runs only for Dynamics with Legal365 and only when avantIt_projectcount is above zero.
        /// </summary>
        public async void crmAapneNyesteSak(string callerId, bool Outgoing, bool medtimer, string _crmId, string _crmFirma, bool _crmPerson, string trace)
        {

            if (crmVersjon == "4" && Legal365)
            {
                string status = "1";
                logg("crmAapneNyesteSak - " + callerId + " " + trace);

                bool entydigId = (_crmId != "" || crmAntallTreff == 1);
                if (_crmId == "")
                {
                    _crmId = crmId[0];
                    _crmFirma = crmFirma[0];
                    _crmPerson = crmPerson[0];

                }



                logg("Dynamics logg - crmAvantAapneNyesteSak - crmAntallTreff:" + crmAntallTreff.ToString());
                // The decision depends on avantIt_projectcount and not on crmAntallTreff; with
                // several projects, whatever avant_nyesteSakHenvId holds is opened.
                if (avantIt_projectcount == 0) logg("Dynamics logg - crmAvantAapneNyesteSak - Ingen treff - Åpner ikke sak");
                else if (avantIt_projectcount == 1) logg("Dynamics logg - crmAvantAapneNyesteSak - Ett treff - Åpner sak");
                else logg("Dynamics logg - crmAvantAapneNyesteSak - Flere treff - Åpner nyeste sak");

                if (avantIt_projectcount > 0)
                {
                    try
                    {
                        string url = "";
                        // avant_nyesteSakHenvErSak chooses the entity type in the URL:
                        // avantit_legalproject for a case and avantit_presale otherwise. The same
                        // id field is used in both cases.
                        if (avant_nyesteSakHenvErSak) url = DynamicsOrganizationUri + "main.aspx?" +_DynamicsAppId() + "pagetype=entityrecord&etn=avantit_legalproject&id=" + avant_nyesteSakHenvId;
                        else url = DynamicsOrganizationUri + "main.aspx?" + _DynamicsAppId() + "pagetype=entityrecord&etn=avantit_presale&id=" + avant_nyesteSakHenvId;
                        Program.logger.Info("crmAapneNyesteSak:" + url);
                        // Process.Start hands the URL to the shell. Any failure, such as a missing
                        // handler, is caught and logged.
                        System.Diagnostics.Process.Start(url);
                    }
                    catch (Exception ee)
                    {
                        Program.logger.Info("Exception AvantAapneNyesteSak: " + ee.Message);
                    }
                }

            }

        }


    }
}
