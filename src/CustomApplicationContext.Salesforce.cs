/*
 * Signs the user in to Salesforce through the default browser, keeps the access and refresh tokens
 * in memory and under the current user's registry key, and checks whether person accounts are
 * enabled. SalesforceLoginAsync is the entry point. It loads stored tokens and falls back to
 * SalesforceLoginDel2Async for a browser authorization-code login. It then refreshes through
 * SalesforceRefreshToken before querying, and a refresh that fails with an expired token goes back
 * to the browser login. The shared fields SalesforceAccessToken, SalesforceRefreshtoken,
 * SalesforceExpires, SalesforceLoginOk and SalesforceLoginJobber carry state between these calls.
 * The rest reads SuperOffice user preferences by level, reads typed registry values, splits a
 * number list into parallel number and name arrays, and restarts or shuts the process down on
 * resume, suspend, exit and session-end events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SuperOffice.CRM.Services;
using Microsoft.Win32;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Web;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Threading.Tasks;


namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {

        //Salesforce
        public async Task<bool> SalesforceLoginAsync(string trace, bool nyLogin)
        {
            logg("SalesforceLogin start(" + trace + ")");
            // The full login runs only when a Salesforce host is configured, no login is already
            // running, the user is not marked as logged in and neither token is held in memory. If
            // an access token is already in memory, the method only sets SalesforceLoginOk. It
            // returns true on every path, so callers must read SalesforceLoginOk for the outcome.
            if (SalesforceUri !="" && SalesforceLoginJobber == false && SalesforceLoginOk == false && SalesforceAccessToken =="" && SalesforceRefreshtoken =="")
            {
                
                
                // SalesforceLoginJobber acts as a re-entry guard: while it is true, a second call
                // skips the whole login block. It is cleared again at the end of this block.
                SalesforceLoginJobber = true;
                // CreateSubKey opens the application's key under HKEY_CURRENT_USER, or creates it
                // if it is absent. The same key holds the tokens and the restart settings used
                // elsewhere in this class.
                RegistryKey masterKey = Registry.CurrentUser.CreateSubKey(@"Software\Valtator\SmartCall for Lync");
                try
                {
                if (masterKey == null)
                {
                    logg("SalesforceLogin Error registry oppsett");
                    SalesforceLoginOk = false;
                }
                else
                {
                    // A stored value replaces the in-memory token only when the registry value
                    // exists, so a missing value leaves the field as it was.
                    if (masterKey.GetValue("SalesforceRefreshToken") != null) SalesforceRefreshtoken = masterKey.GetValue("SalesforceRefreshToken").ToString();
                    if (masterKey.GetValue("SalesforceAccessToken") != null) SalesforceAccessToken = masterKey.GetValue("SalesforceAccessToken").ToString();

                    // The browser login starts when either token is missing. One stored token
                    // without the other still counts as not logged in.
                    if (string.IsNullOrWhiteSpace(SalesforceRefreshtoken) || string.IsNullOrWhiteSpace(SalesforceAccessToken))
                    {
                        await SalesforceLoginDel2Async("SalesforceLoginAsync", nyLogin);
                    }

                    // A blank access token at this point means no usable login. The user is told
                    // that the integration will not work.
                    if (string.IsNullOrWhiteSpace(SalesforceAccessToken))
                    {
                        MessageBox.Show("Har ikke klart å logge inn i Salesforce så integrasjon vil ikke fungere");
                        SalesforceLoginOk = false;
                    }
                    else
                    {

                        //person account
                        if (trace!= "SalesforceRefreshToken()")
                        {
                            // The person-account check is skipped when the trace is
                            // "SalesforceRefreshToken()". For every other caller, the user is
                            // marked as logged in before the check runs.
                            logg("Sjekk aktivert Salesforce personAccount");
                            SalesforceLoginOk = true;
                            // The token is refreshed from 30 seconds before SalesforceExpires. For
                            // example, an expiry 20 seconds from now triggers a refresh, and one 40
                            // seconds from now does not.
                            if (SalesforceExpires < DateTime.Now.AddSeconds(30)) await SalesforceRefreshToken();
                            using (HttpClient httpClient = new HttpClient())
                            {
                                string soqlQuery = "SELECT count() FROM FieldDefinition WHERE EntityDefinitionId = 'Account' and DeveloperName = 'IsPersonAccount'";
                                string restEndpoint = "https://" + SalesforceUri + "/services/data/v59.0/query";
                                string requestUrl = $"{restEndpoint}?q={Uri.EscapeDataString(soqlQuery)}";
                                // The bearer header is read here, after any refresh, so the query
                                // uses the newest access token.
                                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + SalesforceAccessToken);
                                HttpResponseMessage response = await httpClient.GetAsync(requestUrl);

                                if (response.IsSuccessStatusCode)
                                {
                                    string responseContent = await response.Content.ReadAsStringAsync();
                                    logg(responseContent);
                                    // The count query returns totalSize 1 only when the Account
                                    // object has an IsPersonAccount field. The test is an exact
                                    // match on the whole response text, so any other layout or
                                    // spacing is treated as person accounts being off.
                                    if (responseContent == "{\"totalSize\":1,\"done\":true,\"records\":[]}")
                                    {
                                        // The second query lists the Account record types that are
                                        // person types. It reuses the same client, so the
                                        // Authorization header set above is still applied.
                                        soqlQuery = "SELECT ID, DeveloperName, Name, IsPersonType, SobjectType FROM RecordType WHERE SobjectType = 'Account' and IsPersonType = true";
                                        restEndpoint = "https://" + SalesforceUri + "/services/data/v59.0/query";
                                        requestUrl = $"{restEndpoint}?q={Uri.EscapeDataString(soqlQuery)}";

                                        response = await httpClient.GetAsync(requestUrl);
                                        if (response.IsSuccessStatusCode)
                                        {
                                            responseContent = await response.Content.ReadAsStringAsync();
                                            logg(responseContent);
                                            dynamic jsonObject = JsonConvert.DeserializeObject(responseContent);
                                            // The first returned record type is used as the person
                                            // account record type, and its Id is kept in
                                            // SalesforcePersonAccountId.
                                            SalesforcePersonAccountId = jsonObject.records[0].Id;
                                            logg("SalesforcePersonAccountId:" + SalesforcePersonAccountId);
                                        }
                                        else
                                        {
                                            logg("Error: " + response.ReasonPhrase);
                                            try
                                            {
                                                string responseContentErr = await response.Content.ReadAsStringAsync();
                                                logg("ErrorInfo : " + responseContentErr);
                                            }
                                            catch (Exception c1)
                                            {
                                            }
                                        }
                                    }



                                }
                                else
                                {
                                    logg("Error: " + response.ReasonPhrase);
                                }
                            }
                        }
                    }
                }

                }
                finally
                {
                masterKey.Close();

                // The guard flag is cleared whatever the login outcome was, an exception included,
                // so a later call can try again.
                SalesforceLoginJobber = false;
                }
            }
            else if (SalesforceAccessToken!="")
            {
                SalesforceLoginOk = true;
            }

            return true;
        }

        /// <summary>
        /// Runs the browser OAuth authorization-code flow and returns SalesforceLoginOk. When
        /// polling never gets a code, no token request is made and the current value of
        /// SalesforceLoginOk is returned unchanged.
        /// </summary>
        public async Task<bool> SalesforceLoginDel2Async(string trace, bool nyLogin)
        {


            // A fresh GUID is sent as the OAuth state. The same value is later used to ask the
            // relay service for the code issued to this exact login attempt.
            string SalesforceState = Guid.NewGuid().ToString();

            // The authorize request goes to the Salesforce login host. The later token exchange
            // goes to the host in SalesforceUri.
            string authUrl = "https://login.salesforce.com/services/oauth2/authorize?response_type=code&&client_id=" + HttpUtility.UrlEncode(SalesforceClientId) + "&redirect_uri=" + HttpUtility.UrlEncode(SalesforceRedirectUri) + "&state=" + HttpUtility.UrlEncode(SalesforceState);
            logg(authUrl);
            // Process.Start with a URL opens it in the user's default browser, where the user
            // signs in and approves access.
            Process.Start(authUrl);

            int teller=0;
            string authorizationCode="";
            bool ok = false;
            // SalesforceClient is replaced with a new client on every browser login. It asks for
            // JSON and sends an Origin header on each poll.
            SalesforceClient = new HttpClient();
            SalesforceClient.DefaultRequestHeaders.Accept.Clear();
            SalesforceClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            SalesforceClient.DefaultRequestHeaders.Add("Origin", "https://www.vendor.example");

            // Polls at most 100 times with a 2-second wait before each attempt, so the user has
            // about 200 seconds to finish the browser login. The wait does not hold the calling
            // (UI) thread.
            while (teller < 100 && ok == false)
            {
                await Task.Delay(2000);
                // The relay service is asked for the code stored under this attempt's state value.
                HttpResponseMessage response = await SalesforceClient.GetAsync("https://sc.vendor.example/SmartCallRest/Hubspot/Code?state=" + SalesforceState);
                logg(response.ToString() + Environment.NewLine);
                string txtContent = await response.Content.ReadAsStringAsync();
                logg(txtContent + Environment.NewLine);
                // The quotes of the JSON string are dropped from the reply. For example, a quoted
                // JSON string "abc" becomes abc.
                authorizationCode = txtContent.Trim('"');
                logg("authorizationCode:<" + authorizationCode + ">" + Environment.NewLine);
                // The relay answers "Unknown" until a code exists for this state. Any other text
                // in a successful reply is taken as the authorization code and ends the loop; an
                // error status or an empty body is polled again.
                ok = (response.IsSuccessStatusCode && authorizationCode != "" && authorizationCode != "Unknown");
                teller ++;
            }

            if (ok)
            {

            // Form fields for the authorization_code grant. The redirect URI must be the same one
            // that was sent in the authorize URL.
            var formData = new Dictionary<string, string>
{
    { "grant_type", "authorization_code" },
    { "client_id", SalesforceClientId },
    { "client_secret", SalesforceClientSecret },
    { "redirect_uri", SalesforceRedirectUri },
    { "code", authorizationCode }
};


            using (HttpClient httpClient = new HttpClient())
            {
                string apiUrl = "https://" + SalesforceUri + "/services/oauth2/token";
                var formContent = new FormUrlEncodedContent(formData);
                HttpResponseMessage response = await httpClient.PostAsync(apiUrl, formContent);

                if (response.IsSuccessStatusCode)
                {
                    string responseContent = await response.Content.ReadAsStringAsync();
                    logg("Salesforce token mottatt");
                    // The JSON reply is read into a HubspotTokenResponse, from which only
                    // refresh_token, access_token and expires_in are used.
                    HubspotTokenResponse tokenResponse = JsonConvert.DeserializeObject<HubspotTokenResponse>(responseContent);

                    logg("SF Expires" + tokenResponse.expires_in);
                    SalesforceRefreshtoken = tokenResponse.refresh_token;
                    SalesforceAccessToken = tokenResponse.access_token;
                    // expires_in is only logged. The expiry time is always set to 13 minutes from
                    // now.
                    SalesforceExpires = DateTime.Now.AddMinutes(13);
                    SalesforceLoginOk = true;

                        // Both tokens are saved to the registry so the next SalesforceLoginAsync
                        // can reuse them without opening the browser.
                        RegistryKey masterKey = Registry.CurrentUser.CreateSubKey(@"Software\Valtator\SmartCall for Lync");
                        if (masterKey == null)
                        {
                            logg("SalesforceLogin Error registry oppsett");
                            SalesforceLoginOk = false;
                
                        }
                        else
                        {

                            masterKey.SetValue("SalesforceRefreshToken", SalesforceRefreshtoken);
                            masterKey.SetValue("SalesforceAccessToken", SalesforceAccessToken);
                            masterKey.Close();
                        }


                }
                else
                {
                    logg("Salesforce Login Error: " + response.ReasonPhrase);
                    // A rejected token request marks the user as logged out. The error body is
                    // logged when it can be read.
                    SalesforceLoginOk = false;
                    try
                    {
                        string responseContent = await response.Content.ReadAsStringAsync();
                        logg("ErrorInfo : " + responseContent);
                    }
                    catch (Exception c1)
                    {
                    }
                }
            }
            }
            

            return SalesforceLoginOk;
        }

        /// <summary>
        /// Gets a new access token with the refresh_token grant. It returns true only when the
        /// request succeeds, and it logs exceptions and returns false instead of throwing.
        /// </summary>
        public async Task<bool> SalesforceRefreshToken()
        {
            try
            {
                logg("SalesforceRefreshToken()");
                using (HttpClient client = new HttpClient())
                {
                    var tokenUrl = "https://" + SalesforceUri + "/services/oauth2/token";
                    logg("SalesforceRefreshToken(" + tokenUrl + ")");

                    // The refresh request sends the stored refresh token together with the client
                    // credentials. No redirect URI is needed for this grant.
                    var parameters = new Dictionary<string, string>
                    {
                        { "grant_type", "refresh_token" },
                        { "refresh_token", SalesforceRefreshtoken },
                        { "client_id", SalesforceClientId },
                        { "client_secret", SalesforceClientSecret }
                    };

                    var response = await client.PostAsync(tokenUrl, new FormUrlEncodedContent(parameters));
                    if (response.IsSuccessStatusCode)
                    {
                        var content = await response.Content.ReadAsStringAsync();
                        logg("RefreshTokenContent mottatt");
                        // The reply is read as a flat string dictionary, and only access_token is
                        // taken from it.
                        var result = JsonConvert.DeserializeObject<Dictionary<string, string>>(content);
                        // Only the access token and its expiry change. The refresh token in memory
                        // and in the registry is kept as it is.
                        SalesforceExpires = DateTime.Now.AddMinutes(13);
                        SalesforceAccessToken = result["access_token"];
                        return true;
                    }
                    else
                    {
                        logg($"Feil ved fornyelse av token. Statuskode: {response.StatusCode}");
                        try
                        {
                            string content = await response.Content.ReadAsStringAsync();
                            logg("Response:" + content);
                            // An error body that mentions an expired access or refresh token
                            // clears both tokens and starts a full browser login. Other errors
                            // only log the body.
                            if (content.Contains("expired access/refresh token"))
                            {
                                SalesforceAccessToken = "";
                                SalesforceRefreshtoken = "";
                                await SalesforceLoginDel2Async("SalesforceRefreshToken()", true);
                            }

                        }
                        catch (Exception a1)
                        {
                            logg("Exception SalesforceRefreshToken() " + a1.Message);
                        }
                        // Returns false even when the browser login above succeeded. Callers can
                        // check SalesforceLoginOk to see whether a login happened.
                        return false;
                    }

                }
            }
            catch (Exception ee)
            {
                logg("Exception SalesforceRefreshToken() " + ee.Message);
                return false;
            }
        }


        /// <summary>
        /// Reads the whole request body as text using the request's own content encoding. It
        /// returns null when the request has no body.
        /// </summary>
        public static string GetRequestPostData(HttpListenerRequest request)
        {
            if (!request.HasEntityBody)
            {
                return null;
            }
            // Disposing the reader also disposes the input stream, so the body can be read only
            // once.
            using (System.IO.Stream body = request.InputStream) // here we have data
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(body, request.ContentEncoding))
                {
                    return reader.ReadToEnd();
                }
            }
        }


        /// <summary>
        /// Looks up one user preference by section and key, starting at Level and stepping down to
        /// level 2. The first level with a match wins. For example, Level 5 checks the associate's
        /// own value, then the group's value, then levels 3 and 2 with owner 0. A Level below 2
        /// skips the loop and returns DefaultValue.
        /// </summary>
        public string getPreference(string Section, string Key, string DefaultValue, int Level)
        {
            int eierId = 0;
            // A level above 5 hits the default case and keeps owner 0, the value set before the
            // loop.
            for (int i = Level; i >= 2; i--)
            {
                switch (i)
                {
                    case 2: eierId = 0; break;
                    case 3: eierId = 0; break;
                    // Level 4 preferences belong to the user's group, so the owner id is the
                    // principal's GroupId.
                    case 4: eierId = mySoSession.Principal.GroupId; break;
                    // Level 5 preferences belong to the user, so the owner id is the principal's
                    // AssociateId.
                    case 5: eierId = mySoSession.Principal.AssociateId; break;
                    default: break;
                }

                // A new FindAgent is created and disposed for each level tried.
                using (FindAgent agent = new FindAgent())
                {
                    string ArchiveName = "Dynamic";
                    ArchiveRestrictionInfo[] rest = new ArchiveRestrictionInfo[] {
                        new ArchiveRestrictionInfo() {
                            Name = "userpreference.prefsection",
                            InterOperator = SuperOffice.Data.InterRestrictionOperator.And,
                            Operator = "=",
                            Values = new string[] { Section }
                        },
                        new ArchiveRestrictionInfo() {
                            Name = "userpreference.prefkey",
                            InterOperator = SuperOffice.Data.InterRestrictionOperator.And,
                            Operator = "=",
                            Values = new string[] { Key }
                        },
                        new ArchiveRestrictionInfo() {
                            Name = "userpreference.owner_id",
                            InterOperator = SuperOffice.Data.InterRestrictionOperator.And,
                            Operator = "=",
                            Values = new string[] { eierId.ToString() }
                        },
                        new ArchiveRestrictionInfo() {
                            Name = "userpreference.deflevel",
                            Operator = "=",
                            Values = new string[] { i.ToString() }
                        },
                    };
                    string[] returnColumns = new[] { "userpreference.prefvalue" };
                    int maxRows = Int32.MaxValue;
                    int startAt = 0;
                    // The dynamic archive is searched with all four restrictions joined by AND:
                    // section, key, owner id and definition level.
                    FindResults results = agent.FindFromRestrictionsColumns(rest, ArchiveName, returnColumns, maxRows, startAt);
                    if (results.RowCount > 0)
                    {
                        // Only the first matching row's display value is returned, even if several
                        // rows match.
                        return results.ArchiveRows[0].ColumnData["userpreference.prefvalue"].DisplayValue;
                    }
                }
            }
            // Reached only when no level from Level down to 2 had a matching preference.
            return DefaultValue;
        }

        /// <summary>
        /// Logs every preference row for the current user at levels 5 to 2. Each line shows the
        /// level, section, key and value. It always returns an empty string.
        /// </summary>
        private string getPreferences()
        {
            int eierId = 0;
            // Owner ids are chosen per level the same way as in getPreference, but section and key
            // are not filtered.
            for (int i = 5; i >= 2; i--)
            {
                switch (i)
                {
                    case 2: eierId = 0; break;
                    case 3: eierId = 0; break;
                    case 4: eierId = mySoSession.Principal.GroupId; break;
                    case 5: eierId = mySoSession.Principal.AssociateId; break;
                    default: break;
                }

                using (FindAgent agent = new FindAgent())
                {
                    string ArchiveName = "Dynamic";
                    ArchiveRestrictionInfo[] rest = new ArchiveRestrictionInfo[] {
                        new ArchiveRestrictionInfo() {
                            Name = "userpreference.owner_id",
                            InterOperator = SuperOffice.Data.InterRestrictionOperator.And,
                            Operator = "=",
                            Values = new string[] { eierId.ToString() }
                        },
                        new ArchiveRestrictionInfo() {
                            Name = "userpreference.deflevel",
                            Operator = "=",
                            Values = new string[] { i.ToString() }
                        }
                    };
                    string[] returnColumns = new[] { "userpreference.deflevel", "userpreference.prefsection", "userpreference.prefkey", "userpreference.prefvalue" };
                    int maxRows = Int32.MaxValue;
                    int startAt = 0;
                    FindResults results = agent.FindFromRestrictionsColumns(rest, ArchiveName, returnColumns, maxRows, startAt);

                    for (int j = 0; j < results.RowCount; j++)
                    {
                        logg("pref:" + results.ArchiveRows[j].ColumnData["userpreference.deflevel"].DisplayValue + " "
                            + results.ArchiveRows[j].ColumnData["userpreference.prefsection"].DisplayValue + " "
                            + results.ArchiveRows[j].ColumnData["userpreference.prefkey"].DisplayValue + " "
                            + results.ArchiveRows[j].ColumnData["userpreference.prefvalue"].DisplayValue);
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the Resource of the first claim whose ClaimType equals name. It returns null
        /// when no claim matches or when that Resource is not a string.
        /// </summary>
        private static string GetClaim(SuperOffice.SuperId.WinClient.Contracts.AuthenticationResponse response, string name)
        {
            return response.Claims.Where(c => c.ClaimType == name).Select(c => c.Resource).FirstOrDefault() as string;
        }

        /// <summary>
        /// Waking from sleep triggers a full restart. Going to sleep stops services without the
        /// restart. Other power modes are only logged.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
        {

            if (e.Mode == Microsoft.Win32.PowerModes.Resume)
            {
                logg("Power event: Resume");
                restart(false);
            }
            else if (e.Mode == Microsoft.Win32.PowerModes.StatusChange)
                logg("Power event: StatusChange");
            else if (e.Mode == Microsoft.Win32.PowerModes.Suspend)
            {
                logg("Power event: Suspend");
                avsluttTjenester(false, 3);
            }
            else
                logg("Power event: Ukjent");
        }

        /// <summary>
        /// Splits mbnNummerliste into one entry per line and builds two arrays of equal length: the
        /// number before the first dash and the name after it. For example, "12345678-Sentral"
        /// gives "12345678" and "Sentral". A line without a dash, or one that starts with a dash,
        /// keeps its whole text as the number and gets an empty name.
        /// </summary>
        public void splitMbnNummerliste()
        {
            try
            {
                // Splitting on both "\n" and "\r\n" handles Unix and Windows line endings.
                // StringSplitOptions.None keeps empty lines as empty entries.
                mbnNummerlisteNr = mbnNummerliste.Split(new string[] { "\n", "\r\n" }, System.StringSplitOptions.None);
                mbnNummerlisteNavn = new string[mbnNummerlisteNr.Length];
                for (int i = 0; i < mbnNummerlisteNr.Length; i++)
                {
                    int counter = mbnNummerlisteNr[i].IndexOf("-");
                    if (counter > 0)
                    {
                        // Only the first dash splits the line. For example, "1-2-3" gives the
                        // number "1" and the name "2-3".
                        mbnNummerlisteNavn[i] = mbnNummerlisteNr[i].Substring(counter + 1, mbnNummerlisteNr[i].Length - (counter + 1));
                        mbnNummerlisteNr[i] = mbnNummerlisteNr[i].Substring(0, counter);
                    }
                    else
                        mbnNummerlisteNavn[i] = "";
                }
            }
            catch (Exception e)
            {
                // On an exception, such as a null list, the error is logged and the method returns
                // without throwing.
                logg("Exception Message (splitMbnNummerliste): " + e.Message);
            }
        }


        /// <summary>
        /// Reads a string value and returns an empty string when the value is absent.
        /// </summary>
        private string lesRegistryStr(RegistryKey masterKey, string navn)
        {
            return lesRegistryStr(masterKey, navn, "");
        }
        /// <summary>
        /// Returns the value's text, or defaultvalue when the value name does not exist. Each read
        /// is logged with its result.
        /// </summary>
        private string lesRegistryStr(RegistryKey masterKey, string navn, string defaultvalue)
        {
            string retur = defaultvalue;
            if (masterKey.GetValue(navn) != null) retur = masterKey.GetValue(navn).ToString();
            logg("ReadRegistry2:" + navn + " " + retur);
            return retur;
        }

        /// <summary>
        /// Only the exact text "1" counts as true. A missing value or any other text, such as
        /// "true", gives false.
        /// </summary>
        private bool lesRegistryBool(RegistryKey masterKey, string navn)
        {
            bool retur = false;
            if (masterKey.GetValue(navn) != null) retur = (masterKey.GetValue(navn).ToString() == "1") ? true : false;
            logg("ReadRegistry:" + navn + " " + retur.ToString());
            return retur;
        }

        /// <summary>
        /// The same as lesRegistryBool, except that a missing value gives true. A value that is
        /// present but not "1" still gives false.
        /// </summary>
        private bool lesRegistryBoolDefaultTrue(RegistryKey masterKey, string navn)
        {
            bool retur = true;
            if (masterKey.GetValue(navn) != null) retur = (masterKey.GetValue(navn).ToString() == "1") ? true : false;
            logg("ReadRegistry:" + navn + " " + retur.ToString());
            return retur;
        }

        /// <summary>
        /// Restarts the application. It saves a restart flag and the window position, stops
        /// services, and then either starts the config updater or launches ZenneLin.exe again
        /// before killing this process. Any exception ends the method silently and leaves the
        /// current process running.
        /// </summary>
        public void restart(bool medConfigUpdate)
        {

            try
            {
                logg("Restart1");
                RegistryKey masterKey = Registry.CurrentUser.CreateSubKey(@"Software\Valtator\SmartCall for Lync");
                if (masterKey == null)
                {
                    logg("Restart2");
                }
                else
                {
                    logg("Restart3");
                    // The restart flag and the X and Y window position are written so the next
                    // instance can find them in the registry.
                    masterKey.SetValue("restart", "1");
                    masterKey.SetValue("plasseringX", plassering.X.ToString());
                    masterKey.SetValue("plasseringY", plassering.Y.ToString());
                    masterKey.Close();
                }

                _timerAvsluttKill.Tick += new EventHandler(timerAvsluttKill_Tick);
                // The interval is 15 × 20 × 1000 = 300,000 ms, so the timer kills the process
                // after five minutes if it is still running by then.
                _timerAvsluttKill.Interval = 15 * 20 * 1000;
                _timerAvsluttKill.Start();

                // Services are stopped before a new instance is started.
                avsluttTjenester(true, 4);

                // oppdateringStartet becomes true only after the updater starts. The updater is then expected
                // to take over the relaunch, so ZenneLin.exe is not started directly.
                bool oppdateringStartet = false;
                if (medConfigUpdate)
                {
                    string medConfigUpdateConfigFileName = System.Windows.Forms.Application.StartupPath + @"\ZenneLin.exe.config";
                    string medConfigUpdateAppFileName = System.Windows.Forms.Application.StartupPath + @"\AppConfigUpdate.exe";
                    string medConfigUpdateAppFileName2 = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "ZenneLin.exe");

                    // If the config file or the updater is missing, the user is shown a message
                    // and the code falls through to a plain relaunch.
                    if (!File.Exists(medConfigUpdateConfigFileName))
                    {
                        MessageBox.Show("Fant ikke konfigfil for oppdatering av SuperOffice informasjon!");
                    }
                    else
                        if (!File.Exists(medConfigUpdateAppFileName))
                    {
                        MessageBox.Show("Fant ikke programfil for oppdatering av SuperOffice informasjon!");
                    }
                    else
                    {
                        ProcessStartInfo processStartInfo = new ProcessStartInfo();
                        processStartInfo.UseShellExecute = true;
                        processStartInfo.WorkingDirectory = System.Windows.Forms.Application.StartupPath;
                        processStartInfo.FileName = medConfigUpdateAppFileName;



                        // The updater gets arguments only when crmVersjon is "3". With the web
                        // client it receives the config path, CrmSoUrl2 and the exe path.
                        // Otherwise "winapp:" takes the place of the URL and three empty arguments
                        // are added. Any other crmVersjon starts the updater with no arguments.
                        if (crmVersjon == "3" && CrmSoWebklient == true)
                            processStartInfo.Arguments = "1 \"" + medConfigUpdateConfigFileName + "\" \"" + CrmSoUrl2 + "\" \"" + medConfigUpdateAppFileName2 + "\"";
                        else if (crmVersjon == "3" && CrmSoWebklient == false)
                        {
                            string wa1 = "";
                            string wa2 = "";
                            processStartInfo.Arguments = "1 \"" + medConfigUpdateConfigFileName + "\" \"winapp:\" \"" + medConfigUpdateAppFileName2 + "\"" + " \"" + wa1 + "\"" + " \"" + wa2 + "\"" + " \"" + "" + "\"";
                        }

                        try
                        {
                            Process.Start(processStartInfo);
                            oppdateringStartet = true;
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show("Kunne ikke utføre oppdatering");
                        }
                    }

                    // Relaunches the main program directly when the updater was not started.
                    if (oppdateringStartet == false)
                        Process.Start(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "ZenneLin.exe"));

                }
                else
                {
                    Process.Start(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "ZenneLin.exe"));
                }
                // Killing the current process ends it right away, so no normal shutdown code runs
                // after the new instance has been launched.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            catch
            {

            }
        }

        /// <summary>
        /// The five-minute restart timer ends here, killing the process.
        /// </summary>
        private void timerAvsluttKill_Tick(object sender, EventArgs e)
        {
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// A normal application exit stops services through avsluttTjenester.
        /// </summary>
        void OnApplicationExit(Object sender, EventArgs e)
        {
            logg("OnApplicationExit()");
            avsluttTjenester(true, 5);
        }

        /// <summary>
        /// On Windows logoff or shutdown, services are stopped unless avsluttes is already set.
        /// </summary>
        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            if (!avsluttes)
                avsluttTjenester(true, 6);
        }

    }
}
