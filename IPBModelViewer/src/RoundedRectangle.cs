using System.Drawing.Drawing2D;

namespace Agilent.Analytical.Instrument.IPBModel.IPBModelViewer
{
    /// <summary>
    /// Builds the rounded box outline used behind tooltips and hint texts.
    /// </summary>
    public static class RoundedRectangle
    {
        private const float Radius = 5;

        /// <summary>
        /// A closed path around the rectangle with quarter-circle corners; the radius shrinks to
        /// fit a box smaller than two radii.
        /// </summary>
        public static GraphicsPath Create(float x, float y, float width, float height)
        {
            float diameter = System.Math.Min(2 * Radius, System.Math.Min(width, height));
            GraphicsPath path = new GraphicsPath();
            if (diameter <= 0)
            {
                path.AddRectangle(new System.Drawing.RectangleF(x, y, width, height));
                return path;
            }
            path.AddArc(x, y, diameter, diameter, 180, 90);
            path.AddArc(x + width - diameter, y, diameter, diameter, 270, 90);
            path.AddArc(x + width - diameter, y + height - diameter, diameter, diameter, 0, 90);
            path.AddArc(x, y + height - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
