/*
 * Signs the app in to its CRM backends and keeps the resulting clients, tokens and status flags in
 * shared fields. nyXrmLogin handles Dynamics (crmVersjon "4") through xrmLoginAsync. On premises
 * that uses network credentials; online it gets a client-credentials token, then looks up the
 * current system user and, for Legal365, reads hour settings once. nyCrmLoginAsync handles
 * SuperOffice: SOlogin opens an on-premises SoSession for "3", and SOonlineloginAsync runs a
 * browser sign-in through a local loopback listener for "2", keeping the refresh token, customer
 * and web API URL in the current user's registry. SOonlineSjekkAccesToken later renews that token
 * and depends on the client that SOonlineloginAsync created.
 */
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Results;
using Microsoft.Identity.Client;
using Microsoft.Identity.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SuperOffice;
using SuperOffice.WebApi;
using SuperOffice.WebApi.Data;
using System;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Security.Policy;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using static ZenneLin.CustomApplicationContext;


namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        /// <summary>
        /// Returns XrmLoginOk; an empty DynamicsTenant selects the on-premises path, otherwise the
        /// online one. Passing trace "Oppslag" marks an internal retry: failed requests inside such
        /// a call are not retried again, which stops the recursion after one extra login.
        /// </summary>
        public async Task<bool> xrmLoginAsync(String trace)
        {  // XRM-login
            logg("xrmLogin start");

            try
            {
                // On prem
                if (DynamicsTenant == "")
                {
                    // On premises, DynamicsAppId carries the Windows domain for the network
                    // credential.
                    string DynamicsDomene = DynamicsAppId;

                    logg("XrmLogin onprem");

                    // The client is kept in dynamicsClient for later requests, with no timeout,
                    // OData 4.0 headers and JSON accepted.
                    dynamicsClient = new HttpClient(new HttpClientHandler
                    {
                        Credentials = new NetworkCredential(DynamicsBrukernavn, DynamicsPassord, DynamicsDomene)
                    });
                    dynamicsClient.BaseAddress = new Uri(DynamicsOrganizationUri);
                    dynamicsClient.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
                    dynamicsClient.DefaultRequestHeaders.Add("OData-MaxVersion", "4.0");
                    dynamicsClient.DefaultRequestHeaders.Add("OData-Version", "4.0");
                    dynamicsClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                    // Hent authenticated User
                    string requestUri = "api/data/v9.2/systemusers?$select=systemuserid,yomifullname";

                    // Lists system users as a credential check; any success status counts as a
                    // valid login, and the body is only logged.
                    var response = dynamicsClient.GetAsync(requestUri).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        // You now have a valid HttpClient for your operational use.
                        string responseContent = response.Content.ReadAsStringAsync().Result; // Capture the response content for logging
                        logg("Dynamics API Response: " + responseContent);
                        XrmLoginOk = true;

                        return true;
                    }
                    else
                    {
                        // A rejected status shows a dialog, logs the status and body, and returns
                        // false. The body read is wrapped so that a failure there cannot hide the
                        // result.
                        MessageBox.Show("Dynamics pålogging ikke korrekt, sjekk innstillinger. ");
                        logg("Dynamics login feil(1a.1): " + response.StatusCode);
                        try
                        {
                            string responseContent = await response.Content.ReadAsStringAsync(); // Capture the response content for logging
                            logg("ErrorInfo : " + responseContent);
                        }
                        catch (Exception)
                        { }
                        XrmLoginOk = false;
                        return false;
                    }
                }
                // Online
                else
                {
                    // Authority template; the tenant fills {0} below.
                    string Instance = "https://login.microsoftonline.com/{0}";

                    // Set before the token request; if acquisition throws, the outer catch sets it
                    // back to false.
                    XrmLoginOk = true;

                    // Online, DynamicsBrukernavn is the application id and DynamicsPassord its
                    // secret, so the token is app-only rather than for a person.
                    IConfidentialClientApplication app = ConfidentialClientApplicationBuilder.Create(DynamicsBrukernavn).WithClientSecret(DynamicsPassord)
                            .WithAuthority(new Uri(string.Format(CultureInfo.InvariantCulture, Instance, DynamicsTenant)), true)
                            .Build();

                    // The cache belongs to this app object, which is rebuilt on every call, so it
                    // does not carry tokens between logins.
                    app.AddInMemoryTokenCache();

                    // The .default scope asks for the app's configured permissions on the
                    // organization. The plain concatenation expects DynamicsOrganizationUri to end
                    // in "/", as do the api/data base addresses below.
                    string[] scopes = new string[] { DynamicsOrganizationUri + ".default" };

                    AuthenticationResult result = await app.AcquireTokenForClient(scopes)
                            .ExecuteAsync();

                    // Token and time are stored for later Web API calls; the retry logins below
                    // replace them.
                    xrmAccessToken = result.AccessToken;
                    xrmAccessTokenTime = System.DateTime.Now;

                    logg("xrmLogin accessToken Ok");

                    // Sjekk Bruker
                    if (xrmUserId == "")
                    {
                        // Runs only while xrmUserId is empty; once a user has been found, later
                        // logins skip the lookup.
                        var client = new HttpClient();
                        client.BaseAddress = new Uri(DynamicsOrganizationUri + "api/data/v9.2/");
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", xrmAccessToken);
                        client.DefaultRequestHeaders.Add("OData-MaxVersion", "4.0");
                        client.DefaultRequestHeaders.Add("OData-Version", "4.0");
                        client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                        client.Timeout = new TimeSpan(0, 2, 0);

                        // Single quotes are doubled to escape the OData string literal, so o'neil
                        // becomes o''neil; null becomes empty.
                        string brukerMail = (DynamicsUserMail ?? "").Replace("'", "''");
                        // Matches users whose internal e-mail or Windows Live id contains the
                        // configured address.
                        string sokstring = "systemusers?$select=systemuserid,yomifullname&$filter=contains(internalemailaddress, '" + brukerMail + "') or contains(windowsliveid, '" + brukerMail + "') ";

                        HttpResponseMessage response = client.GetAsync(sokstring).Result;

                        if (response != null)
                        {
                            if (!response.IsSuccessStatusCode)
                            {
                                // Inside a retry call a failed lookup is not retried again; it
                                // falls through to the error logging below.
                                if (trace == "Oppslag")
                                {
                                }
                                else
                                {
                                    // Prøv å logge inn på nytt og gjennta
                                    logg("xrmResponse(1):" + response.ReasonPhrase);
                                    try
                                    {
                                        string responseContent = await response.Content.ReadAsStringAsync(); // Capture the response content for logging
                                        logg("ErrorInfo : " + responseContent);
                                    }
                                    catch (Exception)
                                    { }
                                    // Logs in again to get a fresh token, swaps the bearer header
                                    // and repeats the lookup once.
                                    await xrmLoginAsync("Oppslag");
                                    // update header med denne
                                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", xrmAccessToken);
                                    response = client.GetAsync(sokstring).Result;
                                }

                            }
                            // After the optional retry the response is checked again: null, still
                            // failing (logged) or success (parsed).
                            if (response == null)
                            {
                                logg("xrmResponse(2): null");
                            }
                            else if (!response.IsSuccessStatusCode)
                            {
                                logg("xrmResponse(3):" + response.ReasonPhrase);
                                try
                                {
                                    string responseContent = await response.Content.ReadAsStringAsync(); // Capture the response content for logging
                                    logg("ErrorInfo : " + responseContent);
                                }
                                catch (Exception)
                                { }

                            }
                            else
                            {
                                string jsonString = await response.Content.ReadAsStringAsync();
                                logg("Contacts: " + jsonString);

                                // Each matching user overwrites xrmUserId and mbnPersonNavn, so
                                // with several matches the last one wins. With none, xrmUserId
                                // stays empty and the next login searches again.
                                xrmRootobjectUsers users = JsonConvert.DeserializeObject<xrmRootobjectUsers>(jsonString);

                                foreach (xrmUser user in users.value)
                                {
                                    logg("User navn:" + user.yomifullname);
                                    logg("ownerId:" + user.ownerid);
                                    logg("systemUserId:" + user.systemuserid);
                                    xrmUserId = user.systemuserid;
                                    mbnPersonNavn = user.yomifullname;
                                }
                            }
                            // The login counts as ok whenever a response came back, even if the
                            // user lookup itself failed.
                            XrmLoginOk = true;
                        }
                        else XrmLoginOk = false;
                    }

                    // Legal365 settings are read only while avant_hourtype is still empty and the
                    // login so far is ok.
                    if (Legal365 && avant_hourtype == "" && XrmLoginOk)
                    {
                        try
                        {
                            string sokstring;
                            // Asks for the multi-line text of the generic setting record of one
                            // fixed settings type.
                            sokstring = "avantit_genericsettings?$select=avantit_multilinetext&$filter=avantit_settingstype eq 765030097";
                            logg(sokstring);
                            var client = new HttpClient();
                            client.BaseAddress = new Uri(DynamicsOrganizationUri + "api/data/v9.2/");
                            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", xrmAccessToken);
                            client.DefaultRequestHeaders.Add("OData-MaxVersion", "4.0");
                            client.DefaultRequestHeaders.Add("OData-Version", "4.0");
                            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                            client.Timeout = new TimeSpan(0, 2, 0);

                            HttpResponseMessage response = client.GetAsync(sokstring).Result;

                            if (response != null)
                            {
                                if (!response.IsSuccessStatusCode)
                                {
                                    if (trace == "Oppslag")
                                    {
                                    }
                                    else
                                    {
                                        // Prøv å logge inn på nytt og gjennta
                                        logg("xrmResponse(4):" + response.ReasonPhrase);
                                        try
                                        {
                                            string responseContent = await response.Content.ReadAsStringAsync(); // Capture the response content for logging
                                            logg("ErrorInfo : " + responseContent);
                                        }
                                        catch (Exception)
                                        { }
                                        // Same one-shot retry as in the user lookup: new login,
                                        // new header, one repeat.
                                        await xrmLoginAsync("Oppslag");
                                        // update header med denne
                                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", xrmAccessToken);
                                        response = client.GetAsync(sokstring).Result;
                                    }
                                }
                                if (response == null)
                                {
                                    logg("xrmResponse(5): null");
                                }
                                else if (!response.IsSuccessStatusCode)
                                {
                                    logg("xrmResponse(6):" + response.ReasonPhrase);
                                    try
                                    {
                                        string responseContent = await response.Content.ReadAsStringAsync(); // Capture the response content for logging
                                        logg("ErrorInfo : " + responseContent);
                                    }
                                    catch (Exception)
                                    { }
                                }
                                else
                                {
                                    string jsonString = await response.Content.ReadAsStringAsync();
                                    logg(jsonString);

                                    // The value is cut out by text search instead of JSON parsing.
                                    // 24 is the length of avantit_multilinetext":", so tekst
                                    // starts at the first character of the value.
                                    int posi = jsonString.IndexOf("avantit_multilinetext\":\"");
                                    String tekst = jsonString.Substring(posi + 24, jsonString.Length - posi - 24);
                                    int posi2 = tekst.IndexOf("avantit_genericsettingid");
                                    // posi2 - 3 drops the three characters "," between the value
                                    // and the next property name, so
                                    // {...}","avantit_genericsettingid leaves {...}. This needs
                                    // that property to follow the text.
                                    String tekst2 = tekst.Substring(0, posi2 - 3);

                                    logg(tekst2);
                                    try
                                    {
                                        // Removes literal \n sequences and then every backslash,
                                        // turning escaped quotes back into plain JSON, so
                                        // {\"hours\":2} becomes {"hours":2}.
                                        tekst2 = tekst2.Replace(@"\n", "");
                                        tekst2 = tekst2.Replace(@"\", "");
                                        logg(tekst2);

                                        JObject jsonobject = (JObject)JsonConvert.DeserializeObject(tekst2);               // Les Json data

                                         // hourtype is assigned first, so if it is missing the
                                         // exception leaves avant_hourtype empty and the next
                                         // login tries again. hoursFixed is true only when its
                                         // value reads as the exact string "true".
                                         avant_hourtype = jsonobject["hourtype"].Value<String>();
                                         avant_hours = jsonobject["hours"].Value<float>();
                                         avant_hoursFixed = jsonobject["hoursFixed"].Value<String>() =="true";

                                        logg("hourtype " + avant_hourtype);
                                        logg("hours " + avant_hours.ToString());
                                        logg("hoursFixed " + avant_hoursFixed.ToString());
                                    }
                                    catch (Exception ee)
                                    {
                                        logg("Exception avantit_SetHourPriceOnTimeEntry " + ee?.ToString());
                                    }
                                }
                            }
                        }
                        catch (Exception ee)
                        {
                            logg("Exception avantit_SetHourPriceOnTimeEntry " + ee?.ToString());
                        }
                    }
                }
            }
            catch (Exception eee)
            {
                // Any exception in either path ends here, showing the settings dialog and clearing
                // the flag.
                MessageBox.Show("Dynamics pålogging ikke korrekt, sjekk innstillinger. ");
                logg("Dynamics login feil(1): " + eee.Message);
                XrmLoginOk = false;
            }
            // Returns the shared flag, which a nested retry login may have changed.
            return XrmLoginOk;
        }

        /// <summary>
        /// Drops a single trailing slash, so "x/y/" gives "x/y"; the length check returns an empty
        /// URI unchanged.
        /// </summary>
        public string xrmUri()
        { // fjern / bakerst i urlen om den finnes
            if (DynamicsOrganizationUri.Length > 0 && DynamicsOrganizationUri.Substring(DynamicsOrganizationUri.Length - 1, 1) == "/")
                return DynamicsOrganizationUri.Substring(0, DynamicsOrganizationUri.Length - 1);
            else
                return DynamicsOrganizationUri;
        }

        /// <summary>
        /// Runs the Dynamics login only for crmVersjon "4" in the full version; otherwise it
        /// returns false, because the flag is cleared first.
        /// </summary>
        public async Task<bool> nyXrmLogin()
        {
            logg("nyXrmLogin:Ny login");

            XrmLoginOk = false;

            if ((crmVersjon == "4") && xFullversjon)
            {
                try
                {
                    // Both the user name and the password must be non-empty; otherwise no request
                    // is made.
                    if ((DynamicsBrukernavn.Length > 0) && (DynamicsPassord.Length > 0))
                    {
                        logg("nyXrmLogin:Dynamics login");

                        XrmLoginOk = false;

                        await xrmLoginAsync("nyXrmLogin");

                        if (XrmLoginOk)
                            logg("Dynamics login ok");
                        else
                            logg("Dynamics login feilet");
                    }
                    else
                    {
                        XrmLoginOk = false;
                        logg("nyXrmLogin:Dynamics login, mangler brukernavn og/eller passord");
                    }
                }
                catch (Exception eee)
                {
                    // The log line holds the user name followed by "/" and no password.
                    logg("Exception Message (nyXrmLogin:Dynamics login): (" + DynamicsBrukernavn + "/" + ")" + eee.Message);
                    logg("nyXrmLogin:Dynamics login: " + eee?.ToString());
                    XrmLoginOk = false;
                }
            }
                        
            return XrmLoginOk;
        }

        /// <summary>
        /// Chooses the SuperOffice login by crmVersjon: "3" on premises, "2" online. Any other
        /// value leaves SoLoginOk unchanged and returns it.
        /// </summary>
        public async Task<bool> nyCrmLoginAsync()
        {
            logg("nyCrmLogin:Ny login");

            if ((crmVersjon == "3") && xFullversjon) // Superoffice On-prem Grønn
            {
                try
                {
                    // On premises, a user name and password are required unless single sign-on is
                    // on.
                    if ((crmSoUser.Length > 0 && crmSoPw.Length > 0) || crmSoSingleSignon)
                    {
                        logg("nyCrmLogin:Superoffice login");
                        SoLoginOk = SOlogin();
                        logg("nyCrmLogin:Superoffice login ok");
                    }
                    else
                    {
                        SoLoginOk = false;
                        logg("nyCrmLogin:Superoffice login, mangler brukernavn og/eller passord");
                    }
                }
                catch (Exception eee)
                {
                    logg("Exception Message (nyCrmLogin:Superoffice login): (" + crmSoUser + "/" + ")" + eee.Message);
                    logg("nyCrmLogin:Superoffice login: " + eee?.ToString());
                    SoLoginOk = false;
                }
            }
            else if ((crmVersjon == "2") && xFullversjon) // Online
            {
                try
                {
                    logg("nyCrmLogin:Superoffice Onlinelogin");
                    // The online login has no catch of its own, so any exception it throws is
                    // logged here and clears SoLoginOk.
                    await SOonlineloginAsync("NyCrmLogin",false);
                    logg("nyCrmLogin:Superoffice onlinelogin ok");
                }
                catch (Exception eee)
                {
                    logg("Exception Message (nyCrmLogin:Superoffice Onlinelogin): " + eee.Message);
                    logg("(nyCrmLogin:Superoffice): " + eee?.ToString());
                    SoLoginOk = false;
                }
                // The online web URL from the login or the registry is copied to CrmSoUrl1 even
                // when the login failed.
                CrmSoUrl1 = CrmSodUrl;

            }
            return SoLoginOk;
        }

        /// <summary>
        /// Opens the on-premises session into mySoSession and returns true, or returns false after
        /// any exception.
        /// </summary>
        public bool SOlogin()

        {
            logg("SoLogin");

            try
            {
                // Hvis SingleSignon er benyttes den innloggede windows brukeren
                if (crmSoSingleSignon ==true)  // Superoffice On-prem Grønn
                {
                    if (crmSoSingleSignonType == "1")
                    {
                        WindowsIdentity windowsId = WindowsIdentity.GetCurrent();
                        logg("SoLogin SingleSignon WindowsIdentity:" + windowsId.Name);
                        mySoSession = SoSession.Authenticate(windowsId);
                    }
                    else if (crmSoSingleSignonType == "2")
                    {
                        logg("SoLogin SingleSignon(2): " + crmSoUser);
                        mySoSession = SoSession.Authenticate(crmSoUser, "");
                    }
                    else if (crmSoSingleSignonType == "3")
                    {
                        string Windowsbruker = Environment.UserDomainName + "\\" + Environment.UserName;
                        logg("SoLogin SingleSignon(3):   " + Windowsbruker);
                        mySoSession = SoSession.Authenticate(Windowsbruker, "");
                    }
                    else
                    {
                        logg("SoLogin SingleSignon");
                        mySoSession = SoSession.Authenticate();
                    }
                }
                else
                {
                    logg("SoLogin: " + crmSoUser);
                    mySoSession = SoSession.Authenticate(crmSoUser, crmSoPw);
                }
                logg("SoSession autentisert");

                return true;
            }
            catch (Exception eee)
            {
                logg("Exception Message (SOlogin): (" + crmSoUser + "/" + ")" + eee.Message);
                logg("SOlogin: " + eee?.ToString());
                // The warning dialog is shown only while crmVistLoginAdvarsel is still false;
                // later failures are just logged.
                if (!crmVistLoginAdvarsel)
                {
                    crmVistLoginAdvarsel = true;
                    MessageBox.Show("SmartCall prøvde å logge inn i SuperOffice uten vellykket resultat. Sjekk brukernavn/passord i SmartCall innstillinger.");
                }
                return false;
            }
        }

        /// <summary>
        /// Renews the online access token once it is older than 3300 seconds (55 minutes): 56
        /// minutes after the last login it refreshes, after 50 it only logs. It needs
        /// SoOnlineWebClient and soOnlineConfig from SOonlineloginAsync and always returns true; a
        /// refresh error is only logged.
        /// </summary>
        public async Task<bool> SOonlineSjekkAccesToken(string trace)
        {
            if ((DateTime.Now - SoOnlineAccessTokenTime).TotalSeconds > 3300)  // Oppdater accesstoken hver time
            {
                RefreshTokenResult refreshResult = await SoOnlineWebClient.RefreshTokenAsync(SoOnlineRefreshToken);

                if (refreshResult.IsError)
                {
                    logg("SOonlineSjekkAccesToken error:" + refreshResult.Error);
                }
                else
                {
                    SoOnlineAccessToken = refreshResult.AccessToken;
                    soOnlineConfig.Authorization = new AuthorizationAccessToken(SoOnlineAccessToken, OnlineEnvironment.SOD);
                    logg("SOonlineSjekkAccesToken refresh Ok");
                    SoOnlineAccessTokenTime = System.DateTime.Now;
                }
            }
            else
                logg("SOonlineSjekkAccesToken Fortsatt gyldig " + SoOnlineAccessTokenTime.ToString());

            return true;
        }

        public int GetRandomUnusedPort()
        {
            // Port 0 lets the OS pick a free loopback port. The listener is stopped at once so
            // that the HTTP listener can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The full login runs only when the user is not logged in, no login is in progress and no
        /// access token is held. The nyLogin argument is overwritten before use, and the result is
        /// always true, so callers read SoLoginOk for the outcome.
        /// </summary>
        public async Task<bool> SOonlineloginAsync(string trace, bool nyLogin)
        {

            logg("SoOnlineLogin start(" + trace + ")");

            bool Ok = true;
            if ( (!SoLoginOk) && (!soLoginJobber) && (SoOnlineAccessToken == "") )                      // Kjøres bare en gang hver oppstart
            {
                // Marks a login in progress, so a second call while this one awaits the browser
                // skips the login; the finally block clears the flag.
                soLoginJobber = true;
                Microsoft.Win32.RegistryKey masterKey = null;
                HttpListener http = null;
                try
                {
                // Opens or creates the per-user registry key that keeps the refresh token,
                // customer and web URL between runs; each value is read only if present.
                masterKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                if (masterKey == null)
                    logg("SoOnlineLogin Error registry oppsett");
                else
                {
                    if (masterKey.GetValue("SoOnlineRefreshToken") != null)
                        SoOnlineRefreshToken = masterKey.GetValue("SoOnlineRefreshToken").ToString();
                    if (masterKey.GetValue("SoOnlineCustomer") != null)
                        SoOnlineCustomer = masterKey.GetValue("SoOnlineCustomer").ToString();
                    if (masterKey.GetValue("SoOnlineWebUrl") != null)
                        CrmSodUrl = masterKey.GetValue("SoOnlineWebUrl").ToString();

                    int portnummer = GetRandomUnusedPort();
                    string redirectUri = string.Format("http://127.0.0.1:" + portnummer.ToString() + "/desktop-callback/");

                    logg("SoOnlineLogin: redirect URI: " + redirectUri);

                    // Create a Http server and start listening for incoming connections
                    http = new HttpListener();
                    http.Prefixes.Add(redirectUri);
                    logg("SoOnlineLogin: Listening..");
                        http.Start();

                        // The listener prefix must end in "/", so the redirect URI given to the
                        // OIDC client is the same address without it.
                        redirectUri = string.Format("http://127.0.0.1:" + portnummer.ToString() + "/desktop-callback");

                        // Creates an OidcClient instance
                        var options = new OidcClientOptions()
                        {
                            Authority = "https://online.superoffice.com/login",
                            LoadProfile = false,
                            ClientId = "YOUR_CLIENT_ID",
                            ClientSecret = "YOUR_CLIENT_SECRET",
                            Scope = "openid profile api",
                            RedirectUri = redirectUri,
                            ResponseMode = OidcClientOptions.AuthorizeResponseMode.Redirect,
                            Flow = OidcClientOptions.AuthenticationFlow.Hybrid
                    };
                        // Issuer name validation against discovery and the access token hash check
                        // are turned off for this provider.
                        options.Policy.Discovery.ValidateIssuerName = false;
                        options.Policy.RequireAccessTokenHash = false;
                        SoOnlineWebClient = new OidcClient(options);

                    // Hvis vi trenger ny innlogging
                    nyLogin = ((SoOnlineRefreshToken == "") || (SoOnlineCustomer == "") || (CrmSodUrl == ""));

                    // A browser login is needed if any of the stored refresh token, customer or
                    // web URL is empty; otherwise the stored refresh token is used.
                    if (nyLogin)
                    {
                        // Prepare for login (create code challenge/verifier etc.)
                        AuthorizeState state = await SoOnlineWebClient.PrepareLoginAsync();
                        // PrepareLoginAsync builds the start URL and the state that
                        // ProcessResponseAsync needs later. The browser is then opened, and the
                        // method waits, with no timeout, for one request on the listener, whose
                        // body is read as form data.
                        logg("SoOnlineLogin: Start URL: " + state.StartUrl);

                        // Launch system browser
                        Process.Start(state.StartUrl);

                        // Wait for the response
                        HttpListenerContext context = await http.GetContextAsync();

                        // Extract the form data
                        string formData = GetRequestPostData(context.Request);

                        // Return the "thank you" page
                        HttpListenerResponse response = context.Response;
                        // The page sent back to the browser forwards to a help page after five
                        // seconds.
                        string responseString =
                                    @"<html>
                                        <head>
                                            <meta http-equiv='refresh' 
                                                  content='5;url=https://help.example/smartcall/#slik-bruker-du-smartcall'>
                                        </head>
                                        <body>
                                            <h1>Redirecting you to Valtator...</h1>
                                        </body>
                                    </html>";
                        // The content length is set from the UTF-8 byte count before writing, and
                        // closing the stream ends the response.
                        byte[] buffer = Encoding.UTF8.GetBytes(responseString);
                        response.ContentLength64 = buffer.Length;
                        Stream responseOutput = response.OutputStream;
                        await responseOutput.WriteAsync(buffer, 0, buffer.Length);
                        responseOutput.Close();

                        logg("SoOnlineLogin: Form Data: " + formData);

                        // Translate the form data to a LoginResult
                        LoginResult result = await SoOnlineWebClient.ProcessResponseAsync(formData, state);

                        // On success, the web API URL and the customer context are taken from the
                        // claims and saved to the registry, then the access token and its time are
                        // kept.
                        if (!result.IsError)
                        {
                            logg("SoOnlineLogin: Claims:");
                            foreach (var claim in result.User.Claims)
                            {
                                logg("SoOnlineLogin: " + claim.Type + ":" + claim.Value);
                                if (claim.Type.Contains("/webapi_url"))
                                {
                                    // Cuts the last four characters: for a value ending in "api/"
                                    // this leaves the base URL, and "api" is added back when the
                                    // web API options are built.
                                    CrmSodUrl = claim.Value.Substring(0, claim.Value.Length - 4);      // fjern
                                    masterKey.SetValue("SoOnlineWebUrl", CrmSodUrl);
                                }
                                else if (claim.Type.Contains("/ctx"))
                                {
                                    SoOnlineCustomer = claim.Value;
                                    masterKey.SetValue("SoOnlineCustomer", SoOnlineCustomer);
                                }
                            }

                            logg("SoOnlineLogin: Access token>>:");
                            // Only whether a token came back is logged, not the token itself.
                            logg("SoOnlineLogin: " + (string.IsNullOrEmpty(result.AccessToken) ? "<tom>" : "<skjult>"));
                            logg("SoOnlineLogin: Customer " + SoOnlineCustomer);
                            logg("SoOnlineLogin: webapi_url " + CrmSodUrl);
                            SoOnlineAccessToken = result.AccessToken;
                            SoOnlineAccessTokenTime = System.DateTime.Now;

                            // Store the refresh token
                            if (!string.IsNullOrWhiteSpace(result.RefreshToken))
                            {
                                // A new refresh token is stored only when one is returned;
                                // otherwise the previous one is kept.
                                SoOnlineRefreshToken = result.RefreshToken;
                                masterKey.SetValue("SoOnlineRefreshToken", result.RefreshToken);
                            }

                            SoLoginOk = true;
                            logg("SoOnlineLogin: Ok");
                        }
                        else
                        {
                            logg("SoOnlineLogin: Error:" + result.Error);
                            SoLoginOk = false;
                        }
                    }
                    // Forsøk å oppdater token
                    else
                    {
                        //Ny pålogging
                        RefreshTokenResult refreshResult = await SoOnlineWebClient.RefreshTokenAsync(SoOnlineRefreshToken);

                        // A refresh error other than invalid_grant is only logged, and SoLoginOk
                        // stays false.
                        if (refreshResult.IsError)
                        {
                            logg("SoOnlineLogin:Error: " + refreshResult.Error);
                            // Utløpt eller tilbakekalt refresh token: ny pålogging i nettleseren
                            if (refreshResult.Error == "invalid_grant")
                            {
                                // For invalid_grant the stored refresh token is cleared and the
                                // busy flag reset. The nested call then passes its entry check
                                // and, with no refresh token, goes to the browser login; its own
                                // finally closes its key and listener.
                                SoOnlineRefreshToken = "";
                                masterKey.SetValue("SoOnlineRefreshToken", SoOnlineRefreshToken);
                                soLoginJobber = false;
                                await SOonlineloginAsync(trace, true);
                            }
                        }
                        else
                        {
                            SoOnlineAccessToken = refreshResult.AccessToken;
                            SoOnlineAccessTokenTime = System.DateTime.Now;
                            logg("SoOnlineLogin: Ok");
                            SoLoginOk = true;
                        }

                    }


                    // Logg inn i web-api
                    if (SoLoginOk)
                    {
                        // The web API options are built only after a successful login, with
                        // CrmSodUrl + "api" as the base and the access token as bearer for the
                        // online environment.
                        soOnlineConfig = new WebApiOptions(CrmSodUrl + "api");
                        soOnlineConfig.Authorization = new AuthorizationAccessToken(SoOnlineAccessToken, OnlineEnvironment.SOD);
                    }
                }
                }
                finally
                {
                    // Runs even when an exception escapes (none is caught here), closing the
                    // registry key and listener and clearing the busy flag.
                    masterKey?.Close();
                    http?.Close();
                    soLoginJobber = false;
                }
            }
            // For å ikke kjøre status i toppniva: et token fra en tidligere pålogging er en gyldig pålogging
            else if (SoOnlineAccessToken != "")
                SoLoginOk = true;

            // When the full login was skipped, an access token from an earlier login is enough to
            // set SoLoginOk. A call skipped while another login is in progress and no token exists
            // changes nothing.
            return Ok;
        }
    }

}
