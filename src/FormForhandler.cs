using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ZenneLin
{
    // Forhandlerens kontaktinformasjon (forhandlernavn, -Tlf, -Mail, -Url); telefon, e-post og nettside åpnes ved klikk
    public partial class FormForhandler : Form
    {
        public FormForhandler()
        {
            InitializeComponent();
        }

        public void init(CustomApplicationContext cac)
        {
            labelNavn.Text = cac.forhandlernavn;
            labelTlf.Text = cac.forhandlerTlf;
            labelMail.Text = cac.forhandlerMail;
            labelUrl.Text = cac.forhandlerUrl;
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
