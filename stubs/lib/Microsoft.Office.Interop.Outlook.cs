// Stand-in for the Outlook COM interop assembly (Microsoft.Office.Interop.Outlook), which no package
// serves and Linux cannot host. The program only declares fields of these two types.
namespace Microsoft.Office.Interop.Outlook
{
    public interface NameSpace { }
    public interface MAPIFolder { }
}
