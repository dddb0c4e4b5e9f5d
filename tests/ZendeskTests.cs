/*
 * Tests the ticket CRM integration that crmVersjon 8 selects, against the local server. It covers
 * login and caller lookup, ticket creation for answered calls, a new organisation and user for
 * unknown callers, handling of several hits, and sending the matched user to a local WebSocket
 * listener. Start puts the CRM version and service host in front of each test's own settings
 * before passing them to Crm.Start. Crm.Poster reads back the requests the program sent, with each
 * request body stored as JSON text under Kropp.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ZenneLin.Tests
{
    /// <summary>
    /// Shares the Program collection, so xUnit does not run it in parallel with the other classes
    /// in that collection.
    /// </summary>
    [Collection("Program")]
    public class ZendeskTests
    {
        static object Start(params (string navn, string verdi)[] innstillinger) =>
            Crm.Start(new[] { ("crmVersjon", "8"), ("ZendeskServiceUri", "zendesk.crm.example") }.Concat(innstillinger).ToArray());

        [Fact]
        public void InnloggingOgOppslagFinnerSluttbrukerMedOrganisasjonen()
        {
            object cac = Start();
            // After start the login flag is set, and the access token held in memory matches the
            // one stored in the register.
            Assert.True(Kontekst.Felt<bool>(cac, "ZendeskServiceLoginOk"));
            Assert.Equal(Kontekst.Felt<string>(cac, "ZendeskServiceAccessToken"), Crm.Register("ZendeskServiceAccessToken"));

            // This number is expected to return 2 from Crm.Slaa, with user id 9101 and
            // organisation id 8001 stored as the hit.
            Assert.Equal(2, Crm.Slaa(cac, "+4798765432"));
            Assert.Equal("9101", Crm.Treff(cac, "crmId"));
            Assert.Equal("8001", Crm.Treff(cac, "crmFirma"));
            Assert.Equal("Per Hansen", Kontekst.Felt<string>(cac, "txt1881tekst2"));
            Assert.Equal("Nidaros Regnskap AS", Kontekst.Felt<string>(cac, "txt1881tekst3"));

            // Both an unlisted number and an agent's number are expected to give 0.
            Assert.Equal(0, Crm.Slaa(cac, "91234567"));
            // En agent er ingen kunde
            Assert.Equal(0, Crm.Slaa(cac, "41000001"));
        }

        [Fact]
        public void HverBesvartSamtaleFraKjentInnringerGirEnSak()
        {
            // With crmSakAutomatisk set to 2, an answered call from a known caller is expected to
            // create one ticket carrying the caller's user and organisation ids.
            object cac = Start(("crmSakAutomatisk", "2"));

            Crm.Samtale(cac, "zd-1", "98765432");

            JObject sak = (JObject)JObject.Parse((string)Crm.Poster("POST", "/api/v2/tickets.json").Single()["Kropp"])["ticket"];
            Assert.Equal(9101, (long)sak["requester_id"]);
            Assert.Equal(8001, (long)sak["organization_id"]);
            // Waiting a second and counting again checks that the same call does not post a second
            // ticket later.
            Thread.Sleep(1000);
            Assert.Single(Crm.Poster("POST", "/api/v2/tickets.json"));
            // The new ticket, id 101 in the server's reply, is expected to be opened in the
            // browser.
            Assert.Contains("https://zendesk.crm.example/agent/tickets/101", Crm.Nettleser());

            Crm.Samtale(cac, "zd-3", "98765432");
            Assert.Equal(2, Crm.Poster("POST", "/api/v2/tickets.json", 2).Count);
        }

        [Fact]
        public void UkjentInnringerBlirOrganisasjonBrukerOgSak()
        {
            object cac = Start(("CrmHistorikkInn", "2"), ("med1881pluss", "1"));
            // En annen samtale er oppe på plass 1 mens den ukjente ringer
            Kontekst.KallAsync<bool>(cac, "nyMobilSamtaleAsync", "zd-1", "98765432", false, false, true, "", "");

            // For the unknown caller the program is expected to create an organisation named from
            // the directory lookup, a user in that organisation (8002), and a ticket for user 9103
            // whose comment contains the number.
            Crm.Samtale(cac, "zd-2", "55123456");

            JObject sak = (JObject)JObject.Parse((string)Crm.Poster("POST", "/api/v2/tickets.json").Single()["Kropp"])["ticket"];
            JObject organisasjon = (JObject)JObject.Parse((string)Crm.Poster("POST", "/api/v2/organizations").Single()["Kropp"])["organization"];
            JObject bruker = (JObject)JObject.Parse((string)Crm.Poster("POST", "/api/v2/users").Single()["Kropp"])["user"];
            Assert.Equal("Fjordlys Rørleggerservice AS", (string)organisasjon["name"]);
            Assert.Equal("8002", (string)bruker["organization_id"]);
            Assert.Equal(8002, (long)sak["organization_id"]);
            Assert.Equal(9103, (long)sak["requester_id"]);
            Assert.Contains("55123456", (string)sak["comment"]["body"]);
        }

        [Fact]
        public void FlereTreffGirSakVedSlutt()
        {
            object cac = Start(("CrmHistorikkInn", "3"));

            Crm.Samtale(cac, "zd-4", "22110099");

            // This number matches two users, and the ticket is expected to go to requester 9102.
            Assert.Equal(2, Kontekst.Felt<int>(cac, "crmAntallTreff"));
            JObject sak = (JObject)JObject.Parse((string)Crm.Poster("POST", "/api/v2/tickets.json").Single()["Kropp"])["ticket"];
            Assert.Equal(9102, (long)sak["requester_id"]);
        }

        [Fact]
        public void MedCrmZdTicketFaarAppenBrukeren()
        {
            object cac = Start(("CrmZdTicket", "1"));
            var meldinger = new List<string>();
            // ZendeskMeldingsport is read with a null target, so it is a static field. The client
            // connects to the program's listener on that port before the lookup.
            var klient = new WebSocketSharp.WebSocket("ws://127.0.0.1:" + Kontekst.Felt<int>(null, "ZendeskMeldingsport") + "/");
            // Messages arrive on the socket library's thread, so additions to the list are locked.
            klient.OnMessage += (s, e) => { lock (meldinger) meldinger.Add(e.Data); };
            klient.Connect();
            try
            {
                Crm.Slaa(cac, "98765432");
                // With CrmZdTicket on, this lookup is expected to send exactly one message naming
                // the matched user, "user:9101".
                Kontekst.PaaUi(() => Kontekst.Kall(cac, "crmoppslag", "98765432", false, false, true, false, 'F', 0, 1, false));
                // Waits up to about five seconds for the first message.
                for (int i = 0; i < 50 && meldinger.Count == 0; i++) Thread.Sleep(100);
                Assert.Equal(new[] { "user:9101" }, meldinger);
            }
            finally { klient.Close(); }
        }
    }
}
