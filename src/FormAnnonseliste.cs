using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ZenneLin
{
    // Annonselisten: de siste viste annonsene i annonselistelogg (kolonne, rad), annonselisteloggantall rader.
    // En annonse åpnes (nettsiden) ved dobbeltklikk
    public partial class FormAnnonseliste : Form
    {
        public FormAnnonseliste()
        {
            InitializeComponent();
        }

        public void init(CustomApplicationContext cac)
        {
            for (int i = 0; i < cac.annonselisteloggantall; i++)
            {
                listViewAnnonser.Items.Add(new ListViewItem(new string[] {
                    cac.annonselistelogg[1, i], cac.annonselistelogg[2, i], cac.annonselistelogg[3, i], cac.annonselistelogg[4, i] }));
            }
        }

        private void listViewAnnonser_ItemActivate(object sender, EventArgs e)
        {
            foreach (ListViewItem annonse in listViewAnnonser.SelectedItems)
                if (annonse.SubItems[2].Text != "") Process.Start(annonse.SubItems[2].Text);
        }
    }
}
