/*
 * Shuts down the program's services and starts the operator integrations, and turns incoming call
 * events into entries in two call slots. avsluttTjenester runs its exit work once, guarded by
 * avsluttes: it releases the hotkey, rotates and writes the call log, writes the ad-list log,
 * stores settings in the current user's registry and closes the Ably subscription. stoppTimere and
 * avsluttApier separately stop the timers and the polling API. Each Oppstart* wrapper calls one
 * operator's start method, which builds an HTTP or Ably client and logs in, and turns an exception
 * into a stage code shown to the user. Call events enter through nyMBNsamtaleAsync, which is
 * serialized by a semaphore and lights the Busylight, or through nyTeliasamtale. Both reach
 * nyMobilSamtaleAsync, which normalizes the number, ignores repeat events for calls already known,
 * puts a new call into slot 1 or 2 and runs the caller lookup.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using IO.Ably;
using IO.Ably.Realtime;
using System.Timers;
using RestSharp;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Win32;
using System.Web;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        /// <summary>
        /// shutdown selects the file and hotkey work; the registry save and the operator cleanup
        /// run on every call, and trace is only written to the log so the caller can be identified.
        /// </summary>
        public void avsluttTjenester(bool shutdown, int trace)
        {
            // A second call while shutdown is already under way only logs, so the log files are
            // not rotated twice and Ably is not closed twice.
            if (avsluttes)
                logg("avsluttTjenester() SmartCall holder allerede på med avslutning (" + trace.ToString() + ")");
            else
            {
                logg("avsluttTjenester() SmartCall avsluttes(" + trace.ToString() + ")");
                // The flag is set before the try block, so it stays true even if a later step
                // throws.
                avsluttes = true;
                try
                {
                    // Runs before anything else, while the ad display state is still intact.
                    if (annonseversjon)
                        startVisningslogg();

                    if (shutdown)
                    {
                        if (HotKeyManager != null)
                        {
                            logg("Unregister hotkey");
                            // A hotkey is released by the same window handle and id that were used
                            // to register it, so 12399 has to match the registration id.
                            UnregisterHotKey(HotKeyManager.Handle, 12399);
                            logg("Unregister hotkey ok");
                        }
                    }
                    if (shutdown)
                    {
                        // Set before the files are written, so jobs that check stopperProgram stop
                        // during the write.
                        stopperProgram = true; // Stoppe evt kjørende jobber
                        string txtfile;
                        StreamWriter sw;

                        // The call log is rotated and written only in the full version and only
                        // when at least one call was recorded. Otherwise the previous file and its
                        // copies are left untouched.
                        if (xFullversjon && anropsantall > 0)
                        {
                            logg("Lagrer anropsliste, anropsantall = " + anropsantall.ToString());
                            // The base name already ends in ".txt", so the copies are named like
                            // "SmartCall Anropslogg.txt.3.txt".
                            txtfile = appDataPath + "SmartCall Anropslogg.txt";

                            //lagre kopi av tidligere anropslogger:
                            if (System.IO.File.Exists(txtfile + ".9.txt"))
                                System.IO.File.Delete(txtfile + ".9.txt");
                            // Shifts copies from the highest index down so that none is
                            // overwritten. After .9 is deleted, .8 becomes .9 and so on down to .0
                            // becoming .1. The current file then becomes .0, which keeps ten older
                            // logs in all.
                            for (int i = 8; i >= 0; i--)
                            {
                                if (System.IO.File.Exists(txtfile + "." + i.ToString() + ".txt"))
                                {
                                    System.IO.File.Move(txtfile + "." + i.ToString() + ".txt", txtfile + "." + (i + 1).ToString() + ".txt");
                                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(txtfile + "." + (i + 1).ToString() + ".txt");
                                    long fileSizeInBytes = fileInfo.Length;
                                    DateTime aDate = fileInfo.LastWriteTime;
                                    logg("Anropsloggkopi " + txtfile + "." + (i + 1).ToString() + ".txt " + aDate.ToString() + " " + fileSizeInBytes.ToString());
                                }
                            }

                            //dagens anropslog:
                            if (System.IO.File.Exists(txtfile))
                                System.IO.File.Move(txtfile, txtfile + ".0.txt");
                            // anropsliste is indexed [column, row] with seven columns. Only rows 0
                            // to anropsantall-1 are written, one tab-separated line per call.
                            sw = System.IO.File.CreateText(txtfile);
                            for (int i = 0; i < anropsantall; i++)
                            {
                                logg(anropsliste[0, i] + " " + anropsliste[1, i] + " " + anropsliste[2, i] + " " +
                                    anropsliste[3, i] + " " + anropsliste[4, i] + " " + anropsliste[5, i] + " " + anropsliste[6, i]);
                                sw.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}", anropsliste[0, i], anropsliste[1, i], anropsliste[2, i],
                                    anropsliste[3, i], anropsliste[4, i], anropsliste[5, i], anropsliste[6, i]);
                            }
                            sw.Close();
                        }

                        // Unlike the call log, this file is written on every shutdown without
                        // copies, and CreateText replaces whatever was there before.
                        logg("Lagrer annonseloggliste, annonselisteloggantall = " + annonselisteloggantall.ToString());
                        txtfile = appDataPath + "SmartCall Annonselistelogg";
                        sw = System.IO.File.CreateText(txtfile + ".txt");
                        // annonselistelogg has five columns per row, indexed [column, row] like
                        // the call log.
                        for (int i = 0; i < annonselisteloggantall; i++)
                        {
                            logg(annonselistelogg[0, i] + " " + annonselistelogg[1, i] + " " + annonselistelogg[2, i] + " " +
                                annonselistelogg[3, i] + " " + annonselistelogg[4, i]);
                            sw.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}", annonselistelogg[0, i], annonselistelogg[1, i], annonselistelogg[2, i],
                                annonselistelogg[3, i], annonselistelogg[4, i]);
                        }
                        sw.Close();
                    }
                    RegistryKey aKey;
                    // CreateSubKey opens the key if it exists and creates it if not, so the values
                    // below are saved on the first run too.
                    aKey = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                    if (aKey != null)
                    {
                        // Every value is stored as a string, including numbers and the window
                        // position.
                        aKey.SetValue("sisteMessage", sisteMessage.ToString());
                        // SoState is written only when testlagre is set and there is a state to
                        // store. Otherwise the stored value from earlier stays in place.
                        if (testlagre && SoState != null)
                            aKey.SetValue("SoState", SoState);
                        aKey.SetValue("plasseringX", plassering.X.ToString());
                        aKey.SetValue("plasseringY", plassering.Y.ToString());
                        aKey.Close();
                    }

                    // Only writes closing lines to the operator log box. The API itself is stopped
                    // in avsluttApier.
                    if (TeliaMobilstatus || TeliaNummeroppslag)
                    {
                        textBoxTelenorLoggAppendText(">>>  stopper=true");
                        textBoxTelenorLoggAppendText("---------------Closing-------------------------");
                        textBoxTelenorLoggAppendText("---------------logget ut-------------------------");
                        textBoxTelenorLoggAppendText(">>>   Fullført");
                    }
                    if (TalkmoreVersjon)
                    {
                        // Relies on ablyChannel and ablyMessageHandler from
                        // oppstartTalkmoreApiAsync. If that start never ran, the resulting
                        // exception is caught below and the rest of the shutdown is skipped.
                        ablyChannel.Unsubscribe(ablyMessageHandler.OnMessage);
                        ably.Close();
                    }
                    logg("Avslutttjenester() fullført");

                }
                catch (Exception ee)
                {
                    logg("Exception Message (avsluttTjenester): " + ee.Message);
                }
            }

        }

        /// <summary>
        /// All timers are stopped inside one try block, so if one Stop throws, the timers after it
        /// keep running and only the message is logged.
        /// </summary>
        void stoppTimere()
        {
            logg("SmartCall stoppTimere");
            try
            {
                _timerSjekkLync.Stop();
                _timerSjekkAPI.Stop();
                _timerKalender.Stop();
                _timerApiLoginsReset.Stop();
                _timerLukkSamtalevindu.Stop();
                // Reset together with its timer, so the close-window logic does not treat the
                // timer as still running.
                timerLukkSamtalevinduAktiv = false;
                _timerAnnonser.Stop();
                _timerMessage.Stop();
                _timerPing.Stop();
                _timerProgramstatus.Stop();
                _timerVisningslogg.Stop();
                _timerAdsjekk.Stop();
            }
            catch (Exception ee)
            {
                logg("Exception Message (stoppTimere): " + ee.Message);
            }
        }
        /// <summary>
        /// Clears the API credentials. Because apiUser is emptied here, a later
        /// oppstartTalkmoreApiAsync finds no user and returns false.
        /// </summary>
        void avsluttApier()
        {
            logg("SmartCall Api'er avsluttes");
            try
            {
                // Set first so the API worker can see that it has to stop before its client is
                // cancelled.
                stopperApi = true;
                apiUser = "";
                apiPw = "";

                //Her avsluttes webret-api tjenestene
                if (TeliaMobilstatus || TeliaNummeroppslag)
                {
                    // Cancels the pending request of the web client, if there is one, before the
                    // worker thread is ended.
                    if (clientActive != null)
                        clientActive.CancelAsync();
                    Api_thread.Abort();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the result of oppstartTeliaApi. understatus records the stage that was reached,
        /// so an exception is reported as code "4a", "4g" or "4i".
        /// </summary>
        private bool OppstartTelia()
        {
            bool ok = false;
            string understatus = "a";
            try
            {
                logg("Oppstart(TeliaPhonero)");
                // "g" covers the API start and login, and "i" covers showing sjekkForm.
                understatus = "g";
                	ok = oppstartTeliaApi();
                understatus = "i";
                logg("Sjekkform");
                // The form is shown and then hidden right away, so it ends up hidden.
                sjekkForm.Show();
                sjekkForm.Hide();
            }
            catch (Exception ee)
            {
                logg("Exception Message (Feil i oppstart TeliaPhonero(" + "4" + understatus + ")): " + ee.Message);
                MessageBox.Show("Feil i oppstart TeliaPhonero tilknyting (" + "4" + understatus + "), ved gjentatt feil, kontakt brukerstøtte og send loggfil");
            }
            return ok;
        }
        /// <summary>
        /// Works like OppstartTelia but awaits the Unifon start. Its error codes follow the same
        /// "4"+stage scheme.
        /// </summary>
        private async Task<bool> OppstartUnifonAsync()
        {
            bool ok = false;
            string understatus = "a";
            try
            {
                logg("Oppstart(Unifon)");
                understatus = "g";
                	ok = await oppstartUnifonApiAsync();
                understatus = "i";
                logg("Sjekkform");
                sjekkForm.Show();
                sjekkForm.Hide();
            }
            catch (Exception ee)
            {
                logg("Exception Message (Feil i oppstart Unifon(" + "4" + understatus + ")): " + ee.Message);
                MessageBox.Show("Feil i oppstart Unifon tilknytning (" + "4" + understatus + "), ved gjentatt feil, kontakt brukerstøtte og send loggfil");
            }
            return ok;
        }
        /// <summary>
        /// Same pattern for the Ably-based start. The error code is built from the same stage
        /// letters.
        /// </summary>
        private async Task<bool> OppstartTalkmoreAsync()
        {
            bool ok = false;
            string understatus = "a";
            try
            {
                logg("Oppstart(Talkmore)");
                understatus = "g";
                	ok = await oppstartTalkmoreApiAsync();
                understatus = "i";
                logg("Sjekkform");
                sjekkForm.Show();
                sjekkForm.Hide();
            }
            catch (Exception ee)
            {
                logg("Exception Message (Feil i oppstart Talkmore(" + "4" + understatus + ")): " + ee.Message);
                MessageBox.Show("Feil i oppstart Talkmore tilknytning (" + "4" + understatus + "), ved gjentatt feil, kontakt brukerstøtte og send loggfil");
            }
            return ok;
        }

        /// <summary>
        /// Returns true only when the number is valid, the user id and password are set, one of the
        /// two Telia features is on and the login succeeds. Exceptions are logged and give false.
        /// </summary>
        private bool oppstartTeliaApi()
        {
            bool ok = false;
            if (!mobilnummerUgyldig)
            {
                try
                {
                    logg("Oppstart PhonectTelia API");
                    // For this licence and version the message box only informs the user; startup
                    // then continues.
                    if (Program.lisensnummer == "0001" && TelenorVersjon)
                        MessageBox.Show("Feil Telenor/Telia 0006");

                    if (TeliaUserid != "" && TeliaPassword != "" && (TeliaMobilstatus || TeliaNummeroppslag))
                    {
                        logg("PhonectTelia API start init");
                        // A new cookie container lets the client keep the session cookies from the
                        // login for its later requests.
                        PhoneroTeliaClient = new RestClient("https://" + PhoneroTeliaUrl);
                        PhoneroTeliaClient.CookieContainer = new CookieContainer();

                        logg("TeliaPhonero, login oppstart");
                        // The true argument and the caller name are passed on to TeliaAPIlogin.
                        // TeliaRunning is set only after a successful login.
                        if (TeliaAPIlogin(true, "oppstartTeliaApi()"))
                        {
                            TeliaRunning = true;
                            if (TeliaMobilstatus || TeliaNummeroppslag)
                            {
                            }
                            else
                                APIlogout();
                            logg("PhonectTelia API Ok");
                            ok = true;
                        }



                    }
                }
                catch (Exception ee)
                {
                    logg("Exception Message (Feil i oppstart PhonectTelia API: " + ee.Message);
                }
            }
            return ok;
        }
        /// <summary>
        /// Builds a fresh cookie-aware HttpClient on every call and returns true only if the
        /// awaited UnifonAPIlogin succeeds.
        /// </summary>
        private async Task<bool> oppstartUnifonApiAsync()
        {
            bool ok = false;
            if (!mobilnummerUgyldig)
            {
                try
                {
                    logg("Oppstart Unifon API");
                    if (Program.lisensnummer == "0001" && TelenorVersjon)
                        MessageBox.Show("Feil Unifon 0006");

                    logg("Unifon API start init");
                    UnifonCookieContainer = new CookieContainer();
                    // The handler shares UnifonCookieContainer, so the cookies set by the login
                    // are sent on every later request made through UnifonClient.
                    handler = new HttpClientHandler() { CookieContainer = UnifonCookieContainer };
                    handler.UseCookies = true;

                    UnifonClient = new HttpClient(handler);
                    // Relative request paths are resolved against this base address.
                    UnifonClient.BaseAddress = new Uri("https://bnapi.unifon.no");
                    UnifonClient.DefaultRequestHeaders.Accept.Clear();
                    // JSON is the only Accept type the client sends.
                    UnifonClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    UnifonClient.DefaultRequestHeaders.Add("Origin", "https://www.valtator.example");

                    // UnifonRunning is set only after the login succeeds. If it fails, it is left
                    // unchanged.
                    if (await UnifonAPIlogin())
                    {
                        UnifonRunning = true;
                        logg("Unifon API Ok");
                        ok = true;
                    }

                }
                catch (Exception ee)
                {
                    logg("Exception Message (Feil i oppstart Unifon API: " + ee.Message);
                }
            }
            return ok;
        }
        /// <summary>
        /// Starts the Ably subscription only when apiUser is set. Any exception from the Ably setup
        /// is logged and gives false.
        /// </summary>
        private async Task<bool> oppstartTalkmoreApiAsync()
        {
            bool ok = false;
            try
            {
                logg("Oppstart Talkmore API");
                if (Program.lisensnummer == "0001" && TelenorVersjon)
                    MessageBox.Show("Feil Unifon 0006");
                if (apiUser != "")
                {
                    logg("Talkmore API start init");
                    string apiKey = "YOUR_ABLY_API_KEY";
                    // The channel name is derived from apiUser through Program.Crypt, so each user
                    // subscribes to its own channel.
                    string channelName = Program.Crypt(apiUser, "CRYPT_KEY_PLACEHOLDER", true);
                    // Creating the AblyRealtime client starts its connection, and avsluttTjenester
                    // later closes it through ably.Close().
                    ably = new AblyRealtime(apiKey);
                    ablyChannel = ably.Channels.Get(channelName);
                    ablyMessageHandler = new AblyMessageHandler();
                    // Incoming messages are passed to AblyMessageHandler.OnMessage.
                    // avsluttTjenester unsubscribes this same delegate.
                    ablyChannel.Subscribe(ablyMessageHandler.OnMessage);
                    _timerLukkSamtalevindu.Elapsed += timerLukkTelenorSamtale_Elapsed;
                    logg("Talkmore API start fullført");
                    ok = true;
                }
            }
            catch (Exception ee)
            {
                logg("Exception Message (Feil i oppstart Talkmore API: " + ee.Message);
            }
            return ok;
        }
        /// <summary>
        /// Handles one operator call event. It lights the Busylight and then registers the call,
        /// and it always returns true.
        /// </summary>
        private async Task<bool> nyMBNsamtaleAsync(string callId, string inviterUri, bool Outgoing, string phoneroCallId)
        {
            try
            {
                // Waits on the shared semaphore so that only one event at a time registers a call.
                // Without it, two events could both find slot 1 free.
                await semaphore.WaitAsync();
                logg("nyMBNsamtale():" + callId + " " + inviterUri + " outgoing:" + Outgoing.ToString());
                try
                {
                    // With sound enabled, busylightVolum is cast to the SDK volume enum and the
                    // light rings red. With volume 0 it only shows steady red.
                    if (busylightAktiver)
                    {
                        if (busylightVolum > 0)
                        {
                            Busylight.BusylightVolume bllyVol = (Busylight.BusylightVolume)busylightVolum;
                            busylight.Alert(Busylight.BusylightColor.Red, Busylight.BusylightSoundClip.PhoneRing2, bllyVol, "Alert");
                        }
                        else
                            busylight.Light(Busylight.BusylightColor.Red, "Red");
                    }

                }
                catch (Exception ee)
                {
                    // A Busylight failure is logged and registration still goes ahead.
                    logg("nyMBNsamtale: Busylight Exception Message " + ee?.ToString());
                }
                // Passes medtimer=false and fraApiEvents=true, with no queue name. The
                // phoneroCallId is passed on for the standalone versions.
                await nyMobilSamtaleAsync(callId, inviterUri, Outgoing, false, true, phoneroCallId, "");
                logg("nyMBNsamtale(fullført):" + callId + " " + inviterUri + " outgoing:" + Outgoing.ToString());
            }
            catch (Exception ee)
            {
                logg("nyMBNsamtale: Exception Message " + ee?.ToString());
            }
            finally
            {
                // Runs in finally, so the semaphore is released even when registration throws.
                semaphore.Release();
            }
            return true;
        }
        /// <summary>
        /// Registers a call from an operator event under its own call id, so a second call on the same
        /// number is told apart from a repeat event.
        /// </summary>
        private void nyTeliasamtale(string callId, string inviterUri, bool Outgoing)
        {
            logg("nyTeliasamtale:" + callId + " " + inviterUri + " " + Outgoing.ToString());
            // The task is not awaited, so this method returns before registration and lookup have
            // finished.
            nyMobilSamtaleAsync(callId, inviterUri, Outgoing, false, true, "", "");
        }

        /// <summary>
        /// Registers a call event in one of two slots, or links it to a call already held, then
        /// looks up the caller. It always returns true, and exceptions are only logged.
        /// </summary>
        private async Task<bool> nyMobilSamtaleAsync(string callId, string TerminalId, bool Outgoing, bool medtimer, bool fraApiEvents, string phoneroCallId, string queueNavn)
        {
            logg("nyMobilSamtale(" + callId + "," + TerminalId + "," + (Outgoing ? "Outgoing" : "Incoming") + "," + (medtimer ? "medtimer" : "utentimer") + ","
                + (fraApiEvents ? "fraApiEvents" : "ikkeApiEvents"));
            // Before any lookup, the CRM login is retried if a CRM is in use and the login for the
            // configured crmVersjon is not ok. This applies only in the full versions.
            if (medCrm && !SoLoginOk && (crmVersjon == "2" || crmVersjon == "3") && (MBNFullversjon || TeliaFullversjon))
            {
                logg("nyMobilsamtale:SoLogin er ikke ok, prøver ny login!");
                await nyCrmLoginAsync();
            }
            else if (medCrm && !XrmLoginOk && crmVersjon == "4" && (MBNFullversjon || TeliaFullversjon))
            {
                logg("nyMobilsamtale:XrmLogin er ikke ok, prøver ny login!");
                nyXrmLogin();
            }
            // status never changes in this method and only appears in the exception log.
            string status = "00";
            string MBNnavn = "";
            // Reset for every event, so the flag from the previous call does not carry over.
            oppslagSisteSamtaleEkstern = false;

            try
            {
                logg("nyMobilSamtale(1)");
                logg("nyMobilsamtale:teminalId: " + TerminalId);
                logg("nyMobilsamtale:callId:" + callId);
                logg("nyMobilsamtale:kønavn:" + queueNavn);
                logg("nyMobilsamtale:MobilConversationId1Terminalid:" + MobilConversationId1Terminalid);
                logg("nyMobilsamtale:MobilConversationId2Terminalid:" + MobilConversationId2Terminalid);
                logg("nyMobilsamtale:MobilConversationId1Callid:" + MobilConversationId1Callid);
                logg("nyMobilsamtale:MobilConversationId2Callid:" + MobilConversationId2Callid);
                logg("nyMobilsamtale:MobilConversationId1CallidB:" + MobilConversationId1CallidB);
                logg("nyMobilsamtale:MobilConversationId2CallidB:" + MobilConversationId2CallidB);
                // The queue name comes first. Otherwise, in the standalone Unifon or Talkmore
                // versions, the operator call id is used as the name. A matching entry in the MBN
                // list below then overrides either of these.
                if (queueNavn != "")
                    MBNnavn = queueNavn;
                else if (UnifonstandaloneVersjon && phoneroCallId != "")
                {
                    logg("nyMobilsamtale:Unifon køanrop " + phoneroCallId);
                    MBNnavn = phoneroCallId;
                }
                else if (TalkmorestandaloneVersjon && phoneroCallId != "")
                {
                    logg("nyMobilsamtale:Talklmore køanrop " + phoneroCallId);
                    MBNnavn = phoneroCallId;
                }
                //sjekk nummer i LMS og eg/or MBN liste repo
                if (TerminalId.Length == 17 || (TerminalId.Length == 14 && TerminalId.Substring(0, 1) != "+"))
                {
                    //prefix ringer en låst linje, som må trekkes fra før oppslag på MBN:
                    string MBNprefix = "";
                    // Applies to ids of 17 characters, or 14 characters not starting with "+". For
                    // a 17-character id ABCPPPPPPNNNNNNNN the prefix is PPPPPP. For a 14-character
                    // id PPPPPPNNNNNNNN the prefix is the first six characters.
                    if (TerminalId.Length == 17)
                        MBNprefix = TerminalId.Substring(3, 6);
                    else
                        MBNprefix = TerminalId.Substring(0, 6);
                    logg("nyMobilsamtale:sjekker MBN prefix " + MBNprefix);
                    // mbnNummerlisteNr and mbnNummerlisteNavn are parallel arrays. The loop does
                    // not break, so if several entries match, the last one wins.
                    for (int i = 0; i < mbnNummerlisteNr.Length; i++)
                    {
                        if (mbnNummerlisteNr[i] == MBNprefix)
                        {
                            MBNnavn = mbnNummerlisteNavn[i];
                            logg("nyMobilsamtale:MBN match på " + MBNprefix + " " + MBNnavn);
                        }
                    }
                    // When MBNnavn is set, the prefix is removed. ABCPPPPPPNNNNNNNN becomes
                    // ABCNNNNNNNN, and PPPPPPNNNNNNNN becomes NNNNNNNN, which the +47 rule below
                    // then completes.
                    if (MBNnavn == "")
                    {
                        logg("nyMobilsamtale: Ingen MBN match på " + MBNprefix);
                        MBNprefix = "";
                    }
                    else
                    {
                        //fjerne prefix
                        if (TerminalId.Length == 17)
                            TerminalId = TerminalId.Substring(0, 3) + TerminalId.Substring(9, 8);
                        else
                            TerminalId = TerminalId.Substring(6, 8);
                    }
                    // Logs the number as it is after any prefix has been removed.
                    logg("nyMobilsamtale:teminalId: " + TerminalId);
                }

                // A leading "00" becomes "+", for example "0012345678" becomes "+12345678". An id
                // shorter than two characters makes Substring throw here, so the exception is
                // logged and no slot is taken.
                if (TerminalId.Substring(0, 2) == "00")
                    TerminalId = "+" + TerminalId.Substring(2, TerminalId.Length - 2);
                // Ids of 5 characters, and ids of 8 characters without "+", get "+47" in front.
                // The same number then compares equal to slot numbers stored in that form.
                if (TerminalId.Length == 5)
                    TerminalId = "+47" + TerminalId;
                else if (TerminalId.Length == 8 && TerminalId.Substring(0, 1) != "+")
                    TerminalId = "+47" + TerminalId; //pga oppslag på kommandolinje til SmartCall (vil gi ringeopslag)

                // A call id already held by a slot means a repeat event for an established call,
                // so nothing changes.
                if (callId == MobilConversationId1Callid || callId == MobilConversationId2Callid)
                {
                    logg("Etablering av samtale, ekstra event, samtale er allerede registrert");
                }
                else if (TerminalId == MobilConversationId1Terminalid)
                {
                    // A click-to-call slot holds the placeholder "ClickToCall" until the real call
                    // id arrives, and that id replaces it here. Otherwise the same number on a new
                    // call id is recorded as the B leg of the same conversation.
                    if (MobilConversationId1Callid == "ClickToCall")
                    {
                        logg("nyMobilsamtale:Etablering av samtale, event for click to call, samtale allerede registrert");
                        MobilConversationId1Callid = callId;
                    }
                    else
                    {
                        logg("Etablering av samtale, dette er nytt event for den samme samtalen på den andre terminalen");
                        MobilConversationId1CallidB = callId;
                    }
                    // Events that come from the API clear conversationMobilMedEvents when they
                    // match an existing slot.
                    if (fraApiEvents)
                        conversationMobilMedEvents = false;
                }
                else if (TerminalId == MobilConversationId2Terminalid)
                {
                    // Same linking for slot 2. The B leg is kept in MobilConversationId2CallidB.
                    if (MobilConversationId2Callid == "ClickToCall")
                    {
                        logg("nyMobilsamtale:Etablering av samtale, event for click to call, samtale allerede registrert");
                        MobilConversationId2Callid = callId;
                    }
                    else
                    {
                        logg("nyMobilsamtale:Etablering av samtale, dette er nytt event for den samme samtalen på den andre terminalen");
                        MobilConversationId2CallidB = callId;
                    }
                    if (fraApiEvents)
                        conversationMobilMedEvents = false;
                }
                else
                {
                    if (samtale1aktiv)
                        logg("nyMobilsamtale:Samtale1 er allerede aktiv");
                    if (samtale2aktiv)
                        logg("nyMobilsamtale:Samtale2 er allerede aktiv");
                    // samtale stays 0 when both slots are busy, so a third call is logged and
                    // dropped.
                    int samtale = 0;
                    if (samtale1aktiv && samtale2aktiv)
                        logg("nyMobilsamtale:Ny samtale men har allerede to samtaler, ignoreres");
                    else if (!samtale1aktiv)
                    {
                        samtale1aktiv = true;
                        samtale = 1;
                        logg("nyMobilsamtale:Samtale nr 1 startet (nyMobilSamtale)");
                    }
                    else
                    {
                        samtale2aktiv = true;
                        samtale = 2;
                        logg("nyMobilsamtale:Samtale nr 2 startet (nyMobilSamtale)");
                    }


                    // Fills every field of the chosen slot before the lookup. The name, CRM id and
                    // CRM person are cleared so that nothing from the previous call in that slot
                    // carries over.
                    if (samtale > 0)
                    {
                        if (samtale == 1)
                        {
                            MobilConversationId1Terminalid = TerminalId;
                            MobilConversationId1Callid = callId;
                            MobilConversationId1CallidB = "";
                            conversationMobil1Etablert = false;
                            conversationMobilMedEvents = false;
                            conversationMobil1Outgoing = Outgoing;

                            logg("Setter samtale1id lik " + callId);
                            MobilConversationId1Nummer = TerminalId;
                            samtale1telefon = TerminalId;
                            // The start time is stored as a string in the current culture's date
                            // format.
                            samtale1start = System.DateTime.Now.ToString();
                            // The info text is "Utgående" for outgoing calls. For incoming calls
                            // it is the queue or MBN name, or "Innkommende" when there is none.
                            if (Outgoing)
                                samtale1info = "Utgående";
                            else if (MBNnavn != "")
                                samtale1info = MBNnavn;
                            else
                                samtale1info = "Innkommende";
                            logg(samtale1info);
                            samtale1navn = "";
                            samtale1crmId = "";
                            samtale1crmPerson = "";
                        }

                        else
                        {
                            MobilConversationId2Terminalid = TerminalId;
                            MobilConversationId2Callid = callId;
                            MobilConversationId2CallidB = "";
                            conversationMobil2Etablert = false;
                            conversationMobilMedEvents = false;
                            conversationMobil2Outgoing = Outgoing;

                            logg("Setter samtale2id lik " + callId);
                            MobilConversationId2Nummer = TerminalId;
                            samtale2telefon = TerminalId;
                            samtale2start = System.DateTime.Now.ToString();
                            if (Outgoing)
                                samtale2info = "Utgående";
                            else if (MBNnavn != "")
                                samtale2info = MBNnavn;
                            else
                                samtale2info = "Innkommende";
                            logg(samtale2info);
                            samtale2navn = "";
                            samtale2crmId = "";
                            samtale2crmPerson = "";
                        }
                        // Automatic CRM lookup runs only in the full version and only when the
                        // mode setting for the call's direction is 1.
                        bool startCrmOppslag = false;
                        if (xFullversjon)
                        {
                            if ((Outgoing && CrmAutoOppslagsmodusUt == 1) || (!Outgoing && CrmAutoOppslagsmodusInn == 1))
                            {
                                logg("nyMobilsamtale:CRM oppslag skal kjøres (1) " + (Outgoing ? " Outgoing " : " Incoming ") + 
                                    "CrmAutoOppslagsmodusUt:" + CrmAutoOppslagsmodusUt.ToString() + "CrmAutoOppslagsmodusInn:" + CrmAutoOppslagsmodusInn.ToString());
                                startCrmOppslag = true;
                            }
                        }
                        logg("nyMobilsamtale:LoadDataForCaller.1 NyMobilSamtale");

                        // Awaited so the slot name below is set only after the lookup finishes.
                        // The click-to-call flag is true when callId is the "ClickToCall"
                        // placeholder.
                        await LoadDataForCallerAsync(TerminalId, samtale, MBNnavn, Outgoing, startCrmOppslag, callId == "ClickToCall", medtimer, 'A', true);

                        // Copies whatever txt1881tekst2 holds after the awaited lookup as the name
                        // for the slot that was filled.
                        if (samtale == 1)
                        {
                            logg("nyMobilsamtale:samtale1navn = " + txt1881tekst2);
                            samtale1navn = txt1881tekst2;
                        }

                        else
                        {
                            logg("nyMobilsamtale:samtale2navn = " + txt1881tekst2);
                            samtale2navn = txt1881tekst2;
                        }
                    }
                }

                logg("nyMobilsamtale:Ny samtale (nyMobilsamtale) <fullført>, inviterUri/ID:" + TerminalId);
            }
            catch (Exception ee)
            {
                logg("Exception Message (nyMobilsamtale:" + status + "): " + ee.Message);
            }
            // Returns true whether or not the call was registered, so callers cannot use the
            // result to tell success from failure.
            return true;
        }
    }
}
