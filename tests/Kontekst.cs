using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZenneLin.Tests
{
    // Starter programmet bak lisenssjekkene slik DESIGN.md beskriver: CustomApplicationContext lages på en
    // egen UI-tråd (STA med meldingsløkke), gjenforsøkstimeren for GetConfigValues10 stoppes, og testen
    // kaller selv oppstartDel3Async med en ConfigValue10 den bygger.
    static class Kontekst
    {
        public const string RegKey = "Software\\Valtator\\SmartCall for Lync";
        public static readonly Type Cac = Hjelp.Type("CustomApplicationContext");
        static Control ui;

        // Utfører arbeidet på UI-tråden (som eier alle vinduer) og venter på svaret
        public static T PaaUi<T>(Func<T> arbeid)
        {
            if (ui == null)
            {
                var klar = new ManualResetEvent(false);
                var traad = new Thread(() => { ui = new Control(); ui.CreateControl(); var h = ui.Handle; klar.Set(); Application.Run(); });
                traad.SetApartmentState(ApartmentState.STA);
                traad.IsBackground = true;
                traad.Start();
                klar.WaitOne();
            }
            return (T)ui.Invoke(arbeid);
        }

        public static void PaaUi(Action arbeid) => PaaUi<object>(() => { arbeid(); return null; });

        // Lager konteksten med de registerverdiene testen gir (alt annet som ved første start, men uten oppdateringssjekk)
        public static object Lag(params (string navn, string verdi)[] innstillinger)
        {
            Registry.CurrentUser.DeleteSubKeyTree(RegKey, false);
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(RegKey))
            {
                rk.SetValue("AutoUpdate", "0");
                foreach (var (navn, verdi) in innstillinger) rk.SetValue(navn, verdi);
            }
            Hjelp.Type("Program").GetField("lisenskey").SetValue(null, "TEST" + "-nokkel");
            return PaaUi(() =>
            {
                object cac = Activator.CreateInstance(Cac);
                Felt<System.Windows.Forms.Timer>(cac, "_timerSjekkServertilgang").Stop();
                return cac;
            });
        }

        // Lager konteksten og kjører oppstartDel3Async med konfigurasjonen testen gir; lisenssjekk-timerne stoppes før de går
        public static object Start(ServiceReference1.ConfigValue10 cv, params (string navn, string verdi)[] innstillinger)
        {
            object cac = Lag(innstillinger);
            // Programstatus-timeren (30 s) startes midt i oppstarten; en treg oppstart skal ikke la den gå
            var vakt = PaaUi(() => new System.Windows.Forms.Timer { Interval = 1000 });
            vakt.Tick += (s, e) => Felt<System.Windows.Forms.Timer>(cac, "_timerProgramstatus").Stop();
            PaaUi(() => vakt.Start());
            KallAsync<bool>(cac, "oppstartDel3Async", cv);
            PaaUi(() =>
            {
                vakt.Dispose();
                Felt<System.Windows.Forms.Timer>(cac, "_timerProgramstatus").Stop();
                Felt<System.Windows.Forms.Timer>(cac, "_timerPing").Stop();
            });
            return cac;
        }

        // Åpner tray-menyen slik et høyreklikk gjør (Opening bygger den) og gir menypunktene
        public static ToolStripItemCollection Meny(object cac) => PaaUi(() =>
        {
            ContextMenuStrip meny = Felt<NotifyIcon>(cac, "notifyIcon").ContextMenuStrip;
            Kall(cac, "meny_ContextMenuStrip_Opening", meny, new System.ComponentModel.CancelEventArgs());
            return meny.Items;
        });

        public static T Felt<T>(object obj, string navn) =>
            (T)Cac.GetField(navn, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(obj);

        public static void SettFelt(object obj, string navn, object verdi) =>
            Cac.GetField(navn, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).SetValue(obj, verdi);

        public static object Kall(object cac, string metode, params object[] args) => Hjelp.Kall(Cac, cac, metode, args);

        // Kaller en async-metode på UI-tråden og venter på resultatet
        public static T KallAsync<T>(object cac, string metode, params object[] args)
        {
            Task<T> oppgave = PaaUi(() => (Task<T>)Kall(cac, metode, args));
            if (!oppgave.Wait(60000)) throw new TimeoutException(metode);
            return oppgave.Result;
        }
    }
}
