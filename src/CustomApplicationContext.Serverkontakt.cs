/*
 * Fetches the licensed configuration from the licence web service at startup and hands it to
 * oppstartDel3Async. If the first request fails, it switches the tray icon to the error state and
 * starts a timer that asks the service again every five seconds until a request succeeds. Each
 * attempt builds a fresh BasicHttpBinding client from the same endpoint.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZenneLin.ServiceReference1;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        /// <summary>
        /// Always returns true, whether or not the server answered. A failure is reported only
        /// through the log and the icon, and the retry timer then takes it from there.
        /// </summary>
        public async Task<bool> oppstartDel2Async()
        {
            logg("Oppstart del 2");

            var binding = new System.ServiceModel.BasicHttpBinding();
            var endpoint = new System.ServiceModel.EndpointAddress("http://licence.example/service.svc");
            ServiceReference1.Service1Client client = new ServiceReference1.Service1Client(binding, endpoint);

            try
            {
                ConfigValue10 cv = client.GetConfigValues10("APP_ID_PLACEHOLDER", Program.lisensnummer, Program.lisenskey);
                await oppstartDel3Async(cv);

            }


            catch (Exception ee)
            {
                logg("Ingen kontakt med server...." + ee?.ToString());
                settIconStatus(iconStatusErr, "Ingen kontakt med server");
                logg("Oppstart icon err(1) icon=Err, ingen kontakt med server");
                //hvis første spørring mot server feiler, så startes en timer som kjører hvert 5 sekund og sjekker om server er tilgjengelig
                _timerSjekkServertilgang.Tick += timerSjekkServertilgang_Tick;
                _timerSjekkServertilgang.Interval = 5000;
                _timerSjekkServertilgang.Start();
                logg("Timer startet");
            }
            return true;
        }

        /// <summary>
        /// Runs on each 5000 ms tick. The timer is stopped right after a successful reply and
        /// before the awaited next stage, so later ticks cannot start oppstartDel3Async a second
        /// time. Failed ticks are only logged, and the timer keeps running.
        /// </summary>
        private async void timerSjekkServertilgang_Tick(object sender, EventArgs e)
        {
            logg("Oppstart del 2b");

            var binding = new System.ServiceModel.BasicHttpBinding();
            var endpoint = new System.ServiceModel.EndpointAddress("http://licence.example/service.svc");
            ServiceReference1.Service1Client client = new ServiceReference1.Service1Client(binding, endpoint);

            try
            {
                ConfigValue10 cv = client.GetConfigValues10("APP_ID_PLACEHOLDER", Program.lisensnummer, Program.lisenskey);
                _timerSjekkServertilgang.Stop();

                settIconStatus(iconStatusOk, "");
                logg("Oppstart icon OK");
                await oppstartDel3Async(cv);
            }


            catch (Exception ee)
            {
                logg("Ingen kontakt med server...." + ee?.ToString());
            }

        }
    }
}
