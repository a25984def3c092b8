using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using PartsFinder.Properties;

namespace PartsFinder
{
	/// <summary>
	/// base class to be subclassed for a view for a list of parts
	/// 
	/// Derived classes may merge parts differently
	/// </summary>
	public class PartsTable : UserControl
	{
		private bool					m_collapsed;
		private bool					m_collapsible = true;
		private bool					m_additiveQty;
		public event PartsListPartAddedEventHandler PartCountChanged;
		private List<PartsTablePart>	m_parts = new List<PartsTablePart>();

		private IContainer						components;
		private Panel							pnlTitle;
		private PictureBox						pbCollapse;
		private Label							lblTitle;
		private DataGridView					dgvParts;
		private DataGridViewCheckBoxColumn		dataGridViewCheckBoxColumn1;
		private DataGridViewLinkColumn			dataGridViewLinkColumn1;
		private DataGridViewTextBoxColumn		dataGridViewTextBoxColumn1;
		private DataGridViewCheckBoxColumn		clmCheckBox;
		private DataGridViewTextBoxColumn		clmQty;
		private DataGridViewLinkColumn			clmParentView;
		private DataGridViewLinkColumn			clmLink;
		private DataGridViewTextBoxColumn		clmPartNumber;
		private DataGridViewTextBoxColumn		clmDescription;

		public PartsTable()
			: base()
		{
			InitializeComponent();
			pbCollapse.Click += new EventHandler(pbCollapse_Click);
			pnlTitle.Click += new EventHandler(pnlTitle_Click);
			this.lblTitle.Click += new EventHandler(lblTitle_Click);

			DatagridViewCheckBoxHeaderCell checkBoxHeader = new DatagridViewCheckBoxHeaderCell();
			checkBoxHeader.Value = "";
			checkBoxHeader.OnCheckBoxClicked += new CheckBoxClickedHandler(headerCheckBoxCell_OnCheckBoxClicked);
			clmCheckBox.HeaderCell = checkBoxHeader;
			dgvParts.CellClick += new DataGridViewCellEventHandler(dgvParts_CellClick);
			dgvParts.EditMode = DataGridViewEditMode.EditOnEnter;
			dgvParts.CellValueChanged += new DataGridViewCellEventHandler(dgvParts_CellValueChanged);
			dgvParts.CellMouseEnter += new DataGridViewCellEventHandler(dgvParts_CellMouseEnter);
			dgvParts.ColumnWidthChanged += new DataGridViewColumnEventHandler(dgvParts_ColumnWidthChanged);

			// hide PartLinkURL column
			if(Settings.Default.DisablePartLinks)
			{
				clmLink.Visible = false;
				clmPartNumber.Visible = true;
			}

		}

		/// <summary>
		/// For some reason, width was not changing.  Need to do this to make sure the columns are visible
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvParts_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			ResizeBasedOnRowHeights();
		}

		private void dgvParts_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			if(e.ColumnIndex == clmLink.Index && clmLink.Displayed)
				return;

			if(e.ColumnIndex == clmQty.Index && clmQty.Displayed && e.RowIndex >= 0)
			{
				dgvParts.Cursor = Cursors.IBeam;
				return;
			}
			dgvParts.Cursor = Cursors.Default;
		}

		private void dgvParts_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if(e.ColumnIndex == clmQty.Index && e.RowIndex >= 0 && m_parts.Count > e.RowIndex)
			{
				// FormattedValue is read with '.' and ',' stripped, so a typed "1,000" or "1.000"
				// both parse as 1000. If the text does not parse, the stored quantity is written
				// back below.
				DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell) dgvParts.Rows[e.RowIndex].Cells[e.ColumnIndex];
				int qty = m_parts[e.RowIndex].Quantity;
				if(Int32.TryParse(cell.FormattedValue.ToString().Replace(".", "").Replace(",", ""), out qty))
				{
					// A typed quantity arrives while the grid is still ending the edit. Removing the row,
					// or raising PartCountChanged (its handlers read Parts, which clears CurrentCell),
					// would end that edit again and re-enter here, so the count is kept now for Parts
					// and the rest is done once the edit has ended.
					if(cell.IsInEditMode)
					{
						if(qty != 0)
							m_parts[e.RowIndex].Quantity = qty;
						BeginInvoke(new DataGridViewCellEventHandler(dgvParts_CellValueChanged), sender, e);
						return;
					}
					// A quantity of zero removes the row. The early return matters because the row
					// no longer exists and the write-back below would index past it.
					if(qty == 0)
					{
						RemovePart(m_parts[e.RowIndex]);
						return;
					}
					else
					{
						m_parts[e.RowIndex].Quantity = qty;
						if(PartCountChanged != null)
							PartCountChanged(this, new PartsListPartEventArgs(PartCount));
					}
				}
				// The cell is reset from the model, which undoes unparsable input and normalises the
				// digits that were typed. Mono raises CellValueChanged even for an equal value, so
				// the value is written only when it differs, or this handler would recurse.
				if(!Equals(cell.Value, m_parts[e.RowIndex].Quantity))
					cell.Value = m_parts[e.RowIndex].Quantity;
			}
		}

		/// <summary>
		/// Title to show in this table
		/// </summary>
		public string Title
		{
			get{return lblTitle.Text;}
			set { lblTitle.Text = value;}
		}

		/// <summary>
		/// Set this to true to show the source model and view for each part in the list
		/// </summary>
		public bool ViewColumnVisible
		{
			get{return clmParentView.Visible;}
			set{clmParentView.Visible = value;}
		}

		/// <summary>
		/// set this to true to show the quantity for each line item in the table
		/// </summary>
		public bool QtyColumnVisible
		{
			get { return clmQty.Visible; }
			set { clmQty.Visible = value; }
		}

		/// <summary>
		/// sets how a duplicate add will affect quantity.  
		/// For instance, ordering parts after a search might allow duplicate part numbers to be added.
		/// In that case each duplicate add shouldbe shown as an additive quantity.
		/// </summary>
		public bool IncreaseQtyOnAdd
		{
			get { return m_additiveQty; }
			set { m_additiveQty = value; }
		}
		
		public PartsTablePart[] Parts
		{
			get
			{
				// Clearing CurrentCell ends any edit in progress, so a quantity still being typed
				// is committed through CellValueChanged before the array is copied.
				dgvParts.CurrentCell = null;
				return m_parts.ToArray();
			}
		}

		public PartsTablePart[] SelectedParts
		{
			get
			{
				// Clearing CurrentCell commits a checkbox that is still in edit mode, so a
				// just-clicked tick is counted.
				dgvParts.CurrentCell = null;
				int iCol = dgvParts.Columns.IndexOf(clmCheckBox);
				List<PartsTablePart> selectedParts = new List<PartsTablePart>();
				// Grid rows and m_parts are kept index-aligned by AddPart and RemovePart, which is
				// why row iRow maps to m_parts[iRow].
				for(int iRow = 0; iRow < dgvParts.Rows.Count; iRow++)
				{
					DataGridViewCheckBoxCell cell = dgvParts.Rows[iRow].Cells[iCol] as DataGridViewCheckBoxCell;
					if(cell != null && (bool)cell.Value)
						selectedParts.Add(m_parts[iRow]);
				}
				return selectedParts.ToArray();
			}
		}

		/// <summary>
		/// Count of parts found in this table
		/// </summary>
		public virtual int PartCount
		{
			get
			{
				int iCount = 0;
				foreach(PartsTablePart partsTablePart in m_parts)
					iCount += partsTablePart.Quantity;
				return iCount;
			}
		}

		private void dgvParts_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if(e.RowIndex >= 0 && e.ColumnIndex == dgvParts.Columns.IndexOf(clmLink))
			{
				DataGridViewCell cell = dgvParts.Rows[e.RowIndex].Cells[e.ColumnIndex];
				if(cell.Value != null)
				{
					// PartLinkUrlPattern is a String.Format pattern whose {0} receives the part
					// number held in the link cell. The resulting string is opened by the shell.
					Process.Start(new ProcessStartInfo(String.Format(Settings.Default.PartLinkUrlPattern, cell.Value.ToString())));
				}
			}
			if(e.RowIndex >= 0 && e.ColumnIndex == dgvParts.Columns.IndexOf(clmParentView))
			{
				if(dgvParts.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
				{
					PartsTablePart part = m_parts[e.RowIndex];
					if(ShowImageViewer != null)
						ShowImageViewer(this, new ShowImageViewerEventArgs(part));
				}
			}
		}

		/// <summary>
		/// handler for header check all check box
		/// </summary>
		/// <param name="state"></param>
		private void headerCheckBoxCell_OnCheckBoxClicked(bool state)
		{
			// Clearing CurrentCell first stops a cell in edit mode from keeping its old value
			// while every row's check column is set.
			dgvParts.CurrentCell = null;
			foreach(DataGridViewRow dataGridViewRow in dgvParts.Rows)
				dataGridViewRow.Cells[0].Value = state;
		}

		public void RemovePart(PartsTablePart part)
		{
			// Removal is by index so that the list and the grid rows stay aligned.
			int iIndex = m_parts.IndexOf(part);
			m_parts.RemoveAt(iIndex);
			dgvParts.Rows.RemoveAt(iIndex);

			if(PartCountChanged != null)
				PartCountChanged(this, new PartsListPartEventArgs(PartCount));

			ResizeBasedOnRowHeights();
		}

		/// <summary>
		/// Find a part in this table
		/// 
		/// compares part number and view unless this table is not showing the source view in the list (such as the parts list)
		/// </summary>
		/// <param name="findPart"></param>
		/// <returns></returns>
		protected int FindPart(PartsTablePart findPart)
		{
			// A matching part number alone counts as a match unless the view column is visible and
			// both parts carry a view. In that case the view IDs must also be equal, and a
			// different view is skipped so the search goes on.
			foreach(PartsTablePart part in m_parts)
				if(part.Part.PartNumber == findPart.Part.PartNumber)
				{
					if(clmParentView.Visible)
						if(part.ViewAndRegion != null && findPart.ViewAndRegion != null)
							if(part.ViewAndRegion.View != null && findPart.ViewAndRegion.View != null)
							{
								if(part.ViewAndRegion.View.ID == findPart.ViewAndRegion.View.ID)
									return m_parts.IndexOf(part);
							}
							else
								return m_parts.IndexOf(part);
						else
							return m_parts.IndexOf(part);
					else
						return m_parts.IndexOf(part);
				}
			return -1;
		}

		/// <summary>
		/// called when finished adding parts
		/// 
		/// subclass can override this to do something after all parts are added
		/// </summary>
		public virtual void PartAddsComplete()
		{
			ResizeBasedOnRowHeights();
		}

		/// <summary>
		/// expand or collapse table so no white space is left over below the table
		/// </summary>
		private void ResizeBasedOnRowHeights()
		{
			// The 25 adds room for the column header above the summed row heights, so no blank
			// space is left under the last row.
			int iHeight = 25;
			foreach(DataGridViewRow row in dgvParts.Rows)
				iHeight += row.Height;
			dgvParts.Height = iHeight;
		}

		/// <summary>
		/// Add a part to this table
		/// 
		/// checks if part already exists to determine full add or qty update.
		/// </summary>
		/// <param name="part"></param>
		public virtual void AddPart(PartsTablePart part)
		{
			string strModelTitle = String.Empty;
			// When there is no view, the view column shows an empty title.
			if(part.ViewAndRegion != null && part.ViewAndRegion.View != null)
				strModelTitle = part.ViewAndRegion.View.DisplayName.GetLocaleFromDictionary(CultureInfo.CurrentUICulture);
			int iIndex = FindPart(part);
			// A new part adds both a list entry and a grid row at the same index.
			if(iIndex < 0)
			{
				m_parts.Add(part);
				int iRow = dgvParts.Rows.Add(false, part.Quantity, strModelTitle, part.Part.PartNumber, part.Part.PartNumber, part.Part.GetDisplayString(part.ViewAndRegion?.View));
				dgvParts.Rows[iRow].Cells[clmLink.Index].ToolTipText = Properties.Resources.LinkToolTip;
				if (clmParentView.Displayed)
					dgvParts.Rows[iRow].Cells[clmParentView.Index].ToolTipText = Properties.Resources.ViewToolTip;


				// A part whose PartType is not the default gets a read-only text cell in place of
				// the link cell, so it shows the part number with no clickable web link.
				if (part.Part.PartType != default(Agilent.Analytical.Instrument.IPBModel.IPBModelPartType))
				{
					dgvParts.Rows[iRow].Cells[clmLink.Index] = new DataGridViewTextBoxCell();
					dgvParts.Rows[iRow].Cells[clmLink.Index].ToolTipText = null;
					dgvParts.Rows[iRow].Cells[clmLink.Index].ReadOnly = true;
					dgvParts.Rows[iRow].Cells[clmLink.Index].Value = part.Part.PartNumber;
				}
			}
			else
			{
				int iOldQty = m_parts[iIndex].Quantity;
				// Quantities only add up when IncreaseQtyOnAdd is set. If the old quantity is
				// already Int32.MaxValue, it is kept as it is. Otherwise the incoming part
				// replaces the old one with its own quantity.
				if(IncreaseQtyOnAdd)
				{
					if (iOldQty < Int32.MaxValue)
						part.Quantity += iOldQty;
					else
						part.Quantity = iOldQty;
				}
				m_parts[iIndex] = part;
				DataGridViewRow row = dgvParts.Rows[iIndex];
				// Cells[0].Value is passed back in so that replacing the row's values keeps the
				// user's tick.
				row.SetValues(row.Cells[0].Value, part.Quantity, strModelTitle, part.Part.PartNumber, part.Part.PartNumber, part.Part.GetDisplayString(part.ViewAndRegion?.View));	
			}
			if(PartCountChanged != null)
				PartCountChanged(this, new PartsListPartEventArgs(PartCount));
		}

		private void lblTitle_Click(object sender, EventArgs e)
		{
			if(m_collapsible)
				Collapsed = !Collapsed;
		}

		private void pnlTitle_Click(object sender, EventArgs e)
		{
			if(m_collapsible)
				Collapsed = !Collapsed;
		}

		public bool Collapsible
		{
			get { return m_collapsible; }
			set { m_collapsible = value; }
		}

		public bool Collapsed
		{
			get { return m_collapsed; }
			set
			{
				// When Collapsible is false, setting Collapsed has no effect, so the table keeps
				// its current state.
				if(m_collapsible)
				{
					m_collapsed = value;
					if(m_collapsed)
					{
						pbCollapse.Image = Properties.Resources.Collapsed;
						dgvParts.Visible = false;
					}
					else
					{
						pbCollapse.Image = Properties.Resources.Expanded;
						dgvParts.Visible = true;
					}
				}
			}
		}

		private void pbCollapse_Click(object sender, EventArgs e)
		{
			if(m_collapsible)
				Collapsed = !Collapsed;
		}

		public delegate void PartsListPartAddedEventHandler(object sender, PartsListPartEventArgs e);

		public event ShowImageViewerEventHandler ShowImageViewer;
		public delegate void ShowImageViewerEventHandler(object sender, ShowImageViewerEventArgs e);

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PartsTable));
			DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle descriptionStyle = new DataGridViewCellStyle();
			this.pnlTitle = new Panel();
			this.pbCollapse = new PictureBox();
			this.lblTitle = new Label();
			this.dgvParts = new DataGridView();
			this.clmCheckBox = new DataGridViewCheckBoxColumn();
			this.clmQty = new DataGridViewTextBoxColumn();
			this.clmParentView = new DataGridViewLinkColumn();
			this.clmLink = new DataGridViewLinkColumn();
			this.clmPartNumber = new DataGridViewTextBoxColumn();
			this.clmDescription = new DataGridViewTextBoxColumn();
			this.dataGridViewCheckBoxColumn1 = new DataGridViewCheckBoxColumn();
			this.dataGridViewLinkColumn1 = new DataGridViewLinkColumn();
			this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
			this.pnlTitle.SuspendLayout();
			((ISupportInitialize)this.pbCollapse).BeginInit();
			((ISupportInitialize)this.dgvParts).BeginInit();
			this.SuspendLayout();
			// 
			// pnlTitle
			// 
			this.pnlTitle.BackgroundImage = Properties.Resources.edgegradient;
			this.pnlTitle.Controls.Add(this.pbCollapse);
			this.pnlTitle.Controls.Add(this.lblTitle);
			resources.ApplyResources(this.pnlTitle, "pnlTitle");
			this.pnlTitle.Name = "pnlTitle";
			// 
			// pbCollapse
			// 
			this.pbCollapse.BackColor = Color.Transparent;
			this.pbCollapse.Image = Properties.Resources.Expanded;
			resources.ApplyResources(this.pbCollapse, "pbCollapse");
			this.pbCollapse.Name = "pbCollapse";
			this.pbCollapse.TabStop = false;
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.BackColor = Color.Transparent;
			this.lblTitle.ForeColor = Color.White;
			this.lblTitle.Name = "lblTitle";
			// 
			// dgvParts
			// 
			this.dgvParts.AllowUserToAddRows = false;
			this.dgvParts.AllowUserToDeleteRows = false;
			this.dgvParts.AllowUserToResizeRows = false;
			resources.ApplyResources(this.dgvParts, "dgvParts");
			this.dgvParts.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvParts.BackgroundColor = Color.White;
			this.dgvParts.BorderStyle = BorderStyle.None;
			headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			headerStyle.BackColor = Color.White;
			headerStyle.Font = new Font("Segoe UI Semibold", 8F, FontStyle.Bold);
			headerStyle.ForeColor = Color.FromArgb(119, 119, 119);
			headerStyle.SelectionBackColor = Color.FromArgb(0, 133, 213);
			headerStyle.SelectionForeColor = Color.White;
			headerStyle.WrapMode = DataGridViewTriState.True;
			this.dgvParts.ColumnHeadersDefaultCellStyle = headerStyle;
			this.dgvParts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvParts.Columns.AddRange(new DataGridViewColumn[] {
				this.clmCheckBox,
				this.clmQty,
				this.clmParentView,
				this.clmLink,
				this.clmPartNumber,
				this.clmDescription});
			cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			cellStyle.BackColor = Color.White;
			cellStyle.Font = new Font("Segoe UI Semibold", 8F);
			cellStyle.ForeColor = Color.Black;
			cellStyle.SelectionBackColor = Color.White;
			cellStyle.SelectionForeColor = Color.Black;
			cellStyle.WrapMode = DataGridViewTriState.False;
			this.dgvParts.DefaultCellStyle = cellStyle;
			this.dgvParts.EditMode = DataGridViewEditMode.EditOnKeystroke;
			this.dgvParts.Name = "dgvParts";
			this.dgvParts.RowHeadersVisible = false;
			this.dgvParts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// 
			// clmCheckBox
			// 
			resources.ApplyResources(this.clmCheckBox, "clmCheckBox");
			this.clmCheckBox.Name = "clmCheckBox";
			// 
			// clmQty
			// 
			resources.ApplyResources(this.clmQty, "clmQty");
			this.clmQty.Name = "clmQty";
			this.clmQty.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// clmParentView
			// 
			resources.ApplyResources(this.clmParentView, "clmParentView");
			this.clmParentView.Name = "clmParentView";
			this.clmParentView.ReadOnly = true;
			// 
			// clmLink
			// 
			resources.ApplyResources(this.clmLink, "clmLink");
			this.clmLink.Name = "clmLink";
			this.clmLink.ReadOnly = true;
			// 
			// clmPartNumber
			// 
			resources.ApplyResources(this.clmPartNumber, "clmPartNumber");
			this.clmPartNumber.Name = "clmPartNumber";
			this.clmPartNumber.ReadOnly = true;
			// 
			// clmDescription
			// 
			this.clmDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			descriptionStyle.WrapMode = DataGridViewTriState.True;
			this.clmDescription.DefaultCellStyle = descriptionStyle;
			resources.ApplyResources(this.clmDescription, "clmDescription");
			this.clmDescription.Name = "clmDescription";
			this.clmDescription.ReadOnly = true;
			this.clmDescription.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewCheckBoxColumn1
			// 
			resources.ApplyResources(this.dataGridViewCheckBoxColumn1, "dataGridViewCheckBoxColumn1");
			this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
			// 
			// dataGridViewLinkColumn1
			// 
			resources.ApplyResources(this.dataGridViewLinkColumn1, "dataGridViewLinkColumn1");
			this.dataGridViewLinkColumn1.Name = "dataGridViewLinkColumn1";
			this.dataGridViewLinkColumn1.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			// 
			// PartsTable
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.pnlTitle);
			this.Controls.Add(this.dgvParts);
			this.Name = "PartsTable";
			this.pnlTitle.ResumeLayout(false);
			this.pnlTitle.PerformLayout();
			((ISupportInitialize)this.pbCollapse).EndInit();
			((ISupportInitialize)this.dgvParts).EndInit();
			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// for event that seeks a view of a parts table item
	/// </summary>
	public class ShowImageViewerEventArgs : System.EventArgs
	{
		private PartsTablePart			m_part;
		public ShowImageViewerEventArgs(PartsTablePart partToShow) { m_part = partToShow; }
		public PartsTablePart Part { get { return m_part; } }
	}

	/// <summary>
	/// a part and the model and view it came from
	/// </summary>
	[Serializable]
	public class PartsTablePart
	{
		private Agilent.Analytical.Instrument.IPBModel.IPBModelViewRegionPart	m_part;
		private PartsFinderModelInfo	m_model;
		private Agilent.Analytical.Instrument.IPBModel.IPBModelViewRegionPair	m_viewAndRegion;
		private int						m_qty = 1;

		public PartsTablePart() { }
		private PartsTablePart(Agilent.Analytical.Instrument.IPBModel.IPBModelViewRegionPart part, PartsFinderModelInfo model){ m_part = part; m_model = model; }
		private PartsTablePart(Agilent.Analytical.Instrument.IPBModel.IPBModelViewRegionPart part, PartsFinderModelInfo model, int qty) : this(part, model) { m_qty = qty; }
		public PartsTablePart(Agilent.Analytical.Instrument.IPBModel.IPBModelViewRegionPart part, PartsFinderModelInfo model, Agilent.Analytical.Instrument.IPBModel.IPBModelViewRegionPair viewAndRegion, int qty) : this (part, model, qty) { m_viewAndRegion = viewAndRegion; }
		
		public Agilent.Analytical.Instrument.IPBModel.IPBModelViewRegionPart	Part { get{return m_part;} set{m_part = value;} }
		public PartsFinderModelInfo							Model { get{ return m_model; } set{m_model=value;} }
		public int											Quantity { get { return m_qty; } set { m_qty = value; } }
		public Agilent.Analytical.Instrument.IPBModel.IPBModelViewRegionPair	ViewAndRegion { get{ return m_viewAndRegion; } set { m_viewAndRegion = value; } }
	}

	public class FavoritesPartsTable : PartsTable
	{
		public FavoritesPartsTable ()
			: base()
		{
			QtyColumnVisible = false;
			ViewColumnVisible = false;
		}
	}

	/// <summary>
	/// Part list table to go in About Tab
	/// </summary>
	public class PartsListTable : PartsTable
	{
		public PartsListTable() : base()
		{
			QtyColumnVisible = true;
			ViewColumnVisible = false;
			IncreaseQtyOnAdd = true;
		}
	}

	/// <summary>
	/// Datagridview this is supposed to be shown from SearchResultsTab
	/// </summary>
	public class SearchResultTable : PartsTable
	{
		public SearchResultTable() : base()
		{
			ViewColumnVisible = true;
			QtyColumnVisible = false;
		}
	}
}
