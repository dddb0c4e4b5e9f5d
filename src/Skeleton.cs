// TEMPORARY declaration skeleton: each entry is removed when the real class is written.
using System.Windows.Forms;
namespace ZenneLin
{
    public partial class Form1881API : Form { }
    public partial class FormAngiTelenorCredentials : Form { }
    public partial class FormAnnonseliste : Form { }
    public partial class FormAnropsliste : Form { }
    public partial class FormForhandler : Form { }
    public partial class FormLimeNotat : Form { }
    public partial class FormMittMbn : Form { }
    public partial class FormMobilstatus : Form { }
    public partial class FormProgramlisens : Form { }
    public partial class FormSamtalestatus : Form { }
    public partial class FormSendMessage : Form { }
    public partial class FormSoOnlineLogin : Form { }
    public partial class FormSupport : Form { }
    public partial class FormVisTELprotokollInfo : Form { }
}
