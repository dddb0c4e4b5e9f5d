using System.Windows.Forms;

namespace ZenneLin
{
    // Typen til et ubrukt felt i CustomApplicationContext; vinduet har ikke innhold
    public partial class FormAngiTelenorCredentials : Form
    {
    }
}
