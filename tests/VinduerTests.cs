/*
 * Tests the windows reached from the tray menu by clicking menu items by their text on the UI
 * thread and then reading the opened form's private controls by reflection. Each test starts a
 * context with a configuration object and optional settings. Message boxes are captured by running
 * an action through Hjelp.KjorOgLukkVinduer and reading the msgbox_text field of each
 * MessageBoxForm it returns. The message tests pair a sending admin context with receiving
 * contexts, which fetch messages when their message timer is fired once by hand.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZenneLin.ServiceReference1;

namespace ZenneLin.Tests
{
    // Vinduene tray-menyen åpner: katalogsøket i 1881 (search1881API mot stubs/server/Bedrift1881.cs) og
    // meldingene administratoren sender til brukerne (SetSrvMessageV1, hentet med _timerMessage), MBN-diagnosen og vinduet Telenor Mitt MBN
    [Collection("Program")]
    public class VinduerTests
    {
        /// <summary>
        /// Fetches a private instance field of a form by name. A misspelt name makes GetField
        /// return null, so the call then throws.
        /// </summary>
        static T Kontroll<T>(Form vindu, string navn) => (T)vindu.GetType().GetField(navn, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vindu);

        /// <summary>
        /// Single fails if no menu item, or more than one, has exactly this text, including the
        /// &amp; mnemonic where the caption has one, as in "&amp;Avslutt".
        /// </summary>
        static void Klikk(object cac, string tekst) =>
            Kontekst.PaaUi(() => Kontekst.Meny(cac).Cast<ToolStripItem>().Single(i => i.Text == tekst).PerformClick());

        /// <summary>
        /// Types the query, clicks search and reads the list in one UI-thread call. Each row
        /// becomes an array of its sub-item texts, for example name, address and the comma-joined
        /// numbers.
        /// </summary>
        static string[][] Sok(Form vindu, string sok) => Kontekst.PaaUi(() =>
        {
            Kontroll<TextBox>(vindu, "textBoxSok").Text = sok;
            Kontroll<Button>(vindu, "buttonSok").PerformClick();
            return Kontroll<ListView>(vindu, "listViewTreff").Items.Cast<ListViewItem>()
                .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        });

        [Fact]
        public void KatalogsokListerTreffeneMedNumreOgIngenTreffGirIngenResultater()
        {
            // The directory search is opened with both the full version and med1881pluss. The next
            // test drops med1881pluss and expects a warning instead.
            object cac = Kontekst.Start(new ConfigValue10 { xFullversjon = true }, ("med1881pluss", "1"));
            Klikk(cac, "Katalogsøk (1881)");
            Form vindu = Kontekst.Felt<Form>(cac, "f1881API");
            Assert.True(Kontekst.PaaUi(() => vindu.Visible));

            string[][] treff = Sok(vindu, "munkegata");
            // Two hits are expected, in this order. The first row's second and third columns hold
            // the address and the numbers.
            Assert.Equal(new[] { "Per Hansen", "Nidaros Regnskap AS" }, treff.Select(t => t[0]));
            Assert.Equal("Munkegata 20, 7011 Trondheim", treff[0][1]);
            Assert.Equal("73500000, 98765432", treff[0][2]);
            // When there are hits the status label stays empty; the search with no hits sets it to
            // "Ingen resultater".
            Assert.Equal("", Kontekst.PaaUi(() => Kontroll<Label>(vindu, "labelStatus").Text));

            Assert.Empty(Sok(vindu, "Finnmarksgata"));
            Assert.Equal("Ingen resultater", Kontekst.PaaUi(() => Kontroll<Label>(vindu, "labelStatus").Text));
            Kontekst.PaaUi(() => vindu.Close());
        }

        [Fact]
        public void KatalogsokUten1881PlussGirAdvarsel()
        {
            object cac = Kontekst.Start(new ConfigValue10 { xFullversjon = true });
            // Without med1881pluss the click is expected to show a message box and never create
            // the search form, so f1881API stays null.
            var vinduer = Hjelp.KjorOgLukkVinduer(() => Klikk(cac, "Katalogsøk (1881)"), 60);
            Assert.Contains(vinduer, f => f.GetType().Name == "MessageBoxForm"
                && ((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).StartsWith("Denne funksjonen krever et abonnement fra 1881."));
            Assert.Null(Kontekst.Felt<Form>(cac, "f1881API"));
        }

        [Fact]
        public void MeldingFraAdministratorNaarBrukerSomMottarMeldingerOgIkkeAndre()
        {
            var cv = new ConfigValue10 { xFullversjon = true };
            // Started with adminKode so that the send-message menu item is present for Klikk to
            // find.
            object admin = Kontekst.Start(cv, ("adminKode", "TEST"));
            Klikk(admin, "Send melding til brukere");
            Form vindu = Kontekst.Felt<Form>(admin, "fSendMessage");
            Kontekst.PaaUi(() =>
            {
                Kontroll<TextBox>(vindu, "textBoxMelding").Text = "Kundemøte flyttet til kl 14";
                Kontroll<Button>(vindu, "buttonSend").PerformClick();
            });
            // Sending is expected to close and dispose the send form.
            Assert.True(Kontekst.PaaUi(() => vindu.IsDisposed));

            // The same configuration is started twice as a receiving user. With
            // mottaEksterneMeldinger on, the message timer runs and the sent text is shown; with
            // it off, the timer stays disabled and the text is not shown.
            foreach (bool mottar in new[] { true, false })
            {
                object bruker = Kontekst.Start(cv, ("mottaEksterneMeldinger", mottar ? "1" : "0"));
                Assert.Equal(mottar, Kontekst.PaaUi(() => Kontekst.Felt<Timer>(bruker, "_timerMessage").Enabled));
                Assert.Equal(mottar, VisteMeldinger(bruker).Contains("Kundemøte flyttet til kl 14"));
            }
        }

        // Lar meldingstimeren gå én gang og gir tekstene i meldingsboksene den viste
        static string[] VisteMeldinger(object cac)
        {
            var timer = Kontekst.Felt<Timer>(cac, "_timerMessage");
            // OnTick is protected, so it is invoked by reflection to run one tick at once instead
            // of waiting for the interval.
            var vinduer = Hjelp.KjorOgLukkVinduer(() => Kontekst.PaaUi(() =>
                typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timer, new object[] { System.EventArgs.Empty })), 90);
            // Stopping the timer afterwards keeps later ticks from opening more message boxes.
            Kontekst.PaaUi(() => timer.Stop());
            return vinduer.Where(f => f.GetType().Name == "MessageBoxForm")
                .Select(f => (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).ToArray();
        }

        [Fact]
        public void MeldingVistForAvslutningVisesIkkeIgjenVedNesteStart()
        {
            var cv = new ConfigValue10 { xFullversjon = true };
            // One context both sends and receives, so the state of which messages were shown
            // belongs to the same program that is exited below.
            object bruker = Kontekst.Start(cv, ("adminKode", "TEST"), ("mottaEksterneMeldinger", "1"));
            Klikk(bruker, "Send melding til brukere");
            Kontekst.PaaUi(() =>
            {
                Form vindu = Kontekst.Felt<Form>(bruker, "fSendMessage");
                Kontroll<TextBox>(vindu, "textBoxMelding").Text = "Husk personalmøtet fredag";
                Kontroll<Button>(vindu, "buttonSend").PerformClick();
            });
            Assert.Contains("Husk personalmøtet fredag", VisteMeldinger(bruker));
            // Exiting through the menu is expected to write the settings under the registry key
            // read below.
            Klikk(bruker, "&Avslutt");

            var lagret = new List<(string, string)>();
            // Every value under the program's key is copied as a name/text pair and passed to a
            // new start, so the new context starts from what was saved. The message already shown
            // must then not appear again.
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(Kontekst.RegKey))
                foreach (string navn in rk.GetValueNames()) lagret.Add((navn, rk.GetValue(navn).ToString()));
            Assert.DoesNotContain("Husk personalmøtet fredag", VisteMeldinger(Kontekst.Start(cv, lagret.ToArray())));
        }

        [Fact]
        public void MbnDiagnoseKanAapnesIgjenEtterAtTelenorutgavenLukketVinduet()
        {
            // The mobile program version and an API user are set, and a number is added to
            // mobilBrukereMedStatus. Each click is still expected to show the no-users message.
            object cac = Kontekst.Start(new ConfigValue10 { xFullversjon = true, programverMobil = "1" }, ("apiUser", "4790000001"));
            Kontekst.Felt<List<string>>(cac, "mobilBrukereMedStatus").Add("4791234567");
            ToolStripItem diagnose = ((ToolStripMenuItem)Kontekst.Meny(cac).Cast<ToolStripItem>().Single(i => i.Text == "Hjelp"))
                .DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Telenor MBN diagnose");

            // Two clicks check that the item still works after its first window was closed, so two
            // matching message boxes must come back.
            var vinduer = Hjelp.KjorOgLukkVinduer(() => { Kontekst.PaaUi(() => diagnose.PerformClick()); Kontekst.PaaUi(() => diagnose.PerformClick()); }, 60);
            Assert.Equal(2, vinduer.Count(f => f.GetType().Name == "MessageBoxForm"
                && ((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).StartsWith("Ingen brukere er valgt for mobilstatus.")));
        }

        [Fact]
        public void VisTelenorMittMbnViserVinduetIgjenEtterAtBrukerenLukketDet()
        {
            // With TelenorMittMbn set, the window object is read right after start, before the
            // menu is used.
            object cac = Kontekst.Start(new ConfigValue10 { xFullversjon = true, TelenorMittMbn = true });
            Form vindu = Kontekst.Felt<Form>(cac, "fMittMbn");
            Klikk(cac, "Vis Telenor Mitt MBN");
            Assert.True(Kontekst.PaaUi(() => vindu.Visible));

            // Closing must not dispose the form: the same instance is shown again by the next
            // click.
            Kontekst.PaaUi(() => vindu.Close());
            Assert.False(Kontekst.PaaUi(() => vindu.Visible));
            Klikk(cac, "Vis Telenor Mitt MBN");
            Assert.True(Kontekst.PaaUi(() => vindu.Visible && !vindu.IsDisposed));
            Kontekst.PaaUi(() => vindu.Hide());
        }
    }
}
