/*
 * Tests the program's Dynamics 365 integration, on prem and online, against the replacement server
 * at dynamics.crm.example. Each test builds its settings with Innstillinger or Online, starts the
 * program through Kontekst and drives calls, lookups and buttons by reflection. It then checks
 * what the program wrote by reading the control endpoint's request log (/logg) and the addresses
 * the browser replacement received. Tests that count requests first call Nullstill, because the
 * log is shared by every test that runs against the same server.
 */
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenneLin.ServiceReference1;

namespace ZenneLin.Tests
{
    // Dynamics 365 on prem og online (crmVersjon 4) mot erstatningen i stubs/server/Dynamics.cs og dens data i stubs/data/dynamics/
    [Collection("Program")]
    public class DynamicsTests
    {
        /// <summary>
        /// On-prem settings: CRM on, version 4, the organization at the replacement host, a user
        /// name with an app id and an empty tenant. The password is encrypted with the program's
        /// own static pwCrypt, found by reflection, so the stored value has the form the program
        /// decrypts when it starts.
        /// </summary>
        static (string, string)[] Innstillinger() => new[] {
            ("medCrm", "1"), ("crmVersjon", "4"), ("DynamicsOrganizationUri", "https://dynamics.crm.example/"),
            ("DynamicsBrukernavn", "ola"), ("DynamicsAppId", "ADVOKAT"), ("DynamicsTenant", ""), ("DynamicsUserMail", "ola@advokat.example"),
            ("DynamicsPassord", (string)Hjelp.Kall(Hjelp.Type("Program"), null, "pwCrypt", "Dyn-2026", "<pw-key>", true)),
            ("CrmFormatMobil", "0"), ("CrmFormatFast", "0"), ("CrmFormatLandskode", "0"), ("CrmHistorikkInn", "3") };

        // Dynamics 365 online: appen (klient-id og hemmelighet) i leieren hos Microsoft-innloggingen i stubs/server/Microsoft.cs
        // (Microsoft.Identity.Web holder appens token i minnet mellom påloggingene: testen av feil hemmelighet bruker app 2)
        static (string, string)[] Online(string hemmelighet, string app = "1") => Innstillinger().Where(i => i.Item1 != "DynamicsTenant" && i.Item1 != "DynamicsBrukernavn"
            && i.Item1 != "DynamicsPassord" && i.Item1 != "DynamicsAppId").Concat(new[] { ("DynamicsTenant", "1d7e8f90-0000-4000-8000-000000000001"),
            ("DynamicsBrukernavn", "2e8f9a01-0000-4000-8000-00000000000" + app), ("DynamicsAppId", ""),
            ("DynamicsPassord", (string)Hjelp.Kall(Hjelp.Type("Program"), null, "pwCrypt", hemmelighet, "<pw-key>", true)) }).ToArray();

        /// <summary>
        /// An empty POST to /nullstill clears the request log and runs each service's Nullstill, so
        /// later counts see only this test's requests.
        /// </summary>
        static void Nullstill() { using (var klient = new WebClient()) klient.UploadString("http://localhost:8790/nullstill", ""); }

        // Det første som ble opprettet i settet (on prem kommer 401-utfordringen først); venter på det
        static JObject Post(string sti)
        {
            // Polls the log up to 100 times, 100 ms apart (about ten seconds), for a POST to
            // /api/data/v9.2/<sti> on the Dynamics host that was answered 204, and parses its
            // body.
            JObject post = null;
            for (int i = 0; i < 100 && post == null; i++, System.Threading.Thread.Sleep(100))
                using (var klient = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                    post = JArray.Parse(klient.DownloadString("http://localhost:8790/logg")).Where(p => (string)p["Vert"] == "dynamics.crm.example" && (string)p["Metode"] == "POST"
                        && (string)p["Sti"] == "/api/data/v9.2/" + sti && (int)p["Status"] == 204)
                    .Select(p => JObject.Parse((string)p["Kropp"])).FirstOrDefault();
            // Gives null if nothing arrived in time; the callers that index the result directly
            // then fail with a NullReferenceException instead of an assertion.
            return post;
        }

        static void VentPaaNettleser(string url)
        {
            // Waits up to about five seconds for the browser log to contain the url as a
            // substring, then asserts, so a timeout fails with the text it actually holds.
            for (int i = 0; i < 50 && !Crm.Nettleser().Contains(url); i++) System.Threading.Thread.Sleep(100);
            Assert.Contains(url, Crm.Nettleser());
        }

        /// <summary>
        /// Runs the program's number lookup; the tests expect 2 for a number the data knows and 0
        /// for an unknown one.
        /// </summary>
        static int Finn(object cac, string nummer) => Kontekst.KallAsync<int>(cac, "lookupCrmDatabaseAsync", nummer, 1, true, true);

        [Fact]
        public void OppslagFinnerKontaktenOgIkkeUkjentNummer()
        {
            object cac = Kontekst.Start(new ConfigValue10 { MBNFullversjon = true }, Innstillinger());
            // A start with correct on-prem settings must end with the login flag set.
            Assert.True(Kontekst.Felt<bool>(cac, "XrmLoginOk"));

            Assert.Equal(2, Finn(cac, "93344556"));
            Assert.Equal("5a1c2e10-0000-4000-8000-000000000001", Kontekst.Felt<string[]>(cac, "crmId")[0]);
            // A found contact fills the first crmId entry and the name text from the replacement
            // data.
            Assert.Equal("Nina Dahl", Kontekst.Felt<string>(cac, "txt1881tekst2"));

            Assert.Equal(0, Finn(cac, "99887766"));
            // A failed lookup leaves the call's CRM id empty rather than keeping the earlier
            // contact.
            Assert.Equal("", Kontekst.Felt<string>(cac, "samtale1crmId"));

            // Uten oppslagsvindu (som utgående samtaler for enkelte lisenser) gjøres oppslaget likevel, og lukketimeren startes
            Assert.True(Kontekst.KallAsync<bool>(cac, "LoadDataForCallerAsync", "93344556", 1, "", false, true, false, true, 'A', false));
            Assert.Equal("5a1c2e10-0000-4000-8000-000000000001", Kontekst.Felt<string>(cac, "samtale1crmId"));
            // Reads the close timer on the UI thread, notes whether it is running and stops it, so
            // it cannot close the window during later tests.
            Assert.True(Kontekst.PaaUi(() => { var t = Kontekst.Felt<System.Timers.Timer>(cac, "_timerLukkSamtalevindu"); bool gaar = t.Enabled; t.Stop(); return gaar; }));
        }
    

        [Fact]
        public void BesvartSamtaleOppretterTelefonsamtaleMedInnringerOgRetning()
        {
            Nullstill();
            // CrmHistorikkUt=3 is added so that outgoing calls are logged as well as incoming
            // ones.
            object cac = Kontekst.Start(new ConfigValue10 { MBNFullversjon = true }, Innstillinger().Concat(new[] { ("CrmHistorikkUt", "3") }).ToArray());

            Crm.Samtale(cac, "dyn-1", "93344556");

            JArray poster;
            // The log is read once, after Crm.Samtale returns, with no polling.
            using (var klient = new WebClient()) poster = JArray.Parse(klient.DownloadString("http://localhost:8790/logg"));
            // On prem: først 401-utfordringen, så samme POST med legitimasjonen
            var samtaler = poster.Where(p => (string)p["Vert"] == "dynamics.crm.example" && (string)p["Metode"] == "POST" && ((string)p["Sti"]).EndsWith("/phonecalls") && (int)p["Status"] == 204).ToList();
            // Only the accepted tries are counted, so one incoming call has to give exactly one
            // phone-call record.
            Assert.Single(samtaler);
            JObject samtale = JObject.Parse((string)samtaler[0]["Kropp"]);
            Assert.Equal("contacts(5a1c2e10-0000-4000-8000-000000000001)", (string)samtale["regardingobjectid_contact@odata.bind"]);
            // An incoming call gives directioncode false, and the number is stored in +47 form.
            Assert.False((bool)samtale["directioncode"]);
            Assert.Equal("+4793344556", (string)samtale["phonenumber"]);

            // Utgående samtale: loggen ved slutt har retningen ut
            Kontekst.KallAsync<bool>(cac, "nyMobilSamtaleAsync", "dyn-6", "93344556", true, false, true, "", "");
            // The call is set up and then ended; ending it is what writes the outgoing phone-call
            // record.
            Kontekst.Kall(cac, "etablerMobilSamtale", "dyn-6");
            Kontekst.PaaUi(() => Kontekst.Kall(cac, "avsluttMobilSamtale", "dyn-6"));
            // (on prem får hver POST først 401-utfordringen)
            samtaler = Crm.Poster("POST", "/api/data/v9.2/phonecalls", 4).Where(p => (int)p["Status"] == 204).ToList<JToken>();
            // Two records are now expected: the incoming one first, then this outgoing one with
            // directioncode true.
            Assert.Equal(2, samtaler.Count);
            Assert.True((bool)JObject.Parse((string)samtaler[1]["Kropp"])["directioncode"]);

            // Flere treff og ikke noe valgt treff: ingen telefonsamtale på det første
            Assert.Equal(2, Finn(cac, "92233445"));
            // This number matches two records, so nothing is chosen as the single match.
            Assert.Equal(2, Kontekst.Felt<int>(cac, "crmAntallTreff"));
            Kontekst.PaaUi(() => Kontekst.Kall(cac, "crmOpprettSamtaleloggUt", "+4792233445", true, false, "", "", false, "test"));
            // No request is expected here, so there is nothing to poll for; the one-second wait
            // gives a stray POST time to show up before the count is checked.
            System.Threading.Thread.Sleep(1000);
            // The count stays at 2, which shows that no phone call was created for the first of
            // the several matches.
            Assert.Equal(2, Crm.Poster("POST", "/api/data/v9.2/phonecalls").Count(p => (int)p["Status"] == 204));
        }
    

        [Fact]
        public void Legal365TimeforingFarTimeprisenHandlingenGir()
        {
            Nullstill();
            // Online: påloggingen leser timetypen og timene fra Legal365-innstillingene
            object cac = Kontekst.Start(new ConfigValue10 { MBNFullversjon = true, Legal365 = true }, Online("Dyn-online-2026"));
            // The online login with Legal365 reads the hour type from the replacement data into
            // avant_hourtype.
            Assert.Equal("3e5f6b40-0000-4000-8000-000000000001", Kontekst.Felt<string>(cac, "avant_hourtype"));
            Assert.Equal(2, Finn(cac, "93344556"));
            // The lookup also stores the contact's newest case, which the time entry later binds
            // to.
            Assert.Equal("4f6a7c50-0000-4000-8000-000000000001", Kontekst.Felt<string>(cac, "avant_nyesteSakHenvId"));

            Kontekst.PaaUi(() => Kontekst.Kall(cac, "crmOpprettTimeforing", "+4793344556", false, true, "", "", false, "test"));

            JObject time = Post("avantit_timeentries");
            Assert.NotNull(time);
            // The hour price, discount and a quarter hour come from the replacement data, and the
            // entry binds to the client account and the legal project.
            Assert.Equal(2150, (float)time["avantit_hourprice"]);
            Assert.Equal(10, (float)time["avantit_discount"]);
            Assert.Equal(0.25f, (float)time["avantit_hours"]);
            Assert.Equal("accounts(7b2d3f20-0000-4000-8000-000000000001)", (string)time["avantit_ClientID@odata.bind"]);
            Assert.Equal("avantit_legalprojects(4f6a7c50-0000-4000-8000-000000000001)", (string)time["avantit_LegalProject@odata.bind"]);
        }
    

        [Fact]
        public void AutomatiskSakOpprettesPaKundenOgApnes()
        {
            Nullstill();
            // crmSakAutomatisk=2 makes an answered call create a case on the contact and open it.
            object cac = Kontekst.Start(new ConfigValue10 { MBNFullversjon = true }, Innstillinger().Concat(new[] { ("crmSakAutomatisk", "2") }).ToArray());

            Crm.Samtale(cac, "dyn-2", "93344556");

            JObject sak = Post("incidents");
            Assert.NotNull(sak);
            Assert.Equal("contacts(5a1c2e10-0000-4000-8000-000000000001)", (string)sak["customerid_contact@odata.bind"]);
            Assert.StartsWith("Innkommende telefonsamtale +4793344556", (string)sak["title"]);
            for (int i = 0; i < 50 && !Crm.Nettleser().Contains("etn=incident&id="); i++) System.Threading.Thread.Sleep(100);
            // The opened address has to carry the new case's id as a 36-character GUID.
            Assert.Matches(@"https://dynamics\.crm\.example/main\.aspx\?.*etn=incident&id=[0-9a-f-]{36}", Crm.Nettleser());
        }

        [Fact]
        public void OnlineInnloggingGirTokenOgBrukerenKortetApnesFraMerketOgSamtalenFarEier()
        {
            Nullstill();
            object cac = Kontekst.Start(new ConfigValue10 { MBNFullversjon = true }, Online("Dyn-online-2026"));
            Assert.True(Kontekst.Felt<bool>(cac, "XrmLoginOk"));
            // The online login makes exactly one token request, to the tenant's token path.
            Assert.Single(Crm.Poster("POST", "/1d7e8f90-0000-4000-8000-000000000001/oauth2/v2.0/token"));
            Assert.Equal("9c3e4a30-0000-4000-8000-000000000001", Kontekst.Felt<string>(cac, "xrmUserId"));
            // Et utløpt token fornyes før oppslaget (RenewTokenIfRequired på UI-tråden, uten å låse den)
            Kontekst.SettFelt(cac, "xrmAccessTokenTime", System.DateTime.Now.AddHours(-1));
            // The token time has been set an hour back, so this lookup has to renew the token
            // first; the next line checks that the time was reset within the last minute.
            Assert.Equal(2, Finn(cac, "93344556"));
            Assert.True(Kontekst.Felt<System.DateTime>(cac, "xrmAccessTokenTime") > System.DateTime.Now.AddMinutes(-1));

            // Kortet fra samtalevinduets CRM-merke mens samtalen pågår
            Kontekst.KallAsync<bool>(cac, "nyMobilSamtaleAsync", "dyn-3", "93344556", false, false, true, "", "");
            Assert.Equal("5a1c2e10-0000-4000-8000-000000000001", Kontekst.Felt<string[]>(cac, "crmId")[0]);
            // Clicks the call window's CRM button on the UI thread; with a known contact this
            // opens the contact's record.
            Kontekst.PaaUi(() => { Form samtale = Kontekst.Felt<Form>(cac, "infoForm1"); Hjelp.Kall(samtale.GetType(), samtale, "buttonCrm_Click", null, null); });
            VentPaaNettleser("https://dynamics.crm.example/main.aspx?pagetype=entityrecord&etn=contact&id=5a1c2e10-0000-4000-8000-000000000001");

            Kontekst.Kall(cac, "etablerMobilSamtale", "dyn-3");
            Kontekst.PaaUi(() => Kontekst.Kall(cac, "avsluttMobilSamtale", "dyn-3"));
            // The phone call written when the call ends is owned by the system user read at login.
            Assert.Equal("systemusers(9c3e4a30-0000-4000-8000-000000000001)", (string)Post("phonecalls")["ownerid@odata.bind"]);
        }

        [Fact]
        public void InnloggingMedFeilPassordEllerHemmelighetFeiler()
        {
            // Resets the server, starts the program while collecting the windows it opens, and
            // asserts that a message box with the Dynamics login error appeared and that the login
            // flag stayed false; it gives the program instance back for further checks.
            object Feiler((string, string)[] innstillinger)
            {
                Nullstill();
                object cac = null;
                var vinduer = Hjelp.KjorOgLukkVinduer(() => cac = Kontekst.Start(new ConfigValue10 { MBNFullversjon = true }, innstillinger), 60);
                Assert.Contains(vinduer, f => f.GetType().Name == "MessageBoxForm"
                    && ((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).StartsWith("Dynamics pålogging ikke korrekt"));
                Assert.False(Kontekst.Felt<bool>(cac, "XrmLoginOk"));
                return cac;
            }
            // The on-prem settings with a wrongly encrypted password have to fail.
            Feiler(Innstillinger().Select(i => i.Item1 == "DynamicsPassord" ? (i.Item1, (string)Hjelp.Kall(Hjelp.Type("Program"), null, "pwCrypt", "feil", "<pw-key>", true)) : i).ToArray());
            object online = Feiler(Online("feil", "2"));
            Assert.Equal("", Kontekst.Felt<string>(online, "xrmAccessToken"));
            // The online login with a wrong secret sends exactly one token request, which the
            // replacement answers with 401, and the access token stays empty.
            Assert.Equal(401, (int)Crm.Poster("POST", "/1d7e8f90-0000-4000-8000-000000000001/oauth2/v2.0/token").Single()["Status"]);
        }

        [Fact]
        public void Legal365BesvartSamtaleApnerNyesteSak()
        {
            Nullstill();
            object cac = Kontekst.Start(new ConfigValue10 { MBNFullversjon = true, Legal365 = true }, Innstillinger().Concat(new[] { ("crmSakAutomatisk", "2") }).ToArray());

            // With Legal365 and automatic cases, an answered call opens the newest legal project,
            // with the app id as the first query part.
            Crm.Samtale(cac, "dyn-4", "93344556");

            VentPaaNettleser("https://dynamics.crm.example/main.aspx?ADVOKAT&pagetype=entityrecord&etn=avantit_legalproject&id=4f6a7c50-0000-4000-8000-000000000001");
        }

        // On prem: vinduet logger inn med påloggingens legitimasjon
        [Fact]
        public void NyKontaktPersonINyttFirmaOpprettesKobletOgFinnesVedNesteSamtale()
        {
            Nullstill();
            // med1881pluss=1 is set, so the unknown number can give a company for the new-contact
            // window.
            object cac = Kontekst.Start(new ConfigValue10 { MBNFullversjon = true }, Innstillinger().Concat(new[] { ("med1881pluss", "1") }).ToArray());
            Kontekst.KallAsync<bool>(cac, "nyMobilSamtaleAsync", "dyn-5", "55123456", false, false, true, "", "");
            Form vindu = Kontekst.PaaUi(() =>
            {
                Form samtale = Kontekst.Felt<Form>(cac, "infoForm1");
                // The number is not in the CRM, so the CRM button opens the window for a new
                // contact instead of a record.
                Hjelp.Kall(samtale.GetType(), samtale, "buttonCrm_Click", null, null);
                Form ny = Kontekst.Felt<Form>(cac, "fNyCrmKontakt");
                TextBox Felt(string navn) => (TextBox)ny.GetType().GetField(navn, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ny);
                Felt("textBoxPersonfornavn").Text = "Siri";
                Felt("textBoxPersonetternavn").Text = "Vik";
                ((Button)ny.GetType().GetField("button13", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ny)).PerformClick();
                return ny;
            });

            // The company and the person are read from their first accepted POSTs; the company's
            // primary contact has to point at the new person.
            JObject firma = Post("accounts"), person = Post("contacts");
            Assert.Equal("Vik", (string)person["lastname"]);
            Assert.Equal("Fjordlys Rørleggerservice AS", (string)firma["name"]);
            // The next lookup for the same number has to find the new person.
            Assert.NotEqual(0, Finn(cac, "55123456"));
            Assert.StartsWith("Siri Vik", Kontekst.Felt<string[]>(cac, "crmNavn")[0]);
            Assert.True(Kontekst.Felt<bool[]>(cac, "crmPerson")[0]);
            string id = Kontekst.Felt<string[]>(cac, "crmId")[0];
            // The company binds its primary contact by the full Web API address of the contact
            // that was created.
            Assert.Equal("https://dynamics.crm.example/api/data/v9.2/contacts(" + id + ")", (string)firma["primarycontactid@odata.bind"]);
            VentPaaNettleser("etn=contact&id=" + id);
        }
    }
}
