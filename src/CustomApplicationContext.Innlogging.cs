/*
 * Signs the user into HubSpot and Zendesk through OAuth2 and loads who they are in each service.
 * For each service, the login opens the browser at the authorize page with a fresh random state,
 * then polls a relay server with that state until an authorization code arrives. It swaps the code
 * for tokens and saves them in the current user's registry key. HSloginAsync and
 * HubspotAccessToken call each other: an expired HubSpot token triggers a refresh, and a rejected
 * refresh token clears the stored tokens and starts a new interactive login. After the Zendesk
 * login, the agent is found by mobile number and their default group name is stored as the team.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Web;
using System.Windows.Forms;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        #region Hubspot

        /// <summary>
        /// Login to Hubspot using OAuth2
        /// </summary>
        /// <param name="nyLogin"></param>
        public async Task<bool> HSloginAsync(string trace, Boolean nyLogin)
        {
            // Always returns true, so callers must read HSloginOk to learn the outcome; nyLogin is
            // not read here.
            logg("HSLogin start(" + trace + ")");

            // The interactive flow runs only when no login is in progress and both tokens are
            // empty in memory. HSloginJobber is the in-progress flag that stops a second
            // concurrent call from opening another browser window.
            if (HSloginJobber == false && HSloginOk == false && HSaccessToken=="" && HSrefreshToken=="")
            {
                // This flag is cleared again in the finally at the end of this block, so an
                // exception thrown before then does not block later logins through this branch.
                HSloginJobber = true;

                //Redirect to Hubspot login page
                Microsoft.Win32.RegistryKey masterKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                try
                {
                if (masterKey == null)
                {
                    logg("HSLogin Error registry oppsett");
                    HSloginOk = false;
                }
                else
                {
                    // Tokens saved by an earlier run are loaded first, so the browser is opened
                    // only when either value is missing or blank in the registry.
                    if (masterKey.GetValue("HSrefreshToken") != null)
                        HSrefreshToken = masterKey.GetValue("HSrefreshToken").ToString();
                    if (masterKey.GetValue("HSaccessToken") != null)
                        HSaccessToken = masterKey.GetValue("HSaccessToken").ToString();

                    // Both tokens are required; a stored access token without a refresh token
                    // still forces a full browser login.
                    if (string.IsNullOrWhiteSpace(HSrefreshToken) || string.IsNullOrWhiteSpace(HSaccessToken) )
                    {
                        // The random state is sent both to the authorize page and to the relay
                        // poll, and it is how the relay hands this particular sign-in its code.
                        string HSstate = Guid.NewGuid().ToString();
                        string HSscopes = "crm.schemas.companies.write crm.schemas.contacts.write crm.objects.owners.read crm.objects.contacts.write crm.objects.companies.write crm.lists.write crm.objects.companies.read crm.lists.read crm.schemas.contacts.read crm.objects.contacts.read crm.schemas.companies.read";

                        // Every query value is URL-encoded, including the space-separated scope
                        // list, which becomes one encoded parameter.
                        var authUrl =
                            $"https://app.hubspot.com/oauth/authorize?client_id={HttpUtility.UrlEncode(HSclientId)}&scope={HttpUtility.UrlEncode(HSscopes)}&redirect_uri={HttpUtility.UrlEncode(HSredirectUri)}&state={HttpUtility.UrlEncode(HSstate)}";
                        logg(authUrl);
                        // Opens the URL in the user's default browser; the code then reaches this
                        // process only through the relay polling below.
                        System.Diagnostics.Process.Start(authUrl);
                        // Vent litt og prøv igjen
                        int teller = 0;
                        string authorizationCode = "";
                        bool ok = false;

                        HttpClient HubspotClient = new HttpClient();
                        // Polls at most 100 times with 2 seconds between tries, so the user has
                        // roughly 200 seconds to finish signing in before ok stays false.
                        while (teller < 100 && ok == false)
                        {
                            // The wait yields the calling (UI) thread between polls.
                            await Task.Delay(2000);
                            // A reply of "Unknown" means the code has not arrived yet; any other body
                            // of a successful reply is taken as the code.
                            HttpResponseMessage response = await HubspotClient.GetAsync("https://relay.vendor.example/SmartCallRest/Hubspot/Code?state=" + HSstate);
                            logg(response.ToString() + Environment.NewLine);
                            var txtContent = await response.Content.ReadAsStringAsync();
                            logg(txtContent + Environment.NewLine);
                            // The relay answers a JSON string, so its quotes are dropped, as in the
                            // Zendesk poll further down.
                            authorizationCode = txtContent.Trim('"');
                            logg("authorizationCode:<" + authorizationCode + ">" + Environment.NewLine);
                            ok = response.IsSuccessStatusCode && authorizationCode != "" && authorizationCode != "Unknown";
                            teller++;
                        }
                        HubspotClient.Dispose();
                        // When polling times out, no token request is made, and the empty-token
                        // check further down reports the failure.
                        if (ok)
                        {
                            var formData = new Dictionary<string, string>
                            {
                                { "grant_type", "authorization_code" },
                                { "client_id", HSclientId },
                                { "client_secret", HSclientSecret },
                                { "redirect_uri", HSredirectUri },
                                { "code", authorizationCode }
                            };

                            using (HttpClient httpClient = new HttpClient())
                            {
                                var apiUrl = "https://api.hubapi.com/oauth/v1/token";
                                var formContent = new FormUrlEncodedContent(formData);

                                var response = await httpClient.PostAsync(apiUrl, formContent);

                                if (response.IsSuccessStatusCode)
                                {
                                    var responseContent = await response.Content.ReadAsStringAsync();
                                    logg("HS token response received");
                                    // The token reply supplies the refresh token, the access token
                                    // and the lifetime in seconds.
                                    var tokenResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<HubspotTokenResponse>(responseContent);
                                    HSrefreshToken = tokenResponse.refresh_token;
                                    HSaccessToken = tokenResponse.access_token;
                                    // The expiry is computed from the local clock. For example, an
                                    // expires_in of 1800 received at 10:00:00 gives 10:30:00.
                                    HSexpires = DateTime.Now.AddSeconds(tokenResponse.expires_in);
                                    HSloginOk = true;
                                    // Only the two tokens are saved to the registry, not the
                                    // expiry time.
                                    masterKey.SetValue("HSrefreshToken", HSrefreshToken);
                                    masterKey.SetValue("HSaccessToken", HSaccessToken);
                                }
                                else
                                {
                                    logg("HS Login Error: " + response.ReasonPhrase);
                                    HSloginOk = false;
                                    try
                                    {
                                        var responseContent = await response.Content.ReadAsStringAsync();
                                        logg("ErrorInfo : " + responseContent);
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                    // Success is decided by whether both tokens are now present, whatever path led
                    // here, so a stored pair also counts as a successful login.
                    if (string.IsNullOrWhiteSpace(HSrefreshToken) || string.IsNullOrWhiteSpace(HSaccessToken))
                    {
                        MessageBox.Show("Har ikke klart å logge inn i Hubspot så integrasjon vil ikke fungere");
                        HSloginOk = false;
                    }
                    else
                    {
                        HSloginOk = true;
                    }
                }
                }
                finally
                {
                // Closes the registry key on every path of this branch, an exception included;
                // HSloginJobber is cleared right after so a later call can log in again.
                masterKey.Close();
                HSloginJobber = false;
                }
            } else if (HSaccessToken != "" && HSrefreshToken != "")
                HSloginOk = true;
            // The details below are loaded both after a new login and when tokens were already
            // held in memory.
            if (HSloginOk)
            {
                // A refresh happens from 30 seconds before the token expires. With HSexpires at
                // 10:30:00, the first call that refreshes is one at 10:29:30 or later.
                if (HSexpires < DateTime.Now.AddSeconds(30))
                    await HubspotAccessToken();

                using (HttpClient httpClient = new HttpClient())
                {
                    // The bearer header is added once and reused for all three chained requests
                    // below, so those requests all use the token read at this point.
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + HSaccessToken);
                    var apiUrl = "https://api.hubapi.com/account-info/v3/details";
                    var response = await httpClient.GetAsync(apiUrl);

                    if (response.IsSuccessStatusCode)
                    {
                        var responseContent = await response.Content.ReadAsStringAsync();
                        logg(responseContent);
                        // The account-details call yields the portal id. Each later lookup runs
                        // only if the one before it succeeded, and a failure stops the chain and
                        // only logs.
                        var details = Newtonsoft.Json.JsonConvert.DeserializeObject<HSaccountDetails>(responseContent);
                        logg("PortalId: " + details.portalId);
                        HSportalId = details.portalId;
                        // The token-details endpoint takes the access token itself in the path and
                        // returns the user id linked to it.
                        apiUrl = "https://api.hubapi.com/oauth/v1/access-tokens/" + HSaccessToken;
                        response = await httpClient.GetAsync(apiUrl);
                        if (response.IsSuccessStatusCode)
                        {
                            responseContent = await response.Content.ReadAsStringAsync();
                            logg("HS token details received");
                            var tokendetails = Newtonsoft.Json.JsonConvert.DeserializeObject<HSaccessTokenClass>(responseContent);
                            HSuserId = tokendetails.user_id.ToString();
                            logg("HSuserId:" + HSuserId);
                            //Finn navn på brukeren
                            apiUrl = "https://api.hubapi.com/crm/v3/owners/" + HSuserId + "?idProperty=userId";
                            // Looks the owner up by user id rather than owner id, because
                            // idProperty=userId is set. The reply gives the owner id, stored in
                            // HSuserUserId, and the display name.
                            response = await httpClient.GetAsync(apiUrl);
                            if (response.IsSuccessStatusCode)
                            {
                                responseContent = await response.Content.ReadAsStringAsync();
                                logg(responseContent);
                                var userdetails = Newtonsoft.Json.JsonConvert.DeserializeObject<HSuserInfo>(responseContent);
                                HSuserUserId = userdetails.id;
                                // The name is built as first name, a space, then last name. An
                                // empty part still leaves the space in place.
                                HSuserName = userdetails.firstName + " " + userdetails.lastName;
                                logg("HSuserUserId:" + HSuserUserId);
                            } else
                            {
                                logg("Error user details: " + response.ReasonPhrase);
                                try
                                {
                                    var responseContentErr = await response.Content.ReadAsStringAsync();
                                    logg("ErrorInfo : " + responseContentErr);
                                }
                                catch (Exception) { }
                            }
                        }
                        else
                        {
                            logg("Error token details: " + response.ReasonPhrase);
                            try
                            {
                                var responseContentErr = await response.Content.ReadAsStringAsync();
                                logg("ErrorInfo : " + responseContentErr);
                            }
                            catch (Exception) { }
                        }
                    }
                    else
                    {
                        logg("Error access details: " + response.ReasonPhrase);
                        try
                        {
                            var responseContent = await response.Content.ReadAsStringAsync();
                            logg("ErrorInfo : " + responseContent);
                        }
                        catch (Exception) { }
                    }
                }
            }
            // Returns true even when a lookup above failed; failures show up only in the log.
            return true;
        }

        /// <summary>
        /// Exchanges the stored refresh token for a new token pair, saves it, and returns true on
        /// success. On failure it returns false. When the reply contains BAD_REFRESH_TOKEN, it
        /// first clears the saved tokens and starts a new interactive login, which calls this
        /// method again if the new token turns out to be expired.
        /// </summary>
        public async Task<bool> HubspotAccessToken()
        {
            logg("HubspotAccessToken()");
            // The refresh request carries the same client id, secret and redirect URI as the first
            // code exchange.
            var formData = new Dictionary<string, string>
            {
                { "grant_type", "refresh_token" },
                { "client_id", HSclientId },
                { "client_secret", HSclientSecret },
                { "redirect_uri", HSredirectUri },
                { "refresh_token", HSrefreshToken }
            };

            using (HttpClient httpClient = new HttpClient())
            {
                var apiUrl = "https://api.hubapi.com/oauth/v1/token";
                var formContent = new FormUrlEncodedContent(formData);

                var response = await httpClient.PostAsync(apiUrl, formContent);

                if (response.IsSuccessStatusCode)
                {
                    var responseContent = await response.Content.ReadAsStringAsync();
                    logg("HS token response received");
                    var tokenResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<HubspotTokenResponse>(responseContent);
                    HSaccessToken = tokenResponse.access_token;
                    // The refresh token is replaced with the one in the reply, so the value saved
                    // below is always the latest one received.
                    HSrefreshToken = tokenResponse.refresh_token;
                    HSexpires = DateTime.Now.AddSeconds(tokenResponse.expires_in);
                    // The new pair is written straight to the registry, so the next start of the
                    // program loads the refreshed tokens.
                    Microsoft.Win32.RegistryKey masterKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                    masterKey.SetValue("HSrefreshToken", HSrefreshToken);
                    masterKey.SetValue("HSaccessToken", HSaccessToken);
                    masterKey.Close();
                    return true;
                }
                else
                {
                    logg("HS refresh Error: " + response.ReasonPhrase);
                    try
                    {
                        var responseContent = await response.Content.ReadAsStringAsync();
                        logg("ErrorInfo : " + responseContent);
                        // Only this error text triggers a new login; other failed refreshes just
                        // log and return false.
                        if (responseContent.Contains("BAD_REFRESH_TOKEN"))
                        {
                            // Blanking the tokens in memory and in the registry makes HSloginAsync
                            // find no stored pair and go to the browser.
                            HSrefreshToken = "";
                            HSaccessToken = "";
                            Microsoft.Win32.RegistryKey masterKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                            masterKey.SetValue("HSrefreshToken", HSrefreshToken);
                            masterKey.SetValue("HSaccessToken", HSaccessToken);
                            masterKey.Close();
                            // Resetting both flags meets the guard in HSloginAsync, which needs a
                            // false in-progress flag, a false login state and two empty tokens.
                            HSloginJobber = false;
                            HSloginOk = false;
                            // Awaits the whole interactive login, so this call can take up to the
                            // full polling time before it returns.
                            await HSloginAsync("HubspotAccessToken()", true);
                        }
                    }
                    catch (Exception) { }
                    // Returns false even when the new login succeeded, because this call itself
                    // failed to refresh.
                    return false;
                }
            }
        }

        #endregion

        #region ZendeskService

        /// <summary>
        /// Login to ZendeskService using OAuth2
        /// </summary>
        /// <param name="nyLogin"></param>
        public async Task<bool> ZendeskServiceLoginAsync(string trace, Boolean nyLogin)
        {
            // Always returns true; callers read ZendeskServiceLoginOk. nyLogin is not read here.
            logg("ZendeskServiceLogin start(" + trace + ")");

            // Nothing is attempted without a configured ZendeskServiceUri. Unlike HubSpot, only
            // the access token is required, since no refresh token is kept.
            if (ZendeskServiceUri != "" && ZendeskServiceLoginJobber == false && ZendeskServiceLoginOk == false && ZendeskServiceAccessToken=="")
            {
                ZendeskServiceLoginJobber = true;

                //Redirect to ZendeskService login page
                Microsoft.Win32.RegistryKey masterKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                try
                {
                if (masterKey == null)
                {
                    logg("ZendeskServiceLogin Error registry oppsett");
                    ZendeskServiceLoginOk = false;
                }
                else
                {
                    // A saved access token from an earlier run skips the browser completely.
                    if (masterKey.GetValue("ZendeskServiceAccessToken") != null)
                        ZendeskServiceAccessToken = masterKey.GetValue("ZendeskServiceAccessToken").ToString();

                    if (string.IsNullOrWhiteSpace(ZendeskServiceAccessToken)  )
                    {
                        // A fresh state value per attempt ties the relay poll to this sign-in.
                        string ZendeskServiceState = Guid.NewGuid().ToString();

                        var authUrl =
                            $"https://{ZendeskServiceUri}/oauth/authorizations/new?response_type=code&redirect_uri={HttpUtility.UrlEncode(ZendeskServiceRedirectUri)}&client_id={HttpUtility.UrlEncode(ZendeskServiceClientId)}&scope={HttpUtility.UrlEncode(ZendeskServiceScopes)}&state={HttpUtility.UrlEncode(ZendeskServiceState)}";
                        logg(authUrl);
                        System.Diagnostics.Process.Start(authUrl);
                        // Vent litt og prøv igjen
                        int teller = 0;
                        string authorizationCode = "";
                        bool ok = false;

                        // The polling client is kept in the ZendeskServiceClient field and is
                        // built with a JSON Accept header and an Origin header for the relay
                        // requests.
                        ZendeskServiceClient = new HttpClient();
                        ZendeskServiceClient.DefaultRequestHeaders.Accept.Clear();
                        ZendeskServiceClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                        ZendeskServiceClient.DefaultRequestHeaders.Add("Origin", "https://www.vendor.example");

                        // Same limits as the HubSpot poll: 100 tries, 2 seconds apart, about 200
                        // seconds in all, without holding the calling (UI) thread.
                        while (teller < 100 && ok == false)
                        {
                            await Task.Delay(2000);
                            HttpResponseMessage response = await ZendeskServiceClient.GetAsync("https://relay.vendor.example/SmartCallRest/Hubspot/Code?state=" + ZendeskServiceState);
                            logg(response.ToString() + Environment.NewLine);
                            var txtContent = await response.Content.ReadAsStringAsync();
                            logg(txtContent + Environment.NewLine);
                            // The relay body is a JSON string, whose quotes are dropped. For example,
                            // a body of "abc" with its surrounding quotes becomes abc.
                            authorizationCode = txtContent.Trim('"');
                            logg("authorizationCode:<" + authorizationCode + ">" + Environment.NewLine);
                            // Any stripped body of a successful reply other than Unknown ends the
                            // loop and is used as the code.
                            ok = response.IsSuccessStatusCode && authorizationCode != "" && authorizationCode != "Unknown";
                            teller++;
                        }
                        if (ok)
                        {
                            // Unlike the HubSpot exchange, the scope is sent again with the code.
                            var formData = new Dictionary<string, string>
                            {
                                { "grant_type", "authorization_code" },
                                { "code", authorizationCode },
                                { "client_id", ZendeskServiceClientId },
                                { "client_secret", ZendeskServiceClientSecret },
                                { "redirect_uri", ZendeskServiceRedirectUri },
                                { "scope", ZendeskServiceScopes }
                            };

                            using (HttpClient httpClient = new HttpClient())
                            {
                                var apiUrl = $"https://{ZendeskServiceUri}/oauth/tokens"; 

                                var formContent = new FormUrlEncodedContent(formData);

                                var response = await httpClient.PostAsync(apiUrl, formContent);

                                if (response.IsSuccessStatusCode)
                                {
                                    var responseContent = await response.Content.ReadAsStringAsync();
                                    logg("ZendeskService token response received");
                                    // The reply is parsed with the HubSpot token type, and only
                                    // access_token is read from it.
                                    var tokenResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<HubspotTokenResponse>(responseContent);
                                    ZendeskServiceAccessToken = tokenResponse.access_token;
                                    ZendeskServiceLoginOk = true;
                                    // Only the access token is saved, because this flow has no
                                    // refresh or expiry handling.
                                    masterKey.SetValue("ZendeskServiceAccessToken", ZendeskServiceAccessToken);
                                }
                                else
                                {
                                    logg("ZendeskService Login Error: " + response.ReasonPhrase);
                                    ZendeskServiceLoginOk = false;
                                    try
                                    {
                                        var responseContent = await response.Content.ReadAsStringAsync();
                                        logg("ErrorInfo : " + responseContent);
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                    // Success depends only on whether an access token now exists.
                    if (string.IsNullOrWhiteSpace(ZendeskServiceAccessToken))
                    {
                        MessageBox.Show("Har ikke klart å logge inn i ZendeskService så integrasjon vil ikke fungere");
                        ZendeskServiceLoginOk = false;
                    }
                    else
                    {
                        ZendeskServiceLoginOk = true;
                    }
                }
                }
                finally
                {
                // HubSpot and Zendesk share this registry key path, so both services' tokens sit
                // under the same key. Closed, and the flag cleared, also after an exception.
                masterKey.Close();
                ZendeskServiceLoginJobber = false;
                }
            } else if (ZendeskServiceAccessToken != "")
                ZendeskServiceLoginOk = true;
            // The agent lookup runs only when the ZendeskValbelor flag is set. It uses the token
            // whether it came from memory, the registry or the new login.
            if (ZendeskServiceLoginOk && ZendeskValbelor)
            {
                // antall counts the results visited, and funnet marks that the first non end-user
                // match has been handled.
                int antall = 0;
                bool funnet = false;
                using (HttpClient httpClient = new HttpClient())
                {
                    // Searches users by phone using the pstnMobil8 value after a leading wildcard,
                    // so the value can match the end of a longer stored number.
                    var apiUrl = "https://" + ZendeskServiceUri + "/api/v2/search?query=type:user phone:*" + pstnMobil8; 
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + ZendeskServiceAccessToken);
                    httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    logg("Zendesk søk bruker:" + apiUrl);
                    var response = await httpClient.GetAsync(apiUrl);

                    if (response.IsSuccessStatusCode)
                    {
                        var responseContent = await response.Content.ReadAsStringAsync();
                        logg(responseContent);
                        // The reply is parsed twice: a typed parse for count, name, organization
                        // and role, and an untyped one to read default_group_id.
                        var details = Newtonsoft.Json.JsonConvert.DeserializeObject<ZendeskServiceUserRootobject>(responseContent);
                        dynamic detailsResponse = Newtonsoft.Json.JsonConvert.DeserializeObject(responseContent);
                        logg("Antall brukere funnet: " + details.count);
                        // When count is zero, funnet stays false and the not-found message below
                        // is shown.
                        if (details.count > 0)
                        {
                            foreach (var result in details.results)
                            {
                                antall++;
                                logg("Navn: " + result.name);
                                logg("Organization_id: " + result.organization_id);
                                logg("Role: " + result.role);
                                // End users are skipped, so only staff roles count as the agent.
                                if (result.role != "end-user")
                                {
                                    // Only the first staff match sets the team; later matches just
                                    // log a warning about several hits.
                                    if (funnet)
                                    {
                                        logg("NB: Flere treff på bruker, sjekk at det er korrekt bruker vi har koblet til");
                                    }
                                    else
                                    {
                                        funnet = true;
                                        // antall has already been increased, so antall - 1 is the
                                        // zero-based index of the current result in the untyped
                                        // parse. For example, the third result gives antall 3 and
                                        // reads results[2].
                                        try
                                        {
                                            //https://{subdomain}.zendesk.com/api/v2/groups.json
                                            long default_group_id = detailsResponse.results[antall - 1].default_group_id;
                                            logg("default_group_id: " + default_group_id);
                                            apiUrl = $"https://{ZendeskServiceUri}/api/v2/groups/{default_group_id}.json";
                                            logg(apiUrl);
                                            // Fetches the group by the user's default group id and
                                            // takes the group name as the team.
                                            response = await httpClient.GetAsync(apiUrl);

                                            if (response.IsSuccessStatusCode)
                                            {
                                                responseContent = await response.Content.ReadAsStringAsync();
                                                logg(responseContent);
                                                dynamic groupObject = Newtonsoft.Json.JsonConvert.DeserializeObject(responseContent);
                                                string groupName = groupObject.group.name;
                                                logg("Gruppe: " + groupName);
                                                // ZendeskValbelorTeam is written only on a successful
                                                // group fetch; on failure it keeps whatever value it
                                                // had before.
                                                ZendeskValbelorTeam = groupName;
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    var responseContentErr = await response.Content.ReadAsStringAsync();
                                                    logg("ErrorInfo : " + response.ReasonPhrase + "  " + responseContentErr);
                                                }
                                                catch (Exception) { }
                                            }
                                        }
                                        catch (Exception ee)
                                        {
                                            logg("Exception: " + ee);
                                        }
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        logg("Error: " + response.ReasonPhrase);
                        try
                        {
                            var responseContent = await response.Content.ReadAsStringAsync();
                            logg("ErrorInfo : " + responseContent);
                        }
                        catch (Exception) { }
                    }
                }
                // The two messages are exclusive. No staff match gives the user-not-found message;
                // a match with an empty team gives the missing-group message.
                if (!funnet)
                    MessageBox.Show("Bruker ble ikke funnet i Zendesk, sjekk oppsett av mobilnummer og at det finnes en bruker i Zendesk med dette nummer.");
                else if (ZendeskValbelorTeam == "")
                    MessageBox.Show("Gruppe for brukeren ble ikke funnet og vil ikke rapporteres korrekt i tickjets som opprettes");
            }
            // Returns true whatever happened; the outcome is in the login flag, ZendeskValbelorTeam
            // and the log.
            return true;
        }
        #endregion
    }
}
