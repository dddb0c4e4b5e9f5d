/*
 * Call popup that other code fills in piece by piece. Each public setter re-enters itself on the
 * UI thread through the blocking Invoke when it is called from another thread, and then takes the
 * direct path. init stores the application context, lookup result, direction and call id, which
 * the CRM button and the hit menu later hand back to crmoppslag. The CRM button opens the
 * new-contact form, lists several CRM hits in a menu, or runs a single lookup. Moves made by the
 * user are written to the context's plassering.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ZenneLin
{
    // Samtalevinduet: nummer, navn og adresse for en samtale (infoForm1/infoForm2), og sjekkForm som
    // UI-tråden jobber marsjaleres til. De offentlige metodene kan kalles fra andre tråder.
    public partial class FormSamtalestatus : Form
    {
        private CustomApplicationContext _CustomApplicationContext;
        private Api1881Resultat _api1881resultat;
        private bool Outgoing = false;
        private int samtaleid = 0;
        /// <summary>
        /// The value "Pluss" switches the CRM button to creating a new contact. Any other value is
        /// shown as the button text.
        /// </summary>
        private string crmImage = "";
        private string annonseUrl = "";
        /// <summary>
        /// While true, Move events do not overwrite the saved window position.
        /// </summary>
        private bool flyttesAvProgram = false;
        private string _nummer = "";
        /// <summary>
        /// Above 1, the CRM button opens a menu instead of a lookup. It is also the number of
        /// crmNavn entries read.
        /// </summary>
        private int crmAntallTreff = 0;

        // Teksten som kopieres (navn og tel:nummer)
        public string nummerInfo = "";

        public FormSamtalestatus()
        {
            InitializeComponent();
        }

        public string nummer
        {
            get { return _nummer; }
            set
            {
                // The backing field is set before marshalling, so the getter returns the new value
                // at once on any thread.
                _nummer = value;
                if (InvokeRequired) Invoke(new MethodInvoker(() => label1.Text = value));
                else label1.Text = value;
            }
        }

        public void init(CustomApplicationContext cac, Api1881Resultat res, bool Outgoing, int samtaleid, string trace)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => init(cac, res, Outgoing, samtaleid, trace)));
                return;
            }
            CustomApplicationContext.logg("FormSamtalestatus init: " + trace);
            _CustomApplicationContext = cac;
            _api1881resultat = res;
            this.Outgoing = Outgoing;
            this.samtaleid = samtaleid;
            // Plasseringen som settes rett etter init er programmets: bare senere flytting lagres
            flyttesAvProgram = IsHandleCreated;
            // The flag is raised only when a handle exists, because BeginInvoke needs one to queue
            // the reset. The reset runs after the UI-thread work already queued, so a placement
            // made right after init is not saved.
            if (flyttesAvProgram) BeginInvoke(new MethodInvoker(() => flyttesAvProgram = false));
        }

        public void fjernAnnonse()
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(fjernAnnonse)); return; }
            pictureBoxAnnonse.Visible = false;
            labelAnnonseTlf.Visible = false;
            // The width is cut to the ad's left edge, for example from 700 to 400, which leaves
            // only the call columns.
            ClientSize = new Size(pictureBoxAnnonse.Left, ClientSize.Height);
        }

        public void settCaption(string caption)
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(() => settCaption(caption))); return; }
            labelCaption.Text = caption;
        }

        public void fjernSkypeMenyer()
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(fjernSkypeMenyer)); return; }
            ringSkypeToolStripMenuItem.Visible = false;
        }

        public void visbilde(string bildefil, string url, string tlf)
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(() => visbilde(bildefil, url, tlf))); return; }
            // Kopi av bildet, slik at annonsefilen ikke holdes låst
            using (Image bilde = Image.FromFile(bildefil))
                pictureBoxAnnonse.Image = new Bitmap(bilde);
            // An empty URL makes an ad click do nothing.
            annonseUrl = url;
            labelAnnonseTlf.Text = tlf;
        }

        public void label2textOgPosisjon(string tekst)
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(() => label2textOgPosisjon(tekst))); return; }
            label2.Text = tekst;
            // labelFlereTreff sits on label2's row, so it is moved 5 px past label2's new
            // auto-sized right edge.
            labelFlereTreff.Left = label2.Right + 5;
        }

        public void label3text(string tekst)
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(() => label3text(tekst))); return; }
            label3.Text = tekst;
        }

        public void label4text(string tekst)
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(() => label4text(tekst))); return; }
            label4.Text = tekst;
        }

        public void label7text(string tekst)
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(() => label7text(tekst))); return; }
            label7.Text = tekst;
        }

        public void flereTreff(bool flereTreff1881, int crmAntallTreff)
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(() => flereTreff(flereTreff1881, crmAntallTreff))); return; }
            this.crmAntallTreff = crmAntallTreff;
            // The CRM count takes precedence. A count of 3 gives "(3 treff i CRM)", a count of 0
            // with flereTreff1881 gives "(flere treff)", and if neither applies the label is
            // hidden and keeps its old text.
            if (crmAntallTreff > 1) labelFlereTreff.Text = "(" + crmAntallTreff + " treff i CRM)";
            else if (flereTreff1881) labelFlereTreff.Text = "(flere treff)";
            labelFlereTreff.Visible = crmAntallTreff > 1 || flereTreff1881;
            labelFlereTreff.Left = label2.Right + 5;
        }

        public void settCrmImage(string crm)
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(() => settCrmImage(crm))); return; }
            crmImage = crm;
            buttonCrm.Text = (crm == "Pluss") ? "+ Ny kontakt" : crm;
            buttonCrm.Visible = true;
        }

        public void leggtilinfofelt(string tekst)
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(() => leggtilinfofelt(tekst))); return; }
            string linjer = "";
            // Each non-empty crmInfofelter entry gets its own line, and tekst comes last. For
            // {"A","","B"} and "x" this gives A, B and x on three lines, which replaces any
            // earlier text.
            foreach (string felt in _CustomApplicationContext.crmInfofelter)
                if (!string.IsNullOrEmpty(felt)) linjer += felt + Environment.NewLine;
            labelInfofelt.Text = linjer + tekst;
        }

        public void skjulKopier()
        {
            if (InvokeRequired) { Invoke(new MethodInvoker(skjulKopier)); return; }
            buttonKopier.Visible = false;
        }

        private void buttonKopier_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(nummerInfo);
        }

        private void buttonCrm_Click(object sender, EventArgs e)
        {
            CustomApplicationContext cac = _CustomApplicationContext;
            if (crmImage == "Pluss")
            {
                // One new-contact form is shared through the context and is created only when none
                // exists. Its closing is handled by the context.
                if (cac.fNyCrmKontakt == null)
                {
                    cac.fNyCrmKontakt = new FormNyCrmKontakt();
                    cac.fNyCrmKontakt.FormClosing += new FormClosingEventHandler(cac.fManage_FormNyCrmKontaktClosing);
                }
                // When there is no lookup result, the organisation number passed on is "".
                cac.fNyCrmKontakt.init(cac, nummer, label2.Text, label3.Text, label4.Text, (_api1881resultat == null) ? "" : _api1881resultat.orgnummer);
                cac.fNyCrmKontakt.Show();
                cac.fNyCrmKontakt.Activate();
            }
            else if (crmAntallTreff > 1)
            {
                // Flere treff i CRM: brukeren velger treffet (crmNavn) som åpnes
                contextMenuStripTreff.Items.Clear();
                // Each item's Tag holds its index into crmNavn, which the click handler reads
                // back.
                for (int i = 0; i < crmAntallTreff; i++)
                    contextMenuStripTreff.Items.Add(cac.crmNavn[i], null, treffToolStripMenuItem_Click).Tag = i;
                // The menu opens just below the button.
                contextMenuStripTreff.Show(buttonCrm, 0, buttonCrm.Height);
            }
            else
                cac.crmoppslag(nummer, Outgoing, false, true, false, 'F', 0, samtaleid, false);
        }

        // Det valgte treffet åpnes og blir samtalens CRM-treff; 'F' åpner bare ved ett treff, så valget går som fra anropslisten ('L')
        private void treffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The boxed Tag is unboxed to the chosen hit's index.
            _CustomApplicationContext.crmoppslag(nummer, Outgoing, false, true, false, 'L', (int)((ToolStripItem)sender).Tag, samtaleid, false);
        }

        private void pictureBoxAnnonse_Click(object sender, EventArgs e)
        {
            if (annonseUrl != "") Process.Start(annonseUrl);
        }

        private void ringSkypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a skype: URI with the call action for the current number.
            Process.Start("skype:" + nummer + "?call");
        }

        private void FormSamtalestatus_Move(object sender, EventArgs e)
        {
            // A Move event can come before init has stored the context, so the null check skips
            // saving the position then.
            if (_CustomApplicationContext != null && !flyttesAvProgram)
                _CustomApplicationContext.plassering = Location;
        }
    }
}
