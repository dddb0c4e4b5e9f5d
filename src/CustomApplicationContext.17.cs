using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZenneLin
{
    public enum RingerType { Inn, Ut }

    public class PhoneroTeliaLoginResponse
    {
        public List<long> customerIds { get; set; }
    }

    public partial class CustomApplicationContext : ApplicationContext
    {
        public void avsluttMobilSamtale(string callId)
        {
            logg("avsluttMobilSamtale(" + callId + ")");
        }

        void ringer(string nummer, string info, string navn, string callId, RingerType type, string kø)
        {
            logg("ringer(" + nummer + "," + callId + "," + type.ToString() + ")");
        }

        void hentSamtaleinfo(string nummer, string info, string navn, bool Outgoing, string callId)
        {
            logg("hentSamtaleinfo(" + nummer + "," + callId + ")");
        }

        void StartSamtale()
        {
            logg("StartSamtale");
        }

        void AvsluttSamtale()
        {
            logg("AvsluttSamtale");
        }

        public void call()
        {
            logg("call");
        }

        void PhoneroTeliaOnStatus(string json)
        {
            logg("PhoneroTelia event: " + json);
        }

        void PhoneroTeliaWebSocket_OnOpen(object sender, EventArgs e)
        {
            logg("PhoneroTeliaWebSocket_OnOpen");
        }

        void PhoneroTeliaWebSocket_OnError(object sender, WebSocketSharp.ErrorEventArgs e)
        {
            logg("PhoneroTeliaWebSocket_OnError: " + e.Message);
            forceRestartPhoneroConnectionPgaSessioExpired = true;
        }

        void APIlogout()
        {
            logg("APIlogout");
            if (PhoneroTeliaWebSocket != null && PhoneroTeliaWebSocket.IsAlive) PhoneroTeliaWebSocket.Close();
            TeliaRunning = false;
        }

        async Task<bool> UnifonAPIlogin()
        {
            logg("UnifonAPIlogin");
            return false;
        }
    }
}
