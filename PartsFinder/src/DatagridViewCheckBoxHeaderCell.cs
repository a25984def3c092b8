/*
 * Draws a check box centred in a grid column header and keeps the checked state in the header cell
 * itself. Every mouse click on the header flips that state, passes the new value to
 * OnCheckBoxClicked subscribers and invalidates the cell, so the next Paint draws the matching
 * glyph.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace PartsFinder
{
    /// <summary>
    /// A column header that draws a check box; a click on the header toggles it and raises
    /// OnCheckBoxClicked with the new state.
    /// </summary>
    public class DatagridViewCheckBoxHeaderCell : DataGridViewColumnHeaderCell
    {
        private bool m_checked;
        private Rectangle m_checkBoxBounds;

        public event CheckBoxClickedHandler OnCheckBoxClicked;

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue,
                errorText, cellStyle, advancedBorderStyle, paintParts);
            // The glyph size comes from the current visual style, so the centring works for any
            // theme: a 13 by 13 glyph in a 100 by 24 cell starts 43 and 5 pixels in.
            Size size = CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal);
            Point location = new Point(cellBounds.X + (cellBounds.Width - size.Width) / 2, cellBounds.Y + (cellBounds.Height - size.Height) / 2);
            m_checkBoxBounds = new Rectangle(location.X - cellBounds.X, location.Y - cellBounds.Y, size.Width, size.Height);
            CheckBoxRenderer.DrawCheckBox(graphics, location, m_checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Any click on the header toggles the state, not only a click inside the glyph.
            m_checked = !m_checked;
            if (OnCheckBoxClicked != null)
            {
                OnCheckBoxClicked(m_checked);
            }
            if (DataGridView != null)
            {
                DataGridView.InvalidateCell(this);
            }
            base.OnMouseClick(e);
        }
    }
}
