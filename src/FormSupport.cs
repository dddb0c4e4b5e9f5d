using System;
using System.Diagnostics;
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

        // Telefon, e-post og nettside åpnes med programmet som er knyttet til lenken
        private void lenke_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string lenke = sender == labelTlf ? "tel:" + labelTlf.Text : sender == labelMail ? "mailto:" + labelMail.Text : labelUrl.Text;
            try
            {
                Process.Start(lenke);
            }
            catch (Exception ex)
            {
                CustomApplicationContext.logg("Exception Message (" + lenke + "): " + ex.Message);
            }
        }
    }
}
