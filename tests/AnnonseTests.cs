/*
 * Tests of the ad version: each starts the program through Kontekst with a ConfigValue10 license
 * and simulates mobile calls with Ring. It then reads private fields and window controls by
 * reflection to check the ad state: how many ads are left, the view counters of the shared ads,
 * the view log and the ad label and picture in the call window. Clicks on an ad or in the ad list
 * are checked by polling the file that the browser replacement writes. The views sent at shutdown
 * are read back from the control endpoint's /lager store.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenneLin.ServiceReference1;

namespace ZenneLin.Tests
{
    // Annonseversjonen: annonsene i stubs/data/annonser (fellesannonsene 101 og 102, forhandlerens 103) hentes ved
    // oppstart, vises i samtalevinduet etter tur, listes i Annonseliste og visningene sendes til serveren
    [Collection("Program")]
    public class AnnonseTests
    {
        /// <summary>
        /// Reads a private instance field of a form on the UI thread; if the name does not match a
        /// field exactly, GetField gives null and GetValue throws.
        /// </summary>
        static object Vindu(object vindu, string kontroll) => Kontekst.PaaUi(() =>
            vindu.GetType().GetField(kontroll, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vindu));

        /// <summary>
        /// Simulates an incoming mobile call by calling the program's nyMobilSamtaleAsync with the
        /// call id and number; the bool result is ignored, and the other arguments are the same for
        /// every call in these tests.
        /// </summary>
        static void Ring(object cac, string callId, string nummer) =>
            Kontekst.KallAsync<bool>(cac, "nyMobilSamtaleAsync", callId, nummer, false, false, true, "", "");

        // Venter til nettleseren (stubs/bin/xdg-open) har fått adressen
        static bool Aapnet(string url)
        {
            // The path comes from ZENNELIN_BROWSER_LOG; if it is unset, File.Exists(null) is
            // false, so the loop runs out and the method gives false.
            string logg = Environment.GetEnvironmentVariable("ZENNELIN_BROWSER_LOG");
            // Up to 50 checks 100 ms apart, about five seconds; the sleep sits in the increment,
            // so it only follows a failed check. The url has to equal a whole line of the file.
            for (int i = 0; i < 50; i++, Thread.Sleep(100))
                if (File.Exists(logg) && File.ReadAllLines(logg).Contains(url)) return true;
            return false;
        }

        [Fact]
        public void SamtaleViserNesteAnnonseOgTellerEnVisning()
        {
            object cac = Kontekst.Start(new ConfigValue10());
            // After start the program holds 5 here; the first call lowers it to 4.
            Assert.Equal(5, Kontekst.Felt<int>(cac, "annonseantall"));

            // The first call shows the first shared ad, 101: its view counter goes from 0 to 1,
            // the second stays 0, and the log's first row names 101.
            Ring(cac, "samtale-a", "91234567");
            Form vindu = Kontekst.Felt<Form>(cac, "infoForm1");
            Assert.Equal("55123456", ((Label)Vindu(vindu, "labelAnnonseTlf")).Text);
            Assert.NotNull(((PictureBox)Vindu(vindu, "pictureBoxAnnonse")).Image);
            Assert.Equal(new[] { 1, 0 }, Kontekst.Felt<int[]>(cac, "fellesannonselisteVisninger"));
            Assert.Equal("101", Kontekst.Felt<string[,]>(cac, "annonselistelogg")[0, 0]);
            Assert.Equal(4, Kontekst.Felt<int>(cac, "annonseantall"));

            // Calls the picture's click handler directly, with a null sender, on the UI thread;
            // the click should open the ad's web address.
            Kontekst.PaaUi(() => Hjelp.Kall(vindu.GetType(), vindu, "pictureBoxAnnonse_Click", null, EventArgs.Empty));
            Assert.True(Aapnet("https://www.fjordlys.example/"));
        }

        [Fact]
        public void AndreSamtaleViserAnnonsenEtterOgAnnonselistenAapnerDem()
        {
            object cac = Kontekst.Start(new ConfigValue10());
            Ring(cac, "samtale-a", "91234567");
            // Each call opens its own call window, and the second one gets the next ad in turn, so
            // each shared ad ends with one view ({1, 1}).
            Ring(cac, "samtale-b", "55123456");

            Assert.Equal("22334455", ((Label)Vindu(Kontekst.Felt<Form>(cac, "infoForm2"), "labelAnnonseTlf")).Text);
            Assert.Equal(new[] { 1, 1 }, Kontekst.Felt<int[]>(cac, "fellesannonselisteVisninger"));

            // Opens the ad list through the menu item with this exact text; Single throws if no
            // item, or more than one, carries it.
            Kontekst.PaaUi(() => Kontekst.Meny(cac).Cast<ToolStripItem>().Single(i => i.Text == "Annonseliste").PerformClick());
            Form liste = Kontekst.Felt<Form>(cac, "fannonseliste");
            ListView annonser = (ListView)Vindu(liste, "listViewAnnonser");
            Assert.Equal(new[] { "Bakeriet på hjørnet", "Fjordlys Rørleggerservice AS" }, Kontekst.PaaUi(() => annonser.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));

            // Selects the first row, then calls the ItemActivate handler by hand. The list is
            // closed in the same UI call, so it does not stay open after the test.
            Kontekst.PaaUi(() =>
            {
                annonser.Items[0].Selected = true;
                Hjelp.Kall(liste.GetType(), liste, "listViewAnnonser_ItemActivate", annonser, EventArgs.Empty);
                liste.Close();
            });
            Assert.True(Aapnet("https://www.bakeriet.example/tilbud"));
        }

        [Fact]
        public void VisningeneSendesTilServerenVedAvslutning()
        {
            // Empties the server log and resets each store, so /lager then holds only the views of
            // this test.
            using (var klient = new WebClient()) klient.UploadString("http://localhost:8790/nullstill", "");
            object cac = Kontekst.Start(new ConfigValue10());
            Ring(cac, "samtale-a", "91234567");

            // The menu text keeps the & of the keyboard shortcut, so the match has to include it.
            Kontekst.PaaUi(() => Kontekst.Meny(cac).Cast<ToolStripItem>().Single(i => i.Text == "&Avslutt").PerformClick());

            string lager;
            using (var klient = new WebClient { Encoding = System.Text.Encoding.UTF8 }) lager = klient.DownloadString("http://localhost:8790/lager");
            var visninger = Newtonsoft.Json.Linq.JObject.Parse(lager)["visningslogg"].ToObject<string[][]>();
            // Exactly one row is expected: the one view of ad 101 from the single call, in the
            // four-field form the server stored.
            Assert.Equal(new[] { new[] { "0000", "TEST-nokkel", "101", "1" } }, visninger);
            // Once the views have been sent at shutdown, both counters are back at zero.
            Assert.Equal(new[] { 0, 0 }, Kontekst.Felt<int[]>(cac, "fellesannonselisteVisninger"));
        }

        [Fact]
        public void VersjonenUtenAnnonserViserIngen()
        {
            // The extra setting statusvisninger=1 starts the version without ads: no ads are
            // fetched, the picture stays hidden and nothing is logged.
            object cac = Kontekst.Start(new ConfigValue10(), ("statusvisninger", "1"));
            Ring(cac, "samtale-a", "91234567");

            Assert.Equal(0, Kontekst.Felt<int>(cac, "annonseantall"));
            Form vindu = Kontekst.Felt<Form>(cac, "infoForm1");
            Assert.False(Kontekst.PaaUi(() => ((PictureBox)Vindu(vindu, "pictureBoxAnnonse")).Visible));
            // Cast<string> flattens the two-dimensional log, so this counts every filled cell.
            Assert.Equal(0, Kontekst.Felt<string[,]>(cac, "annonselistelogg").Cast<string>().Count(s => s != null));
        }
    }
}
