// Stand-in for the MonoFlat theme's MonoFlat_TrackBarMotex2 (third-party WinForms theme, served by no registry):
// a slider that paints a track, a thumb at Value and the value, and follows the mouse while pressed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MonoFlat
{
    public class MonoFlat_TrackBarMotex2 : Control
    {
        public enum ValueDivisor { By1 }

        private int _value;
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 10;
        public bool Custom { get; set; }
        public bool DrawValues { get; set; }
        public bool JumpToMouse { get; set; }
        public ValueDivisor ValueDivison { get; set; }

        public int Value
        {
            get { return _value; }
            set { _value = value; Invalidate(); }
        }

        // \dPurpose: Double-buffered slider in the dark theme's colours.
        public MonoFlat_TrackBarMotex2()
        {
            DoubleBuffered = true;
            ForeColor = Color.FromArgb(154, 163, 172);
        }

        // \dPurpose: Moves the thumb to the mouse when pressed (with JumpToMouse).
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (JumpToMouse) SetValueFromMouse(e.X);
            base.OnMouseDown(e);
        }

        // \dPurpose: Drags the thumb while the left button is held.
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) SetValueFromMouse(e.X);
            base.OnMouseMove(e);
        }

        // \dPurpose: Sets Value from the mouse's X, kept within Minimum..Maximum.
        private void SetValueFromMouse(int x)
        {
            int span = Math.Max(Width - 20, 1);
            int value = Minimum + (int)Math.Round((x - 10) * (double)(Maximum - Minimum) / span);
            Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }

        // \dPurpose: Paints the track, the thumb at Value's place and, with DrawValues, the value.
        protected override void OnPaint(PaintEventArgs e)
        {
            int y = Height / 3;
            double part = Maximum > Minimum ? (double)(Value - Minimum) / (Maximum - Minimum) : 0;
            int x = 10 + (int)((Width - 20) * Math.Max(0, Math.Min(1, part)));
            using (Pen track = new Pen(Color.FromArgb(80, 80, 88), 4))
                e.Graphics.DrawLine(track, 10, y, Width - 10, y);
            using (Brush thumb = new SolidBrush(ForeColor))
            {
                e.Graphics.FillEllipse(thumb, x - 7, y - 7, 14, 14);
                if (DrawValues) e.Graphics.DrawString(Value.ToString(), Font, thumb, x - 8, y + 9);
            }
        }
    }
}
