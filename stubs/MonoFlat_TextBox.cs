// Stand-in for the MonoFlat theme's MonoFlat_TextBox (third-party WinForms theme, served by no registry):
// a plain TextBox with the theme's Image and TextAlignment properties.
using System.Drawing;
using System.Windows.Forms;

namespace MonoFlat
{
    public class MonoFlat_TextBox : TextBox
    {
        public Image Image { get; set; }

        public HorizontalAlignment TextAlignment
        {
            get { return TextAlign; }
            set { TextAlign = value; }
        }
    }
}
