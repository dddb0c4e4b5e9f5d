using System;
using System.Windows.Forms;

namespace ZenneLin
{
    // Anropslisten: samtalene i anropsliste (kolonne, rad), anropsantall rader
    public partial class FormAnropsliste : Form
    {
        public FormAnropsliste()
        {
            InitializeComponent();
        }

        private CustomApplicationContext _CustomApplicationContext;

        public void init(CustomApplicationContext cac)
        {
            _CustomApplicationContext = cac;
            for (int i = 0; i < cac.anropsantall; i++)
            {
                listViewAnrop.Items.Add(new ListViewItem(new string[] {
                    cac.anropsliste[0, i], cac.anropsliste[1, i], cac.anropsliste[2, i], cac.anropsliste[3, i], cac.anropsliste[4, i] }));
            }
        }

        // Valgt samtale: åpner kundekortet i CRM for treffet samtalen hadde (web-URL-en får samtalens navn)
        private void listViewAnrop_DoubleClick(object sender, EventArgs e)
        {
            if (listViewAnrop.SelectedIndices.Count == 0) return;
            int i = listViewAnrop.SelectedIndices[0];
            _CustomApplicationContext.crmId[0] = _CustomApplicationContext.anropsliste[4, i] ?? "";
            _CustomApplicationContext.crmPerson[0] = _CustomApplicationContext.anropsliste[5, i] == "1";
            _CustomApplicationContext.crmFirma[0] = "";
            _CustomApplicationContext.txt1881tekst2 = _CustomApplicationContext.anropsliste[2, i] ?? "";
            _CustomApplicationContext.crmoppslag(_CustomApplicationContext.anropsliste[1, i], false, false, true, true, 'L', 0, 0, false);
        }
    }
}
