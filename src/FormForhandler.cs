/*
 * Shows four contact strings from a CustomApplicationContext in link labels, which init copies in
 * one by one. One click handler serves all the labels and hands the resulting link to the shell.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ZenneLin
{
    // Forhandlerens kontaktinformasjon (forhandlernavn, -Tlf, -Mail, -Url)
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

        // Telefon, e-post og nettside åpnes med programmet som er knyttet til lenken
        private void lenke_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The phone and mail labels get a "tel:" or "mailto:" prefix, and any other sender
            // uses labelUrl's text as it is. If the shell can't open the link, the failure is only
            // logged.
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
