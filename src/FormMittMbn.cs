using System.Windows.Forms;

namespace ZenneLin
{
    // Vinduet "Vis Telenor Mitt MBN" (VisTelenorMittMBN/SkjulTelenorMittMBN)
    public partial class FormMittMbn : Form
    {
        public FormMittMbn()
        {
            InitializeComponent();
        }
    }
}
