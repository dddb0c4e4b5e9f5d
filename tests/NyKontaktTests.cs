/*
 * Drives the new-contact dialog for several CRM versions. Vindu places an incoming mobile call
 * through nyMobilSamtaleAsync, presses the call window's CRM button and returns the dialog the
 * context keeps in fNyCrmKontakt. Tests fill its private controls through Kontroll on the UI
 * thread and press button13 through Opprett. They then check the POST requests the stub recorded,
 * reached through Crm.Poster, the lookup on the next call and the browser log.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ZenneLin.Tests
{
    // Ny kontakt fra samtalevinduet: innringeren er ukjent i CRM, "+ Ny kontakt" åpner FormNyCrmKontakt fylt fra 1881,
    // brukeren skriver personens navn og trykker Opprett
    [Collection("Program")]
    public class NyKontaktTests
    {
        // Ringer fra nummeret og trykker på "+ Ny kontakt" i samtalevinduet; gir vinduet
        static Form Vindu(object cac, string nummer)
        {
            // The call id is ny- plus the number; the call has to exist before infoForm1 is read
            // below.
            Kontekst.KallAsync<bool>(cac, "nyMobilSamtaleAsync", "ny-" + nummer, nummer, false, false, true, "", "");
            return Kontekst.PaaUi(() =>
            {
                Form samtale = Kontekst.Felt<Form>(cac, "infoForm1");
                // The click handler is invoked by reflection with null sender and event args, on
                // the UI thread that owns the call window and the dialog it opens.
                Hjelp.Kall(samtale.GetType(), samtale, "buttonCrm_Click", null, null);
                return Kontekst.Felt<Form>(cac, "fNyCrmKontakt");
            });
        }

        /// <summary>
        /// Reads the form's designer field directly, so a control is found wherever it sits in the
        /// Controls tree.
        /// </summary>
        static T Kontroll<T>(Form vindu, string navn) =>
            (T)vindu.GetType().GetField(navn, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vindu);

        // Skriver personens navn og trykker Opprett
        static void Opprett(Form vindu, string fornavn, string etternavn) => Kontekst.PaaUi(() =>
        {
            Kontroll<TextBox>(vindu, "textBoxPersonfornavn").Text = fornavn;
            Kontroll<TextBox>(vindu, "textBoxPersonetternavn").Text = etternavn;
            Kontroll<Button>(vindu, "button13").PerformClick();
        });

        /// <summary>
        /// Each row gives crmVersjon, the company and person paths that must each receive exactly
        /// one POST, and the start of the record URL expected in the browser log.
        /// </summary>
        [Theory]
        [InlineData("7", "/crm/v3/objects/companies", "/crm/v3/objects/contacts", "https://app.hubspot.com/contacts/4710001/record/0-1/503")]
        [InlineData("8", "/api/v2/organizations", "/api/v2/users", "https://zendesk.crm.example/agent/users/")]
        [InlineData("5", "/lime/api/v1/limeobject/company/", "/lime/api/v1/limeobject/person/", "https://lime.crm.example/lime/object/person/")]
        [InlineData("10", "/services/data/v59.0/sobjects/Account/", "/services/data/v59.0/sobjects/Contact/", "https://salesforce.crm.example/lightning/r/Contact/")]
        public void PersonINyttFirmaOpprettesKobletOgFinnesVedNesteSamtale(string crm, string firmaSti, string personSti, string kort)
        {
            object cac = Crm.Start(("crmVersjon", crm), ("ZendeskServiceUri", "zendesk.crm.example"), ("SalesforceUri", "salesforce.crm.example"), ("med1881pluss", "1"),
                ("CrmLimeApi", "https://lime.crm.example/lime/api/v1"), ("CrmLimeKey", "testnokkel"), ("CrmLimeClient", "https://lime.crm.example/lime"), ("CrmLimePersonFast", "1"));
            Form vindu = Vindu(cac, "55123456");
            Assert.Equal("Fjordlys Rørleggerservice AS", Kontroll<TextBox>(vindu, "textBoxFirmanavn").Text);
            Assert.Equal("5016", Kontroll<TextBox>(vindu, "textBoxBadrPnr").Text);
            Assert.Equal("Bergen", Kontroll<TextBox>(vindu, "textBoxBadrSted").Text);
            Assert.Equal("https://www.fjordlys.example", Kontroll<TextBox>(vindu, "textBoxWeb").Text);

            Opprett(vindu, "Siri", "Vik");

            // Single fails if the company or the person was posted more than once or not at all.
            string firma = (string)Crm.Poster("POST", firmaSti).Single()["Kropp"];
            string person = (string)Crm.Poster("POST", personSti).Single()["Kropp"];
            Assert.Contains("Fjordlys Rørleggerservice AS", firma);
            Assert.Contains("Vik", person);
            Assert.NotEqual(0, Crm.Slaa(cac, "55123456"));
            Assert.StartsWith("Siri Vik", Crm.Treff(cac, "crmNavn"));
            Assert.True(Kontekst.Felt<bool[]>(cac, "crmPerson")[0]);
            Assert.NotEqual("", Crm.Treff(cac, "crmFirma"));
            // The company id found by the lookup appears in the person's request body, showing the
            // person was created linked to the new company.
            Assert.Contains(Crm.Treff(cac, "crmFirma"), person);
            Assert.Contains(kort, Crm.Nettleser());
            Assert.Contains(Crm.Treff(cac, "crmId"), Crm.Nettleser());
        }

        // Zendesk oppretter en ukjent innringer uten skjermbilde; uten orgnr blir det en bruker uten organisasjon
        [Fact]
        public void UkjentPrivatpersonBlirZendeskBrukerUtenOrganisasjon()
        {
            object cac = Crm.Start(("crmVersjon", "8"), ("ZendeskServiceUri", "zendesk.crm.example"), ("CrmHistorikkInn", "2"), ("med1881pluss", "1"));

            // The whole call is run through Crm.Samtale; the test then expects exactly one user
            // POST and one ticket POST.
            Crm.Samtale(cac, "zd-privat", "91234567");

            JObject bruker = (JObject)JObject.Parse((string)Crm.Poster("POST", "/api/v2/users").Single()["Kropp"])["user"];
            JObject sak = (JObject)JObject.Parse((string)Crm.Poster("POST", "/api/v2/tickets.json").Single()["Kropp"])["ticket"];
            Assert.Equal("Kari Nordmann", (string)bruker["name"]);
            Assert.Null((string)bruker["organization_id"]);
            Assert.Empty(Crm.Poster("POST", "/api/v2/organizations", 0));
            // The ticket's requester is the id the context stored for the caller in crmId.
            Assert.Equal(Kontekst.Felt<string[]>(cac, "crmId")[0], (string)sak["requester_id"]);
            Assert.Equal(2, Crm.Slaa(cac, "91234567"));
        }

        // Lime: firmaet i søkefeltet finnes fra før; personen opprettes i det, og det sies fra
        [Fact]
        public void LimePersonOpprettesIFirmaetSomFinnes()
        {
            object cac = Crm.Start(("crmVersjon", "5"), ("med1881pluss", "1"), ("CrmLimeApi", "https://lime.crm.example/lime/api/v1"), ("CrmLimeKey", "testnokkel"),
                ("CrmLimeClient", "https://lime.crm.example/lime"), ("CrmLimePersonFast", "1"));
            Form vindu = Vindu(cac, "55123456");
            Kontekst.PaaUi(() => Kontroll<TextBox>(vindu, "textBoxSokFirma").Text = "Solberg Elektro AS");

            // Opprett runs while the helper collects and closes the windows that open, so the
            // message box cannot stay open and stall the test.
            var vinduer = Hjelp.KjorOgLukkVinduer(() => Opprett(vindu, "Siri", "Vik"), 30);

            Assert.Contains(vinduer, f => f.GetType().Name == "MessageBoxForm"
                && (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f) == "Dette firmaet eksisterer allerede. Personen opprettes i dette firmaet.");
            Assert.Empty(Crm.Poster("POST", "/lime/api/v1/limeobject/company/", 0));
            // 1001 is the company id the stub already holds for Solberg Elektro AS, as the lookup
            // tests show; no company POST is made.
            Assert.Equal(1001, (int)JObject.Parse((string)Crm.Poster("POST", "/lime/api/v1/limeobject/person/").Single()["Kropp"])["company"]);
        }

        // Salesforce: anførselstegn og skråstrek i navnet kommer uendret fram i kontoen, både firmaet og personkontoen
        [Theory]
        [InlineData("radioButtonFirma", "textBoxFirmanavn", "Name")]
        [InlineData("radioButtonPersonAccount", "textBoxPersonetternavn", "Lastname")]
        public void SalesforceKontoFaarNavnetMedAnfoerselstegnUendret(string valg, string navnefelt, string kontofelt)
        {
            object cac = Crm.Start(("crmVersjon", "10"), ("SalesforceUri", "salesforce.crm.example"), ("med1881pluss", "1"));
            // Set directly on the context before the dialog opens; the person-account row relies
            // on it.
            Kontekst.SettFelt(cac, "SalesforcePersonAccountId", "012000000000001AAA");
            Form vindu = Vindu(cac, "55123456");
            Kontekst.PaaUi(() =>
            {
                // The text holds two double quotes and a backslash; JObject.Parse of the body must
                // give it back unchanged, so a wrong escape either breaks the parse or alters the
                // value.
                Kontroll<TextBox>(vindu, navnefelt).Text = "Vik \"Nord\" \\ Sør";
                Kontroll<RadioButton>(vindu, valg).Checked = true;
                Kontroll<Button>(vindu, "button13").PerformClick();
            });

            // Both rows post to the Account endpoint; kontofelt names the JSON property that
            // carries the name.
            JObject konto = JObject.Parse((string)Crm.Poster("POST", "/services/data/v59.0/sobjects/Account/").Single()["Kropp"]);
            Assert.Equal("Vik \"Nord\" \\ Sør", (string)konto[kontofelt]);
        }

        // SuperOffice Online har ingen NetServer-sesjon, så oppslaget av innstillingen når vinduet åpnes feiler; SuperOffice-låsen slippes likevel
        [Fact]
        public void SuperOfficeOppstartSomFeilerSlipperLaasen()
        {
            object cac = Crm.Start(("crmVersjon", "2"), ("med1881pluss", "1"));
            Form vindu = Vindu(cac, "55123456");

            // A mutex belongs to the thread holding it, so taking it from the test thread within
            // 10 s succeeds only if no other thread still owns it; ReleaseMutex frees it again for
            // later tests.
            System.Threading.Mutex laas = Kontekst.Felt<System.Threading.Mutex>(cac, "mutex");
            Assert.True(laas.WaitOne(10000));
            laas.ReleaseMutex();
            Kontekst.PaaUi(() => vindu.Close());
        }

        // Navnet skrives og "uten firmatilknytning" velges, så tømmes navnet: valget blir utilgjengelig, og Opprett oppretter ingenting
        [Fact]
        public void UtenNavnOpprettesIngenting()
        {
            object cac = Crm.Start(("crmVersjon", "7"));
            Form vindu = Vindu(cac, "22334455");
            Kontekst.PaaUi(() =>
            {
                Kontroll<TextBox>(vindu, "textBoxPersonetternavn").Text = "Vik";
                // The option is checked while a last name is present; Opprett then clears both
                // names before clicking.
                Kontroll<RadioButton>(vindu, "radioButtonPersonUtenFirma").Checked = true;
            });

            Opprett(vindu, "", "");

            // The dialog stays open and no contacts POST is recorded on the crmVersjon 7 path.
            Assert.False(Kontekst.PaaUi(() => vindu.IsDisposed));
            Assert.Empty(Crm.Poster("POST", "/crm/v3/objects/contacts", 0));
        }
    }
}
