/*
 * Polls the message service on a timer for messages sent to users since sisteMessage. It shows
 * each newer message in a message box and advances sisteMessage to the newest time seen.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using ZenneLin.ServiceReference1;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        // Henter meldingene som er sendt til brukerne siden sisteMessage og viser dem (mottaEksterneMeldinger)
        private void timerMessage_Tick(object sender, EventArgs e)
        {
            // The timer stays stopped for the whole tick, so a slow call or an open message box
            // cannot overlap the next tick; it is restarted at the end even after a failure.
            _timerMessage.Stop();
            try
            {
                var client = new Service1Client(new BasicHttpBinding(), new EndpointAddress("http://service.example/service.svc"));
                // fra keeps the starting point, so raising sisteMessage inside the loop does not
                // filter out later messages of the same batch.
                DateTime fra = sisteMessage;
                ms = client.GetSrvMessagesV1(Program.lisensnummer, Program.lisenskey, fra);
                foreach (Melding melding in ms.Meldinger ?? new Melding[0])
                {
                    // Registeret holder sisteMessage i hele sekunder: meldingstiden holdes og sammenlignes på samme måte
                    DateTime tid = melding.Tid.AddTicks(-(melding.Tid.Ticks % TimeSpan.TicksPerSecond));
                    if (tid <= fra) continue;
                    if (tid > sisteMessage) sisteMessage = tid;
                    logg("Melding fra " + melding.Avsender + ": " + melding.Tekst);
                    MessageBox.Show(melding.Tekst, "SmartCall - melding fra " + melding.Avsender);
                }
            }
            catch (Exception ee)
            {
                logg("Exception Message (timerMessage): " + ee.Message);
            }
            _timerMessage.Start();
        }
    }
}
