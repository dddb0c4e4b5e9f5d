/*
 * Sets up the tray icon and runs the last stage of program startup. settIconStatus can be called
 * from any thread: it switches to the UI thread through the hidden sjekkForm before it touches the
 * icon. oppstartDel3Async runs once. It applies the server's configuration, reads the per-user
 * registry settings, and starts the busylight, timers, hotkey, mobile integration and CRM login in
 * that order. Two timer handlers close the windows of ended calls and upload the counted ad views.
 * RenewTokenIfRequired blocks its caller while a Dynamics token is renewed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using Busylight;
using Microsoft.Win32;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZenneLin.ServiceReference1;

namespace ZenneLin
{
    delegate void StartConversationFormHandler(string formCaption);
    delegate void StartLimeNotatFormHandler(CustomApplicationContext cac, string id, string tekst);

    enum DeviceCap
    {
        VERTRES = 10,
        DESKTOPVERTRES = 117
    }

    public partial class CustomApplicationContext : ApplicationContext
    {
        // Skjult vindu som lages på UI-tråden ved oppstart; brukes til Invoke fra andre tråder og som oppstartsvindu
        static FormSamtalestatus sjekkForm = new FormSamtalestatus();

        static long Loggsize = 0;
        static DateTime Loggdato = DateTime.Now.Date;

        static Guid FolderDownloads = new Guid("374DE290-123F-4565-9164-39C4925E467B");

        public bool TelenorVersjon = false;
        public static bool ikkeLagreLime = false;
        bool deaktiverTelenorMbnUtgaendeOppslag = false;

        /// <summary>
        /// A single-permit semaphore, so only one holder at a time gets past WaitAsync or Wait.
        /// </summary>
        SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        // Anropsliste: [kolonne, rad] start, nummer, navn, info, crmId, crmPerson, slutt
        public string[,] anropsliste = new string[7, 1000];
        public int anropsantall = 0;

        public string[,] annonselistelogg = new string[5, 20];
        public int annonselisteloggantall = 0;
        /// <summary>
        /// Parallel arrays indexed alike, with view counts in one and ad ids in the other.
        /// startVisningslogg walks them only up to the shorter length.
        /// </summary>
        int[] fellesannonselisteVisninger = new int[0];
        string[] fellesannonselisteId = new string[0];

        /// <summary>
        /// Created in oppstartDel3Async only when crmVersjon is "5", and otherwise left null.
        /// </summary>
        public static HttpClient LimeClient;

        private void InitializeContext()
        {
            components = new Container();
            // The icon is added to components, so disposing that container also disposes the icon.
            notifyIcon = new NotifyIcon(components)
            {
                ContextMenuStrip = new ContextMenuStrip(),
                Icon = SystemIcons.Information,
                Text = "SmartCall",
                Visible = true
            };
            notifyIcon.ContextMenuStrip.Opening += meny_ContextMenuStrip_Opening;
            hostManager = new HostManager(notifyIcon);
        }

        public void settIconStatus(int status, string beskjed)
        {
            // Calls made before InitializeContext has created the icon do nothing.
            if (notifyIcon == null) return;
            // Invoke is synchronous: the calling thread waits while the same method runs again on
            // the UI thread.
            if (sjekkForm.InvokeRequired)
            {
                sjekkForm.Invoke(new MethodInvoker(() => settIconStatus(status, beskjed)));
                return;
            }
            // The icon image is replaced only when the status changes; the tooltip text is updated
            // on every call.
            if (status != iconStatus)
            {
                iconStatus = status;
                if (status == iconStatusErr) notifyIcon.Icon = SystemIcons.Error;
                else if (status == iconStatusBusy) notifyIcon.Icon = SystemIcons.Warning;
                else notifyIcon.Icon = SystemIcons.Information;
            }
            string tekst = beskjed == "" ? "SmartCall" : "SmartCall - " + beskjed;
            // NotifyIcon rejects tooltip text longer than 63 characters; after the 12-character
            // "SmartCall - " prefix, 51 characters of beskjed remain.
            notifyIcon.Text = tekst.Length > 63 ? tekst.Substring(0, 63) : tekst;
        }

        private void exitItem_Click(object sender, EventArgs e)
        {
            // Services are stopped first; the icon is then hidden so it does not linger in the
            // tray after the message loop ends.
            avsluttTjenester(true, 1);
            notifyIcon.Visible = false;
            ExitThread();
        }

        bool oppstartDel3Startet = false;

        // Oppstart del 3: tar i bruk det serveren bestemte, starter operatørintegrasjon, CRM-innlogging, timere og hurtigtast
        private async Task<bool> oppstartDel3Async(ConfigValue10 cv)
        {
            // The flag is set before the first await, so a second call, even one made while this
            // one is still awaiting, returns true at once and does nothing.
            if (oppstartDel3Startet) return true;
            oppstartDel3Startet = true;
            string status = "1";
            try
            {
                logg("Oppstart del 3");
                xFullversjon = cv.xFullversjon;
                MBNFullversjon = cv.MBNFullversjon;
                MBNstandaloneVersjon = cv.MBNstandaloneVersjon;
                MBNclickToCallVersjon = cv.MBNclickToCallVersjon;
                TeliaFullversjon = cv.TeliaFullversjon;
                TeliastandaloneVersjon = cv.TeliastandaloneVersjon;
                TeliaClickToCallVersjon = cv.TeliaClickToCallVersjon;
                UnifonstandaloneVersjon = cv.UnifonstandaloneVersjon;
                TalkmorestandaloneVersjon = cv.TalkmorestandaloneVersjon;
                TelenorMittMbn = cv.TelenorMittMbn;
                TeliaMobilstatus = cv.TeliaMobilstatus;
                TeliaNummeroppslag = cv.TeliaNummeroppslag;
                Legal365 = cv.Legal365;
                ZendeskValbelor = cv.ZendeskElis;
                spesialCrm = cv.spesialCrm;
                spesialCrmWeburl = cv.spesialCrmWeburl ?? "";
                spesialCrmListe = new Dictionary<string, string>();
                // Parses "key=value;key=value" pairs. "a=1;b=x=y" gives a→"1" and b→"x=y", a pair
                // with no '=' maps to itself, and a repeated key keeps its last value.
                foreach (string par in (cv.spesialCrmListe ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    spesialCrmListe[par.Split('=')[0]] = par.Substring(par.IndexOf('=') + 1);
                TeliaUserid = cv.TeliaUserid ?? "";
                TeliaPassword = cv.TeliaPassword ?? "";
                // An unparsable or missing customer id leaves TeliaCustomerId at 0.
                int.TryParse(cv.TeliaCustomerId, out TeliaCustomerId);
                SOversion = cv.SOversion ?? "";
                // Server values replace the local program versions only when they are non-empty.
                if (!string.IsNullOrEmpty(cv.programversjon)) programversjon = cv.programversjon;
                if (!string.IsNullOrEmpty(cv.programverMobil)) programverMobil = cv.programverMobil;
                // Maps programverMobil to one variant: "1" Telenor, "2" or "3" Telia, "4" Unifon,
                // "5" Talkmore; any other value sets none of the four.
                TelenorVersjon = programverMobil == "1";
                TeliaVersjon = programverMobil == "2" || programverMobil == "3";
                UnifonVersjon = programverMobil == "4";
                TalkmoreVersjon = programverMobil == "5";
                logg("Versjon: programversjon " + programversjon + " programverMobil " + programverMobil + (xFullversjon ? " full" : ""));

                status = "2";
                // CreateSubKey opens the key under the current user, or creates it if missing, so
                // a first run gets empty values instead of a null key.
                using (RegistryKey masterKey = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync"))
                {
                    pstnMobil8 = lesRegistryStr(masterKey, "pstnMobil8");
                    pstnMobil10 = lesRegistryStr(masterKey, "pstnMobil10");
                    pstnFast8 = lesRegistryStr(masterKey, "pstnFast8");
                    PhoneroTeliaCallerId = lesRegistryStr(masterKey, "callerId");
                    // The busylight is enabled when either the server or the local registry asks
                    // for it.
                    busylightAktiver = cv.busylightAktiver || lesRegistryBool(masterKey, "busylightAktiver");
                }

                status = "3";
                if (busylightAktiver)
                {
                    busylight = new KuandoSDK("SmartCall");
                    ps = new PulseSequence { Color = BusylightColor.Red, Step1 = 3, Step2 = 21, Step3 = 36, Step4 = 50, Step5 = 36, Step6 = 21, Step7 = 10 };
                    BusyLightLedig("setter ledig ved oppstart", "");
                }

                status = "4";
                // Fires once per Start because AutoReset is off. Elapsed runs on a pool thread,
                // which is why its handler goes through sjekkForm.Invoke.
                _timerLukkSamtalevindu = new System.Timers.Timer(oppslagsvinduSekunder * 1000) { AutoReset = false };
                _timerLukkSamtalevindu.Elapsed += timerLukkSamtalevindu_Elapsed;
                // This handler is attached before timerProgramstatus_Tick, so the first tick comes
                // after 30 seconds and resets the interval; later ticks come hourly.
                _timerProgramstatus.Tick += (s, e) => _timerProgramstatus.Interval = 3600000;
                _timerProgramstatus.Tick += timerProgramstatus_Tick;
                _timerProgramstatus.Interval = 30000;
                _timerProgramstatus.Start();
                _timerPing.Tick += timerPing_Tick;
                _timerPing.Interval = 60000;
                _timerPing.Start();
                if (mottaEksterneMeldinger)
                {
                    _timerMessage.Tick += timerMessage_Tick;
                    _timerMessage.Interval = 60000;
                    _timerMessage.Start();
                }
                SystemEvents.SessionEnding += SystemEvents_SessionEnding;
                if (annonseversjon)
                {
                    // The ads are filled once at startup and then every minute, and the counted
                    // views are uploaded hourly.
                    fyllAnnonser();
                    _timerAnnonser.Tick += (s, e) => fyllAnnonser();
                    _timerAnnonser.Interval = 60000;
                    _timerAnnonser.Start();
                    _timerVisningslogg.Tick += (s, e) => startVisningslogg();
                    _timerVisningslogg.Interval = 3600000;
                    _timerVisningslogg.Start();
                }
                if (TelenorMittMbn)
                {
                    fMittMbn = new FormMittMbn();
                    // Lukket av brukeren skjules vinduet, så menyen kan vise det samme vinduet igjen
                    fMittMbn.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; SkjulTelenorMittMBN(s); } };
                }

                status = "5";
                // The key name parses ignoring case, so "f9" gives Keys.F9; a name that does not
                // parse means no hotkey is registered.
                if (clickToCallTastevalgAktivert && Enum.TryParse(clickToCallKey, true, out Keys tast))
                {
                    HotKeyManager = new HotkeyManager();
                    string modifier = clickToCallKeyModifier.ToUpper();
                    // Each modifier is found by substring in the uppercased text, so "Ctrl+Shift"
                    // gives MOD_CONTROL | MOD_SHIFT.
                    int mod = (modifier.Contains("CTRL") ? MOD_CONTROL : 0) | (modifier.Contains("ALT") ? MOD_ALT : 0) | (modifier.Contains("SHIFT") ? MOD_SHIFT : 0);
                    // Registration fails when the combination is already taken elsewhere; the
                    // result is only logged.
                    bool registrert = RegisterHotKey(HotKeyManager.Handle, 12399, mod, (int)tast);
                    logg("Hurtigtast " + clickToCallKeyModifier + "+" + clickToCallKey + (registrert ? " registrert" : " ikke registrert"));
                }

                status = "6";
                if (mobilIntegrasjon)
                {
                    // At most one integration starts, checked in this order; the Telia startup is
                    // not awaited.
                    if (TeliaVersjon) OppstartTelia();
                    else if (UnifonVersjon) await OppstartUnifonAsync();
                    else if (TalkmoreVersjon) await OppstartTalkmoreAsync();
                }

                status = "7";
                if (medCrm)
                {
                    // crmVersjon picks a single CRM; a value not listed here starts no CRM login.
                    if (crmVersjon == "2" || crmVersjon == "3") await nyCrmLoginAsync();
                    else if (crmVersjon == "4") await xrmLoginAsync("oppstart");
                    else if (crmVersjon == "5")
                    {
                        LimeClient = new HttpClient { BaseAddress = new Uri(CrmLimeApi.EndsWith("/") ? CrmLimeApi : CrmLimeApi + "/") };
                        LimeClient.DefaultRequestHeaders.Add("x-api-key", CrmLimeKey);
                        LimeClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/hal+json"));
                    }
                    else if (crmVersjon == "7") await HSloginAsync("oppstart", false);
                    else if (crmVersjon == "8")
                    {
                        await ZendeskServiceLoginAsync("oppstart", false);
                        if (CrmZdTicket) startZendeskMeldingstjener();
                    }
                    else if (crmVersjon == "10") await SalesforceLoginAsync("oppstart", false);
                }

                // The icon is set to OK only when every step succeeded. After an exception it
                // keeps its last state, yet the method still returns true.
                settIconStatus(iconStatusOk, "");
                logg("Oppstart del 3 fullført");
            }
            catch (Exception ex)
            {
                logg("Exception Message (oppstartDel3Async " + status + "): " + ex.Message);
            }
            return true;
        }

        // Lukker samtalevinduene for samtaler som er avsluttet når visningstiden er ute
        private void timerLukkSamtalevindu_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timerLukkSamtalevinduAktiv = false;
            // Invoke holds the timer thread until the windows have closed on the UI thread.
            sjekkForm.Invoke(new MethodInvoker(() =>
            {
                // Windows already disposed are skipped, and the list is emptied so each window is
                // closed only once.
                foreach (FormSamtalestatus vindu in avsluttedeSamtalevinduer) if (!vindu.IsDisposed) vindu.Close();
                avsluttedeSamtalevinduer.Clear();
                if (!samtale1aktiv && infoForm1 != null) infoForm1.Close();
                if (!samtale2aktiv && infoForm2 != null) infoForm2.Close();
            }));
        }

        void textBoxTelenorLoggAppendText(string tekst)
        {
            logg(tekst);
        }

        // Laster opp antall visninger per fellesannonse og nullstiller tellerne
        void startVisningslogg()
        {
            for (int i = 0; i < fellesannonselisteId.Length && i < fellesannonselisteVisninger.Length; i++)
            {
                // Ads with no views since the last upload are not sent.
                if (fellesannonselisteVisninger[i] <= 0) continue;
                try
                {
                    Service1Client visning = new Service1Client(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress("http://service.example/service.svc"));
                    logg("Visningslogg: " + visning.Visningslogg(Program.lisensnummer, Program.lisenskey, fellesannonselisteId[i], fellesannonselisteVisninger[i].ToString()));
                    // The counter is reset only after the service call returns, so a failed upload
                    // keeps its count for the next hourly run.
                    fellesannonselisteVisninger[i] = 0;
                }
                catch (Exception ex)
                {
                    logg("Exception Message (startVisningslogg): " + ex.Message);
                }
            }
        }

        public void RenewTokenIfRequired()
        {
            // Renews when there is no token or it is over 55 minutes old. The login runs on a pool
            // thread so its awaits do not need the caller's thread, which stays blocked until the
            // login finishes.
            if (DynamicsTenant != "" && (xrmAccessToken == "" || xrmAccessTokenTime.AddMinutes(55) < DateTime.Now))
                Task.Run(() => xrmLoginAsync("RenewTokenIfRequired")).GetAwaiter().GetResult();
        }
    }
}
