/*
 * Opens the application's secondary windows, saves the settings and performs the telephony
 * WebSocket login for the tray application context. Each window is held in one field. Its Show
 * method creates it, subscribes a FormClosing handler and shows it; if the field is already set,
 * it activates and restores the existing window instead. The closing handler clears the field, so
 * the next call builds a new window. Settings are written as strings under one current-user
 * registry key, and a restart may follow. The login method authenticates over REST, copies the
 * session cookie onto a WebSocket and subscribes to call-status events, trying up to four times.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Web.Script.Serialization;
using Microsoft.Win32;
using WebSocketSharp;
using RestSharp;
using System.Security.Authentication;
using System.Net.Security;


namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        /// <summary>
        /// Does nothing unless xFullversjon is set. After that, it needs a non-empty apiUser and at
        /// least one entry in mobilBrukereMedStatus before it creates or raises the single status
        /// window.
        /// </summary>
        private void visMobilstatusVindu()
        {
            if (!xFullversjon) {}
            else
            {
                if (apiUser == "") MessageBox.Show("Denne funksjonen krevet Status API som kan bestilles hos din leverandør.");
                else
                {
                    logg("<mobilstatus> window show " + mobilBrukereMedStatus.Count.ToString() + " brukere");
                    if (mobilBrukereMedStatus.Count == 0) MessageBox.Show("Ingen brukere er valgt for mobilstatus. Dette kan angis under Innstillinger, Mobil integrasjon, Velg statusbrukere.");
                    else
                    {
                        if (fMobilstatus == null)
                        {

                            logg("<mobilstatus> window create");
                            fMobilstatus = new FormMobilstatus();
                            fMobilstatus.init(this);

                            logg("<mobilstatus> Window show");
                            fMobilstatus.Show();
                            logg("<mobilstatus> Window show ok");
                            int antPersonerMedUtstyr = 0;
                            // If start() throws, the message is shown and logged and mbnLoginOk is
                            // cleared. The window itself stays open and goes on through the check
                            // below.
                            try
                            {
                                logg("<mobilstatus> Window start");
                                fMobilstatus.start();
                                logg("<mobilstatus> Window started");
                            }
                            catch (Exception Ex)
                            {
                                MessageBox.Show("fMobilstatus Exception Message: " + Ex.Message);
                                logg("<mobilstatus> fMobilstatus Exception Message: " + Ex.Message + "\n");
                                mbnLoginOk = false;
                            }
                            // On this branch the window is disposed and the field reset without
                            // subscribing the closing handler, so the next call creates a fresh
                            // window.
                            if (antPersonerMedUtstyr == 0 && TelenorVersjon)
                            {
                                MessageBox.Show("Ingen brukere er valgt for mobilstatus. Dette kan angis under Innstillinger, Mobil integrasjon, Velg statusbrukere.");
                                fMobilstatus.Dispose();
                                fMobilstatus = null;
                            }
                            else
                            {
                                // Subscribed only once the window has passed the check above. The
                                // handler clears fMobilstatus when the user closes the window.
                                fMobilstatus.FormClosing += new FormClosingEventHandler(fManage_FormMobilstatusClosing);
                            }
                        }
                        else
                        {
                            // The window already exists, so it is brought to the front and
                            // restored if it was minimised.
                            fMobilstatus.Activate();
                            fMobilstatus.WindowState = FormWindowState.Normal;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clearing the field on close is what lets visMobilstatusVindu create a new window next
        /// time. Without it, a closed form would be activated.
        /// </summary>
        public void fManage_FormMobilstatusClosing(object sender, FormClosingEventArgs e)
        {
            logg("<mobilstatus> Window closing");
            fMobilstatus = null;
            logg("<mobilstatus> Window closing null");
        }


        /// <summary>
        /// Uses the same single-instance pattern as the status window and is also gated by
        /// xFullversjon.
        /// </summary>
        private void ShowAnropsliste()
        {
            if (!xFullversjon) { }
            else
            {
                if (fAnropsliste == null)
                {
                    fAnropsliste = new FormAnropsliste();
                    fAnropsliste.init(this);
                    fAnropsliste.FormClosing += new FormClosingEventHandler(fManage_Form5Closing);
                    fAnropsliste.Show();
                }
                else
                {
                    fAnropsliste.Activate();
                    fAnropsliste.WindowState = FormWindowState.Normal;
                }
            }
        }

        public void fManage_Form5Closing(object sender, FormClosingEventArgs e)
        {
            fAnropsliste = null;
        }

        /// <summary>
        /// Not gated by any version flag, unlike the call list.
        /// </summary>
        private void ShowAnnonseliste()
        {
            if (fannonseliste == null)
            {
                fannonseliste = new FormAnnonseliste();
                fannonseliste.init(this);
                fannonseliste.FormClosing += new FormClosingEventHandler(fManage_FormAnnonseClosing);
                fannonseliste.Show();
            }
            else
            {
                fannonseliste.Activate();
                fannonseliste.WindowState = FormWindowState.Normal;
            }
        }

        public void fManage_FormAnnonseClosing(object sender, FormClosingEventArgs e)
        {
            fannonseliste = null;
        }

        private void ShowInnstillinger()
        {
            if (f4 == null)
            {
                f4 = new FormInnstillinger();
                f4.init(this, false);
                f4.FormClosing += new FormClosingEventHandler(fManage_Form4Closing);
                f4.Show();
            }
            else
            {
                f4.Activate();
                f4.WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Writes the current settings to the current-user registry. CreateSubKey opens the key or
        /// creates it, and a null key ends the method without writing anything or restarting.
        /// Booleans are stored as "1"/"0" strings and numbers through ToString, so code that reads
        /// these values must parse strings. restart runs only after Close, once every value has
        /// been written, and configChanges is passed on unchanged.
        /// </summary>
        public void lagreInnstillinger(bool restartApp, bool configChanges)
        {
            RegistryKey rk1 = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
            if (rk1 == null) return;
            rk1.SetValue("apiUser", apiUser);
            // Each password value in this method goes through Program.pwCrypt with pwkey and true
            // before it is stored, rather than being written as entered.
            rk1.SetValue("apiPw", Program.pwCrypt(apiPw, pwkey, true));
            rk1.SetValue("mottaEksterneMeldinger", mottaEksterneMeldinger == true ? "1" : "0");
            rk1.SetValue("adminKode", adminKode);

            // When NyTelenorMittMbn is set, these three values are not written, so the key keeps
            // whatever it held for them.
            if (!NyTelenorMittMbn)
            {
                rk1.SetValue("TelenorMittMbnAutomatisk", TelenorMittMbnAutomatisk == true ? "1" : "0");
                rk1.SetValue("oppslagsvinduSekunder", oppslagsvinduSekunder.ToString());
                rk1.SetValue("TelenorRestPortnummer", TelenorRestPortnummer.ToString());
            }

            rk1.SetValue("mobilIntegrasjon", mobilIntegrasjon == true ? "1" : "0");
            rk1.SetValue("clickToCall", clickToCallTastevalgAktivert == true ? "1" : "0");
            rk1.SetValue("clickToCallBekreft", clickToCallBekreft == true ? "1" : "0");
            rk1.SetValue("smsLagre", smsLagre == true ? "1" : "0");
            // The mapping is inverted: annonseversjon true stores "0", and false stores "1".
            rk1.SetValue("statusvisninger", annonseversjon ? "0" : "1");
            rk1.SetValue("fjernMBN", fjernMBN == true ? "1" : "0");
            rk1.SetValue("visBegge1881sok", visBegge1881sok == true ? "1" : "0");
            rk1.SetValue("fjern1881api", fjern1881api == true ? "1" : "0");

            // If MBNstandaloneVersjon and one of the flags below are both set, pstnMobil10 is
            // written twice, and the derived value below wins.
            if (MBNstandaloneVersjon) rk1.SetValue("pstnMobil10", pstnMobil10);
            if (TeliaVersjon || UnifonVersjon)
            {
                rk1.SetValue("pstnMobil8", pstnMobil8);
                // Built by putting "47" in front of pstnMobil8. For example, pstnMobil8 "12345678"
                // is stored here as "4712345678".
                rk1.SetValue("pstnMobil10", "47" + pstnMobil8);
                rk1.SetValue("pstnFast8", pstnFast8);
            }

            rk1.SetValue("clickToCallKey", clickToCallKey);
            rk1.SetValue("clickToCallKeyModifier", clickToCallKeyModifier);
            rk1.SetValue("clickToCallType", clickToCallType);

            rk1.SetValue("busylightAktiver", busylightAktiver == true ? "1" : "0");
            rk1.SetValue("busylightVolum", busylightVolum.ToString());
            rk1.SetValue("busylightBlinkRing", busylightBlinkRing == true ? "1" : "0");
            rk1.SetValue("busylightPulsOpptatt", busylightPulsOpptatt == true ? "1" : "0");

            // The three CRM sign-on values are skipped only when crmVersjon is "2" and
            // xFullversjon is true. In that case their stored values stay as they were.
            if (crmVersjon == "2" && xFullversjon) { }
            else
            {
                rk1.SetValue("crmSoSingleSignon", crmSoSingleSignon == true ? "1" : "0");
                rk1.SetValue("crmSoUser", crmSoUser);
                rk1.SetValue("crmSoPw", Program.pwCrypt(crmSoPw, pwkey, true));
            }

            rk1.SetValue("smsUser", smsUser);
            rk1.SetValue("smsPw", Program.pwCrypt(smsPw, pwkey, true));
            rk1.SetValue("mobilPw", Program.pwCrypt(mobilPw, pwkey, true));
            rk1.SetValue("mbnNummerliste", mbnNummerliste);
            rk1.SetValue("outlookProfile", outlookProfile);
            rk1.SetValue("CrmWebUrl", CrmWebUrl);
            rk1.SetValue("CrmWebUrlAktiv", CrmWebUrlAktiv);
            rk1.SetValue("CrmSoUrl1", CrmSoUrl1);
            rk1.SetValue("CrmSoUrl2", CrmSoUrl2);
            rk1.SetValue("CrmSoFirmakort", CrmSoFirmakort == true ? "1" : "0");
            rk1.SetValue("CrmSoPersonkort", CrmSoPersonkort == true ? "1" : "0");
            rk1.SetValue("CrmSoMedServicemodul", CrmSoMedServicemodul == true ? "1" : "0");
            rk1.SetValue("CrmSoService", CrmSoService == true ? "1" : "0");
            rk1.SetValue("CrmSoNySak", CrmSoNySak == true ? "1" : "0");
            rk1.SetValue("CrmSoNysamtale", CrmSoNysamtale == true ? "1" : "0");
            rk1.SetValue("CrmSoVisKontakt", CrmSoVisKontakt == true ? "1" : "0");
            rk1.SetValue("CrmSoNysamtaleUt", CrmSoNysamtaleUt);
            rk1.SetValue("CrmSoNysamtaleInn", CrmSoNysamtaleInn);
            rk1.SetValue("CrmSoHentFirma", CrmSoHentFirma == true ? "1" : "0");
            rk1.SetValue("CrmFjernPluss47", CrmFjernPluss47 == true ? "1" : "0");
            rk1.SetValue("CrmFjernPlussUtland", CrmFjernPlussUtland == true ? "1" : "0");
            rk1.SetValue("CrmAutoOppslagsmodusInn", CrmAutoOppslagsmodusInn.ToString());
            rk1.SetValue("CrmAutoOppslagsmodusUt", CrmAutoOppslagsmodusUt.ToString());
            rk1.SetValue("CrmOppslagTypeWeburl", CrmOppslagTypeWeburl == true ? "1" : "0");

            rk1.SetValue("DynamicsBrukernavn", DynamicsBrukernavn);
            rk1.SetValue("DynamicsUserMail", DynamicsUserMail);
            rk1.SetValue("DynamicsPassord", Program.pwCrypt(DynamicsPassord, pwkey, true));
            rk1.SetValue("DynamicsAppId", DynamicsAppId);
            rk1.SetValue("DynamicsTenant", DynamicsTenant);
            rk1.SetValue("DynamicsOrganizationUri", DynamicsOrganizationUri);
            rk1.SetValue("CrmDynamicsTimeforing", CrmDynamicsTimeforing.ToString());
            rk1.SetValue("crmSakAutomatisk", crmSakAutomatisk.ToString());
            rk1.SetValue("CrmDynamicsLoggFirma", CrmDynamicsLoggFirma == true ? "1" : "0");
            rk1.SetValue("CrmHistorikkAapne", CrmHistorikkAapne == true ? "1" : "0");
            rk1.SetValue("ZendeskServiceUri", ZendeskServiceUri);
            rk1.SetValue("SalesforceUri", SalesforceUri);
            rk1.SetValue("CrmSamtalePerson", CrmSamtalePerson.ToString());
            rk1.SetValue("UnifonQueuelist", unifonQueuelist);
            rk1.SetValue("UnifonQueueAll", unifonQueueAll == true ? "1" : "0");
            rk1.SetValue("CrmLimeKey", CrmLimeKey);
            rk1.SetValue("CrmLimeApi", CrmLimeApi);
            rk1.SetValue("CrmLimeClient", CrmLimeClient);
            rk1.SetValue("CrmLimeEmail", CrmLimeEmail);
            rk1.SetValue("CrmHistorikkInn", CrmHistorikkInn.ToString());
            rk1.SetValue("CrmHistorikkUt", CrmHistorikkUt.ToString());
            rk1.SetValue("crmIgnorerLikePersonFirmaTreff", crmIgnorerLikePersonFirmaTreff.ToString());
            rk1.SetValue("CrmZdTicket", CrmZdTicket == true ? "1" : "0");
            rk1.SetValue("CrmLimeName", CrmLimeName);
            rk1.SetValue("CrmLimeId", CrmLimeId);
            rk1.SetValue("CrmLimePersonMobil", CrmLimePersonMobil == true ? "1" : "0");
            rk1.SetValue("CrmLimePersonFast", CrmLimePersonFast == true ? "1" : "0");
            rk1.SetValue("CrmLimeFirmaMobil", CrmLimeFirmaMobil == true ? "1" : "0");
            rk1.SetValue("CrmLimeFirmaFast", CrmLimeFirmaFast == true ? "1" : "0");
            rk1.SetValue("CrmFormatFast", CrmFormatFast.ToString());
            rk1.SetValue("CrmFormatMobil", CrmFormatMobil.ToString());
            rk1.SetValue("CrmFormatLandskode", CrmFormatLandskode.ToString());
            rk1.SetValue("callerId", PhoneroTeliaCallerId);
            rk1.Close();
            if (restartApp) restart(configChanges);
        }

        public void fManage_Form4Closing(object sender, FormClosingEventArgs e)
        {
            f4 = null;
        }

        private void Show1881()
        {
            // Process.Start hands the https address to the system's default handler, normally the
            // browser.
            Process.Start("https://www.1881.no/?utm_source=ValtaTor%20SmartCall&utm_medium=menu");
        }

        private void OppgradereSmartCall()
        {
            Process.Start("https://www.vendor.example/smartcall-endringer");
        }

        /// <summary>
        /// Opens only when its enabling flag is set; otherwise the call does nothing.
        /// </summary>
        private void Show1881API()
        {
            if (med1881pluss)
            {
                if (f1881API == null)
                {
                    f1881API = new Form1881API();
                    f1881API.init(this, false);
                    f1881API.FormClosing += new FormClosingEventHandler(fManage_Form1881APIClosing);
                    f1881API.Show();
                }
                else
                {
                    f1881API.Activate();
                    f1881API.WindowState = FormWindowState.Normal;
                }
            }
        }

        public void fManage_Form1881APIClosing(object sender, FormClosingEventArgs e)
        {
            f1881API = null;
        }

        private void ShowForhandlerForm()
        {
            if (fForhandler == null)
            {
                fForhandler = new FormForhandler();
                fForhandler.init(this);
                fForhandler.FormClosing += new FormClosingEventHandler(fManage_FormForhandlerClosing);
                fForhandler.Show();
            }
            else
            {
                fForhandler.Activate();
                fForhandler.WindowState = FormWindowState.Normal;
            }
        }

        public void fManage_FormForhandlerClosing(object sender, FormClosingEventArgs e)
        {
            fForhandler = null;
        }

        public void ShowSupportForm()
        {
            if (fSupport == null)
            {
                fSupport = new FormSupport();
                fSupport.init(this);
                fSupport.FormClosing += new FormClosingEventHandler(fManage_FormSupportClosing);
                fSupport.Show();
            }
            else
            {
                fSupport.Activate();
                fSupport.WindowState = FormWindowState.Normal;
            }
        }

        public void fManage_FormSupportClosing(object sender, FormClosingEventArgs e)
        {
            fSupport = null;
        }

        /// <summary>
        /// Takes a snapshot of the current licence key in liskey before showing the licence window,
        /// so the closing handler can tell whether the user changed it. The snapshot is taken again
        /// even when the window is already open.
        /// </summary>
        private void ShowLisensForm()
        {
            liskey = Program.lisenskey;
            if (f3 == null)
            {
                f3 = new FormProgramlisens();
                f3.init(Program.lisenskey);
                f3.FormClosing += new FormClosingEventHandler(fManage_Form3Closing);
                f3.Show();
            }
            else
            {
                f3.Activate();
                f3.WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Copies the key from the form back into Program.lisenskey and restarts without config
        /// changes only if it differs from the snapshot. For example, a snapshot "A" and a form
        /// value "B" trigger restart(false), while an unchanged key just clears f3.
        /// </summary>
        public void fManage_Form3Closing(object sender, FormClosingEventArgs e)
        {
            Program.lisenskey = f3.lisens;
            if (liskey != Program.lisenskey)
            {
                restart(false);
            }
            f3 = null;
        }

        /// <summary>
        /// Reveals the log file tempPath + "SmartCall.log" in Explorer rather than opening a form.
        /// </summary>
        private void ShowDiagnosebForm()
        {
            OpenFolder(tempPath + "SmartCall.log");
        }

        /// <summary>
        /// Starts explorer.exe with /select,"path", so Explorer opens the folder that holds the
        /// file and highlights the file. The same argument string is also placed on the clipboard.
        /// Any exception, such as a clipboard or process-start failure, is logged and swallowed.
        /// </summary>
        public void OpenFolder(string filePath)
        {
            try
            {
                Clipboard.SetText(String.Format("/select,\"{0}\"", filePath));

                Process.Start("explorer.exe", String.Format("/select,\"{0}\"", filePath));
            }
            catch (Exception ex)
            {
                logg("Exception OpenFolder " + ex);
            }
        }

        private void Endringslogg()
        {
            Process.Start("https://support.vendor.example/smartcall/#endringslogg");
        }

        private void HvaErSmartCall()
        {
            Process.Start("https://www.vendor.example/smartcall");
        }

        private void ShowUserManualForm()
        {
            Process.Start("https://support.vendor.example/smartcall/");
        }

        /// <summary>
        /// avsluttEllerOmstartWorking stops a second dialog from opening while one is showing. It
        /// is set before the modal ShowDialog and cleared afterwards. omstart is tested first, so a
        /// restart is chosen if the dialog sets both flags. On exit, services are stopped with
        /// avsluttTjenester(true, 2) and the process is killed, so the Dispose call and flag reset
        /// after it never run on that path.
        /// </summary>
        public void avsluttEllerOmstart()
        {
            if (!avsluttEllerOmstartWorking)
            {
                avsluttEllerOmstartWorking = true;
                FormAvsluttEllerOmstart f = new FormAvsluttEllerOmstart();

                f.ShowDialog();

                if (f.omstart)
                {
                    restart(false);
                }
                else if (f.avslutt)
                {
                    avsluttTjenester(true, 2);
                    Process.GetCurrentProcess().Kill();
                }
                f.Dispose();
                avsluttEllerOmstartWorking = false;
            }
        }

        /// <summary>
        /// Returns whether the login succeeded and leaves the same result in mbnLoginOk, which is
        /// cleared first. Any live WebSocket is closed and replaced by a new one to the events
        /// endpoint. Its handlers are attached before connecting: message data goes to the
        /// call-status handler, and a close with code 1015 (TLS handshake failure) widens the
        /// allowed TLS versions and reconnects.
        /// </summary>
        private bool TeliaAPIlogin(bool start, string trace)
        {
            // svar records the last step reached. The catch blocks write it into the log, so a
            // failure can be traced to its step number.
            string svar = "1";
            mbnLoginOk = false;

            logg("==========     TeliaAPIlogin  " + trace + "   ==========\n");
            if ((Program.lisensnummer == "0001" || Program.lisensnummer == "0128") && TelenorVersjon) MessageBox.Show("Feil Telenor/Telia 0005");

            if (PhoneroTeliaWebSocket != null && PhoneroTeliaWebSocket.IsAlive)
            {
                logg("PhoneroTeliaWebSocket.Close()");
                PhoneroTeliaWebSocket.Close();
            }

            PhoneroTeliaWebSocket = new WebSocket("wss://" + PhoneroTeliaUrl + "/events");

            PhoneroTeliaWebSocket.OnError += PhoneroTeliaWebSocket_OnError;
            svar = "8";

            PhoneroTeliaWebSocket.OnOpen += PhoneroTeliaWebSocket_OnOpen;
            svar = "9";

            PhoneroTeliaWebSocket.OnMessage += (sender2, e2) =>
                PhoneroTeliaOnStatus(e2.Data);

            PhoneroTeliaWebSocket.OnClose += (sender99, e99) =>
            {
                SslProtocols supportedSslProtocols =
                        SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;
                // Reconnects only when the enabled protocols are not yet the TLS 1.0/1.1/1.2 set,
                // so a second 1015 close with that set does not cause another reconnect.
                if (e99.Code == 1015 && !PhoneroTeliaWebSocket.SslConfiguration.EnabledSslProtocols.Equals(supportedSslProtocols))
                {
                    PhoneroTeliaWebSocket.SslConfiguration.EnabledSslProtocols = supportedSslProtocols;
                    PhoneroTeliaWebSocket.Connect();
                }
            };

            // The server certificate is accepted only when the platform reports no SSL policy
            // errors.
            PhoneroTeliaWebSocket.SslConfiguration.ServerCertificateValidationCallback =
              (sender2, certificate, chain, sslPolicyErrors) =>
              {
                  return sslPolicyErrors == SslPolicyErrors.None;
              };

            svar = "5";

            PhoneroTeliaWebSocket.Log.Level = LogLevel.Trace;
            svar = "6";
            PhoneroTeliaWebSocket.EmitOnPing = true;
            svar = "7";


            svar = "10";


            svar = "11";
            // Credentials are also set on the socket itself, with preAuth true, in addition to the
            // REST authentication below.
            PhoneroTeliaWebSocket.SetCredentials(TeliaUserid, TeliaPassword, true);
            int x = 0;
            // Makes at most four attempts. The loop ends early once an attempt reaches the end of
            // the try block and sets mbnLoginOk. For example, two failed attempts followed by a
            // successful one end the loop after the third.
            while (x < 4 && !mbnLoginOk)
            {
                x++;
                try
                {
                    svar = "2";
                    logg("Try login");

                    var request = new RestRequest("authenticate", Method.POST);

                    request.AddParameter("username", TeliaUserid);
                    request.AddParameter("password", TeliaPassword);
                    var response = PhoneroTeliaClient.Execute(request);
                    logg("PhoneroTelia login response: " + response.Content);

                    JavaScriptSerializer json_serializer = new JavaScriptSerializer();

                    PhoneroTeliaLoginResponse phoneroTeliaLoginResponse = json_serializer.Deserialize<PhoneroTeliaLoginResponse>(response.Content);

                    // Takes the first customer id. A null or empty list throws here, and the
                    // attempt counts as failed.
                    PhoneroTeliaCustomerNumber = (phoneroTeliaLoginResponse.customerIds[0]).ToString();

                    svar = "3";
                    // Reads the REST client's cookie container after the authenticate call. The
                    // last non-empty BNINTEGRATORAPI cookie wins, and if none is found, an empty
                    // value is set on the socket.
                    System.Net.CookieCollection cookies = PhoneroTeliaClient.CookieContainer.GetCookies(new Uri("https://" + PhoneroTeliaUrl));
                    string xsessionId = "";
                    foreach (System.Net.Cookie cook in cookies)
                    {
                        if (cook.Name == "BNINTEGRATORAPI" && cook.Value != "")
                        {
                            logg("PhoneroTelia sessionId mottatt");
                            xsessionId = cook.Value;
                        }
                    }

                    svar = "4";

                    svar = "12";

                    PhoneroTeliaWebSocket.SetCookie(new WebSocketSharp.Net.Cookie("BNINTEGRATORAPI", xsessionId));
                    svar = "13";
                    // Connects, then sends a ping and a subscription to the callStatus topic.
                    // mbnLoginOk is set only after both sends return without throwing.
                    PhoneroTeliaWebSocket.Connect();
                    svar = "14";
                    logg("PhoneroTeliaWebSocket.Send(action ping)");
                    PhoneroTeliaWebSocket.Send("{\"action\":\"ping\"}");
                    svar = "15";
                    logg("PhoneroTeliaWebSocket.Send(action subscribe)");
                    PhoneroTeliaWebSocket.Send("{\"action\":\"subscribe\",\"topic\":\"callStatus\"}");
                    svar = "16";
                    mbnLoginOk = true;
                }
                catch (SoapException Ex)
                {
                    logg("Exception Message in TeliaPhoneroAPIlogin(" + svar + "): " + Ex.Message);
                    mbnLoginOk = false;
                }
                catch (Exception Ex)
                {
                    logg("Exception Message in TeliaPhoneroAPIlogin(" + svar + "): " + Ex.Message);
                    mbnLoginOk = false;
                }
            }
            if (mbnLoginOk) logg(">>> TeliaAPIlogin Fullført, status Ok");
            else logg(">>> TeliaAPIlogin Fullført, status ikke Ok");

            return (mbnLoginOk);
        }
    }
}
