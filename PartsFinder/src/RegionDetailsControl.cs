/*
 * Shows one region's parts in a grid where the user ticks rows and sends them, through two events,
 * to the favorites or to the parts list. The control removes itself from its parent when it or its
 * close button is clicked. AddPart is the only way rows get in, and it keeps m_parts and the grid
 * rows in the same order, so a row index can be used in either. SelectedParts and the cell-click
 * handler rely on that pairing. Each event carries new PartsTablePart objects built from the
 * ticked parts. CloseButton paints the visual-style close glyph that matches the current mouse
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using PartsFinder.Properties;

namespace PartsFinder
{
    public partial class RegionDetailsControl : UserControl
    {
        SolidBrush m_brush = new SolidBrush(Color.FromArgb(100, Color.Black));
        PartsFinderModelInfo m_modelInfo;
        /// <summary>
        /// Row i of dgvParts always describes m_parts[i]; both are only changed together in
        /// AddPart, with inserts at index 0 or appends at the end.
        /// </summary>
        List<PartsTablePart> m_parts = new List<PartsTablePart>();

        public delegate void AddPartsToFavoritesEventHandler(object sender, AddPartsToFavoritesEventArgs e);
        public delegate void AddPartsToPartsListEventHandler(object sender, AddPartsToPartsListEventArgs e);

        public RegionDetailsControl(PartsFinderModelInfo modelInfo)
        {
            InitializeComponent();

            // Reads the title panel position from the resources for the "en" culture, replacing
            // the localized value that ApplyResources set in InitializeComponent, so every
            // language uses the same position.
            pnlTitle.Location = (Point)new ComponentResourceManager(typeof(RegionDetailsControl)).GetObject("pnlTitle.Location", System.Globalization.CultureInfo.GetCultureInfo("en"));

            m_modelInfo = modelInfo;

            // The custom header cell reports clicks on its checkbox, and the handler copies that
            // checked state to every row.
            DatagridViewCheckBoxHeaderCell headerCell = new DatagridViewCheckBoxHeaderCell();
            headerCell.Value = "";
            headerCell.OnCheckBoxClicked += new CheckBoxClickedHandler(headerCheckBoxCell_OnCheckBoxClicked);
            clmCheckBox.HeaderCell = headerCell;
            dgvParts.CellClick += new DataGridViewCellEventHandler(dgvParts_CellClick);
            // AddPart writes the part number into both the link column and the part-number column,
            // so hiding one and showing the other only switches between a link and plain text.
            if (Settings.Default.DisablePartLinks)
            {
                clmLink.Visible = false;
                clmPartNumber.Visible = true;
            }
            // The part-type column is shown only for service-level models when
            // PartsFinderVars.FSEVersion is set.
            if (modelInfo.Model.ServiceLevelModel && PartsFinderVars.FSEVersion)
            {
                int serviceCol = dgvParts.Columns.IndexOf(clmPartType);
                dgvParts.Columns[serviceCol].Visible = true;
            }
        }

        void dgvParts_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // m_parts and the grid rows share indexes, so e.RowIndex is used for both. Negative
            // RowIndex is the header row. NotForTrade and Service parts never open a link,
            // even if their cell is clicked.
            if ((e.RowIndex >= 0) && (m_parts[e.RowIndex].Part.PartType != Agilent.Analytical.Instrument.IPBModel.IPBModelPartType.NotForTrade
                && m_parts[e.RowIndex].Part.PartType != Agilent.Analytical.Instrument.IPBModel.IPBModelPartType.Service))
            {
                // Only clicks in the link column open a URL; the cell's part number fills the
                // String.Format placeholder of PartLinkUrlPattern, for example a pattern ending in
                // "{0}" with part number 123 gives that URL ending in 123.
                if (e.ColumnIndex == dgvParts.Columns.IndexOf(clmLink))
                {
                    Process.Start(new ProcessStartInfo(String.Format(Settings.Default.PartLinkUrlPattern, dgvParts.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())));
                }
            }
        }

        /// <summary>
        /// Setting CurrentCell to null ends any checkbox edit in progress, so the cell being edited
        /// also takes the new state. Cells[0] is the checkbox column because it comes first in the
        /// designer's column order.
        /// </summary>
        void headerCheckBoxCell_OnCheckBoxClicked(bool state)
        {
            dgvParts.CurrentCell = null;
            foreach (DataGridViewRow row in dgvParts.Rows)
                row.Cells[0].Value = state;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
        }

        /// <summary>
        /// A click on the control's own surface closes it the same way the close button does.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
        }

        public void AddPart(PartsTablePart part)
        {
            // A part with no Part object is skipped and never enters m_parts or the grid. Every
            // part type that is neither Standard nor Service is labelled "Not for trade".
            string moduleType = null;
            if (part.Part != null)
            {
                if (part.Part.PartType == Agilent.Analytical.Instrument.IPBModel.IPBModelPartType.Standard)
                {
                    moduleType = "Standard";
                }
                else if (part.Part.PartType == Agilent.Analytical.Instrument.IPBModel.IPBModelPartType.Service)
                {
                    moduleType = "Service Part";
                }
                else
                {
                    moduleType = "Not for trade";
                }

                // Installed parts go to the top of the grid and use the same colours when selected
                // and unselected, so selecting the row does not change how it looks.
                if (part.Part.Installed)
                {
                    Color installedBackColor = Color.FromArgb(0, 133, 213);
                    Color installedForeColor = Color.White;

                    // Inserting at index 0 in both the list and the grid keeps them aligned, and
                    // each installed part added later ends up above the ones added before it.
                    m_parts.Insert(0, part);
                    dgvParts.Rows.Insert(0, false, part.Part.PartNumber, part.Part.PartNumber, moduleType, part.Part.Qty, String.Format(Properties.Resources.InstalledPartFormat, part.Part.GetDisplayString(part.ViewAndRegion.View)));
                    DataGridViewRow installedRow = dgvParts.Rows[0];
                    installedRow.DefaultCellStyle.ForeColor = installedForeColor;
                    installedRow.DefaultCellStyle.BackColor = installedBackColor;
                    installedRow.DefaultCellStyle.SelectionForeColor = installedForeColor;
                    installedRow.DefaultCellStyle.SelectionBackColor = installedBackColor;

                    // Cells[1] is the link column; its link colour is set to white so it stays
                    // readable on the blue background.
                    DataGridViewLinkCell installedCell = (DataGridViewLinkCell)installedRow.Cells[1];
                    installedCell.ToolTipText = Properties.Resources.LinkToolTip;
                    installedCell.LinkColor = Color.White;
                    // Non-standard parts get a plain read-only text cell showing the part number
                    // in place of the link cell, so they don't look clickable. dgvParts_CellClick
                    // already ignores Service and NotForTrade rows.
                    if (part.Part.PartType != Agilent.Analytical.Instrument.IPBModel.IPBModelPartType.Standard)
                    {
                        dgvParts.Rows[0].Cells[clmLink.Index] = new DataGridViewTextBoxCell();
                        dgvParts.Rows[0].Cells[clmLink.Index].ToolTipText = null;
                        dgvParts.Rows[0].Cells[clmLink.Index].ReadOnly = true;
                        dgvParts.Rows[0].Cells[clmLink.Index].Value = part.Part.PartNumber;
                    }
                }
                else
                {
                    m_parts.Add(part);
                    // Rows.Add returns the index of the new row, which equals m_parts.Count - 1
                    // after the Add above it.
                    int row = dgvParts.Rows.Add(false, part.Part.PartNumber, part.Part.PartNumber, moduleType, part.Part.Qty, part.Part.GetDisplayString(part.ViewAndRegion.View));
                    dgvParts.Rows[row].Cells[1].ToolTipText = Properties.Resources.LinkToolTip;
                    if (part.Part.PartType != Agilent.Analytical.Instrument.IPBModel.IPBModelPartType.Standard)
                    {
                        dgvParts.Rows[row].Cells[clmLink.Index] = new DataGridViewTextBoxCell();
                        dgvParts.Rows[row].Cells[clmLink.Index].ToolTipText = null;
                        dgvParts.Rows[row].Cells[clmLink.Index].ReadOnly = true;
                        dgvParts.Rows[row].Cells[clmLink.Index].Value = part.Part.PartNumber;
                    }
                }
            }
        }

        public PartsTablePart[] Parts
        {
            get
            {
                // Returns a new array in grid order, so callers cannot change m_parts through it.
                return m_parts.ToArray();
            }
        }

        public PartsTablePart[] SelectedParts
        {
            get
            {
                // Clearing CurrentCell first commits a checkbox that was just clicked, so its new
                // value is read here. Every row is added with false in the checkbox column, so
                // Value holds a bool for the cast.
                dgvParts.CurrentCell = null;
                int checkBoxColumn = dgvParts.Columns.IndexOf(clmCheckBox);
                List<PartsTablePart> parts = new List<PartsTablePart>();
                for (int i = 0; i < dgvParts.Rows.Count; i++)
                {
                    DataGridViewCheckBoxCell checkBoxCell = dgvParts.Rows[i].Cells[checkBoxColumn] as DataGridViewCheckBoxCell;
                    if ((checkBoxCell != null) && ((bool)checkBoxCell.Value))
                    {
                        // Row i maps to m_parts[i] because the two are kept aligned.
                        parts.Add(m_parts[i]);
                    }
                }
                return parts.ToArray();
            }
        }

        public string TitleText
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
                lblTitle.Text = value;
            }
        }

        public event AddPartsToPartsListEventHandler AddPartsToPartsList;
        public event AddPartsToFavoritesEventHandler AddPartsToFavorites;

        private void tsbFavorites_Click(object sender, EventArgs e)
        {
            // The event is raised even when nothing is ticked; handlers then get an empty array.
            AddPartsToFavorites?.Invoke(this, new AddPartsToFavoritesEventArgs(this.SelectedParts));
        }

        private void tsbPartsList_Click(object sender, EventArgs e)
        {
            AddPartsToPartsList?.Invoke(this, new AddPartsToPartsListEventArgs(this.SelectedParts));
        }
    }

    /// <summary>
    /// Builds a new PartsTablePart from each part's Part, Model, ViewAndRegion and Quantity, so the
    /// parts the handler receives are separate objects from the ones in m_parts. The property
    /// returns a new array on each read.
    /// </summary>
    public class AddPartsToPartsListEventArgs : EventArgs
    {
        private List<PartsTablePart> m_newParts = new List<PartsTablePart>();

        public AddPartsToPartsListEventArgs(PartsTablePart[] newParts)
        {
            foreach (var part in newParts)
            {
                m_newParts.Add(new PartsTablePart(part.Part, part.Model, part.ViewAndRegion, part.Quantity));
            }
        }

        public PartsTablePart[] NewPartsListParts
        {
            get
            {
                return m_newParts.ToArray();
            }
        }
    }

    /// <summary>
    /// Builds its parts the same way as AddPartsToPartsListEventArgs, for the favorites event.
    /// </summary>
    public class AddPartsToFavoritesEventArgs : EventArgs
    {
        private List<PartsTablePart> m_newParts = new List<PartsTablePart>();

        public AddPartsToFavoritesEventArgs(PartsTablePart[] newParts)
        {
            foreach (var part in newParts)
            {
                m_newParts.Add(new PartsTablePart(part.Part, part.Model, part.ViewAndRegion, part.Quantity));
            }
        }

        public PartsTablePart[] NewFavoritesParts
        {
            get
            {
                return m_newParts.ToArray();
            }
        }
    }

    public class CloseButton : Button
    {
        /// <summary>
        /// Evaluated once, when the type is first used, so changes to the visual-style setting
        /// while the program runs are not seen.
        /// </summary>
        static bool SupportsVisualStyles = System.Windows.Forms.VisualStyles.VisualStyleInformation.IsEnabledByUser && System.Windows.Forms.VisualStyles.VisualStyleInformation.IsSupportedByOS;

        bool m_mouseOver;
        bool m_mouseDown;

        System.Windows.Forms.VisualStyles.VisualStyleRenderer normalRenderer;
        System.Windows.Forms.VisualStyles.VisualStyleRenderer hotRenderer;
        System.Windows.Forms.VisualStyles.VisualStyleRenderer pressedRenderer;

        /// <summary>
        /// A renderer is made only for each close-button state the current style defines. If
        /// creating one throws InvalidOperationException, that renderer and any later ones stay
        /// null.
        /// </summary>
        public CloseButton()
        {
            if (SupportsVisualStyles)
            {
                try
                {
                    if (System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsElementDefined(System.Windows.Forms.VisualStyles.VisualStyleElement.Window.CloseButton.Normal))
                        normalRenderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.Window.CloseButton.Normal);
                    if (System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsElementDefined(System.Windows.Forms.VisualStyles.VisualStyleElement.Window.CloseButton.Hot))
                        hotRenderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.Window.CloseButton.Hot);
                    if (System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsElementDefined(System.Windows.Forms.VisualStyles.VisualStyleElement.Window.CloseButton.Pressed))
                        pressedRenderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.Window.CloseButton.Pressed);
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            m_mouseOver = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_mouseOver = false;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            m_mouseDown = true;
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            m_mouseDown = false;
        }

        /// <summary>
        /// The pressed state takes priority over hover, and hover over normal. When visual styles
        /// are on but the renderer for the current state is null, nothing is painted, not even the
        /// base button; base painting runs only when visual styles are off.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (SupportsVisualStyles)
            {
                if (m_mouseDown)
                {
                    if (pressedRenderer != null)
                        pressedRenderer.DrawBackground(e.Graphics, ClientRectangle, e.ClipRectangle);
                }
                else if (m_mouseOver)
                {
                    if (hotRenderer != null)
                        hotRenderer.DrawBackground(e.Graphics, ClientRectangle, e.ClipRectangle);
                }
                else
                {
                    if (normalRenderer != null)
                        normalRenderer.DrawBackground(e.Graphics, ClientRectangle, e.ClipRectangle);
                }
            }
            else
            {
                base.OnPaint(e);
            }
        }
    }
}
