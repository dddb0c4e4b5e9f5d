using System;
using System.IO;
using System.Linq;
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

        static int Oppslag(object cac, string nr) => Kontekst.KallAsync<int>(cac, "lookupCrmDatabaseAsync", nr, 1, true, true);

        [Fact]
        public void PersonGir2FirmaGir1OgUkjentGir0()
        {
            object cac = StartOnPrem();
            Assert.True(Kontekst.Felt<bool>(cac, "SoLoginOk"));

            Assert.Equal(2, Oppslag(cac, "+4741555123"));
            Assert.Equal("3", Kontekst.Felt<string[]>(cac, "crmId")[0]);
            Assert.Equal("1", Kontekst.Felt<string[]>(cac, "crmFirma")[0]);
            Assert.Equal("Per Hansen Fjelltopp Regnskap AS", Kontekst.Felt<string[]>(cac, "crmNavn")[0]);
            Assert.Equal("Fjelltopp Regnskap AS", Kontekst.Felt<string>(cac, "txt1881tekst3"));
            Assert.Equal("1", Kontekst.Felt<string>(cac, "samtale1crmPerson"));

            // Andre oppslag går gjennom SoSession.Continue med tilstanden det første etterlot
            Assert.Equal(1, Oppslag(cac, "55302010"));
            Assert.False(Kontekst.Felt<bool[]>(cac, "crmPerson")[0]);
            Assert.Equal("2", Kontekst.Felt<string[]>(cac, "crmFirma")[0]);
            Assert.Equal("5003 Bergen", Kontekst.Felt<string>(cac, "txt1881tekst4"));

            Assert.Equal(0, Oppslag(cac, "98765432"));
            Assert.Equal(0, Kontekst.Felt<int>(cac, "crmAntallTreff"));
            Assert.Equal("", Kontekst.Felt<string>(cac, "samtale1crmId"));
        }

        [Fact]
        public void WebkortetAapnerTreffetsUrl()
        {
            object cac = StartOnPrem(("CrmOppslagTypeWeburl", "1"));
            Oppslag(cac, "41555123");
            Kontekst.PaaUi(() => Kontekst.Kall(cac, "crmoppslag", "41555123", false, false, true, false, 'F', 0, 1, false));
            string logg = Environment.GetEnvironmentVariable("ZENNELIN_BROWSER_LOG");
            for (int i = 0; i < 50 && !(File.Exists(logg) && File.ReadAllText(logg).Contains("person_id=3")); i++) System.Threading.Thread.Sleep(100);
            Assert.Contains("https://so.crm.example/SuperOffice/default.aspx?person.main?person_id=3", File.ReadAllLines(logg));
        }
    }
}
