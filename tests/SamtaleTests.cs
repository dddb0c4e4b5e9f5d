using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenneLin.ServiceReference1;

namespace ZenneLin.Tests
{
    [Collection("Program")]
    public class SamtaleTests
    {
        static string Tekst(Form vindu, string kontroll) => Kontekst.PaaUi(() =>
            ((Control)vindu.GetType().GetField(kontroll, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vindu)).Text);

        static void Ring(object cac, string callId, string nummer) =>
            Kontekst.KallAsync<bool>(cac, "nyMobilSamtaleAsync", callId, nummer, false, false, true, "", "");

        [Fact]
        public void SamtalerFyllerPlassEnOgToOgLegges_iAnropslistenVedAvslutning()
        {
            object cac = Kontekst.Start(new ConfigValue10 { xFullversjon = true }, ("med1881pluss", "1"));

            Ring(cac, "samtale-a", "91234567");
            Form vindu1 = Kontekst.Felt<Form>(cac, "infoForm1");
            Assert.True(Kontekst.PaaUi(() => vindu1.Visible));
            Assert.Equal("Kari Nordmann", Tekst(vindu1, "label2"));
            Assert.Equal("Storgata 12", Tekst(vindu1, "label3"));
            Assert.Equal("0155 Oslo", Tekst(vindu1, "label4"));

            Ring(cac, "samtale-b", "55123456");
            Assert.True(Kontekst.Felt<bool>(cac, "samtale2aktiv"));
            Assert.Equal("samtale-b", Kontekst.Felt<string>(cac, "MobilConversationId2Callid"));

            Ring(cac, "samtale-c", "98765432");
            Assert.Equal("samtale-a", Kontekst.Felt<string>(cac, "MobilConversationId1Callid"));
            Assert.Equal("samtale-b", Kontekst.Felt<string>(cac, "MobilConversationId2Callid"));

            Kontekst.PaaUi(() => Kontekst.Kall(cac, "avsluttMobilSamtale", "samtale-a"));
            Assert.False(Kontekst.Felt<bool>(cac, "samtale1aktiv"));
            Assert.Equal(1, Kontekst.Felt<int>(cac, "anropsantall"));
            string[,] liste = Kontekst.Felt<string[,]>(cac, "anropsliste");
            Assert.Equal("+4791234567", liste[1, 0]);
            Assert.Equal("Kari Nordmann", liste[2, 0]);

            Ring(cac, "samtale-c", "98765432");
            Assert.Equal("samtale-c", Kontekst.Felt<string>(cac, "MobilConversationId1Callid"));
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
            Kontekst.Felt<System.Timers.Timer>(cac, "_timerLukkSamtalevindu").Interval = 1000;
            var hjelp = ((ToolStripMenuItem)Kontekst.Meny(cac).Cast<ToolStripItem>().Single(i => i.Text == "Hjelp")).DropDownItems.Cast<ToolStripItem>();
            Form Samtale(string punkt)
            {
                Kontekst.PaaUi(() => hjelp.Single(i => i.Text == punkt).PerformClick());
                for (int i = 0; i < 100 && !Kontekst.Felt<bool>(cac, "samtale1aktiv"); i++) Thread.Sleep(100);
                Form vindu = Kontekst.Felt<Form>(cac, "infoForm1");
                Kontekst.PaaUi(() => hjelp.Single(i => i.Text == "Avslutt testoppslag").PerformClick());
                return vindu;
            }

            Form inn = Samtale("Start testoppslag Inn"), ut = Samtale("Start testoppslag Ut");
            Assert.NotSame(inn, ut);
            Thread.Sleep(2500);

            Assert.False(Kontekst.PaaUi(() => inn.Visible || ut.Visible));
        }
    }
}
