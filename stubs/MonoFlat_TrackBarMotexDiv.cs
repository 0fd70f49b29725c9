// Stand-in for the MonoFlat theme's MonoFlat_TrackBarMotexDiv (third-party WinForms theme, served by no registry):
// the MonoFlat_TrackBarMotex2 slider with the theme's ValueToSet property.
namespace MonoFlat
{
    public class MonoFlat_TrackBarMotexDiv : MonoFlat_TrackBarMotex2
    {
        public double ValueToSet { get; set; }
    }
}
