/*
 * Tests the tray program's start-up, menu and shutdown. Each test starts or builds a program
 * context through Kontekst, then checks the tray menu, private fields read by reflection, registry
 * values and files written to disk. Two tests instead run the program in a child process through
 * Hjelp.KjorBarneprosess and judge it by its exit and printed output. All tests belong to the
 * "Program" collection because they share the registry key, the start-up folder and process-wide
 * state.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZenneLin.ServiceReference1;

namespace ZenneLin.Tests
{
    /// <summary>
    /// xUnit runs no two tests of one collection in parallel, so no other test can change the
    /// shared registry or program state in the middle of this one.
    /// </summary>
    [Collection("Program")]
    public class OppstartTests
    {
        [Fact]
        public void MenyenHarPunkteneUtgavenTillater()
        {
            // A license configuration with several editions and features turned on, plus
            // name/value settings; the expected menu below depends on both.
            object full = Kontekst.Start(new ConfigValue10 { xFullversjon = true, MBNFullversjon = true, busylightAktiver = true, programverMobil = "2" },
                ("crmVersjon", "3"), ("testoppslag", "1"), ("adminKode", "TEST"));
            var meny = Kontekst.Meny(full);
            // Assert.Equal on sequences compares item by item, so the menu's order is tested as
            // well as its contents. The empty string is the separator's text.
            Assert.Equal(new[] { "Avslutte pågående samtale", "Start ny samtale", "Anropsliste", "Innstillinger", "&Søk på www.1881.no", "Katalogsøk (1881)",
                "Annonseliste", "Kontakt SmartCall partner", "Sett Busylight opptatt", "Sett BusyLight ledig", "SuperOffice klient", "Hjelp", "",
                "Send melding til brukere", "&Avslutt" }, meny.Cast<ToolStripItem>().Select(i => i.Text));
            // Hjelp's sub-items are read from its DropDownItems; Single throws if no item, or more
            // than one, has the text "Hjelp".
            var hjelp = ((ToolStripMenuItem)meny.Cast<ToolStripItem>().Single(i => i.Text == "Hjelp")).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text);
            Assert.Contains("Start testoppslag Inn", hjelp);
            // With testoppslag 1 the test lookup item appears under Hjelp, while with crmVersjon 3
            // the online re-login item does not.
            Assert.DoesNotContain("Ny innlogging i SuperOffice Online", hjelp);

            // The click goes through PaaUi so that the handler runs on the UI thread that owns the
            // menu.
            Kontekst.PaaUi(() => meny.Cast<ToolStripItem>().Single(i => i.Text == "Sett Busylight opptatt").PerformClick());
            // The Busylight SDK's recorded last state shows what the click sent to the light.
            Assert.Contains("Red", Busylight.KuandoSDK.SisteTilstand);

            // A second context with one edition and crmVersjon 0; its menu has no CRM, light,
            // end-call or messaging items and gains the upgrade item.
            object enkel = Kontekst.Start(new ConfigValue10 { TeliastandaloneVersjon = true, programverMobil = "4" }, ("crmVersjon", "0"), ("statusvisninger", "1"));
            Assert.Equal(new[] { "Start ny samtale", "Anropsliste", "Innstillinger", "&Søk på www.1881.no", "Katalogsøk (1881)", "Kontakt SmartCall partner",
                "Oppgradere SmartCall", "Hjelp", "", "&Avslutt" }, Kontekst.Meny(enkel).Cast<ToolStripItem>().Select(i => i.Text));
        }

        [Fact]
        public void ImportertIniOgEldreInnstillingerLesesInnVedStart()
        {
            // The ini file goes next to the executable, where start-up reads it; the finally block
            // deletes it so that later tests do not import it too.
            string ini = Path.Combine(Application.StartupPath, "SmartCall innstillinger.ini");
            File.WriteAllLines(ini, new[] { "CrmSoFirmakort:1", "CrmAutoOppslagsmodusInn:3", "CrmSoUrl2:https://so.crm.example/" });
            try
            {
                // Lag builds the context without Start. Only clickToCallMedSkype 1 is given, yet
                // clickToCallType comes out as 3, so the older setting is carried over into the
                // newer one.
                object cac = Kontekst.Lag(("clickToCallMedSkype", "1"));

                Assert.True(Kontekst.Felt<bool>(cac, "CrmSoFirmakort"));
                Assert.Equal(3, Kontekst.Felt<int>(cac, "CrmAutoOppslagsmodusInn"));
                Assert.Equal("https://so.crm.example/", Kontekst.Felt<string>(cac, "CrmSoUrl2"));
                Assert.Equal(3, Kontekst.Felt<int>(cac, "clickToCallType"));
            }
            finally
            {
                File.Delete(ini);
            }
        }

        [Fact]
        public void AvsluttStopperTjenesteneOgLagrer()
        {
            object cac = Kontekst.Start(new ConfigValue10 { xFullversjon = true });
            // The position is set before quitting so that the save can be seen afterwards as
            // plasseringX "40" in the registry.
            Kontekst.SettFelt(cac, "plassering", new System.Drawing.Point(40, 50));

            // Clicking "&Avslutt" runs the whole quit path: the flag, the hidden tray icon, the
            // registry save and the log file checked below.
            Kontekst.PaaUi(() => Kontekst.Meny(cac).Cast<ToolStripItem>().Single(i => i.Text == "&Avslutt").PerformClick());

            Assert.True(Kontekst.Felt<bool>(cac, "avsluttes"));
            // Visible is read on the UI thread because the NotifyIcon belongs to it.
            Assert.False(Kontekst.PaaUi(() => Kontekst.Felt<NotifyIcon>(cac, "notifyIcon").Visible));
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(Kontekst.RegKey))
                Assert.Equal("40", rk.GetValue("plasseringX"));
            // appDataPath is joined to the file name without a separator, so its value already
            // ends with one.
            Assert.True(File.Exists(Kontekst.Felt<string>(cac, "appDataPath") + "SmartCall Annonselistelogg.txt"));
        }

        [Fact]
        public void LaastLisensHosServerenAvslutterProgrammet()
        {
            // The test passes only if the child process ended by itself (exit not null) after
            // reporting the locked license, and before it printed "FERDIG".
            var (exit, utskrift) = Hjelp.KjorBarneprosess("programstatus", 90);

            Assert.NotNull(exit);
            Assert.Contains("lisensen er midlertidig låst", utskrift);
            Assert.DoesNotContain("FERDIG", utskrift);
        }

        [Fact]
        public void OmstartStarterProgrammetPaaNytt()
        {
            string restart = null;
            // The check runs while the child is alive: the restart puts a flag in the registry,
            // and a new instance resets it to "0".
            var (exit, utskrift) = Hjelp.KjorBarneprosess("omstart", 90, () =>
            {
                // Den nye instansen nullstiller restart-flagget som omstarten satte
                for (int i = 0; i < 60 && restart != "0"; i++, System.Threading.Thread.Sleep(500))
                    using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(Kontekst.RegKey))
                        restart = rk.GetValue("restart")?.ToString();
            });

            Assert.NotNull(exit);
            Assert.DoesNotContain("FERDIG", utskrift);
            Assert.Equal("0", restart);
        }

        [Fact]
        public void KlikkForRingeRegistrererHurtigtastenOgFullforerOppstarten()
        {
            // Mobile integration with click-to-call bound to CTRL+F9; start-up must register the
            // hotkey and then go on to finish.
            object cac = Kontekst.Start(new ConfigValue10 { TalkmorestandaloneVersjon = true, programverMobil = "5" },
                ("mobilIntegrasjon", "1"), ("apiUser", "4791234567"), ("clickToCall", "1"), ("clickToCallKeyModifier", "CTRL"), ("clickToCallKey", "F9"));

            // A non-zero handle shows that the hotkey window was created, which happens when the
            // key is registered.
            Assert.NotEqual(System.IntPtr.Zero, Kontekst.Felt<NativeWindow>(cac, "HotKeyManager").Handle);
            Assert.NotNull(Kontekst.Felt<object>(cac, "ablyChannel"));
            // iconStatus 1 is the state reached at the end of start-up, so the hotkey step did not
            // stop it.
            Assert.Equal(1, Kontekst.Felt<int>(cac, "iconStatus"));
        }
    }
}
