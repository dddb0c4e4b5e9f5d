using System;
using System.Windows.Forms;

namespace ZenneLin
{
    // Mobilstatus for brukerne i mobilBrukereMedStatus
    public partial class FormMobilstatus : Form
    {
        private CustomApplicationContext _CustomApplicationContext;

        public FormMobilstatus()
        {
            InitializeComponent();
        }

        public void init(CustomApplicationContext cac)
        {
            _CustomApplicationContext = cac;
        }

        public void start()
        {
            listViewStatus.Items.Clear();
            foreach (string bruker in _CustomApplicationContext.mobilBrukereMedStatus)
                listViewStatus.Items.Add(new ListViewItem(new string[] { bruker, "" }));
        }
    }
}
