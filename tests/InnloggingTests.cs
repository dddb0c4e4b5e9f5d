using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace ZenneLin.Tests
{
    // Innloggingen i CRM-ene gjennom nettleseren (stubs/bin/xdg-open) og reléet: feil underveis, og UI-tråden mens den venter
    [Collection("Program")]
    public class InnloggingTests
    {
        static object Lag(params (string navn, string verdi)[] innstillinger) =>
            Kontekst.Lag(new[] { ("medCrm", "1") }.Concat(innstillinger).ToArray());

        // Tjenesten på verten svarer de neste gangene med en feilside, eller (brudd) bryter tilkoblingen (stubs/server/Relay.cs)
        static void Avbrudd(string vert, bool brudd, int antall = 1)
        {
            using (var web = new WebClient()) web.UploadString("http://" + vert + "/avbrudd?antall=" + antall + (brudd ? "&brudd=1" : ""), "");
        }

        static Task<bool> StartPaaUi(object cac, string metode, params object[] args) =>
            Kontekst.PaaUi(() => (Task<bool>)Kontekst.Kall(cac, metode, args));

        [Fact]
        public void NettleserinnloggingHolderIkkeUiTraaden()
        {
            void LoggInn(string metode, string ok, params (string, string)[] innstillinger)
            {
                object cac = Lag(innstillinger);
                var klokke = Stopwatch.StartNew();
                Task<bool> innlogging = StartPaaUi(cac, metode, "test", true);
                Assert.InRange(klokke.ElapsedMilliseconds, 0, 1500);
                Assert.True(innlogging.Wait(60000));
                Assert.True(Kontekst.Felt<bool>(cac, ok));
            }
            LoggInn("HSloginAsync", "HSloginOk", ("crmVersjon", "7"));
            LoggInn("ZendeskServiceLoginAsync", "ZendeskServiceLoginOk", ("crmVersjon", "8"), ("ZendeskServiceUri", "zendesk.crm.example"));
            LoggInn("SalesforceLoginAsync", "SalesforceLoginOk", ("crmVersjon", "10"), ("SalesforceUri", "salesforce.crm.example"));
        }

        // Reléet svarer én gang med en feilside: den er ingen kode, og innloggingen venter på den riktige
        [Fact]
        public void FeilsvarFraReleetErIngenKode()
        {
            object cac = Lag(("crmVersjon", "10"), ("SalesforceUri", "salesforce.crm.example"));
            Avbrudd("sc.vendor.example", false);
            Assert.Empty(Hjelp.KjorOgLukkVinduer(() => Kontekst.KallAsync<bool>(cac, "SalesforceLoginAsync", "test", false), 60));
            Assert.True(Kontekst.Felt<bool>(cac, "SalesforceLoginOk"));
            Assert.Equal(Kontekst.Felt<string>(cac, "SalesforceAccessToken"), Crm.Register("SalesforceAccessToken"));
        }

        // En nettverksfeil under innloggingen når kalleren, og neste innlogging kjører
        [Fact]
        public void NettverksfeilStengerIkkeForNesteInnlogging()
        {
            object hs = Lag(("crmVersjon", "7"));
            Avbrudd("relay.vendor.example", true);
            Assert.ThrowsAny<Exception>(() => Kontekst.KallAsync<bool>(hs, "HSloginAsync", "test", true));
            Kontekst.KallAsync<bool>(hs, "HSloginAsync", "test", true);
            Assert.True(Kontekst.Felt<bool>(hs, "HSloginOk"));
            Assert.Equal("Ola Selger", Kontekst.Felt<string>(hs, "HSuserName"));

            object sf = Lag(("crmVersjon", "10"), ("SalesforceUri", "salesforce.crm.example"));
            Avbrudd("sc.vendor.example", true);
            Assert.ThrowsAny<Exception>(() => Kontekst.KallAsync<bool>(sf, "SalesforceLoginAsync", "test", false));
            Kontekst.KallAsync<bool>(sf, "SalesforceLoginAsync", "test", true);
            Assert.True(Kontekst.Felt<bool>(sf, "SalesforceLoginOk"));
        }

        // SuperOffice Online: en innlogging som feiler eller ennå venter på nettleseren, er ingen innlogging
        [Fact]
        public void OnlineInnloggingSomFeilerEllerVenterErIkkeInnlogget()
        {
            object cac = Lag(("crmVersjon", "2"));
            Kontekst.SettFelt(cac, "xFullversjon", true);
            Avbrudd("online.superoffice.com", true);
            Assert.False(Kontekst.KallAsync<bool>(cac, "nyCrmLoginAsync"));

            // En samtale kommer mens innloggingen venter på brukeren i nettleseren
            Task<bool> forste = null, andre = null;
            Kontekst.PaaUi(() => { forste = (Task<bool>)Kontekst.Kall(cac, "nyCrmLoginAsync"); andre = (Task<bool>)Kontekst.Kall(cac, "nyCrmLoginAsync"); });
            Assert.False(andre.Result);
            Assert.True(forste.Wait(60000));
            Assert.True(forste.Result);
            Assert.NotEqual("", Kontekst.Felt<string>(cac, "SoOnlineAccessToken"));
        }

        // Et utløpt eller tilbakekalt refresh token gir ny innlogging i nettleseren, ikke en innlogging uten token
        [Fact]
        public void OnlineUtloeptRefreshTokenGirNyInnlogging()
        {
            object cac = Crm.Start(("crmVersjon", "2"), ("SoOnlineRefreshToken", "utloept"), ("SoOnlineCustomer", "Cust26759"),
                ("SoOnlineWebUrl", "https://online.superoffice.com/Cust26759/"));
            Assert.True(Kontekst.Felt<bool>(cac, "SoLoginOk"));
            Assert.NotEqual("", Kontekst.Felt<string>(cac, "SoOnlineAccessToken"));
            Assert.NotEqual("utloept", Crm.Register("SoOnlineRefreshToken"));
            Assert.Equal(2, Crm.Slaa(cac, "41555123"));
        }
    }
}
