/*
 * Shows one part as an overlay. The constructor paints the part's region highlight and a text
 * label onto the view's image and shows that image in the picture box. Clicking the image or the
 * view button raises ShowPartInModelViewer. The other two toolbar buttons raise
 * AddPartsToPartsList or AddPartsToFavorites. Every event carries m_part. The close button, or a
 * click on the control itself, removes the control from its parent, and that is how the overlay is
 * dismissed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.Analytical.Instrument.IPBModel.IPBModelViewer;
using System.Drawing.Drawing2D;
using PartsFinder.Properties;
using System.Globalization;

namespace PartsFinder
{
    public partial class RegionImageViewer : UserControl
    {
        public delegate void AddPartsToPartsListEventHandler(object sender, AddPartsToPartsListEventArgs e);
        public event AddPartsToPartsListEventHandler AddPartsToPartsList;
        public delegate void AddPartsToFavoritesEventHandler(object sender, AddPartsToFavoritesEventArgs e);
        public event AddPartsToFavoritesEventHandler AddPartsToFavorites;
        public delegate void ShowPartInModelViewerEventHandler(object sender, ShowPartInModelViewerEventArgs e);
        public event ShowPartInModelViewerEventHandler ShowPartInModelViewer;

        /// <summary>
        /// Set only by the part constructor. All four click handlers read it as the payload of the
        /// events they raise.
        /// </summary>
        private PartsTablePart m_part;

        public RegionImageViewer()
        {
            InitializeComponent();
            // Replaces the title panel position set by ApplyResources with the value looked up for
            // the English culture, so the title sits in the same place whatever the current UI
            // culture is.
            this.pnlTitle.Location = (Point)(new System.ComponentModel.ComponentResourceManager(typeof(RegionImageViewer)).GetObject("pnlTitle.Location", System.Globalization.CultureInfo.GetCultureInfo("en")));
            this.pbRegionImage.Cursor = Cursors.Hand;
            // The image reuses the view button's tooltip because clicking it does the same thing.
            tTip.SetToolTip(this.pbRegionImage, this.tsbViewInFinder.ToolTipText);
            pbRegionImage.Click += new EventHandler(pbRegionImage_Click);
        }

        /// <summary>
        /// Draws the highlight and label onto the Image that the view decodes for this viewer
        /// alone. A null part leaves the viewer empty, and its buttons then raise no events.
        /// </summary>
        public RegionImageViewer(PartsTablePart partToView)
            : this()
        {
            m_part = partToView;
            if (m_part != null)
            {
                lblTitle.Text = string.Format(Resources.QuickViewTitlePattern, partToView.Part.PartNumber, partToView.Part.GetDisplayString(partToView.ViewAndRegion.View));
                Image img = partToView.ViewAndRegion.View.Image;
                using Graphics g = Graphics.FromImage(img);
                using SolidBrush fillBrush = new SolidBrush(Color.FromArgb(165, Color.LightSteelBlue));
                using Pen highlightPen = new Pen(ControlPaint.Dark(Color.LightSteelBlue));
                // Drawn through g straight into the view's Image before it is given to the picture
                // box. Alpha 165 of 255 leaves the drawing underneath visible.
                g.FillPath(fillBrush, partToView.ViewAndRegion.Region.Path);
                g.DrawPath(highlightPen, partToView.ViewAndRegion.Region.Path);
                this.pbRegionImage.Image = img;
                string displayText = partToView.ViewAndRegion.Region.RegionDisplayText.GetLocaleFromDictionary(CultureInfo.CurrentUICulture);
                displayText += "\n" + partToView.Part.PartNumber + ": " + partToView.Part.GetDisplayString(partToView.ViewAndRegion.View);

                if (!string.IsNullOrEmpty(displayText))
                {
                    using Font displayFont = new Font(SystemFonts.IconTitleFont, FontStyle.Bold);
                    // Placement depends on the region's bounding box and on which image half its
                    // left and top edges fall in. The measured text is padded by 5 pixels in each
                    // direction.
                    RectangleF bounds = partToView.ViewAndRegion.Region.Path.GetBounds();
                    SizeF displayTextSize = g.MeasureString(displayText, displayFont);
                    float displayTextWidth = displayTextSize.Width + 5;
                    float displayTextHeight = displayTextSize.Height + 5;
                    float x, y;

                    // Left half: a top-half region gets the label below it, and a bottom-half
                    // region gets it to the right. Example: on an 800 by 600 image, Left 100, Top
                    // 400 and Right 180 give 400 > 300, so x = 185 and y = 400.
                    if (bounds.Left <= (img.Width / 2))
                    {
                        if (bounds.Top <= (img.Height / 2))
                        {
                            x = bounds.Left;
                            y = bounds.Bottom + 5;
                        }
                        else
                        {
                            x = bounds.Right + 5;
                            y = bounds.Top;
                        }
                    }
                    else
                    {
                        // Right half: a bottom-half region gets the label above it and to the
                        // left. Example: width 125, height 35, Right 780 and Top 550 give x = 651
                        // and y = 511.
                        if (bounds.Top <= (img.Height / 2))
                        {
                            x = bounds.Left;
                            y = bounds.Bottom + 5;
                        }
                        else
                        {
                            x = bounds.Right - displayTextWidth - 4;
                            y = bounds.Top - displayTextHeight - 4;
                        }
                    }

                    // A label that runs past the right or bottom edge is shifted back by the
                    // overflow. For example, y 585 with height 35 on a 600-high image becomes 565.
                    if ((x + displayTextWidth) > img.Width)
                        x -= ((x + displayTextWidth) - img.Width);
                    if ((y + displayTextHeight) > img.Height)
                        y -= ((y + displayTextHeight) - img.Height);

                    using SolidBrush textBrush = new SolidBrush(ControlPaint.Dark(Color.LightSteelBlue));
                    using SolidBrush backingBrush = new SolidBrush(Color.FromArgb(225, Color.White));
                    using GraphicsPath backingPath = RoundedRectangle.Create(x, y, displayTextWidth, displayTextHeight);
                    // The white backing at alpha 225 is outlined with the region's pen, and the
                    // text is inset 2 pixels inside it.
                    g.FillPath(backingBrush, backingPath);
                    g.DrawPath(highlightPen, backingPath);
                    g.DrawString(displayText, displayFont, textBrush, new PointF(x + 2, y + 2));
                }
            }
        }

        /// <summary>
        /// A click on the bare control area closes the overlay, the same as the close button.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (this.Parent != null)
            {
                Parent.Controls.Remove(this);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                Parent.Controls.Remove(this);
            }
        }

        private void tsbPartsList_Click(object sender, EventArgs e)
        {
            if (m_part != null && AddPartsToPartsList != null)
            {
                // The single part goes into a one-element array, the shape the list event
                // arguments take.
                AddPartsToPartsList.Invoke(this, new AddPartsToPartsListEventArgs(new PartsTablePart[] { m_part }));
            }
        }

        private void tsbFavorites_Click(object sender, EventArgs e)
        {
            if (m_part != null && AddPartsToFavorites != null)
            {
                AddPartsToFavorites.Invoke(this, new AddPartsToFavoritesEventArgs(new PartsTablePart[] { m_part }));
            }
        }

        private void tsbViewInFinder_Click(object sender, EventArgs e)
        {
            if (m_part != null && ShowPartInModelViewer != null)
            {
                ShowPartInModelViewer.Invoke(this, new ShowPartInModelViewerEventArgs(m_part));
            }
        }

        private void pbRegionImage_Click(object sender, EventArgs e)
        {
            if (m_part != null && ShowPartInModelViewer != null)
            {
                // Same as the view button. SearchControl's subscriber removes this viewer before
                // it forwards the event.
                ShowPartInModelViewer.Invoke(this, new ShowPartInModelViewerEventArgs(m_part));
            }
        }

    }
}
