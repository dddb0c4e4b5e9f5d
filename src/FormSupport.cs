using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ZenneLin
{
    // Kontaktinformasjon for support (supportNavn, -Tlf, -Mail, -Url); telefon, e-post og nettside åpnes ved klikk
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

        private void labelTlf_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("tel:" + labelTlf.Text);
        }

        private void labelMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("mailto:" + labelMail.Text);
        }

        private void labelUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(labelUrl.Text);
        }
    }
}
