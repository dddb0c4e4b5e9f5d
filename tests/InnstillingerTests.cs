/*
 * Drives the settings window, opened from the tray menu, through display, validation, saving, test
 * SMS, export, ini import and help. K reads the form's private controls by reflection. Utfoer runs
 * a UI action from a pool task while the test thread polls the open forms every 300 ms. It records
 * and closes message boxes and accepts other dialogs, which would otherwise block the action.
 * LagreIBarneprosess runs in a child process because pressing OK there ends the process; the
 * parent checks its output and the registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZenneLin.ServiceReference1;

namespace ZenneLin.Tests
{
    [Collection("Program")]
    public class InnstillingerTests
    {
        /// <summary>
        /// Configuration shared by the tests that use TeliaLime; programverMobil is set to "2".
        /// </summary>
        static readonly ConfigValue10 Telia = new ConfigValue10 { xFullversjon = true, TeliaFullversjon = true, programverMobil = "2" };
        /// <summary>
        /// Stored settings that VinduetViserDeLagredeInnstillingene reads back from the window's
        /// controls.
        /// </summary>
        static readonly (string, string)[] TeliaLime = { ("medCrm", "1"), ("crmVersjon", "5"), ("pstnMobil8", "91234567"), ("callerId", "22334455"),
            ("CrmLimeApi", "https://lime.crm.example/api/v1/"), ("CrmLimeKey", "testnokkel"), ("CrmHistorikkInn", "2"), ("busylightVolum", "40"), ("clickToCallType", "4") };

        /// <summary>
        /// Reads a private instance field; a wrong name makes GetField return null and the GetValue
        /// call throw.
        /// </summary>
        static T K<T>(Form vindu, string navn) => (T)vindu.GetType().GetField(navn, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vindu);

        // Åpner Innstillinger fra tray-menyen slik brukeren gjør
        static Form Aapne(object cac)
        {
            // Single throws if the tray menu has no item, or more than one item, with the text
            // "Innstillinger".
            Kontekst.PaaUi(() => Kontekst.Meny(cac).Cast<ToolStripItem>().Single(i => i.Text == "Innstillinger").PerformClick());
            return Kontekst.Felt<Form>(cac, "f4");
        }

        static List<string> Klikk(Form vindu, string knapp) => Utfoer(vindu, () => K<Button>(vindu, knapp).PerformClick());

        // Utfører handlingen på UI-tråden; meldingsbokser som åpnes lukkes (teksten gis), en fildialog godtas med det foreslåtte filnavnet
        static List<string> Utfoer(Form vindu, Action handling)
        {
            var meldinger = new List<string>();
            var sett = new List<Form>();
            // The action runs through PaaUi on a pool task because it can open modal dialogs and
            // block until they close; the loop below must keep running to close them.
            Task klikk = Task.Run(() => Kontekst.PaaUi(handling));
            while (!klikk.Wait(300))
                foreach (Form f in Kontekst.PaaUi(() => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != vindu).ToList()))
                {
                    // A form already handled is skipped, since its Close may still be pending from
                    // BeginInvoke.
                    if (sett.Contains(f)) continue;
                    sett.Add(f);
                    // A form with a msgbox_text field counts as a message box: its text is
                    // recorded and the form is closed. Any other form, such as the file dialog,
                    // gets its AcceptButton clicked.
                    var tekst = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (tekst != null) meldinger.Add((string)tekst.GetValue(f));
                    f.BeginInvoke(new MethodInvoker(() => { if (tekst == null) ((Button)f.AcceptButton).PerformClick(); else f.Close(); }));
                }
            // Waiting again after the loop passes on any exception the action threw.
            klikk.Wait();
            return meldinger;
        }

        [Fact]
        public void VinduetViserDeLagredeInnstillingene()
        {
            Form vindu = Aapne(Kontekst.Start(Telia, TeliaLime));

            Kontekst.PaaUi(() =>
            {
                // Both tab selections and every control value are read inside PaaUi, on the UI
                // thread.
                Assert.Equal(2, K<TabControl>(vindu, "tabControl3").SelectedIndex);
                Assert.Equal(5, K<TabControl>(vindu, "tabControl2").SelectedIndex);
                Assert.Equal("91234567", K<TextBox>(vindu, "textBoxPstnMobilPT").Text);
                Assert.Equal("22334455", K<TextBox>(vindu, "textBoxCallerId").Text);
                Assert.Equal("https://lime.crm.example/api/v1/", K<TextBox>(vindu, "textBoxLimeApi").Text);
                Assert.Equal(2, K<ComboBox>(vindu, "comboBoxLimeHistorikkInn").SelectedIndex);
                Assert.Equal(40, K<TrackBar>(vindu, "trackBarBusylightVolum").Value);
                Assert.True(K<RadioButton>(vindu, "radioButtonC2cTeams").Checked);
                vindu.Close();
            });
        }

        [Fact]
        public void OkUtenMobilnummerAvvisesMedMelding()
        {
            Form vindu = Aapne(Kontekst.Start(Telia, ("busylightVolum", "40")));
            // The volume is changed before OK, so the registry check below can show that the
            // rejected OK saved nothing.
            Kontekst.PaaUi(() => K<TrackBar>(vindu, "trackBarBusylightVolum").Value = 70);

            Assert.Equal(new[] { "Du må angi mobilnummer for at SmartCall skal fungere." }, Klikk(vindu, "button1"));

            // After the rejection the window stays open and busylightVolum in the registry is
            // still 40, not 70.
            Assert.True(Kontekst.PaaUi(() => vindu.Visible));
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(Kontekst.RegKey))
                Assert.Equal("40", rk.GetValue("busylightVolum"));
            Kontekst.PaaUi(() => vindu.Close());
        }

        // Skriver e-postadressen i Lime-brukerfeltet og forlater feltet (som slår opp brukeren); gir meldingene
        static List<string> LimeBruker(Form vindu, string epost) => Utfoer(vindu, () =>
        {
            K<TextBox>(vindu, "textBoxLimeUsername").Text = epost;
            // Setting Text does not raise Leave, so the handler is invoked by reflection with the
            // window as sender.
            Hjelp.Kall(vindu.GetType(), vindu, "textBoxLimeUsername_Leave", vindu, EventArgs.Empty);
        });

        // Barneprosessen: endrer mobilnummer og Lime-historikk, angir først en ukjent og så en kjent Lime-bruker og trykker OK
        // (lagring og omstart avslutter prosessen)
        public static int LagreIBarneprosess()
        {
            Form vindu = Aapne(Kontekst.Start(Telia, TeliaLime));
            Kontekst.PaaUi(() =>
            {
                // The spaced nine-digit entry is expected to come back as "98765432" after the
                // restart.
                K<TextBox>(vindu, "textBoxPstnMobilPT").Text = "98 76 54 32 1";
                K<ComboBox>(vindu, "comboBoxLimeHistorikkInn").SelectedIndex = 3;
            });
            LimeBruker(vindu, "ukjent@firma.example").ForEach(Console.WriteLine);
            LimeBruker(vindu, "kari.berg@firma.example").ForEach(Console.WriteLine);
            // The messages are written to standard output for the parent test; "FERDIG" is printed
            // only if the OK click returns.
            Klikk(vindu, "button1").ForEach(Console.WriteLine);
            Console.WriteLine("FERDIG");
            return 0;
        }

        [Fact]
        public void EndringLagretMedOkLesesVedNesteStart()
        {
            // Runs the "innstillinger" scenario for at most 90 s; exit is null if it timed out.
            var (exit, utskrift) = Hjelp.KjorBarneprosess("innstillinger", 90);

            Assert.NotNull(exit);
            // A non-null exit with no "FERDIG" shows the process ended during the OK click rather
            // than after it.
            Assert.DoesNotContain("FERDIG", utskrift);
            Assert.Contains("Fant ingen Lime-bruker med e-post ukjent@firma.example", utskrift);
            Assert.Contains("Lime-bruker: Kari Berg", utskrift);
            // Every registry value is copied into the settings of a fresh Start, which plays the
            // part of the next start.
            var lagret = new List<(string, string)>();
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(Kontekst.RegKey))
                foreach (string navn in rk.GetValueNames()) lagret.Add((navn, rk.GetValue(navn).ToString()));
            object cac = Kontekst.Start(Telia, lagret.ToArray());
            Assert.Equal("98765432", Kontekst.Felt<string>(cac, "pstnMobil8"));
            Assert.Equal(3, Kontekst.Felt<int>(cac, "CrmHistorikkInn"));
            Assert.Equal("https://lime.crm.example/api/v1/", Kontekst.Felt<string>(cac, "CrmLimeApi"));
            Assert.Equal("kari.berg@firma.example", Kontekst.Felt<string>(cac, "CrmLimeEmail"));
            // Id and name come from the Lime lookup for kari.berg in the child process.
            Assert.Equal("3001", Kontekst.Felt<string>(cac, "CrmLimeId"));
            Assert.Equal("Kari Berg", Kontekst.Felt<string>(cac, "CrmLimeName"));
        }

        [Fact]
        public void TestSmsSendesGjennomTelenorOgFeilPassordVises()
        {
            Form vindu = Aapne(Kontekst.Start(new ConfigValue10 { xFullversjon = true, MBNFullversjon = true }));
            // Two passes: the first password should give the success text and the second the login
            // error, both shown in textBox12.
            foreach (var (passord, svar) in new[] { ("Sms-2026", "SMS sendt korrekt"), ("feil", "Feil brukernavn eller passord") })
            {
                Kontekst.PaaUi(() =>
                {
                    K<TabControl>(vindu, "tabControl1").SelectedTab = K<TabPage>(vindu, "tabPage9");
                    K<TextBox>(vindu, "textBox5").Text = "90000001";
                    K<TextBox>(vindu, "textBox6").Text = passord;
                });
                // Neither pass may raise a message box; the result appears only in the status box.
                Assert.Empty(Klikk(vindu, "button8"));
                Assert.Equal(svar, Kontekst.PaaUi(() => K<TextBox>(vindu, "textBox12").Text));
            }

            using (var klient = new System.Net.WebClient())
                Assert.Contains(Newtonsoft.Json.Linq.JArray.Parse(klient.DownloadString("http://localhost:8790/logg")), p => (string)p["Vert"] == "telenormobil.no"
                    && (string)p["Sti"] == "/smapi/3/sms?sender=90000001&password=Sms-2026&recipients=90000001&content=Testmelding%20fra%20SmartCall");
            Kontekst.PaaUi(() => vindu.Close());
        }

        [Fact]
        public void OverfoeringsfanenByggerInnstillingsteksten()
        {
            Form vindu = Aapne(Kontekst.Start(Telia, TeliaLime));

            string[] linjer = Kontekst.PaaUi(() =>
            {
                K<TabControl>(vindu, "tabControl1").SelectedTab = K<TabPage>(vindu, "tabPage7");
                // Selecting tabPage7 is done in the same UI call as reading the lines, which come
                // as "key:value" pairs.
                return K<TextBox>(vindu, "textBox7").Lines;
            });

            Assert.Contains("KlikkForRingeType:4", linjer);
            Assert.Contains("CrmLimeApi:https://lime.crm.example/api/v1/", linjer);
            Assert.Contains("CrmHistorikkInn:2", linjer);
            // No line may start with brukernavnSMS.
            Assert.DoesNotContain(linjer, l => l.StartsWith("brukernavnSMS"));
            Kontekst.PaaUi(() => vindu.Close());
        }

        [Fact]
        public void ImportertIniFilSetterKontrollene()
        {
            // The file goes to the Personal folder under the name the import expects.
            // KlikkForRingeType:3 should select Skype, and DynamicsKontaktkort:5 should give combo
            // index 3. The semicolon-separated queues should become two lines in textBoxPTQueue.
            File.WriteAllLines(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SmartCall innstillinger.ini"), new[] {
                "[Klikk for å ringe]", "KlikkForRingeType:3", "KlikkForRingeTast2:F7", "[Busylight]", "BusylightVolum:80",
                "[CRM Integrasjon]", "CrmLimeApi:https://lime.crm.example/ny/", "CrmHistorikkInn:1", "DynamicsKontaktkort:5", "DynamicsUserMail:ola@firma.example", "[Mobil integrasjon]", "MbnKønummer:10795-Hovedkø;10796-Salg" });
            Form vindu = Aapne(Kontekst.Start(Telia, TeliaLime));

            Kontekst.PaaUi(() => K<TabControl>(vindu, "tabControl1").SelectedTab = K<TabPage>(vindu, "tabPage7"));
            // Pressing button10 opens a file dialog, which Utfoer accepts with the suggested file
            // name; no message box may appear.
            Assert.Empty(Klikk(vindu, "button10"));

            Kontekst.PaaUi(() =>
            {
                Assert.True(K<RadioButton>(vindu, "radioButtonC2Cskype").Checked);
                Assert.Equal("F7", K<ComboBox>(vindu, "comboBox1").Text);
                Assert.Equal(80, K<TrackBar>(vindu, "trackBarBusylightVolum").Value);
                Assert.Equal("https://lime.crm.example/ny/", K<TextBox>(vindu, "textBoxLimeApi").Text);
                Assert.Equal(1, K<ComboBox>(vindu, "comboBoxLimeHistorikkInn").SelectedIndex);
                Assert.Equal(3, K<ComboBox>(vindu, "comboBoxDynamicsKontaktkort").SelectedIndex);
                Assert.Equal("ola@firma.example", K<TextBox>(vindu, "textBoxDynamicsUserMail").Text);
                Assert.Equal(new[] { "10795-Hovedkø", "10796-Salg" }, K<TextBox>(vindu, "textBoxPTQueue").Lines);
                vindu.Close();
            });
        }

        [Fact]
        public void KoelisteMedUgyldigLinjeGirAdvarselOgHjelpAapnerFanensSide()
        {
            Form vindu = Aapne(Kontekst.Start(Telia, TeliaLime));
            // The second line, "x-Salg", has a queue number that is not a number.
            Kontekst.PaaUi(() => K<TextBox>(vindu, "textBoxMbnQueue").Text = "10795-Hovedkø\nx-Salg");

            // Leaving the field must give exactly one warning, and it must start with "Ugyldig
            // format på kønummer".
            Assert.Single(Utfoer(vindu, () => Hjelp.Kall(vindu.GetType(), vindu, "textBox8_Leave", vindu, EventArgs.Empty)), m => m.StartsWith("Ugyldig format på kønummer"));

            Kontekst.PaaUi(() => K<TabControl>(vindu, "tabControl1").SelectedTab = K<TabPage>(vindu, "tabPage6"));
            Klikk(vindu, "button11");
            string logg = Environment.GetEnvironmentVariable("ZENNELIN_BROWSER_LOG");
            // Polls the browser log up to 50 times at 200 ms, about 10 s, until the help URL with
            // its #crm-integrasjon anchor appears.
            for (int i = 0; i < 50 && !(File.Exists(logg) && File.ReadAllText(logg).Contains("#crm-integrasjon")); i++) Thread.Sleep(200);
            Assert.Contains("https://www.vendor.example/smartcall-support/#crm-integrasjon", File.ReadAllLines(logg));
            Kontekst.PaaUi(() => vindu.Close());
        }
    }
}
