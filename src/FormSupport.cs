using System;
using System.Windows.Forms;

namespace ZenneLin
{
    // Kontaktinformasjon for support (supportNavn, -Tlf, -Mail, -Url)
    public partial class FormSupport : Form
    {
        public FormSupport()
        {
            InitializeComponent();
        }

        public void init(CustomApplicationContext cac)
        {
            labelNavn.Text = cac.supportNavn;
            labelTlf.Text = cac.supportTlf;
            labelMail.Text = cac.supportMail;
            labelUrl.Text = cac.supportUrl;
        }

        // Vinduet som vises når SmartCall avsluttes pga låst lisens eller utdatert versjon
        public void initFeilvindu()
        {
            Text = "SmartCall avsluttes";
            labelOverskrift.Text = "SmartCall avsluttes. Kontakt systemansvarlig eller leverandør:";
        }
    }
}
