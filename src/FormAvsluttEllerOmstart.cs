using System;
using System.Windows.Forms;

namespace ZenneLin
{
    // Spør om SmartCall skal avsluttes eller startes på nytt (se avsluttEllerOmstart)
    public partial class FormAvsluttEllerOmstart : Form
    {
        public bool omstart = false;
        public bool avslutt = false;

        public FormAvsluttEllerOmstart()
        {
            InitializeComponent();
        }

        private void buttonAvslutt_Click(object sender, EventArgs e)
        {
            avslutt = true;
            Close();
        }

        private void buttonOmstart_Click(object sender, EventArgs e)
        {
            omstart = true;
            Close();
        }
    }
}
