/*
 * Tests call handling. Calls are started by invoking the program's private nyMobilSamtaleAsync
 * through Kontekst, and each call takes one of two slots, each with its own info window. Ending a
 * call frees its slot and writes a row into the anropsliste table, whose column 0 is the newest
 * entry. The CRM tests create records in the HubSpot API through the program's own access token
 * and check the choice of hits from the call window. The test lookup tests drive calls from the
 * Hjelp menu and poll private fields until the program has caught up.
 */
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenneLin.ServiceReference1;

namespace ZenneLin.Tests
{
    /// <summary>
    /// In the shared "Program" collection, so these tests never run at the same time as other tests
    /// that touch the program.
    /// </summary>
    [Collection("Program")]
    public class SamtaleTests
    {
        /// <summary>
        /// Reads a private control field of the form by name and returns its Text on the UI thread;
        /// a wrong name gives a null FieldInfo and a NullReferenceException.
        /// </summary>
        static string Tekst(Form vindu, string kontroll) => Kontekst.PaaUi(() =>
            ((Control)vindu.GetType().GetField(kontroll, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vindu)).Text);

        /// <summary>
        /// Passes the arguments in order to the private async method and waits for its result; the
        /// call id and number vary, the rest stay fixed.
        /// </summary>
        static void Ring(object cac, string callId, string nummer) =>
            Kontekst.KallAsync<bool>(cac, "nyMobilSamtaleAsync", callId, nummer, false, false, true, "", "");

        [Fact]
        public void SamtalerFyllerPlassEnOgToOgLegges_iAnropslistenVedAvslutning()
        {
            // med1881pluss 1 turns on the directory lookup that fills the window's name and
            // address labels checked below.
            object cac = Kontekst.Start(new ConfigValue10 { xFullversjon = true }, ("med1881pluss", "1"));

            Ring(cac, "samtale-a", "91234567");
            Form vindu1 = Kontekst.Felt<Form>(cac, "infoForm1");
            Assert.True(Kontekst.PaaUi(() => vindu1.Visible));
            Assert.Equal("Kari Nordmann", Tekst(vindu1, "label2"));
            Assert.Equal("Storgata 12", Tekst(vindu1, "label3"));
            Assert.Equal("0155 Oslo", Tekst(vindu1, "label4"));

            // A second call while slot 1 is busy takes slot 2. Numbers are stored in international
            // form: "91234567" becomes "+4791234567".
            Ring(cac, "samtale-b", "55123456");
            Assert.True(Kontekst.Felt<bool>(cac, "samtale2aktiv"));
            Assert.Equal("samtale-b", Kontekst.Felt<string>(cac, "MobilConversationId2Callid"));
            Assert.Equal("+4791234567", Kontekst.Felt<string>(cac, "MobilConversationId1Nummer"));
            Assert.Equal("+4755123456", Kontekst.Felt<string>(cac, "MobilConversationId2Nummer"));

            // With both slots taken, a third call changes neither slot's call id.
            Ring(cac, "samtale-c", "98765432");
            Assert.Equal("samtale-a", Kontekst.Felt<string>(cac, "MobilConversationId1Callid"));
            Assert.Equal("samtale-b", Kontekst.Felt<string>(cac, "MobilConversationId2Callid"));

            // Ending a call runs on the UI thread because it touches that call's window.
            Kontekst.PaaUi(() => Kontekst.Kall(cac, "avsluttMobilSamtale", "samtale-a"));
            Assert.False(Kontekst.Felt<bool>(cac, "samtale1aktiv"));
            Assert.Equal(1, Kontekst.Felt<int>(cac, "anropsantall"));
            // Column 0 is the newest call; row 1 holds its number and row 2 its name.
            string[,] liste = Kontekst.Felt<string[,]>(cac, "anropsliste");
            Assert.Equal("+4791234567", liste[1, 0]);
            Assert.Equal("Kari Nordmann", liste[2, 0]);

            // Once slot 1 is free, the same call id that was refused before now takes it.
            Ring(cac, "samtale-c", "98765432");
            Assert.Equal("samtale-c", Kontekst.Felt<string>(cac, "MobilConversationId1Callid"));
        }

        // Tre treff i HubSpot på nummeret: CRM-knappen tilbyr treffene, det valgte kortet åpnes og blir samtalens treff i anropslisten
        [Fact]
        public void FlereCrmTreffVelgesFraCrmKnappen()
        {
            object cac = Crm.Start(("crmVersjon", "7"));
            // Three records all share one phone number, so one lookup finds all three.
            string[] ider = { Ny(cac, "contacts", "firstname", "Anne"), Ny(cac, "contacts", "firstname", "Bjørn"), Ny(cac, "companies", "name", "Dahl Bygg AS") };

            Ring(cac, "treff-1", "22446688");
            Form vindu = Kontekst.Felt<Form>(cac, "infoForm1");
            Assert.Equal("(3 treff i CRM)", Tekst(vindu, "labelFlereTreff"));
            // Clicking the CRM button fills the context menu with the hits; the items are read
            // inside the same UI call.
            ToolStripItemCollection valg = Kontekst.PaaUi(() =>
            {
                ((Button)vindu.GetType().GetField("buttonCrm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vindu)).PerformClick();
                return ((ContextMenuStrip)vindu.GetType().GetField("contextMenuStripTreff", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vindu)).Items;
            });
            Assert.Equal(new[] { "Anne Dahl", "Bjørn Dahl", "Dahl Bygg AS" }, Kontekst.PaaUi(() => valg.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
            // Index 1 is the second hit in the order shown above.
            Kontekst.PaaUi(() => valg[1].PerformClick());

            string kort = "https://app.hubspot.com/contacts/4710001/record/0-1/" + ider[1];
            // Polls the browser log up to 50 times, 100 ms apart, until the chosen record's card
            // has been opened.
            for (int i = 0; i < 50 && !Crm.Nettleser().Contains(kort); i++) Thread.Sleep(100);
            Assert.Contains(kort, Crm.Nettleser());
            Kontekst.PaaUi(() => Kontekst.Kall(cac, "avsluttMobilSamtale", "treff-1"));
            // Row 4 of the newest call-list entry holds the CRM id of the hit that was chosen.
            Assert.Equal(ider[1], Kontekst.Felt<string[,]>(cac, "anropsliste")[4, 0]);
        }

        // Oppretter en kontakt (Dahl) eller et firma med nummeret i HubSpot-erstatningen; gir id-en
        static string Ny(object cac, string type, string felt, string navn)
        {
            using (var web = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                // Uses the program's own access token, so the record is created in the account the
                // program searches.
                web.Headers["Authorization"] = "Bearer " + Kontekst.Felt<string>(cac, "HSaccessToken");
                web.Headers["Content-Type"] = "application/json";
                // Every record gets the same last name and phone; only the field given by felt
                // differs.
                var egenskaper = new JObject { [felt] = navn, ["lastname"] = "Dahl", ["phone"] = "22 44 66 88" };
                return (string)JObject.Parse(web.UploadString("https://api.hubapi.com/crm/v3/objects/" + type,
                    new JObject { ["properties"] = egenskaper }.ToString()))["id"];
            }
        }

        [Fact]
        public void TestoppslagUtDekoderNummeret()
        {
            object cac = Kontekst.Start(new ConfigValue10 { xFullversjon = true }, ("testoppslag", "1"));

            var hjelp = (ToolStripMenuItem)Kontekst.Meny(cac).Cast<ToolStripItem>().Single(i => i.Text == "Hjelp");
            Kontekst.PaaUi(() => hjelp.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Start testoppslag Ut").PerformClick());
            for (int i = 0; i < 100 && !Kontekst.Felt<bool>(cac, "samtale1aktiv"); i++) Thread.Sleep(100);

            Assert.Equal("+4721001000", Kontekst.Felt<string>(cac, "samtale1telefon"));
            Assert.True(Kontekst.PaaUi(() => Kontekst.Felt<bool>(cac, "conversationMobil1Outgoing")));
        }

        [Fact]
        public void VinduetTilHverAvsluttetSamtaleLukkesOgsaaNaarPlassenErTattIgjen()
        {
            object cac = Kontekst.Start(new ConfigValue10 { xFullversjon = true }, ("testoppslag", "1"));
            // A shorter close timer lets the 2500 ms wait below cover at least two runs of it.
            Kontekst.Felt<System.Timers.Timer>(cac, "_timerLukkSamtalevindu").Interval = 1000;
            var hjelp = ((ToolStripMenuItem)Kontekst.Meny(cac).Cast<ToolStripItem>().Single(i => i.Text == "Hjelp")).DropDownItems.Cast<ToolStripItem>();
            // Starts a test lookup from the menu, waits up to 10 seconds for slot 1 to be taken,
            // keeps its window and ends the call.
            Form Samtale(string punkt)
            {
                Kontekst.PaaUi(() => hjelp.Single(i => i.Text == punkt).PerformClick());
                for (int i = 0; i < 100 && !Kontekst.Felt<bool>(cac, "samtale1aktiv"); i++) Thread.Sleep(100);
                Form vindu = Kontekst.Felt<Form>(cac, "infoForm1");
                Kontekst.PaaUi(() => hjelp.Single(i => i.Text == "Avslutt testoppslag").PerformClick());
                return vindu;
            }

            // Both calls use slot 1 in turn, so the outgoing call takes the slot again after the
            // incoming one has ended.
            Form inn = Samtale("Start testoppslag Inn"), ut = Samtale("Start testoppslag Ut");
            // Different objects show that the second call got a new window and did not reuse the
            // first one.
            Assert.NotSame(inn, ut);
            Thread.Sleep(2500);

            // The check holds only if the timer closes the first window too, even though its slot
            // was taken again in the meantime.
            Assert.False(Kontekst.PaaUi(() => inn.Visible || ut.Visible));
        }
    }
}
