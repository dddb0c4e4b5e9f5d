using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ZenneLin.Tests
{
    // Felles hjelp for testene: programmets assembly, start av ZenneLin.exe under Mono og kjøring på en STA-tråd
    static class Hjelp
    {
        public static readonly Assembly App = Assembly.Load("ZenneLin");

        public static Type Type(string navn) => App.GetType("ZenneLin." + navn, true);

        public static object Kall(Type type, object obj, string metode, params object[] args) =>
            type.GetMethod(metode, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).Invoke(obj, args);

        // Starter ZenneLin.exe som egen prosess; gir exit-koden, eller null når den ikke avsluttet innen fristen
        public static int? KjorExe(string argumenter, int sekunder)
        {
            var psi = new ProcessStartInfo("mono", "\"" + App.Location + "\" " + argumenter) { UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                if (p.WaitForExit(sekunder * 1000)) return p.ExitCode;
                p.Kill();
                return null;
            }
        }

        // Kjører et scenario i Barneprosess som egen prosess; gir exit-koden (null ved tidsavbrudd) og det den skrev.
        // etterpaa kjøres før prosessene scenariet startet avsluttes
        public static (int? exit, string utskrift) KjorBarneprosess(string scenario, int sekunder, Action etterpaa = null)
        {
            var psi = new ProcessStartInfo("mono", "\"" + typeof(Hjelp).Assembly.Location + "\" " + scenario) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                var utskrift = p.StandardOutput.ReadToEndAsync();
                int? exit = p.WaitForExit(sekunder * 1000) ? p.ExitCode : (int?)null;
                if (exit == null) p.Kill();
                etterpaa?.Invoke();
                DrepZenneLin();
                return (exit, utskrift.Result);
            }
        }

        // Avslutter ZenneLin.exe-prosesser som et scenario har startet; gir antallet
        public static int DrepZenneLin()
        {
            int antall = 0;
            foreach (string mappe in System.IO.Directory.GetDirectories("/proc"))
            {
                if (!int.TryParse(System.IO.Path.GetFileName(mappe), out int pid)) continue;
                try
                {
                    if (!System.IO.File.ReadAllText(mappe + "/cmdline").Contains("ZenneLin.exe")) continue;
                    Process.GetProcessById(pid).Kill();
                    antall++;
                }
                catch (Exception) { }
            }
            return antall;
        }

        // Kjører arbeidet på en egen STA-tråd (som Program.Main) og lukker hvert vindu som åpnes mens det pågår; gir disse vinduene
        public static List<Form> KjorOgLukkVinduer(Action arbeid, int sekunder)
        {
            var lukket = new List<Form>(Application.OpenForms.Cast());
            int foer = lukket.Count;
            Exception feil = null;
            var traad = new Thread(() => { try { arbeid(); } catch (Exception e) { feil = e; } });
            traad.SetApartmentState(ApartmentState.STA);
            traad.Start();
            DateTime frist = DateTime.Now.AddSeconds(sekunder);
            while (!traad.Join(300) && DateTime.Now < frist)
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (!f.Visible || lukket.Contains(f)) continue;
                    lukket.Add(f);
                    f.BeginInvoke(new MethodInvoker(f.Close));
                }
            }
            if (traad.IsAlive) throw new TimeoutException("Arbeidet ble ikke ferdig");
            if (feil != null) throw new TargetInvocationException(feil);
            return lukket.GetRange(foer, lukket.Count - foer);
        }

        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            lock (forms) foreach (Form f in forms) yield return f;
        }
    }
}
