/*
 * Runs the operator integrations against the local control point at localhost:8790. Each test
 * starts a context with a ConfigValue10 and registry settings, posts operator events to the
 * control point's hendelse paths and waits for a result: a field of the context, the call window
 * label or the control point's request log. Every HTTP call to the control point goes through
 * Kontrollpunkt, and every wait goes through Vent, so a slow reaction ends in a failed assert.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZenneLin.ServiceReference1;

namespace ZenneLin.Tests
{
    // Operatørene gjennom programmets egen innlogging mot den lokale tjeneren: en hendelse fra kontrollpunktet
    // åpner samtalevinduet og en avslutning frigjør plassen; en avvist innlogging; et oppringt nummer når tjeneren
    [Collection("Program")]
    public class OperatorTests
    {
        const string Kontroll = "http://localhost:8790/";

        /// <summary>
        /// Makes up to three attempts with a fresh WebClient each time. The filter lets a
        /// WebException on attempts 0 and 1 sleep 300 ms and retry, and the third failure
        /// propagates. UTF-8 keeps Norwegian letters intact in bodies and log text.
        /// </summary>
        static string Kontrollpunkt(Func<WebClient, string> kall)
        {
            // kontrollpunktet lukker av og til en gjenbrukt forbindelse: da prøves det igjen
            for (int i = 0; ; i++)
                try
                {
                    using (var klient = new WebClient { Encoding = System.Text.Encoding.UTF8 }) return kall(klient);
                }
                catch (WebException) when (i < 2) { Thread.Sleep(300); }
        }

        static string Post(string sti, string kropp) => Kontrollpunkt(klient => klient.UploadString(Kontroll + sti, kropp));

        static string Logg() => Kontrollpunkt(klient => klient.DownloadString(Kontroll + "logg"));

        /// <summary>
        /// Polls every 100 ms for up to sekunder*10 rounds (20 s by default). It then evaluates the
        /// condition once more inside Assert.True, so a timeout fails the test and any side effect
        /// of the condition runs one extra time.
        /// </summary>
        static void Vent(Func<bool> betingelse, int sekunder = 20)
        {
            for (int i = 0; i < sekunder * 10 && !betingelse(); i++) Thread.Sleep(100);
            Assert.True(betingelse());
        }

        static bool Aktiv(object cac) => Kontekst.Felt<bool>(cac, "samtale1aktiv");

        /// <summary>
        /// An empty string means no call window is shown; otherwise it returns the caller name from
        /// the window's private label2, read on the UI thread that owns it.
        /// </summary>
        static string Navn(object cac) => Kontekst.PaaUi(() =>
        {
            Form vindu = Kontekst.Felt<Form>(cac, "infoForm1");
            return vindu != null && vindu.Visible ? ((Control)vindu.GetType().GetField("label2", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(vindu)).Text : "";
        });

        static object Telia(string passord) => Kontekst.Start(new ConfigValue10
        { xFullversjon = true, programverMobil = "3", TeliaUserid = "telia-test", TeliaPassword = passord, TeliaMobilstatus = true },
            ("mobilIntegrasjon", "1"), ("med1881pluss", "1"), ("clickToCallType", "2"));

        /// <summary>
        /// Built by plain concatenation without escaping, so the arguments must not contain quotes
        /// or backslashes.
        /// </summary>
        static string Phonero(string callId, string retning, string nummer, string status) =>
            "{\"topic\":\"callStatus\",\"data\":{\"callId\":\"" + callId + "\",\"direction\":\"" + retning + "\",\"remoteNumber\":\"" + nummer + "\",\"state\":\"" + status + "\"}}";

        [Fact]
        public void TeliaRingerInnOgSamtalenAvsluttesFraTraymenyen()
        {
            Post("nullstill", "");
            object cac = Telia("Phonero-2026");
            Assert.True(Kontekst.Felt<bool>(cac, "TeliaRunning"));
            // The log stores each message as a JSON string inside JSON, so the quotes around topic
            // appear in the log text as backslash-quote and are matched that way.
            Vent(() => Logg().Contains("subscribe\\\",\\\"topic\\\":\\\"callStatus"));

            Post("hendelse/phonero", Phonero("ph-1", "in", "+4791234567", "ringing"));
            Vent(() => Navn(cac) == "Kari Nordmann");
            Assert.Equal("ph-1", Kontekst.Felt<string>(cac, "MobilConversationId1Callid"));
            Post("hendelse/phonero", Phonero("ph-1", "in", "+4791234567", "ended"));
            Vent(() => !Aktiv(cac));

            Post("hendelse/phonero", Phonero("ph-2", "in", "+4791234567", "ringing"));
            Vent(() => Aktiv(cac));
            var meny = Kontekst.Meny(cac).Cast<ToolStripItem>();
            // Single is evaluated inside the UI-thread call, where the menu items live; the lazy
            // Cast above does nothing until then.
            Kontekst.PaaUi(() => meny.Single(i => i.Text == "Avslutte pågående samtale").PerformClick());
            Vent(() => !Aktiv(cac));
            // Ending a call from the tray menu must send DELETE for the active call's id.
            Assert.Contains("\"Metode\":\"DELETE\",\"Sti\":\"/calls/ph-2\"", Logg());
        }

        // Bare en besvart samtale logges i CRM når den avsluttes, og Busylight er opptatt til den siste besvarte er over
        [Fact]
        public void BareBesvartePhoneroSamtalerLoggesOgHolderBusylightOpptatt()
        {
            Post("nullstill", "");
            object cac = Kontekst.Start(new ConfigValue10
            { xFullversjon = true, MBNFullversjon = true, busylightAktiver = true, programverMobil = "3", TeliaUserid = "telia-test", TeliaPassword = "Phonero-2026", TeliaMobilstatus = true },
                ("mobilIntegrasjon", "1"), ("medCrm", "1"), ("crmVersjon", "5"), ("CrmLimeApi", "https://lime.crm.example/lime/api/v1"), ("CrmLimeKey", "testnokkel"),
                ("CrmLimePersonMobil", "1"), ("CrmFormatMobil", "1"), ("CrmFormatLandskode", "0"), ("CrmHistorikkInn", "3"), ("busylightVolum", "40"));
            // SisteTilstand is a static property of the busylight object's type, hence
            // GetValue(null).
            Func<string> lys = () => (string)Kontekst.Felt<object>(cac, "busylight").GetType().GetProperty("SisteTilstand").GetValue(null);
            // Counts history requests in the whole log by splitting on the path: n occurrences
            // give n+1 parts.
            Func<int> historikk = () => Logg().Split(new[] { "/limeobject/history/" }, StringSplitOptions.None).Length - 1;
            Vent(() => Logg().Contains("subscribe\\\",\\\"topic\\\":\\\"callStatus"));

            Post("hendelse/phonero", Phonero("ph-a", "in", "+4793123456", "ringing"));
            Vent(() => Navn(cac) == "Ingrid Solberg");
            Post("hendelse/phonero", Phonero("ph-a", "in", "+4793123456", "ended"));
            // ph-a ends without being answered, so the light turns green again and, as the final
            // count shows, no history is written.
            Vent(() => !Aktiv(cac) && lys() == "Light Green");
            Post("hendelse/phonero", Phonero("ph-b", "in", "+4793123456", "ringing"));
            Vent(() => Kontekst.Felt<string>(cac, "MobilConversationId1Callid") == "ph-b");
            Post("hendelse/phonero", Phonero("ph-b", "in", "+4793123456", "answered"));
            Vent(() => lys() == "Light Red");
            Post("hendelse/phonero", Phonero("ph-b", "in", "+4793123456", "ended"));
            // One history request appears only after ph-b, which was answered.
            Vent(() => historikk() == 1 && lys() == "Light Green");

            Post("hendelse/phonero", Phonero("ph-c", "in", "+4791234567", "ringing"));
            Post("hendelse/phonero", Phonero("ph-d", "in", "+4741000001", "ringing"));
            // Two calls ringing at once fill both slots; slot 2 is seen through samtale2aktiv.
            Vent(() => Kontekst.Felt<bool>(cac, "samtale2aktiv"));
            Post("hendelse/phonero", Phonero("ph-c", "in", "+4791234567", "answered"));
            Post("hendelse/phonero", Phonero("ph-d", "in", "+4741000001", "answered"));
            Vent(() => lys() == "Light Red");
            Post("hendelse/phonero", Phonero("ph-c", "in", "+4791234567", "ended"));
            Vent(() => !Aktiv(cac));
            // Slot 1 is free after ph-c ends, but the light stays red while ph-d is still in
            // progress.
            Assert.Equal("Light Red", lys());
            Post("hendelse/phonero", Phonero("ph-d", "in", "+4741000001", "ended"));
            Vent(() => lys() == "Light Green");
            // ph-c and ph-d add no history request, so the count from ph-b stands.
            Assert.Equal(1, historikk());
        }

        [Fact]
        public void TeliaInnloggingSomAvvisesGirIngenTilkobling()
        {
            Post("nullstill", "");
            object cac = Telia("feil");
            Assert.False(Kontekst.Felt<bool>(cac, "TeliaRunning"));
            // A rejected login leaves exactly four /authenticate requests in the log and no
            // websocket.
            Assert.Equal(4, Logg().Split(new[] { "\"Sti\":\"/authenticate\"" }, StringSplitOptions.None).Length - 1);
            Assert.DoesNotContain("\"Metode\":\"WEBSOCKET\"", Logg());
        }

        [Fact]
        public void StartNySamtaleRingerGjennomPhoneroOgFaarSamtalensId()
        {
            Post("nullstill", "");
            object cac = Telia("Phonero-2026");
            void Ring(string nummer)
            {
                // The timer is armed before the menu click and ticks inside the dialog's message
                // loop, because the click does not return while the Start ny samtale dialog is
                // open. On its first tick it stops itself, fills the only text box and presses the
                // accept button.
                Kontekst.PaaUi(() => new System.Windows.Forms.Timer { Interval = 1000, Enabled = true }.Tick += (s, e) =>
                {
                    ((System.Windows.Forms.Timer)s).Stop();
                    Form spørsmål = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Start ny samtale");
                    spørsmål.Controls.OfType<TextBox>().Single().Text = nummer;
                    ((Button)spørsmål.AcceptButton).PerformClick();
                });
                Kontekst.PaaUi(() => Kontekst.Meny(cac).Cast<ToolStripItem>().Single(i => i.Text == "Start ny samtale").PerformClick());
            }
            Ring("912 34 567");
            Vent(() => Kontekst.Felt<string>(cac, "MobilConversationId1Callid") == "phonero-1");
            // The spaces typed in the dialog are gone in the request body, which the log shows
            // escaped inside a JSON string.
            Assert.Contains("{\\\"to\\\":\\\"91234567\\\"", Logg());
            Assert.True(Kontekst.Felt<bool>(cac, "conversationMobil1Outgoing"));

            // Med samtalen i plass 1 går neste oppringing i plass 2, og hendelsen gir plass 2 sin id
            Ring("55 12 34 56");
            // Slot 2 gets an id with the same prefix, and its CallidB stays empty.
            Vent(() => Kontekst.Felt<string>(cac, "MobilConversationId2Callid").StartsWith("phonero-"));
            Assert.Equal("", Kontekst.Felt<string>(cac, "MobilConversationId2CallidB"));
        }

        [Fact]
        public void HurtigtastenRingerDetMerkedeNummeretIBrowserensTeams()
        {
            object cac = Kontekst.Start(new ConfigValue10 { xFullversjon = true }, ("clickToCallType", "4"));
            // The clipboard is set on the STA UI thread, where Clipboard calls work, before call
            // is invoked.
            Kontekst.PaaUi(() => { Clipboard.SetText("+47 55 12 34 56"); Kontekst.Kall(cac, "call"); });
            string logg = Environment.GetEnvironmentVariable("ZENNELIN_BROWSER_LOG");
            // The file may not exist yet, so Vent checks for it; the number appears in the link
            // without spaces.
            Vent(() => File.Exists(logg) && File.ReadAllLines(logg).Last() == "https://teams.microsoft.com/l/call/0/0?users=4:+4755123456");
        }

        /// <summary>
        /// apiPw holds what the static Program.pwCrypt returns for the password, called through
        /// reflection.
        /// </summary>
        static object Unifon(string bruker) => Kontekst.Start(new ConfigValue10 { xFullversjon = true, programverMobil = "4", UnifonstandaloneVersjon = true },
            ("mobilIntegrasjon", "1"), ("med1881pluss", "1"), ("apiUser", bruker), ("UnifonQueueAll", "0"), ("UnifonQueuelist", "Sentralbord;Salg"),
            ("apiPw", (string)Hjelp.Kall(Hjelp.Type("Program"), null, "pwCrypt", "Unifon-2026", "<pw-key>", true)));

        static string UnifonHendelse(string callId, string status, string kø) =>
            "{\"event\":\"call\",\"callId\":\"" + callId + "\",\"state\":\"" + status + "\",\"direction\":\"in\",\"from\":\"+4791234567\",\"to\":\"+4790000001\",\"queue\":\"" + kø + "\"}";

        [Fact]
        public void UnifonLoggerInnRingerInnFraValgtKoOgAvsluttes()
        {
            Post("nullstill", "");
            object cac = Unifon("unifon-test");
            Assert.True(Kontekst.Felt<bool>(cac, "UnifonRunning"));
            Assert.Equal("Ola Unifon", Kontekst.Felt<string>(cac, "UnifonNavn"));
            Assert.Equal("90000001", Kontekst.Felt<string>(cac, "pstnMobil8"));
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(Kontekst.RegKey))
            {
                // The refresh token from login is written to the registry, next to pstnFast8.
                Assert.Equal(Kontekst.Felt<string>(cac, "UnifonRefreshToken"), rk.GetValue("UnifonRefreshToken"));
                Assert.Equal("22000001", rk.GetValue("pstnFast8"));
            }

            Post("hendelse/unifon", UnifonHendelse("u-1", "ringing", "Support"));
            Thread.Sleep(1500);
            // Support is not in UnifonQueuelist and UnifonQueueAll is 0, so after 1.5 s no call is
            // active.
            Assert.False(Aktiv(cac));

            Post("hendelse/unifon", UnifonHendelse("u-2", "ringing", "Salg"));
            Vent(() => Navn(cac) == "Kari Nordmann");
            Assert.Equal("Salg", Kontekst.Felt<string>(cac, "samtale1info"));
            Post("hendelse/unifon", UnifonHendelse("u-2", "ringing", "Salg"));
            Post("hendelse/unifon", UnifonHendelse("u-2", "ended", "Salg"));
            Vent(() => !Aktiv(cac));
            // The repeated ringing event for u-2 does not count as a new call: anropsantall ends
            // at 1.
            Assert.Equal(1, Kontekst.Felt<int>(cac, "anropsantall"));
        }

        [Fact]
        public void UnifonInnloggingSomAvvisesGirIngenTilkobling()
        {
            Post("nullstill", "");
            object cac = Unifon("ukjent");
            Assert.False(Kontekst.Felt<bool>(cac, "UnifonRunning"));
            // The login path is tried, but no websocket is opened after the rejection.
            Assert.Contains("\"Sti\":\"/bn/auth/login\"", Logg());
            Assert.DoesNotContain("\"Metode\":\"WEBSOCKET\"", Logg());
        }

        [Fact]
        public void TalkmoreMeldingAapnerVinduetSomLukkesEtterVisningstiden()
        {
            object cac = Kontekst.Start(new ConfigValue10 { xFullversjon = true, programverMobil = "5" },
                ("mobilIntegrasjon", "1"), ("med1881pluss", "1"), ("apiUser", "talkmore-test"));
            // visningstiden (oppslagsvinduSekunder) leses bare fra innstillingsfilen; 3 s gjør testen kort
            Kontekst.Felt<System.Timers.Timer>(cac, "_timerLukkSamtalevindu").Interval = 3000;
            // The context sits in the static Program.applicationContext only for this test; the
            // finally block clears it so later tests in the collection do not see it.
            var program = Hjelp.Type("Program").GetField("applicationContext");
            program.SetValue(null, cac);
            try
            {
                // The message is posted again on each poll until the control point reports one
                // receiver, which shows the context's subscription is in place.
                Vent(() => Post("hendelse/ably", "anr=4791234567&svargr=Sentralbord").Contains("\"mottakere\":1"));
                Vent(() => Navn(cac) == "Kari Nordmann");
                Assert.Equal("Sentralbord", Kontekst.Felt<string>(cac, "samtale1info"));
                // en ny melding mens vinduet vises: den nye samtalen får hele visningstiden
                Thread.Sleep(2000);
                Post("hendelse/ably", "anr=4755123456&svargr=Sentralbord");
                Vent(() => Kontekst.Felt<string>(cac, "samtale1telefon") == "+4755123456" && Navn(cac) != "");
                // About 3.5 s have now passed since the first message, beyond the 3 s interval, so
                // a call that is still active shows the timer restarted with the second message.
                Thread.Sleep(1500);
                Assert.True(Aktiv(cac));
                // The window then closes on its own within 15 s.
                Vent(() => !Aktiv(cac) && Navn(cac) == "", 15);
            }
            finally
            {
                program.SetValue(null, null);
            }
        }
    }
}
