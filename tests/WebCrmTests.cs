/*
 * Tests that an incoming mobile call opens the CRM. The web-URL setting is filled in with the
 * call's number and names and opened, and the same URL or an external program can be opened again
 * from the call list. Openings are observed through log files written by the browser and program
 * replacements, whose paths come from environment variables and which SisteLinje polls. A second
 * test checks the special CRM lookup fields and that an unknown number returns zero hits.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenneLin.ServiceReference1;

namespace ZenneLin.Tests
{
    // Web-URL-CRM (crmVersjon 1: nettadresse eller program) og Teamdata (spesialCrm, stubs/server/Teamdata.cs)
    [Collection("Program")]
    public class WebCrmTests
    {
        // Venter på en linje i loggen som nettleser- eller programerstatningen skriver
        static string SisteLinje(string logg, string begynnelse)
        {
            // Polls up to 50 times with 100 ms sleeps, about five seconds, and returns the latest
            // matching line, or null if none appeared.
            for (int i = 0; i < 50; i++)
            {
                string linje = File.Exists(logg) ? File.ReadAllLines(logg).LastOrDefault(l => l.StartsWith(begynnelse)) : null;
                if (linje != null) return linje;
                Thread.Sleep(100);
            }
            return null;
        }

        static string Nettleser => Environment.GetEnvironmentVariable("ZENNELIN_BROWSER_LOG");

        /// <summary>
        /// Starts an incoming mobile call through the async handler; only the call id and the
        /// number vary between calls.
        /// </summary>
        static void Ring(object cac, string callId, string nummer) =>
            Kontekst.KallAsync<bool>(cac, "nyMobilSamtaleAsync", callId, nummer, false, false, true, "", "");

        [Fact]
        public void WebUrlForSamtalenHarNummerOgNavnOgProgrammetFarNummeretFraAnropslisten()
        {
            // CrmFjernPluss47 and automatic lookup on incoming calls are on. The URL template uses
            // the <%>, <%navn>, <%personnavn> and <%firmanavn> placeholders.
            object cac = Kontekst.Start(new ConfigValue10 { xFullversjon = true }, ("medCrm", "1"), ("crmVersjon", "1"), ("CrmFjernPluss47", "1"),
                ("CrmAutoOppslagsmodusInn", "1"), ("CrmWebUrl", "https://kunde.crm.example/sok?tlf=<%>&navn=<%navn>&person=<%personnavn>&firma=<%firmanavn>"));

            Ring(cac, "web-1", "91234567");
            // The number replaces <%>, and the caller's name fills both name placeholders with the
            // space escaped as %20. For this caller <%firmanavn> stays unreplaced.
            Assert.Equal("https://kunde.crm.example/sok?tlf=91234567&navn=Kari%20Nordmann&person=Kari%20Nordmann&firma=<%firmanavn>",
                SisteLinje(Nettleser, "https://kunde.crm.example/"));

            // A second call is made and its URL awaited, so that call has been handled before the
            // browser log is deleted. Row 0 of the list is still expected to open the first call's
            // number.
            Kontekst.PaaUi(() => Kontekst.Kall(cac, "avsluttMobilSamtale", "web-1"));
            Ring(cac, "web-2", "41000001");
            SisteLinje(Nettleser, "https://kunde.crm.example/sok?tlf=41000001");
            Kontekst.PaaUi(() => Kontekst.Kall(cac, "avsluttMobilSamtale", "web-2"));
            // Builds the call-list form, selects the first row, runs the double-click handler
            // directly and then closes the form.
            Action fraAnropslisten = () => Kontekst.PaaUi(() =>
            {
                Form liste = (Form)Activator.CreateInstance(Hjelp.Type("FormAnropsliste"));
                Hjelp.Kall(liste.GetType(), liste, "init", cac);
                ListView rader = (ListView)liste.Controls.Find("listViewAnrop", true)[0];
                liste.Show();
                rader.Items[0].Selected = true;
                Hjelp.Kall(liste.GetType(), liste, "listViewAnrop_DoubleClick", rader, EventArgs.Empty);
                liste.Close();
            });
            // Deleting the log means SisteLinje can only find a line written by the double-click.
            File.Delete(Nettleser);
            fraAnropslisten();
            Assert.Equal("https://kunde.crm.example/sok?tlf=91234567&navn=Kari%20Nordmann&person=Kari%20Nordmann&firma=<%firmanavn>",
                SisteLinje(Nettleser, "https://kunde.crm.example/"));

            // When CrmWebUrl is a program name, the same double-click is expected to launch that
            // program with the number, logged as the program name followed by the number.
            Kontekst.SettFelt(cac, "CrmWebUrl", "KundeCrm.exe");
            string programlogg = Environment.GetEnvironmentVariable("ZENNELIN_PROGRAM_LOG") ?? "/tmp/zennelin-programs.log";
            File.Delete(programlogg);
            fraAnropslisten();
            Assert.Equal("KundeCrm.exe 91234567", SisteLinje(programlogg, "KundeCrm.exe"));
        }

        [Fact]
        public void TeamdataMedlemFinnesMedFelteneOgKortetApnes_UkjentGir0()
        {
            // The special CRM gets a web URL and a status list written as code=text pairs
            // separated by semicolons. The lookup is expected to map the member's code to its
            // text.
            object cac = Kontekst.Start(new ConfigValue10 { MBNFullversjon = true, spesialCrm = true, spesialCrmWeburl = "https://teamdata.crm.example/medlem/telefon/",
                spesialCrmListe = "A=Aktivt medlem;S=Student" }, ("CrmAutoOppslagsmodusInn", "1"));

            Ring(cac, "td-1", "92345678");
            Assert.Equal("Astrid Haugen", Kontekst.Felt<string>(cac, "txt1881tekst2"));
            Assert.Equal("Medlemsnr:10457", Kontekst.Felt<string>(cac, "txt1881tekst3"));
            string[] info = Kontekst.Felt<string[]>(cac, "crmInfofelter");
            Assert.Equal("1", info[0]);
            Assert.Equal("Aktivt medlem", info[1]);
            // The member card is opened at a URL built from the member number found by the lookup.
            Assert.Equal("https://teamdata.crm.example/medlem/10457", SisteLinje(Nettleser, "https://teamdata.crm.example/medlem/10457"));

            // A direct lookup of an unknown number is expected to return 0 hits.
            Assert.Equal(0, Kontekst.KallAsync<int>(cac, "lookupCrmDatabaseAsync", "+4799887766", 2, true, true));
        }
    }
}
