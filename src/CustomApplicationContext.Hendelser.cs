/*
 * Turns call events from two operator APIs, and a timer for the "Telenor" pseudo-call, into the
 * two call slots (1 and 2) that the application tracks. Each API delivers JSON over a websocket:
 * PhoneroTeliaOnStatus and UnifonOnMessage send ringing calls to the new-call methods, "answered"
 * to etablerMobilSamtale and "ended" to avsluttMobilSamtale. mobilSamtalePlass maps an operator
 * call id to its slot, and avsluttMobilSamtale then clears the slot, appends the call to
 * anropsliste, closes or schedules closing of its window, resets the busylight and may start a CRM
 * history lookup. Outgoing calls start from the hotkey or a prompt: the number is cleaned by
 * rensNummer and dialled by ringOppAsync through Skype, Teams or an operator API, with the slot
 * reserved under the id "ClickToCall". UnifonAPIlogin must succeed before Unifon events or
 * dialling work, since it sets the bearer token on UnifonClient and opens the websocket.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using RestSharp;

namespace ZenneLin
{
    /// <summary>
    /// Call direction passed to ringer; Ut means outgoing.
    /// </summary>
    public enum RingerType { Inn, Ut }

    public class PhoneroTeliaLoginResponse
    {
        public List<long> customerIds { get; set; }
    }

    /// <summary>
    /// Message envelope from the PhoneroTelia websocket; only topic "callStatus" is acted on.
    /// </summary>
    public class PhoneroTeliaHendelse
    {
        public string topic { get; set; }
        public PhoneroTeliaSamtale data { get; set; }
    }

    public class PhoneroTeliaSamtale
    {
        public string callId { get; set; }
        public string direction { get; set; }
        public string remoteNumber { get; set; }
        public string state { get; set; }
    }

    /// <summary>
    /// Token response from the Unifon login and refresh endpoints; wsToken authorises the websocket
    /// connection.
    /// </summary>
    public class UnifonTokenSvar
    {
        public string accessToken { get; set; }
        public string refreshToken { get; set; }
        public string expires { get; set; }
        public string wsToken { get; set; }
    }

    public class UnifonBruker
    {
        public string name { get; set; }
        public string mainNumber { get; set; }
        public string extraNumber { get; set; }
    }

    public class UnifonHendelse
    {
        /// <summary>
        /// The verbatim identifier maps the JSON key "event", which is a C# keyword.
        /// </summary>
        public string @event { get; set; }
        public string callId { get; set; }
        public string state { get; set; }
        public string direction { get; set; }
        public string from { get; set; }
        public string to { get; set; }
        public string queue { get; set; }
    }

    public partial class CustomApplicationContext : ApplicationContext
    {
        // Vinduene til avsluttede samtaler som _timerLukkSamtalevindu skal lukke, også når plassen er tatt av en ny samtale
        readonly List<FormSamtalestatus> avsluttedeSamtalevinduer = new List<FormSamtalestatus>();

        // Plassen (1 eller 2) til den aktive samtalen med callId, 0 når ingen har den
        int mobilSamtalePlass(string callId)
        {
            // Each slot can be matched by either of two stored call ids; slot 1 is checked first.
            if (samtale1aktiv && (callId == MobilConversationId1Callid || callId == MobilConversationId1CallidB)) return 1;
            if (samtale2aktiv && (callId == MobilConversationId2Callid || callId == MobilConversationId2CallidB)) return 2;
            return 0;
        }

        // Et besvart anrop er en pågående samtale: plassen merkes etablert og Busylight viser opptatt
        void etablerMobilSamtale(string callId)
        {
            int samtale = mobilSamtalePlass(callId);
            logg("etablerMobilSamtale(" + callId + ") plass " + samtale);
            if (samtale == 1) conversationMobil1Etablert = true;
            else if (samtale == 2) conversationMobil2Etablert = true;
            else return;
            // An id that matches no active slot returns above, so the busylight changes only for
            // tracked calls.
            if (busylightAktiver) BusyLightOpptatt("etablerMobilSamtale", callId);
        }

        // Avslutter samtalen med callId: frigjør plassen, legger samtalen i anropslisten, lukker vinduet, setter Busylight ledig og logger
        // i CRM når samtalen ble besvart (Talkmore sier ikke fra om det)
        public void avsluttMobilSamtale(string callId)
        {
            logg("avsluttMobilSamtale(" + callId + ")");
            int samtale = mobilSamtalePlass(callId);
            if (samtale == 0)
            {
                logg("avsluttMobilSamtale: ingen aktiv samtale med id " + callId);
                return;
            }
            // Only answered calls, and the timer-ended "Telenor" pseudo-call which is always
            // counted as answered, can trigger the CRM history lookup at the end.
            bool etablert = callId == "Telenor" || (samtale == 1 ? conversationMobil1Etablert : conversationMobil2Etablert);
            string telefon = samtale == 1 ? samtale1telefon : samtale2telefon;
            bool Outgoing = samtale == 1 ? conversationMobil1Outgoing : conversationMobil2Outgoing;
            string crmIdSamtale = samtale == 1 ? samtale1crmId : samtale2crmId;
            // anropsliste has one row per field (rows 0 to 6) and one column per call; once every
            // column is used, further calls are not recorded.
            if (anropsantall < anropsliste.GetLength(1))
            {
                anropsliste[0, anropsantall] = samtale == 1 ? samtale1start : samtale2start;
                anropsliste[1, anropsantall] = telefon;
                anropsliste[2, anropsantall] = samtale == 1 ? samtale1navn : samtale2navn;
                anropsliste[3, anropsantall] = samtale == 1 ? samtale1info : samtale2info;
                anropsliste[4, anropsantall] = crmIdSamtale;
                anropsliste[5, anropsantall] = samtale == 1 ? samtale1crmPerson : samtale2crmPerson;
                // Row 6 holds the time the call ended.
                anropsliste[6, anropsantall] = DateTime.Now.ToString();
                anropsantall++;
            }
            if (samtale == 1)
            {
                samtale1aktiv = false;
                MobilConversationId1Terminalid = "";
                MobilConversationId1Callid = "";
                MobilConversationId1CallidB = "";
                conversationMobil1Etablert = false;
            }
            else
            {
                samtale2aktiv = false;
                MobilConversationId2Terminalid = "";
                MobilConversationId2Callid = "";
                MobilConversationId2CallidB = "";
                conversationMobil2Etablert = false;
            }
            // The pseudo-call's window flag is cleared and its timer stopped, so the timer cannot
            // end it a second time.
            if (callId == "Telenor")
            {
                TelenorCallVinduAktivt = false;
                _timerLukkSamtalevindu?.Stop();
            }

            // En Talkmore-samtale avsluttes først når visningstiden er ute (eller neste samtale kommer): vinduet lukkes straks
            if (callId != "Telenor" && _timerLukkSamtalevindu != null && oppslagsvinduSekunder > 0)
            {
                timerLukkSamtalevinduAktiv = true;
                FormSamtalestatus vindu = samtale == 1 ? infoForm1 : infoForm2;
                if (vindu != null) avsluttedeSamtalevinduer.Add(vindu);
                // Stop then Start restarts the full countdown for the most recent call.
                _timerLukkSamtalevindu.Stop();
                _timerLukkSamtalevindu.Start();
            }
            else
            {
                FormSamtalestatus vindu = samtale == 1 ? infoForm1 : infoForm2;
                // Invoke runs Close on the thread that owns sjekkForm, because this method can be
                // reached from websocket callbacks.
                if (vindu != null) sjekkForm.Invoke(new MethodInvoker(vindu.Close));
            }
            if (busylightAktiver) BusyLightLedig("avsluttMobilSamtale", callId);

            // Zendesk: en ukjent innringer blir ny kontakt (CrmHistorikkInn 2)
            if (medCrm && etablert && ((crmIdSamtale != "" && ((Outgoing && CrmHistorikkUt == 3) || (!Outgoing && CrmHistorikkInn == 3) || crmSakAutomatisk == 2 || CrmDynamicsTimeforing == 2))
                || (crmIdSamtale == "" && crmVersjon == "8" && !Outgoing && CrmHistorikkInn == 2)))
                crmoppslag(telefon, Outgoing, false, true, false, 'H', 0, samtale, false);
        }

        // Et anrop som ringer inn (eller ut) registreres som ny samtale
        void ringer(string nummer, string info, string navn, string callId, RingerType type, string kø)
        {
            logg("ringer(" + nummer + "," + info + "," + callId + "," + type.ToString() + ")");
            if (busylightAktiver) BusyLightRing("ringer " + nummer);
            // The last three flag and text arguments are fixed; the direction and queue come from
            // the caller.
            nyMobilSamtaleAsync(callId, nummer, type == RingerType.Ut, false, false, "", kø);
        }

        // Samtaleinfo på formen "#<base32>#": "TelefontestSmartCall001" + nummer (8) + eget nummer (8)
        void hentSamtaleinfo(string nummer, string info, string navn, bool innkommende, string callId)
        {
            string tekst = new VoyagerKrypto().decryptDataBase32(nummer.Trim('#'));
            logg("hentSamtaleinfo(" + tekst + "," + callId + ")");
            // Throws if the decrypted text is shorter than the prefix plus 8 characters; the
            // exception is not caught here.
            string telefon = tekst.Substring("TelefontestSmartCall001".Length, 8);
            if (busylightAktiver) BusyLightOpptatt("hentSamtaleinfo " + telefon, callId);
            nyMobilSamtaleAsync(callId, telefon, !innkommende, false, false, "", "");
        }

        // "Start ny samtale": nummeret spørres etter og ringes slik clickToCallType sier
        void StartSamtale()
        {
            logg("StartSamtale");
            // Cancelling the input box yields an empty string, which rensNummer keeps empty, so
            // nothing is dialled.
            string nummer = rensNummer(Microsoft.VisualBasic.Interaction.InputBox("Telefonnummer:", "Start ny samtale", ""));
            if (nummer != "") _ = ringOppAsync(nummer);
        }

        // "Avslutte pågående samtale": legger på den aktive samtalen gjennom Phonero; hendelsen "ended" frigjør plassen
        void AvsluttSamtale()
        {
            // Slot 1 is preferred when both slots are active.
            string callId = samtale1aktiv ? MobilConversationId1Callid : samtale2aktiv ? MobilConversationId2Callid : "";
            logg("AvsluttSamtale " + callId);
            // The placeholder "ClickToCall" has no operator id yet, so there is nothing to hang
            // up.
            if (callId == "" || callId == "ClickToCall" || PhoneroTeliaClient == null) return;
            var svar = PhoneroTeliaClient.Execute(new RestRequest("calls/" + callId, Method.DELETE));
            logg("PhoneroTelia avslutt samtale: " + (int)svar.StatusCode + " " + svar.Content);
        }

        // Hurtigtasten (click to call): nummeret er den merkede teksten, hentet gjennom utklippstavlen
        public void call()
        {
            logg("call");
            string tekst = "";
            try
            {
                // Sends Ctrl+C to the focused application so its selected text lands on the
                // clipboard, replacing what was there.
                SendKeys.SendWait("^c");
                if (Clipboard.ContainsText()) tekst = Clipboard.GetText();
            }
            catch (Exception ex)
            {
                logg("Exception Message (call): " + ex.Message);
            }
            string nummer = rensNummer(tekst);
            if (nummer == "")
            {
                // No usable number in the selection falls back to the prompt.
                StartSamtale();
                return;
            }
            if (clickToCallBekreft && MessageBox.Show("Ringe " + nummer + "?", "SmartCall", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            _ = ringOppAsync(nummer);
        }

        // Sifrene (og en ledende +) i teksten; tom når det ikke er et telefonnummer
        static string rensNummer(string tekst)
        {
            // Example: "+47 912 34 567" gives "+4791234567"; "tel +47..." loses the plus, which is
            // kept only as the first character of the trimmed text.
            string nummer = new string((tekst ?? "").Trim().Where((c, i) => char.IsDigit(c) || (c == '+' && i == 0)).ToArray());
            // At least 5 digits are required, so "12-34" returns "".
            return nummer.Count(char.IsDigit) >= 5 ? nummer : "";
        }

        // clickToCallType: 2 mobil gjennom operatørens API, 3 Skype, 4 Teams
        async Task ringOppAsync(string nummer)
        {
            logg("Ringer " + nummer + " (clickToCallType " + clickToCallType + ")");
            try
            {
                if (clickToCallType == 3) Process.Start("skype:" + nummer + "?call");
                else if (clickToCallType == 4) Process.Start("https://teams.microsoft.com/l/call/0/0?users=4:" + nummer);
                else if (clickToCallType == 2 && (TeliaRunning || UnifonRunning))
                {
                    // Plassen holder "ClickToCall" til operatørens hendelse for samtalen gir den virkelige id-en
                    _ = nyMobilSamtaleAsync("ClickToCall", nummer, true, false, false, "", "");
                    // PhoneroTelia is used when both operator APIs are running.
                    if (TeliaRunning)
                    {
                        var forespørsel = new RestRequest("calls", Method.POST);
                        // The outgoing call presents PhoneroTeliaCallerId as the caller number.
                        forespørsel.AddJsonBody(new { to = nummer, callerId = PhoneroTeliaCallerId });
                        var svar = PhoneroTeliaClient.Execute(forespørsel);
                        logg("PhoneroTelia ring opp: " + (int)svar.StatusCode + " " + svar.Content);
                    }
                    else
                    {
                        var svar = await UnifonClient.PostAsync("bn/calls", new StringContent(JsonConvert.SerializeObject(new { to = nummer }), Encoding.UTF8, "application/json"));
                        logg("Unifon ring opp: " + (int)svar.StatusCode + " " + await svar.Content.ReadAsStringAsync());
                    }
                }
                else logg("Ringer ikke: ingen operatør-API for click to call");
            }
            catch (Exception ex)
            {
                logg("Exception Message (ringOpp): " + ex.Message);
            }
        }

        // Phonero callStatus: ringing gir ny samtale (innkommende gjennom nyMBNsamtaleAsync, utgående gjennom nyTeliasamtale), answered
        // gjør den etablert, ended avslutter
        void PhoneroTeliaOnStatus(string json)
        {
            logg("PhoneroTelia event: " + json);
            try
            {
                PhoneroTeliaHendelse hendelse = JsonConvert.DeserializeObject<PhoneroTeliaHendelse>(json);
                PhoneroTeliaSamtale samtale = hendelse?.data;
                // Messages with another topic or no call id are ignored.
                if (hendelse?.topic != "callStatus" || samtale?.callId == null) return;
                bool utgående = samtale.direction == "out";
                if (samtale.state == "ended") avsluttMobilSamtale(samtale.callId);
                else if (samtale.state == "answered") etablerMobilSamtale(samtale.callId);
                else if (utgående) nyTeliasamtale(samtale.callId, samtale.remoteNumber, true);
                else _ = nyMBNsamtaleAsync(samtale.callId, samtale.remoteNumber, false, samtale.callId);
            }
            catch (Exception ex)
            {
                logg("Exception Message (PhoneroTeliaOnStatus): " + ex.Message);
            }
        }

        void PhoneroTeliaWebSocket_OnOpen(object sender, EventArgs e)
        {
            logg("PhoneroTeliaWebSocket_OnOpen");
            // The flag is raised on a socket error and lowered again on the next successful open.
            forceRestartPhoneroConnectionPgaSessioExpired = false;
        }

        void PhoneroTeliaWebSocket_OnError(object sender, WebSocketSharp.ErrorEventArgs e)
        {
            logg("PhoneroTeliaWebSocket_OnError: " + e.Message);
            forceRestartPhoneroConnectionPgaSessioExpired = true;
        }

        void APIlogout()
        {
            logg("APIlogout");
            // The socket is closed before the logout request, so no more events arrive during
            // logout.
            if (PhoneroTeliaWebSocket != null && PhoneroTeliaWebSocket.IsAlive) PhoneroTeliaWebSocket.Close();
            if (PhoneroTeliaClient != null) PhoneroTeliaClient.Execute(new RestRequest("logout", Method.POST));
            TeliaRunning = false;
        }

        // Logger inn i Unifon (lagret refresh-token først, ellers apiUser/apiPw), henter brukerens navn og numre og kobler til hendelsene
        async Task<bool> UnifonAPIlogin()
        {
            logg("UnifonAPIlogin");
            try
            {
                UnifonTokenSvar token = null;
                // UnifonPost returns null on a rejected refresh, which falls through to the
                // password login; an exception instead goes to the catch and returns false.
                if (UnifonRefreshToken != "")
                    token = await UnifonPost<UnifonTokenSvar>("bn/auth/refresh", new { refreshToken = UnifonRefreshToken }).ConfigureAwait(false);
                if (token == null)
                    token = await UnifonPost<UnifonTokenSvar>("bn/auth/login", new { username = apiUser, password = apiPw }).ConfigureAwait(false);
                if (token == null)
                {
                    logg(">>> UnifonAPIlogin Fullført, status ikke Ok");
                    return false;
                }
                UnifonAccessToken = token.accessToken;
                UnifonRefreshToken = token.refreshToken;
                UnifonExpires = token.expires;
                UnifonToken = token.wsToken;
                // Later requests on the shared UnifonClient, including bn/me and dialling, use
                // this token.
                UnifonClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", UnifonAccessToken);

                UnifonBruker bruker = JsonConvert.DeserializeObject<UnifonBruker>(await UnifonClient.GetStringAsync("bn/me").ConfigureAwait(false));
                UnifonNavn = bruker.name ?? "";
                pstnMobil8 = siste8(bruker.mainNumber);
                pstnFast8 = siste8(bruker.extraNumber);
                logg("Unifon bruker " + UnifonNavn + " " + pstnMobil8 + " " + pstnFast8);
                // Tokens, user name and numbers are kept under HKEY_CURRENT_USER; pstnMobil10 is
                // the mobile number with 47 in front.
                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync"))
                {
                    rk.SetValue("UnifonExpires", UnifonExpires);
                    rk.SetValue("UnifonAccessToken", UnifonAccessToken);
                    rk.SetValue("UnifonRefreshToken", UnifonRefreshToken);
                    rk.SetValue("UnifonToken", UnifonToken);
                    rk.SetValue("UnifonNavn", UnifonNavn);
                    rk.SetValue("pstnMobil8", pstnMobil8);
                    rk.SetValue("pstnMobil10", "47" + pstnMobil8);
                    rk.SetValue("pstnFast8", pstnFast8);
                }

                // An earlier socket is closed first so events are not received twice.
                if (UnifonWebSocket != null && UnifonWebSocket.IsAlive) UnifonWebSocket.Close();
                UnifonWebSocket = new WebSocketSharp.WebSocket(UnifonWSURL + "?token=" + Uri.EscapeDataString(UnifonToken));
                UnifonWebSocket.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls12;
                UnifonWebSocket.OnMessage += (s, e) => UnifonOnMessage(e.Data);
                UnifonWebSocket.OnError += (s, e) => logg("UnifonWebSocket_OnError: " + e.Message);
                UnifonWebSocket.Connect();
                logg(">>> UnifonAPIlogin Fullført, websocket " + (UnifonWebSocket.IsAlive ? "tilkoblet" : "ikke tilkoblet"));
                // Login counts as successful only if the websocket is connected.
                return UnifonWebSocket.IsAlive;
            }
            catch (Exception ex)
            {
                logg("Exception Message (UnifonAPIlogin): " + ex.Message);
                return false;
            }
        }

        // Svaret på en JSON-POST mot Unifon, eller null når den avvises
        async Task<T> UnifonPost<T>(string sti, object innhold) where T : class
        {
            HttpResponseMessage svar = await UnifonClient.PostAsync(sti, new StringContent(JsonConvert.SerializeObject(innhold), Encoding.UTF8, "application/json")).ConfigureAwait(false);
            string tekst = await svar.Content.ReadAsStringAsync().ConfigureAwait(false);
            logg("Unifon " + sti + ": " + (int)svar.StatusCode);
            // A non-success status gives null without parsing the body.
            return svar.IsSuccessStatusCode ? JsonConvert.DeserializeObject<T>(tekst) : null;
        }

        /// <summary>
        /// Example: "4791234567" gives "91234567"; shorter strings are kept and null becomes "".
        /// </summary>
        static string siste8(string nummer) => nummer == null ? "" : nummer.Length > 8 ? nummer.Substring(nummer.Length - 8) : nummer;

        // Unifon-hendelse: samme hendelse kan komme flere ganger og behandles bare én gang; køanrop vises for valgte køer (eller alle)
        void UnifonOnMessage(string json)
        {
            logg("Unifon event: " + json);
            // The mutex serialises access to the duplicate queue when messages arrive
            // concurrently; the finally releases it on the early return too.
            unifonMutex.WaitOne();
            try
            {
                // The time of the last event is updated even for duplicates.
                unifonSisteEvent = DateTime.Now;
                // Duplicates are detected by exact string match against the last 20 raw messages.
                if (unifonSisteEvents.Contains(json))
                {
                    logg("Unifon event er allerede behandlet");
                    return;
                }
                unifonSisteEvents.Enqueue(json);
                if (unifonSisteEvents.Count > 20) unifonSisteEvents.Dequeue();
            }
            finally
            {
                unifonMutex.ReleaseMutex();
            }
            try
            {
                UnifonHendelse hendelse = JsonConvert.DeserializeObject<UnifonHendelse>(json);
                if (hendelse?.@event != "call" || hendelse.callId == null) return;
                bool utgående = hendelse.direction == "out";
                string kø = hendelse.queue ?? "";
                if (hendelse.state == "ended") avsluttMobilSamtale(hendelse.callId);
                else if (hendelse.state == "answered") etablerMobilSamtale(hendelse.callId);
                else if (kø != "" && !unifonQueueAll && !unifonQueuelist.Split(';').Contains(kø)) logg("Unifon kø " + kø + " er ikke valgt");
                else _ = nyMBNsamtaleAsync(hendelse.callId, utgående ? hendelse.to : hendelse.from, utgående, kø);
            }
            catch (Exception ex)
            {
                logg("Exception Message (UnifonOnMessage): " + ex.Message);
            }
        }

        // Talkmore sender ingen avslutning: når visningstiden er ute, avsluttes samtalen og vinduet lukkes
        void timerLukkTelenorSamtale_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Does nothing unless the pseudo-call window is still marked active.
            if (TelenorCallVinduAktivt) avsluttMobilSamtale("Telenor");
        }
    }
}
