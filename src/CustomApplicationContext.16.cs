using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZenneLin.ServiceReference1;

namespace ZenneLin
{
    delegate void StartConversationFormHandler(string formCaption);
    delegate void StartLimeNotatFormHandler(CustomApplicationContext cac, string id, string tekst);

    enum DeviceCap
    {
        VERTRES = 10,
        DESKTOPVERTRES = 117
    }

    public partial class CustomApplicationContext : ApplicationContext
    {
        // Skjult vindu som lages på UI-tråden ved oppstart; brukes til Invoke fra andre tråder og som oppstartsvindu
        static FormSamtalestatus sjekkForm = new FormSamtalestatus();

        static long Loggsize = 0;
        static DateTime Loggdato = DateTime.Now.Date;

        static Guid FolderDownloads = new Guid("374DE290-123F-4565-9164-39C4925E467B");

        public bool TelenorVersjon = false;
        public static bool ikkeLagreLime = false;
        bool deaktiverTelenorMbnUtgaendeOppslag = false;
        public bool ZendeskElis = false;
        public string ZendeskElisTeam = "";

        SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        // Anropsliste: [kolonne, rad] start, nummer, navn, info, crmId, crmPerson, slutt
        public string[,] anropsliste = new string[7, 1000];
        public int anropsantall = 0;

        public string[,] annonselistelogg = new string[5, 20];
        public int annonselisteloggantall = 0;
        int[] fellesannonselisteVisninger = new int[0];
        string[] fellesannonselisteId = new string[0];

        public static HttpClient LimeClient;

        private void InitializeContext()
        {
            components = new Container();
            notifyIcon = new NotifyIcon(components)
            {
                ContextMenuStrip = new ContextMenuStrip(),
                Icon = SystemIcons.Information,
                Text = "SmartCall",
                Visible = true
            };
            notifyIcon.ContextMenuStrip.Opening += meny_ContextMenuStrip_Opening;
            hostManager = new HostManager(notifyIcon);
        }

        public void settIconStatus(int status, string beskjed)
        {
            if (notifyIcon == null) return;
            if (sjekkForm.InvokeRequired)
            {
                sjekkForm.Invoke(new MethodInvoker(() => settIconStatus(status, beskjed)));
                return;
            }
            if (status != iconStatus)
            {
                iconStatus = status;
                if (status == iconStatusErr) notifyIcon.Icon = SystemIcons.Error;
                else if (status == iconStatusBusy) notifyIcon.Icon = SystemIcons.Warning;
                else notifyIcon.Icon = SystemIcons.Information;
            }
            string tekst = beskjed == "" ? "SmartCall" : "SmartCall - " + beskjed;
            notifyIcon.Text = tekst.Length > 63 ? tekst.Substring(0, 63) : tekst;
        }

        private void exitItem_Click(object sender, EventArgs e)
        {
            avsluttTjenester(true, 1);
            notifyIcon.Visible = false;
            ExitThread();
        }

        private async Task<bool> oppstartDel3Async(ConfigValue10 cv)
        {
            logg("oppstartDel3Async");
            settIconStatus(iconStatusOk, "");
            return true;
        }

        void textBoxTelenorLoggAppendText(string tekst)
        {
            logg(tekst);
        }

        // Laster opp antall visninger per fellesannonse og nullstiller tellerne
        void startVisningslogg()
        {
            for (int i = 0; i < fellesannonselisteId.Length && i < fellesannonselisteVisninger.Length; i++)
            {
                if (fellesannonselisteVisninger[i] <= 0) continue;
                try
                {
                    Service1Client visning = new Service1Client(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress("http://service.example/service.svc"));
                    logg("Visningslogg: " + visning.Visningslogg(Program.lisensnummer, Program.lisenskey, fellesannonselisteId[i], fellesannonselisteVisninger[i].ToString()));
                    fellesannonselisteVisninger[i] = 0;
                }
                catch (Exception ex)
                {
                    logg("Exception Message (startVisningslogg): " + ex.Message);
                }
            }
        }

        public void RenewTokenIfRequired()
        {
            if (DynamicsTenant != "" && (xrmAccessToken == "" || xrmAccessTokenTime.AddMinutes(55) < DateTime.Now))
                Task.Run(() => xrmLoginAsync("RenewTokenIfRequired")).GetAwaiter().GetResult();
        }
    }
}
