using System;
using System.ServiceModel;
using System.Windows.Forms;
using ZenneLin.ServiceReference1;

namespace ZenneLin
{
    // Melding til SmartCall-brukerne (administrator), sendt gjennom SetSrvMessageV1; gjelder i 7 dager
    public partial class FormSendMessage : Form
    {
        private CustomApplicationContext _CustomApplicationContext;

        public FormSendMessage()
        {
            InitializeComponent();
        }

        public void init(CustomApplicationContext cac)
        {
            _CustomApplicationContext = cac;
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            if (textBoxMelding.Text.Trim() == "") return;
            try
            {
                var client = new Service1Client(new BasicHttpBinding(), new EndpointAddress("http://service.example/service.svc"));
                string svar = client.SetSrvMessageV1(Program.lisensnummer, Program.lisenskey, _CustomApplicationContext.maskinbrukernavn, textBoxMelding.Text, "", "", "", DateTime.Now, DateTime.Now.AddDays(7), true);
                CustomApplicationContext.logg("SendMessage: " + svar);
                if (svar == "OK") Close();
                else MessageBox.Show("Meldingen ble ikke sendt: " + svar);
            }
            catch (Exception ee)
            {
                CustomApplicationContext.logg("Exception Message (SendMessage): " + ee.Message);
                MessageBox.Show("Meldingen ble ikke sendt: " + ee.Message);
            }
        }
    }
}
