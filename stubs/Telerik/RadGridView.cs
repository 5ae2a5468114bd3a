// Stand-in for Telerik's WinForms grid: the program only names RadGridView as the type of
// vshNavigator.ExportRadGridView, which every form leaves null. Not the vendor's library.
namespace Telerik.WinControls.UI
{
    public class RadGridView : System.Windows.Forms.Control
    {
    }
}
