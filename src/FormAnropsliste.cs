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

        public void init(CustomApplicationContext cac)
        {
            for (int i = 0; i < cac.anropsantall; i++)
            {
                listViewAnrop.Items.Add(new ListViewItem(new string[] {
                    cac.anropsliste[0, i], cac.anropsliste[1, i], cac.anropsliste[2, i], cac.anropsliste[3, i], cac.anropsliste[6, i] }));
            }
        }
    }
}
