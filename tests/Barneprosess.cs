using System;
using System.Threading;
using System.Windows.Forms;
using ZenneLin.ServiceReference1;

namespace ZenneLin.Tests
{
    // Det som avslutter prosessen (omstart, låst lisens) kjøres i en egen prosess: mono ZenneLin.Tests.exe <scenario>.
    // Prosessen starter programmet bak lisenssjekkene, skriver teksten i hvert vindu som åpnes og lukker det.
    static class Barneprosess
    {
        public static int Main(string[] args)
        {
            if (args[0] == "innstillinger") return InnstillingerTests.LagreIBarneprosess();
            object cac = Kontekst.Start(new ConfigValue10 { xFullversjon = true });
            new Thread(() =>
            {
                while (true)
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.Visible)
                        {
                            Console.WriteLine("VINDU: " + f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f));
                            f.BeginInvoke(new MethodInvoker(f.Close));
                        }
                    Thread.Sleep(300);
                }
            }) { IsBackground = true }.Start();
            if (args[0] == "omstart") Kontekst.PaaUi(() => Kontekst.Kall(cac, "restart", false));
            else Kontekst.PaaUi(() => Kontekst.Kall(cac, "timerProgramstatus_Tick", null, EventArgs.Empty));
            Console.WriteLine("FERDIG");
            return 0;
        }
    }
}
