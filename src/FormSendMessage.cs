using System;
using System.Windows.Forms;

namespace ZenneLin
{
    // Melding til SmartCall-brukerne (administrator)
    public partial class FormSendMessage : Form
    {
        private CustomApplicationContext _CustomApplicationContext;

        public FormSendMessage()
        {
            InitializeComponent();
        }

        public void init(CustomApplicationContext cac)
        {
            _CustomApplicationContext = cac;
        }
    }
}
