/*
 * Paints the text itself, turned a quarter turn counter-clockwise so that it reads upward, centred
 * in the control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SollaTra.Fgps.TrackingWindow
{
    /// <summary>
    /// A label whose text reads bottom to top, centred.
    /// </summary>
    public class VerticalLabel : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);

            SizeF textSize = e.Graphics.MeasureString(Text, Font);
            // For a 20x100 label and 12x60 text, the origin moves to (4,80), so after rotating the
            // text spans x 4..16 and y 20..80.
            e.Graphics.TranslateTransform((Width - textSize.Height) / 2, (Height + textSize.Width) / 2);
            e.Graphics.RotateTransform(-90);

            using (Brush brush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(Text, Font, brush, 0, 0);
            }
        }
    }
}
