using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenneLin
{
    // Notat på Lime-historikken for samtalen (limeHistoryId)
    public partial class FormLimeNotat : Form
    {
        private CustomApplicationContext _CustomApplicationContext;
        private string limeHistoryId = "";

        public FormLimeNotat()
        {
            InitializeComponent();
        }

        public void init(CustomApplicationContext cac, string limeHistoryId, string tekst)
        {
            _CustomApplicationContext = cac;
            this.limeHistoryId = limeHistoryId;
            textBoxNotat.Text = tekst;
        }

        // Henter notatet slik det står i Lime nå
        private async void FormLimeNotat_Load(object sender, EventArgs e)
        {
            try
            {
                string json = await CustomApplicationContext.limeGetHistoryAsync(limeHistoryId);
                string notat = (string)JObject.Parse(json)["note"];
                if (notat != null) textBoxNotat.Text = notat;
            }
            catch (Exception ee)
            {
                CustomApplicationContext.logg("Exception Message (FormLimeNotat_Load " + limeHistoryId + "): " + ee.Message);
            }
        }

        private async void buttonLagre_Click(object sender, EventArgs e)
        {
            try
            {
                buttonLagre.Enabled = false;
                await CustomApplicationContext.limeUpdateHistoryAsync(limeHistoryId, JsonConvert.SerializeObject(new { note = textBoxNotat.Text }));
                Close();
            }
            catch (Exception ee)
            {
                buttonLagre.Enabled = true;
                CustomApplicationContext.logg("Exception Message (FormLimeNotat lagre " + limeHistoryId + "): " + ee.Message);
            }
        }
    }
}
