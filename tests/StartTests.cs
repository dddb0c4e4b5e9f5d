/*
 * Tests the program's entry point and its command-line modes. One test writes an invalid license
 * and runs Main in-process, with any window it opens closed automatically. The other two start the
 * executable through Hjelp.KjorExe and check its exit code: once with a delete argument, and once
 * while this process already holds the single-instance mutex.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace ZenneLin.Tests
{
    [Collection("Program")]
    public class StartTests
    {
        [Fact]
        public void UgyldigLisensAvslutterOppstarten()
        {
            // An invalid license is written before Main runs, so start-up shows the license form
            // and then stops.
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync"))
                rk.SetValue("Lisens", "ikke-en-gyldig-nokkel");
            Type program = Hjelp.Type("Program");

            var vinduer = Hjelp.KjorOgLukkVinduer(() => Hjelp.Kall(program, null, "Main"), 60);
            // Main configures NLog; clearing the configuration keeps later tests from logging
            // through it.
            NLog.LogManager.Configuration = null;

            Assert.Equal("FormProgramlisens", vinduer[0].GetType().Name);
            Assert.Contains(vinduer, f => f.GetType().Name == "MessageBoxForm"
                && (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f) == "Programmet avsluttes pga manglende lisens.");
            // A null applicationContext shows that start-up ended before the context was created.
            Assert.Null(program.GetField("applicationContext").GetValue(null));
            string logg = Environment.GetEnvironmentVariable("ZENNELIN_BROWSER_LOG");
            // The browser log path comes from the environment; it is polled up to 50 times, 200 ms
            // apart, for the product page.
            for (int i = 0; i < 50 && !(File.Exists(logg) && File.ReadAllText(logg).Contains("valtator.example/smartcall")); i++) System.Threading.Thread.Sleep(200);
            Assert.Contains("https://www.valtator.example/smartcall", File.ReadAllLines(logg));
        }

        [Fact]
        public void SlettArgumentetSletterFilerOgMapper()
        {
            string mappe = Path.Combine(Path.GetTempPath(), "zennelin-slett-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(mappe, "under"));
            string fil = Path.Combine(Path.GetTempPath(), "zennelin-slett-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(fil, "x");
            string beholdes = fil + ".beholdes";
            File.WriteAllText(beholdes, "x");

            // The argument is quoted whole: "SLETT", then each entry prefixed F for a file or D
            // for a directory and ended with ";". Exit code 0 is expected.
            Assert.Equal(0, Hjelp.KjorExe("\"SLETTF" + fil + ";D" + mappe + ";\"", 60));

            Assert.False(File.Exists(fil));
            Assert.False(Directory.Exists(mappe));
            // The file next to it, which is not listed, must be left in place, so only the listed
            // entries are removed.
            Assert.True(File.Exists(beholdes));
            File.Delete(beholdes);
        }

        [Fact]
        public void AndreInstansAvsluttesStraks()
        {
            Type instans = Hjelp.Type("MutexManager").GetNestedType("SingleInstance", BindingFlags.Public);
            // Start returns true here, so this test process now holds the single-instance mutex.
            Assert.True((bool)Hjelp.Kall(instans, null, "Start"));
            try
            {
                // With the mutex held, the new process must end at once with exit code 0.
                Assert.Equal(0, Hjelp.KjorExe("", 30));
            }
            finally
            {
                // Stop in finally releases the mutex even if the assertion fails, so later tests
                // can start the program.
                Hjelp.Kall(instans, null, "Stop");
            }
        }
    }
}
