/*
 * Runs the crmVersjon 5 CRM integration against the local stub server. Each test starts a context
 * with Kontekst.Start and the shared registry settings, then runs a lookup or a call. It then
 * checks private fields of the context, the server's request log at localhost:8790 and the browser
 * log file named by ZENNELIN_BROWSER_LOG.
 */
using System;
using System.IO;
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
    // Lime (crmVersjon 5) mot erstatningen i stubs/server/Lime.cs og dens data i stubs/data/lime/
    [Collection("Program")]
    public class LimeTests
    {
        /// <summary>
        /// Kontekst.Lag writes these to the registry in order, so a later pair with the same name
        /// overrides an earlier one, which the second half of the history test relies on. Only
        /// person mobile and company landline are enabled, which is why the last two lookups in the
        /// first test find nothing.
        /// </summary>
        static readonly (string, string)[] Innstillinger = {
            ("medCrm", "1"), ("crmVersjon", "5"), ("CrmLimeApi", "https://lime.crm.example/lime/api/v1"), ("CrmLimeKey", "testnokkel"),
            ("CrmLimeClient", "https://lime.crm.example/lime"), ("CrmLimePersonMobil", "1"), ("CrmLimeFirmaFast", "1"),
            ("CrmFormatMobil", "1"), ("CrmFormatFast", "1"), ("CrmFormatLandskode", "0"), ("CrmHistorikkInn", "3") };

        /// <summary>
        /// The tests read the int result as the number of matches: 2 for a person with a company, 1
        /// for a company alone, 0 for none. It runs on the UI thread and throws TimeoutException
        /// after 60 s.
        /// </summary>
        static int Finn(object cac, string nummer) => Kontekst.KallAsync<int>(cac, "lookupCrmDatabaseAsync", nummer, 1, true, true);

        // En besvart innkommende samtale fra nummeret: ringer, oppslag, og 'H' når den avsluttes
        static void BesvartSamtale(object cac, string nummer) => Crm.Samtale(cac, "lime-1", nummer);

        /// <summary>
        /// Keeps only logged requests to the CRM host whose path ends in /limeobject/history/; each
        /// entry carries the request body as a string in Kropp.
        /// </summary>
        static JArray Historikk()
        {
            using (var klient = new WebClient())
                return new JArray(JArray.Parse(klient.DownloadString("http://localhost:8790/logg"))
                    .Where(p => (string)p["Vert"] == "lime.crm.example" && ((string)p["Sti"]).EndsWith("/limeobject/history/")));
        }

        /// <summary>
        /// Called before a context starts, so that Historikk and Assert.Single see only the current
        /// test's history posts.
        /// </summary>
        static void Nullstill()
        {
            using (var klient = new WebClient()) klient.UploadString("http://localhost:8790/nullstill", "");
        }

        [Fact]
        public void OppslagFinnerPersonOgFirmaPaValgteFelt()
        {
            object cac = Kontekst.Start(new ConfigValue10 { MBNFullversjon = true }, Innstillinger);

            Assert.Equal(2, Finn(cac, "+4793123456"));
            Assert.Equal("2001", Kontekst.Felt<string[]>(cac, "crmId")[0]);
            Assert.Equal("1001", Kontekst.Felt<string[]>(cac, "crmFirma")[0]);
            Assert.Equal("Ingrid Solberg", Kontekst.Felt<string>(cac, "txt1881tekst2"));
            Assert.Equal("Solberg Elektro AS", Kontekst.Felt<string>(cac, "txt1881tekst3"));
            Assert.Equal("2001", Kontekst.Felt<string>(cac, "samtale1crmId"));

            Assert.Equal(1, Finn(cac, "22334455"));
            Assert.Equal("1001", Kontekst.Felt<string[]>(cac, "crmId")[0]);
            Assert.False(Kontekst.Felt<bool[]>(cac, "crmPerson")[0]);
            Assert.Equal("Industrigata 7", Kontekst.Felt<string>(cac, "txt1881tekst3"));
            Assert.Equal("0357 Oslo", Kontekst.Felt<string>(cac, "txt1881tekst4"));

            Assert.Equal(0, Finn(cac, "99887766"));
            // A miss resets samtale1crmId to empty instead of keeping the id from the previous
            // lookup.
            Assert.Equal("", Kontekst.Felt<string>(cac, "samtale1crmId"));
            // Personens fasttelefon og firmaets mobil er ikke valgt i innstillingene
            Assert.Equal(0, Finn(cac, "22334456"));
            Assert.Equal(0, Finn(cac, "95556677"));
        }

        [Fact]
        public void BesvartSamtaleSkriverEnHistorikkOgApnerKortet()
        {
            Nullstill();
            object cac = Kontekst.Start(new ConfigValue10 { MBNFullversjon = true }, Innstillinger);

            BesvartSamtale(cac, "93123456");

            JArray historikk = Historikk();
            Assert.Single(historikk);
            JObject innhold = JObject.Parse((string)historikk[0]["Kropp"]);
            Assert.Equal(2001, (int)innhold["person"]);
            Assert.Equal(1001, (int)innhold["company"]);
            Assert.Equal("talkedto", (string)innhold["type"]["key"]);
            // The dialled digits 93123456 appear in the note with country code, followed by the
            // person's name.
            Assert.StartsWith("Innkommende telefonsamtale: +4793123456 Ingrid Solberg", (string)innhold["note"]);
            Assert.NotEqual("", Kontekst.Felt<string>(cac, "sisteLimeHistoryId"));
            string logg = Environment.GetEnvironmentVariable("ZENNELIN_BROWSER_LOG");
            // The browser line can arrive after the call returns, so the file is polled up to 50
            // times at 200 ms, about 10 s, before asserting.
            for (int i = 0; i < 50 && !File.ReadAllText(logg).Contains("person/2001"); i++) System.Threading.Thread.Sleep(200);
            Assert.Contains("https://lime.crm.example/lime/object/person/2001", File.ReadAllLines(logg));

            // Lime-klienten i Windows får nummeret med landskode også når de lokale sifrene begynner på 47
            cac = Kontekst.Start(new ConfigValue10 { MBNFullversjon = true },
                Innstillinger.Concat(new[] { ("CrmLimeClient", "limecrm:person.search?phone=%NUMBER%"), ("CrmFormatLandskode", "3") }).ToArray());
            // Concat puts the new CrmLimeClient last, so it wins in the registry; %NUMBER% in it
            // is replaced by the formatted number, here +4747 11 22 33.
            BesvartSamtale(cac, "47112233");
            for (int i = 0; i < 50 && !File.ReadAllText(logg).Contains("limecrm:"); i++) System.Threading.Thread.Sleep(200);
            Assert.Contains("limecrm:person.search?phone=+4747 11 22 33", File.ReadAllLines(logg));
        }

        [Fact]
        public void NotatvindueneLagrerNotatetIHistorikken()
        {
            FieldInfo lisens = Hjelp.Type("Program").GetField("lisensnummer");
            string foer = (string)lisens.GetValue(null);
            // lisensnummer is a static shared by every test in the collection, so the finally
            // block restores it even when an assert fails.
            lisens.SetValue(null, "0211");
            try
            {
                object cac = Kontekst.Start(new ConfigValue10 { MBNFullversjon = true }, Innstillinger);
                BesvartSamtale(cac, "93123456");
                string id = Kontekst.Felt<string>(cac, "sisteLimeHistoryId");
                // OpenForms is read on the UI thread; Last picks the most recently opened notes
                // window.
                Form vindu = Kontekst.PaaUi(() => Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "FormLimeNotat"));

                Kontekst.PaaUi(() =>
                {
                    vindu.Controls["textBoxNotat"].Text = "Kunden ønsker nytt tilbud";
                    ((Button)vindu.Controls["buttonLagre"]).PerformClick();
                });
                // Saving is taken as finished once the window has disposed itself, polled up to
                // 100 times at 100 ms.
                for (int i = 0; i < 100 && !Kontekst.PaaUi(() => vindu.IsDisposed); i++) Thread.Sleep(100);

                // Read back through the static limeGetHistoryAsync (null instance) and blocked on
                // with Result; with this lisensnummer the stored type key is callin, not the
                // talkedto of the previous test.
                var historikk = (System.Threading.Tasks.Task<string>)Hjelp.Kall(Kontekst.Cac, null, "limeGetHistoryAsync", id);
                JObject lagret = JObject.Parse(historikk.Result);
                Assert.Equal("Kunden ønsker nytt tilbud", (string)lagret["note"]);
                Assert.Equal("callin", (string)lagret["type"]["key"]);
            }
            finally
            {
                lisens.SetValue(null, foer);
            }
        }
    }
}
