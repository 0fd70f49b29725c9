// Stand-in for the Ambiance theme's Ambiance_Label (third-party WinForms theme, served by no registry): a plain Label.
using System.Windows.Forms;

namespace Ambiance
{
    public class Ambiance_Label : Label
    {
    }
}
