using System;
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
    }
}
