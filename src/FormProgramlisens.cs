/*
 * Dialog that shows the current licence key and validates a typed key with Program.lisensOk. A
 * valid key is written under the current user's registry key and the licence number is logged
 * before the dialog closes. The constructor fills the box from Program.lisenskey, and init can
 * replace that key and shows the number only when the key passes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ZenneLin
{
    // Vis eller angi lisensnøkkelen. En gyldig nøkkel lagres i registeret (Lisens); Avbryt beholder den gamle.
    public partial class FormProgramlisens : Form
    {
        /// <summary>
        /// Keeps the starting key unless OK accepts a new one or init replaces it.
        /// </summary>
        public string lisens;

        public FormProgramlisens()
        {
            InitializeComponent();
            lisens = Program.lisenskey;
            textBoxLisens.Text = lisens;
        }

        public void init(string lisenskey)
        {
            lisens = lisenskey;
            textBoxLisens.Text = lisenskey;
            if (Program.lisensOk(lisenskey)) labelLisensnummer.Text = "Lisensnummer: " + Program.lisensnummer;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Trimming keeps spaces copied along with a key from failing validation or being
            // stored.
            string nyLisens = textBoxLisens.Text.Trim();
            string lisensnummerFor = Program.lisensnummer;
            if (Program.lisensOk(nyLisens))
            {
                lisens = nyLisens;
                // CreateSubKey opens the key, or creates it if it is missing, so a first
                // registration also works.
                RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\Valtator\\SmartCall for Lync");
                if (rk != null)
                {
                    rk.SetValue("Lisens", lisens);
                    rk.Close();
                }
                CustomApplicationContext.logg("Lisens registrert, lisensnummer " + Program.lisensnummer);
                Close();
            }
            else
            {
                // En ugyldig nøkkel skal ikke endre lisensnummeret programmet kjører med
                Program.lisensnummer = lisensnummerFor;
                // The dialog stays open so the key can be corrected.
                labelLisensnummer.Text = "Ugyldig lisensnøkkel";
            }
        }

        private void buttonAvbryt_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
