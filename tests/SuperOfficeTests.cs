/*
 * Tests CRM lookups against SuperOffice on-premises and SuperOffice Online. Each test starts the
 * program with CRM settings, then calls lookupCrmDatabaseAsync and crmoppslag through reflection
 * and checks the hit arrays, the text fields and the URLs opened in the browser log. Online tests
 * go through Crm.Start, whose login uses the browser; on-premises tests use single sign-on as the
 * test user. The new-contact tests create a person or company from the call window and then find
 * it again with a lookup.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenneLin.ServiceReference1;

namespace ZenneLin.Tests
{
    [Collection("Program")]
    public class SuperOfficeTests
    {
        // SuperOffice on-prem med enkel pålogging som "ola" (brukeren i stubs/data/superoffice.json)
        static object StartOnPrem(params (string, string)[] mer) => Kontekst.Start(new ConfigValue10 { xFullversjon = true, MBNFullversjon = true },
            new[] { ("medCrm", "1"), ("crmVersjon", "3"), ("crmSoSingleSignon", "1"), ("crmSoSingleSignonType", "2"), ("crmSoUser", "ola"), ("CrmSoUrl1", "https://so.crm.example/SuperOffice") }.Concat(mer).ToArray());

        // SuperOffice Online: innloggingen går gjennom nettleseren (stubs/bin/xdg-open) til stand-in-innloggingen
        static object StartOnline() => Crm.Start(("crmVersjon", "2"), ("CrmSoPersonkort", "1"));

        // Nettleserens linjer; venter til en linje med teksten er kommet
        static string[] Nettleser(string tekst)
        {
            // Polls up to 50 times, 100 ms apart, then splits the log into lines, whether or not
            // the text arrived.
            for (int i = 0; i < 50 && !Crm.Nettleser().Contains(tekst); i++) System.Threading.Thread.Sleep(100);
            return Crm.Nettleser().Split('\n');
        }

        /// <summary>
        /// The result is 2 for a person hit, 1 for a company hit and 0 for no hit, as the asserts
        /// below show.
        /// </summary>
        static int Oppslag(object cac, string nr) => Kontekst.KallAsync<int>(cac, "lookupCrmDatabaseAsync", nr, 1, true, true);

        [Fact]
        public void PersonGir2FirmaGir1OgUkjentGir0()
        {
            object cac = StartOnPrem();
            Assert.True(Kontekst.Felt<bool>(cac, "SoLoginOk"));

            // The number is matched with its +47 prefix. The hit's name is the person's name
            // followed by the company's name.
            Assert.Equal(2, Oppslag(cac, "+4741555123"));
            Assert.Equal("3", Kontekst.Felt<string[]>(cac, "crmId")[0]);
            Assert.Equal("1", Kontekst.Felt<string[]>(cac, "crmFirma")[0]);
            Assert.Equal("Per Hansen Fjelltopp Regnskap AS", Kontekst.Felt<string[]>(cac, "crmNavn")[0]);
            Assert.Equal("Fjelltopp Regnskap AS", Kontekst.Felt<string>(cac, "txt1881tekst3"));
            Assert.Equal("1", Kontekst.Felt<string>(cac, "samtale1crmPerson"));

            // Andre oppslag går gjennom SoSession.Continue med tilstanden det første etterlot
            Assert.Equal(1, Oppslag(cac, "55302010"));
            // The person flag is false for this hit because the number belongs to a company.
            Assert.False(Kontekst.Felt<bool[]>(cac, "crmPerson")[0]);
            Assert.Equal("2", Kontekst.Felt<string[]>(cac, "crmFirma")[0]);
            Assert.Equal("5003 Bergen", Kontekst.Felt<string>(cac, "txt1881tekst4"));

            // With no hit, the count is 0 and the call's CRM id is an empty string.
            Assert.Equal(0, Oppslag(cac, "98765432"));
            Assert.Equal(0, Kontekst.Felt<int>(cac, "crmAntallTreff"));
            Assert.Equal("", Kontekst.Felt<string>(cac, "samtale1crmId"));
        }

        // Brukernavn og passord: feil passord gir ingen sesjon og advarselen bare første gang; riktig passord logger inn
        [Fact]
        public void InnloggingMedPassordAdvarerEnGangVedFeil()
        {
            // Lag without Start, so no login has been tried before these calls.
            object cac = Kontekst.Lag(("medCrm", "1"), ("crmVersjon", "3"), ("crmSoUser", "ola"));
            Kontekst.SettFelt(cac, "crmSoPw", "feil");
            // A wrong password: the first SOlogin opens exactly one window, and the second opens
            // none, so the warning is given only once.
            Assert.Single(Hjelp.KjorOgLukkVinduer(() => Assert.False((bool)Kontekst.Kall(cac, "SOlogin")), 20));
            Assert.Empty(Hjelp.KjorOgLukkVinduer(() => Assert.False((bool)Kontekst.Kall(cac, "SOlogin")), 20));

            Kontekst.SettFelt(cac, "crmSoPw", "sommer2024");
            Assert.True((bool)Kontekst.Kall(cac, "SOlogin"));
            // After a successful login the SuperOffice context's identity is the user from the
            // settings.
            Assert.Equal("ola", SuperOffice.SoContext.CurrentIdentity.Name);
        }

        [Fact]
        public void WebkortetAapnerTreffetsUrl()
        {
            // With the web URL option, opening the hit opens its person card in the browser, built
            // from the hit's person id.
            object cac = StartOnPrem(("CrmOppslagTypeWeburl", "1"));
            Oppslag(cac, "41555123");
            // The lookup runs first so that crmoppslag has a hit to open; crmoppslag itself runs
            // on the UI thread.
            Kontekst.PaaUi(() => Kontekst.Kall(cac, "crmoppslag", "41555123", false, false, true, false, 'F', 0, 1, false));
            Assert.Contains("https://so.crm.example/SuperOffice/default.aspx?person.main?person_id=3", Nettleser("so.crm.example"));
        }

        [Fact]
        public void OnlineInnloggingFullfoeresOgUtloeptTokenFornyes()
        {
            object cac = StartOnline();
            string access = Kontekst.Felt<string>(cac, "SoOnlineAccessToken");
            // A non-empty access token shows that the browser login completed during start-up.
            Assert.NotEqual("", access);
            Assert.Equal("https://online.superoffice.com/Cust26759/", Kontekst.Felt<string>(cac, "CrmSoUrl1"));
            Assert.Equal("https://online.superoffice.com/Cust26759/", Crm.Register("SoOnlineWebUrl"));
            Assert.Equal("Cust26759", Crm.Register("SoOnlineCustomer"));
            Assert.NotNull(Crm.Register("SoOnlineRefreshToken"));

            // A time of DateTime.MinValue makes the token look expired, so the check must renew
            // it.
            Kontekst.SettFelt(cac, "SoOnlineAccessTokenTime", DateTime.MinValue);
            Kontekst.KallAsync<bool>(cac, "SOonlineSjekkAccesToken", "test");
            Assert.NotEqual(access, Kontekst.Felt<string>(cac, "SoOnlineAccessToken"));
            // The renewal must show up among the recorded POSTs to the token endpoint as a
            // refresh_token grant.
            Assert.Contains(Crm.Poster("POST", "/login/common/oauth/tokens", 2), p => ((string)p["Kropp"]).Contains("grant_type=refresh_token"));
        }

        [Fact]
        public void OnlineSamtaleFinnerPersonenOgAapnerPersonkortet()
        {
            object cac = StartOnline();
            Assert.Equal(2, Oppslag(cac, "41555123"));
            Assert.Equal("3", Kontekst.Felt<string[]>(cac, "crmId")[0]);
            Kontekst.PaaUi(() => Kontekst.Kall(cac, "crmoppslag", "41555123", false, false, true, false, 'F', 0, 1, false));
            Assert.Contains("https://online.superoffice.com/Cust26759/default.aspx?person.main?person_id=3", Nettleser("Cust26759/default.aspx"));
        }

        // Windows-klienten (COM): med "ny samtale" valgt åpner kortet avtaledialogen for personen, som innkommende samtale
        [Fact]
        public void WindowsklientenAapnerNyAvtaleForPersonen()
        {
            // With the web URL option off, the card opens in the Windows client, whose actions are
            // logged line by line.
            object cac = StartOnPrem(("CrmOppslagTypeWeburl", "0"), ("CrmSoNysamtale", "1"));
            string logg = Path.Combine(Path.GetTempPath(), "SuperOfficeClient.log");
            // The lines already in the log are counted so that only the lines this test adds are
            // compared.
            int foer = File.Exists(logg) ? File.ReadAllLines(logg).Length : 0;
            Oppslag(cac, "41555123");
            Kontekst.PaaUi(() => Kontekst.Kall(cac, "crmoppslag", "41555123", false, false, true, false, 'F', 0, 1, false));
            // Waits up to 5 seconds for the four expected new lines.
            for (int i = 0; i < 50 && !(File.Exists(logg) && File.ReadAllLines(logg).Length >= foer + 4); i++) System.Threading.Thread.Sleep(100);
            // Drops each line's prefix up to and including the first space.
            string[] linjer = File.ReadAllLines(logg).Skip(foer).Select(l => l.Substring(l.IndexOf(' ') + 1)).ToArray();
            Assert.Equal(new[] { "person 3", "appointment 0", "appointment defaults: call", "appointment dialog 0: person 3, contact 0, task vt_AppointmentTask 4" }, linjer);
        }

        // Ukjent innringer: "+ Ny kontakt" i samtalevinduet, personens navn, Opprett (person i nytt firma fra 1881)
        [Theory]
        [InlineData("3", "55123456", "https://so.crm.example/SuperOffice/")]
        [InlineData("2", "40506070", "https://online.superoffice.com/Cust26759/")]
        public void NyKontaktOppretterPersonINyttFirmaSomFinnesVedNesteSamtale(string versjon, string nummer, string kort)
        {
            // The theory runs once on-premises (version "3") and once online (version "2").
            var innstillinger = new[] { ("CrmSoWebklient", "1"), ("CrmOppslagTypeWeburl", "1"), ("med1881pluss", "1"), ("mobilIntegrasjon", "0") };
            object cac = versjon == "3" ? StartOnPrem(innstillinger) : Crm.Start(innstillinger.Concat(new[] { ("crmVersjon", "2") }).ToArray());
            NyKontakt(cac, "so-ny-" + versjon, nummer, vindu =>
            {
                Kontroll<TextBox>(vindu, "textBoxPersonfornavn").Text = "Siri";
                Kontroll<TextBox>(vindu, "textBoxPersonetternavn").Text = "Vik";
            });

            // Personen (mobil) og firmaet (telefon) har begge nummeret: personen først, koblet til firmaet
            Assert.NotEqual(0, Oppslag(cac, nummer));
            // Two hits: the person, with its mobile number, comes first, and the company, with its
            // phone number, second.
            Assert.Equal(2, Kontekst.Felt<int>(cac, "crmAntallTreff"));
            Assert.True(Kontekst.Felt<bool[]>(cac, "crmPerson")[0]);
            Assert.Equal("Siri Vik Fjordlys Rørleggerservice AS", Kontekst.Felt<string[]>(cac, "crmNavn")[0]);
            // The person's company id equals the second hit's id, so the person is linked to the
            // company that was created with it.
            Assert.Equal(Kontekst.Felt<string[]>(cac, "crmId")[1], Kontekst.Felt<string[]>(cac, "crmFirma")[0]);
            string personkort = kort + "default.aspx?person.main?person_id=" + Kontekst.Felt<string[]>(cac, "crmId")[0];
            Assert.Contains(personkort, Nettleser(personkort));
            // The online case ends here; only the on-premises case also opens the company card.
            if (versjon != "3") return;
            // Fra anropslisten åpnes det valgte av de to treffene (firmaet)
            Kontekst.PaaUi(() => Kontekst.Kall(cac, "crmoppslag", nummer, false, false, true, true, 'L', 1, 0, false));
            string firmakort = kort + "default.aspx?contact.main.minimonth.personarchive?contact_id=" + Kontekst.Felt<string[]>(cac, "crmId")[1];
            Assert.Contains(firmakort, Nettleser(firmakort));
        }

        // Bare firmaet (telefonnummeret rettet av brukeren): firmakortet åpnes i on-prem-webklienten
        [Fact]
        public void NyttFirmaAapnesIWebklienten()
        {
            object cac = StartOnPrem(("CrmSoWebklient", "1"), ("med1881pluss", "1"), ("mobilIntegrasjon", "0"));
            // The phone number is changed in the form, so the new company is found under 73999999
            // and not under the calling number.
            NyKontakt(cac, "so-firma", "55123456", vindu => Kontroll<TextBox>(vindu, "textBoxTelefon").Text = "73999999");

            // Only the company was created, so the lookup returns 1.
            Assert.Equal(1, Oppslag(cac, "73999999"));
            string firmakort = "https://so.crm.example/SuperOffice/default.aspx?contact.main.minimonth.personarchive?contact_id=" + Kontekst.Felt<string[]>(cac, "crmId")[0];
            Assert.Contains(firmakort, Nettleser(firmakort));
        }

        // Ringer fra nummeret, trykker "+ Ny kontakt" i samtalevinduet, fyller ut og trykker Opprett; venter til vinduet er lukket
        static void NyKontakt(object cac, string callId, string nummer, Action<Form> fyllUt)
        {
            // The call opens the call window; its CRM button handler is then invoked directly on
            // the UI thread, which opens the new-contact form.
            Kontekst.KallAsync<bool>(cac, "nyMobilSamtaleAsync", callId, nummer, false, false, true, "", "");
            Form vindu = Kontekst.PaaUi(() =>
            {
                Form samtale = Kontekst.Felt<Form>(cac, "infoForm1");
                Hjelp.Kall(samtale.GetType(), samtale, "buttonCrm_Click", null, null);
                return Kontekst.Felt<Form>(cac, "fNyCrmKontakt");
            });
            Kontekst.PaaUi(() =>
            {
                // The form is filled in and submitted in one UI call.
                fyllUt(vindu);
                Kontroll<Button>(vindu, "button13").PerformClick();
            });
            // Waits up to 5 seconds for the form to be disposed, the sign that the contact was
            // created.
            for (int i = 0; i < 50 && !Kontekst.PaaUi(() => vindu.IsDisposed); i++) System.Threading.Thread.Sleep(100);
        }

        // Innstillinger fra tray-menyen: aktivitetstypene for nye samtaler hentes fra SuperOffice Online (ListAgent)
        [Fact]
        public void InnstillingerViserAktivitetstypeneMedDeValgte()
        {
            object cac = StartOnline();
            Kontekst.PaaUi(() => Kontekst.Meny(cac).Cast<ToolStripItem>().Single(i => i.Text == "Innstillinger").PerformClick());
            // Clicking "Innstillinger" assigns the settings window to the field f4.
            Form vindu = Kontekst.Felt<Form>(cac, "f4");
            ComboBox ut = Kontroll<ComboBox>(vindu, "comboBoxUt"), inn = Kontroll<ComboBox>(vindu, "comboBoxInn");
            // The activity types are loaded from the service after the window opens, so the test
            // waits until three are listed.
            for (int i = 0; i < 50 && Kontekst.PaaUi(() => ut.Items.Count) < 3; i++) System.Threading.Thread.Sleep(100);
            Kontekst.PaaUi(() =>
            {
                Assert.Equal(new[] { "Utgående samtale", "Innkommende samtale", "Oppfølging" }, ut.Items.Cast<string>());
                Assert.Equal("Utgående samtale", ut.SelectedItem);
                Assert.Equal("Innkommende samtale", inn.SelectedItem);
                // The window is closed on the UI thread so that it stays out of later tests.
                vindu.Close();
            });
        }

        // "Test" av sesjonen (on-prem): tidtakeren tar opp sesjonen og legger den bort igjen med en tilstand som kan tas opp
        [Fact]
        public void SesjonstestenHolderSesjonenGyldig()
        {
            object cac = StartOnPrem();
            Kontekst.PaaUi(() => Kontekst.Meny(cac).Cast<ToolStripItem>().Single(i => i.Text == "Innstillinger").PerformClick());
            Form vindu = Kontekst.Felt<Form>(cac, "f4");
            Kontekst.PaaUi(() =>
            {
                // Invoking the handlers directly on the UI thread runs one tick at once, without
                // waiting for the timer.
                Hjelp.Kall(vindu.GetType(), vindu, "button6_Click", null, EventArgs.Empty);
                Assert.True(Kontroll<Timer>(vindu, "timer1").Enabled);
                Hjelp.Kall(vindu.GetType(), vindu, "timer1_Tick", null, EventArgs.Empty);
                // After one tick the interval is 150000 ms, that is 2.5 minutes.
                Assert.Equal(150000, Kontroll<Timer>(vindu, "timer1").Interval);
                // A null identity shows that the tick put the session away again.
                Assert.Null(SuperOffice.SoContext.CurrentIdentity);
                // Continue with the saved SoState restores the session for the test user, so the
                // saved state can still be used.
                using (var sesjon = SuperOffice.SoSession.Continue(Kontekst.Felt<string>(cac, "SoState"))) Assert.Equal("ola", sesjon.Principal.Name);
                vindu.Close();
            });
        }

        /// <summary>
        /// Reads a private field of the form by name and casts it to T; a wrong name or type
        /// throws.
        /// </summary>
        static T Kontroll<T>(Form vindu, string navn) =>
            (T)vindu.GetType().GetField(navn, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(vindu);
    }
}
