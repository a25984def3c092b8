using System.Drawing;
using System.Windows.Forms;

namespace PartsFinder
{
    /// <summary>
    /// A navigation button that shows a count as a small badge in its top right corner; no badge
    /// is drawn for zero.
    /// </summary>
    public class ToolStripButtonCounter : ToolStripButton
    {
        private int m_count;

        /// <summary>
        /// The number shown in the badge; setting it repaints the button.
        /// </summary>
        public int Count
        {
            get { return m_count; }
            set
            {
                m_count = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_count > 0)
            {
                string text = m_count.ToString();
                using (Font badgeFont = new Font(Font.FontFamily, 7f, FontStyle.Bold))
                {
                    SizeF size = e.Graphics.MeasureString(text, badgeFont);
                    float width = System.Math.Max(size.Width + 2, size.Height);
                    RectangleF badge = new RectangleF(Width - width - 2, 1, width, size.Height);
                    e.Graphics.FillEllipse(Brushes.Firebrick, badge);
                    e.Graphics.DrawString(text, badgeFont, Brushes.White, badge.X + (width - size.Width) / 2, badge.Y);
                }
            }
        }
    }
}
