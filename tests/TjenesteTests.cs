/*
 * Tests that create a program context through Kontekst, run its lookup routine by name and read
 * private fields back by reflection to check what each call left behind. The update test changes
 * state on the local server's control endpoint before starting the program, and resets it in
 * finally. The class shares the "Program" collection, so xUnit does not run it in parallel with
 * the other classes in that collection.
 */
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using Xunit;

namespace ZenneLin.Tests
{
    // Jobbene som går mot den lokale erstatningstjeneren (stubs/server, startet av test.sh): 1881-oppslaget
    // gjennom leverandørens tjeneste og oppdateringssjekken ved oppstart
    [Collection("Program")]
    public class TjenesteTests
    {
        /// <summary>
        /// Base address of the local server's control endpoints. The update test posts the listed
        /// version here and reads the request log back from here.
        /// </summary>
        const string Kontroll = "http://localhost:8790/";

        /// <summary>
        /// Reads a private string field of the context, such as one of the text lines filled in
        /// from a lookup result.
        /// </summary>
        static string Tekst(object cac, string felt) => Kontekst.Felt<string>(cac, felt);

        // Oppslaget gjøres utenfor UI-tråden: under Mono henger et WCF-kall av og til til tidsavbruddet (1 min)
        // når tråden har WinForms' SynchronizationContext
        static void Slaa(object cac, string nummer) => Kontekst.Kall(cac, "oppslag1881", nummer);

        /// <summary>
        /// A freshly created context is expected to have the icon status at 2 and the server-access
        /// retry timer at 5000 ms, which is one retry every 5 seconds.
        /// </summary>
        [Fact]
        public void LisensserverenAvviserOgOppstartenProverIgjenHvert5Sekund()
        {
            object cac = Kontekst.Lag();
            Assert.Equal(2, Kontekst.Felt<int>(cac, "iconStatus"));
            Assert.Equal(5000, Kontekst.Felt<System.Windows.Forms.Timer>(cac, "_timerSjekkServertilgang").Interval);
        }

        /// <summary>
        /// The same number is looked up twice. Without med1881pluss only the name line is filled
        /// and no organisation number is kept; with it, the address lines, organisation number and
        /// fixed number appear too.
        /// </summary>
        [Fact]
        public void Oppslag1881GirNavnOgMed1881plussAdresseOgOrgnr()
        {
            object cac = Kontekst.Lag();
            Slaa(cac, "+4755123456");
            Assert.Equal("Fjordlys Rørleggerservice AS", Tekst(cac, "txt1881tekst2"));
            Assert.Equal("", Tekst(cac, "txt1881tekst3"));
            Assert.Equal("", Kontekst.Felt<Api1881Resultat>(cac, "api1881resultat").orgnummer);

            // Setting the field directly changes the next lookup without creating a new context.
            Kontekst.SettFelt(cac, "med1881pluss", true);
            Slaa(cac, "+4755123456");
            Assert.Equal("Fjordlys Rørleggerservice AS", Tekst(cac, "txt1881tekst2"));
            Assert.Equal("Kaigaten 4", Tekst(cac, "txt1881tekst3"));
            Assert.Equal("5016 Bergen", Tekst(cac, "txt1881tekst4"));
            Api1881Resultat resultat = Kontekst.Felt<Api1881Resultat>(cac, "api1881resultat");
            Assert.Equal("912345678", resultat.orgnummer);
            // The stored fixed number lacks the +47 prefix that the query carried.
            Assert.Equal("55123456", resultat.nummerfast);
            Assert.False(Kontekst.Felt<bool>(cac, "flereTreff1881"));

            // This second number is expected to give several hits, which sets flereTreff1881 to
            // true.
            Slaa(cac, "73500000");
            Assert.True(Kontekst.Felt<bool>(cac, "flereTreff1881"));
        }

        [Fact]
        public void Oppslag1881AvUkjentNummerGirIngenTreff()
        {
            // Here med1881pluss comes in as a startup setting instead of a field assignment.
            object cac = Kontekst.Lag(("med1881pluss", "1"));
            Slaa(cac, "004711223344");
            Assert.Equal("Ingen treff", Tekst(cac, "txt1881tekst2"));
            Assert.Equal("Finnes ikke hos 1881", Tekst(cac, "txt1881tekst3"));
            Assert.Equal("", Kontekst.Felt<Api1881Resultat>(cac, "api1881resultat").orgnummer);
        }

        [Fact]
        public void OppdateringTilbysVedOppstartNarNyereVersjonErListet()
        {
            using (var klient = new WebClient()) klient.UploadString(Kontroll + "oppdatering?versjon=9.9.9.9", "");
            try
            {
                // The program starts with AutoUpdate on inside the helper, which collects and
                // closes the windows it opens so the message box cannot block the test.
                var vinduer = Hjelp.KjorOgLukkVinduer(() => Kontekst.Lag(("AutoUpdate", "1")), 150);
                Assert.Contains(vinduer, f => f.GetType().Name == "MessageBoxForm"
                    && ((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).StartsWith("Det er en ny versjon 9.9.9.9 tilgjengelig."));
                // The server's request log is read to check that the last request for the updater
                // file used the https scheme.
                using (var klient = new WebClient())
                    Assert.Equal("https", (string)Newtonsoft.Json.Linq.JArray.Parse(klient.DownloadString(Kontroll + "logg"))
                        .Last(p => ((string)p["Sti"]).StartsWith("/filer/smartcall/SmartCallUpdater"))["Skjema"]);
            }
            finally
            {
                // Clearing the version in finally keeps later program starts from being offered
                // the update, even when an assert above fails.
                using (var klient = new WebClient()) klient.UploadString(Kontroll + "oppdatering?versjon=", "");
            }
        }
    }
}
