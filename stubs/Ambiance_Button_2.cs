// Stand-in for the Ambiance theme's Ambiance_Button_2 (third-party WinForms theme, served by no registry):
// a plain Button with the theme's TextAlignment property.
using System.Drawing;
using System.Windows.Forms;

namespace Ambiance
{
    public class Ambiance_Button_2 : Button
    {
        public StringAlignment TextAlignment { get; set; }

        // \dPurpose: Themed button with the dark theme's text colour.
        public Ambiance_Button_2()
        {
            ForeColor = Color.FromArgb(154, 163, 172);
        }
    }
}
