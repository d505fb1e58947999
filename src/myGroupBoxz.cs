using System.Drawing;
using System.Windows.Forms;

namespace FenvaNex
{
    /// <summary>
    /// Lane panel: a GroupBox that paints its BackColor and a solid frame in BorderColor.
    /// </summary>
    public class myGroupBoxz : GroupBox
    {
        private Color borderColor = Color.Black;

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (var back = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(back, ClientRectangle);
            using (var pen = new Pen(borderColor, 2))
                e.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
        }
    }
}
