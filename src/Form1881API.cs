using System;
using System.Linq;
using System.Windows.Forms;
using SmartCall;

namespace ZenneLin
{
    // Søk i 1881 (search1881API) med navn, adresse og kontaktpunkter for hvert treff
    public partial class Form1881API : Form
    {
        private CustomApplicationContext _CustomApplicationContext;

        public Form1881API()
        {
            InitializeComponent();
        }

        public void init(CustomApplicationContext cac, bool fraSamtalevindu)
        {
            _CustomApplicationContext = cac;
        }

        private void buttonSok_Click(object sender, EventArgs e)
        {
            SearchResponse svar = null;
            string status = _CustomApplicationContext.search1881API(textBoxSok.Text, ref svar);
            listViewTreff.Items.Clear();
            labelStatus.Text = (status == "OK") ? "" : status;
            if (status != "OK" || svar.Results == null) return;
            foreach (SearchResponseResultItem treff in svar.Results)
            {
                if (treff == null) continue;
                string navn = string.IsNullOrEmpty(treff.CompanyName) ? (treff.FirstName + " " + treff.LastName).Trim() : treff.CompanyName;
                string adresse = (treff.Addresses == null || treff.Addresses.Length == 0) ? "" : treff.Addresses[0].FormattedAddress;
                string kontakt = (treff.ContactPoints == null) ? "" : string.Join(", ", treff.ContactPoints.Select(k => k.Address));
                listViewTreff.Items.Add(new ListViewItem(new string[] { navn, adresse, kontakt }));
            }
        }
    }
}
