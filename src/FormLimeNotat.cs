using System;
using System.Windows.Forms;

namespace ZenneLin
{
    // Notat på Lime-historikken for samtalen (limeHistoryId)
    public partial class FormLimeNotat : Form
    {
        private CustomApplicationContext _CustomApplicationContext;
        private string limeHistoryId = "";

        public FormLimeNotat()
        {
            InitializeComponent();
        }

        public void init(CustomApplicationContext cac, string limeHistoryId, string tekst)
        {
            _CustomApplicationContext = cac;
            this.limeHistoryId = limeHistoryId;
            textBoxNotat.Text = tekst;
        }
    }
}
