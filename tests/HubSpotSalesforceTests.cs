/*
 * Checks that the HubSpot (crmVersjon 7) and Salesforce (crmVersjon 10) integrations log in at
 * startup, keep their tokens in the registry, renew them, look up callers by number and log each
 * answered call exactly once. Crm holds the shared steps. Start clears the local server's log on
 * port 8790 and starts the program with the CRM turned on. Slaa runs a lookup, and Samtale drives
 * a call through new, established and ended. Poster polls the server's log for matching requests,
 * and Nettleser reads the URLs the browser stub recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenneLin.ServiceReference1;

namespace ZenneLin.Tests
{
    // Felles for CRM-testene: innlogging ved oppstart, oppslag, en besvart samtale og det som nådde erstatningstjeneren
    static class Crm
    {
        // Starter programmet med CRM-en; innloggingen går gjennom nettleseren (stubs/bin/xdg-open) og reléet
        public static object Start(params (string navn, string verdi)[] innstillinger)
        {
            // Clearing the log first means Poster sees only this test's requests; without it, the
            // Single checks would also count engagements and tasks posted by earlier tests.
            using (var web = new WebClient()) web.UploadString("http://localhost:8790/nullstill", "");
            // The full-version flags, medCrm=1 and mobilIntegrasjon=0 come first, and the caller's
            // CRM settings are appended after them.
            return Kontekst.Start(new ConfigValue10 { xFullversjon = true, MBNFullversjon = true },
                new[] { ("medCrm", "1"), ("mobilIntegrasjon", "0") }.Concat(innstillinger).ToArray());
        }

        public static string Register(string navn)
        {
            // Gives null when the value is absent, so a missing token fails the Equal check
            // instead of throwing.
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(Kontekst.RegKey)) return rk.GetValue(navn)?.ToString();
        }

        /// <summary>
        /// Returns the hit count from the lookup; the tests expect 2 for a contact with a company,
        /// 1 for a company alone and 0 for an unknown number.
        /// </summary>
        public static int Slaa(object cac, string nummer) => Kontekst.KallAsync<int>(cac, "lookupCrmDatabaseAsync", nummer, 1, true, true);

        /// <summary>
        /// Reads entry i (the first hit by default) of a string-array result field such as crmId or
        /// crmFirma.
        /// </summary>
        public static string Treff(object cac, string felt, int i = 0) => Kontekst.Felt<string[]>(cac, felt)[i];

        // En innkommende samtale som besvares og avsluttes
        public static void Samtale(object cac, string callId, string nummer)
        {
            Kontekst.KallAsync<bool>(cac, "nyMobilSamtaleAsync", callId, nummer, false, false, true, "", "");
            Kontekst.Kall(cac, "etablerMobilSamtale", callId);
            // Only the hang-up is run through PaaUi; the new and established steps are called from
            // the test thread.
            Kontekst.PaaUi(() => Kontekst.Kall(cac, "avsluttMobilSamtale", callId));
        }

        // Forespørslene til tjeneren med metoden og stien (uten query); venter til det er kommet minst antall
        public static List<JObject> Poster(string metode, string sti, int antall = 1)
        {
            List<JObject> poster = null;
            // Polls at most 100 times with 200 ms between fetches, about 20 s in all, and stops
            // once at least antall matching requests have arrived.
            for (int i = 0; i < 100 && (poster == null || poster.Count < antall); i++)
            {
                // The first fetch runs without a delay, so a request that is already logged
                // returns at once.
                if (poster != null) Thread.Sleep(200);
                // Only the part before '?' is compared, so "/services/data/v59.0/query/?q=..."
                // matches the sti "/services/data/v59.0/query/".
                using (var web = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                    poster = JArray.Parse(web.DownloadString("http://localhost:8790/logg")).Cast<JObject>()
                        .Where(p => (string)p["Metode"] == metode && ((string)p["Sti"]).Split('?')[0] == sti).ToList();
            }
            // After a timeout this returns whatever matched, possibly fewer than antall, so the
            // caller's assertion reports the real count.
            return poster;
        }

        /// <summary>
        /// Returns "" when no browser log exists yet, so Contains simply fails.
        /// </summary>
        public static string Nettleser() => File.Exists(Environment.GetEnvironmentVariable("ZENNELIN_BROWSER_LOG"))
            ? File.ReadAllText(Environment.GetEnvironmentVariable("ZENNELIN_BROWSER_LOG")) : "";
    }

    [Collection("Program")]
    public class HubSpotSalesforceTests
    {
        [Fact]
        public void HubSpotInnloggingLagrerTokensOgFornyer()
        {
            object cac = Crm.Start(("crmVersjon", "7"));

            Assert.True(Kontekst.Felt<bool>(cac, "HSloginOk"));
            string access = Kontekst.Felt<string>(cac, "HSaccessToken");
            Assert.Equal(access, Crm.Register("HSaccessToken"));
            Assert.Equal(Kontekst.Felt<string>(cac, "HSrefreshToken"), Crm.Register("HSrefreshToken"));
            Assert.Equal("4710001", Kontekst.Felt<string>(cac, "HSportalId"));
            Assert.Equal("Ola Selger", Kontekst.Felt<string>(cac, "HSuserName"));

            // Utløpt token fornyes før oppslaget, og det nye lagres
            Kontekst.SettFelt(cac, "HSexpires", DateTime.MinValue);
            Crm.Slaa(cac, "91234567");
            Assert.NotEqual(access, Crm.Register("HSaccessToken"));
            Assert.Equal(Kontekst.Felt<string>(cac, "HSaccessToken"), Crm.Register("HSaccessToken"));
        }

        [Fact]
        public void HubSpotFinnerKontaktOgFirmaMenIkkeUkjentNummer()
        {
            object cac = Crm.Start(("crmVersjon", "7"));

            // The number with the +47 prefix still finds contact 501 and its company 601.
            Assert.Equal(2, Crm.Slaa(cac, "+4798765432"));
            Assert.Equal("501", Crm.Treff(cac, "crmId"));
            Assert.Equal("601", Crm.Treff(cac, "crmFirma"));
            // crmNavn joins the person's name and the company's name.
            Assert.Equal("Per Hansen Nidaros Regnskap AS", Crm.Treff(cac, "crmNavn"));
            Assert.Equal("Nidaros Regnskap AS", Kontekst.Felt<string>(cac, "txt1881tekst3"));
            Assert.Equal("501", Kontekst.Felt<string>(cac, "samtale1crmId"));

            // A number that matches only the company gives one hit, crmPerson[0] false, and the
            // address in text fields 3 and 4.
            Assert.Equal(1, Crm.Slaa(cac, "73500000"));
            Assert.Equal("601", Crm.Treff(cac, "crmId"));
            Assert.False(Kontekst.Felt<bool[]>(cac, "crmPerson")[0]);
            Assert.Equal("Munkegata 20", Kontekst.Felt<string>(cac, "txt1881tekst3"));
            Assert.Equal("7011 Trondheim", Kontekst.Felt<string>(cac, "txt1881tekst4"));

            // An unknown number also clears crmAntallTreff and samtale1crmId, so nothing is left
            // over from the previous lookup.
            Assert.Equal(0, Crm.Slaa(cac, "91234567"));
            Assert.Equal(0, Kontekst.Felt<int>(cac, "crmAntallTreff"));
            Assert.Equal("", Kontekst.Felt<string>(cac, "samtale1crmId"));
        }

        [Fact]
        public void HubSpotBesvartSamtaleGirEttEngagementOgKontaktkortet()
        {
            object cac = Crm.Start(("crmVersjon", "7"), ("CrmHistorikkInn", "3"));

            Crm.Samtale(cac, "hs-1", "98765432");

            // Single fails on zero or on several engagements; Kropp holds the request body as a
            // JSON string.
            JObject engagement = JObject.Parse((string)Crm.Poster("POST", "/engagements/v1/engagements").Single()["Kropp"]);
            Assert.Equal(501, (long)engagement["associations"]["contactIds"][0]);
            Assert.Equal("INBOUND", (string)engagement["metadata"]["direction"]);
            // Waiting a second and counting again catches a duplicate engagement posted after the
            // first one.
            Thread.Sleep(1000);
            Assert.Single(Crm.Poster("POST", "/engagements/v1/engagements"));
            // The answered call also opens the contact's record for portal 4710001 in the browser.
            Assert.Contains("https://app.hubspot.com/contacts/4710001/record/0-1/501", Crm.Nettleser());
        }

        [Fact]
        public void SalesforceInnloggingLagrerTokensOgFornyer()
        {
            object cac = Crm.Start(("crmVersjon", "10"), ("SalesforceUri", "salesforce.crm.example"));

            Assert.True(Kontekst.Felt<bool>(cac, "SalesforceLoginOk"));
            string access = Kontekst.Felt<string>(cac, "SalesforceAccessToken");
            Assert.NotEqual("", access);
            Assert.Equal(access, Crm.Register("SalesforceAccessToken"));
            Assert.Equal(Kontekst.Felt<string>(cac, "SalesforceRefreshtoken"), Crm.Register("SalesforceRefreshToken"));
            Assert.Equal("", Kontekst.Felt<string>(cac, "SalesforcePersonAccountId"));

            // The refresh is called directly here, not through a lookup, and it must change the
            // stored access token.
            Assert.True(Kontekst.KallAsync<bool>(cac, "SalesforceRefreshToken"));
            Assert.NotEqual(access, Kontekst.Felt<string>(cac, "SalesforceAccessToken"));
        }

        [Fact]
        public void SalesforceFinnerKontaktOgKontoMenIkkeUkjentNummer()
        {
            object cac = Crm.Start(("crmVersjon", "10"), ("SalesforceUri", "salesforce.crm.example"));

            Assert.Equal(2, Crm.Slaa(cac, "98765432"));
            Assert.Equal("003000000000001AAA", Crm.Treff(cac, "crmId"));
            Assert.Equal("001000000000001AAA", Crm.Treff(cac, "crmFirma"));
            Assert.Equal("Nidaros Regnskap AS", Kontekst.Felt<string>(cac, "txt1881tekst3"));

            Assert.Equal(1, Crm.Slaa(cac, "73500000"));
            Assert.Equal("001000000000001AAA", Crm.Treff(cac, "crmId"));
            Assert.Equal("Munkegata 20", Kontekst.Felt<string>(cac, "txt1881tekst3"));

            Assert.Equal(0, Crm.Slaa(cac, "91234567"));

            // En søkeverdi med apostrof gir gyldige spørringer (personer og firma)
            Assert.Equal(0, Crm.Slaa(cac, "O'Brien"));
            // Every query GET since the reset must have returned 200, including those from this
            // test's earlier lookups.
            Assert.All(Crm.Poster("GET", "/services/data/v59.0/query/"), p => Assert.Equal(200, (int)p["Status"]));
        }

        [Fact]
        public void SalesforceBesvartSamtaleGirEnTaskOgKontaktkortet()
        {
            object cac = Crm.Start(("crmVersjon", "10"), ("SalesforceUri", "salesforce.crm.example"), ("CrmHistorikkInn", "3"));

            Crm.Samtale(cac, "sf-1", "98765432");

            JObject task = JObject.Parse((string)Crm.Poster("POST", "/services/data/v59.0/sobjects/Task/").Single()["Kropp"]);
            Assert.Equal("003000000000001AAA", (string)task["whoId"]);
            Assert.Equal("001000000000001AAA", (string)task["whatId"]);
            Thread.Sleep(1000);
            // As with HubSpot, a second count after one second shows that no second Task was
            // posted.
            Assert.Single(Crm.Poster("POST", "/services/data/v59.0/sobjects/Task/"));
            Assert.Contains("https://salesforce.crm.example/lightning/r/Contact/003000000000001AAA/view", Crm.Nettleser());
        }
    }
}
