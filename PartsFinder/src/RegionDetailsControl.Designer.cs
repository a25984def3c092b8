namespace PartsFinder
{
    partial class RegionDetailsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegionDetailsControl));
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle textColumnCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle descriptionCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.btnClose = new PartsFinder.CloseButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.dgvParts = new System.Windows.Forms.DataGridView();
            this.tlStripModelNav = new System.Windows.Forms.ToolStrip();
            this.tsbPartsList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFavorites = new System.Windows.Forms.ToolStripButton();
            this.pnlWindow = new System.Windows.Forms.Panel();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewLinkColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCheckBox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmLink = new System.Windows.Forms.DataGridViewLinkColumn();
            this.clmPartNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmPartType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParts)).BeginInit();
            this.tlStripModelNav.SuspendLayout();
            this.pnlWindow.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackgroundImage = global::PartsFinder.Properties.Resources.edgegradient;
            this.pnlTitle.Controls.Add(this.btnClose);
            this.pnlTitle.Controls.Add(this.lblTitle);
            resources.ApplyResources(this.pnlTitle, "pnlTitle");
            this.pnlTitle.Name = "pnlTitle";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            // 
            // dgvParts
            // 
            this.dgvParts.AllowUserToAddRows = false;
            this.dgvParts.AllowUserToDeleteRows = false;
            this.dgvParts.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvParts, "dgvParts");
            this.dgvParts.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvParts.BackgroundColor = System.Drawing.Color.White;
            this.dgvParts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.Color.White;
            headerCellStyle.Font = new System.Drawing.Font("Segoe UI Semibold", 8F, System.Drawing.FontStyle.Bold);
            headerCellStyle.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            headerCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(0, 133, 213);
            headerCellStyle.SelectionForeColor = System.Drawing.Color.White;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParts.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgvParts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvParts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmCheckBox,
            this.clmLink,
            this.clmPartNumber,
            this.clmPartType,
            this.clmQuantity,
            this.clmDescription});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.Color.White;
            defaultCellStyle.Font = new System.Drawing.Font("Segoe UI Semibold", 8F);
            defaultCellStyle.ForeColor = System.Drawing.Color.Black;
            defaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            defaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvParts.DefaultCellStyle = defaultCellStyle;
            this.dgvParts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dgvParts.Name = "dgvParts";
            this.dgvParts.RowHeadersVisible = false;
            this.dgvParts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tlStripModelNav
            // 
            resources.ApplyResources(this.tlStripModelNav, "tlStripModelNav");
            this.tlStripModelNav.BackColor = System.Drawing.Color.Transparent;
            this.tlStripModelNav.BackgroundImage = global::PartsFinder.Properties.Resources.topgradient;
            this.tlStripModelNav.GripMargin = new System.Windows.Forms.Padding(0);
            this.tlStripModelNav.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlStripModelNav.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPartsList,
            this.toolStripSeparator1,
            this.tsbFavorites});
            this.tlStripModelNav.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tlStripModelNav.Name = "tlStripModelNav";
            // 
            // tsbPartsList
            // 
            this.tsbPartsList.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
            resources.ApplyResources(this.tsbPartsList, "tsbPartsList");
            this.tsbPartsList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbPartsList.Name = "tsbPartsList";
            this.tsbPartsList.Click += new System.EventHandler(this.tsbPartsList_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbFavorites
            // 
            this.tsbFavorites.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
            resources.ApplyResources(this.tsbFavorites, "tsbFavorites");
            this.tsbFavorites.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbFavorites.Name = "tsbFavorites";
            this.tsbFavorites.Click += new System.EventHandler(this.tsbFavorites_Click);
            // 
            // pnlWindow
            // 
            resources.ApplyResources(this.pnlWindow, "pnlWindow");
            this.pnlWindow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWindow.Controls.Add(this.pnlTitle);
            this.pnlWindow.Controls.Add(this.dgvParts);
            this.pnlWindow.Controls.Add(this.tlStripModelNav);
            this.pnlWindow.Name = "pnlWindow";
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
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            textColumnCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = textColumnCellStyle;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmCheckBox
            // 
            resources.ApplyResources(this.clmCheckBox, "clmCheckBox");
            this.clmCheckBox.Name = "clmCheckBox";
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
            // clmPartType
            // 
            resources.ApplyResources(this.clmPartType, "clmPartType");
            this.clmPartType.Name = "clmPartType";
            this.clmPartType.ReadOnly = true;
            this.clmPartType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmPartType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmQuantity
            // 
            resources.ApplyResources(this.clmQuantity, "clmQuantity");
            this.clmQuantity.Name = "clmQuantity";
            this.clmQuantity.ReadOnly = true;
            this.clmQuantity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmDescription
            // 
            this.clmDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            descriptionCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.clmDescription.DefaultCellStyle = descriptionCellStyle;
            resources.ApplyResources(this.clmDescription, "clmDescription");
            this.clmDescription.Name = "clmDescription";
            this.clmDescription.ReadOnly = true;
            this.clmDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RegionDetailsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlWindow);
            this.Name = "RegionDetailsControl";
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParts)).EndInit();
            this.tlStripModelNav.ResumeLayout(false);
            this.tlStripModelNav.PerformLayout();
            this.pnlWindow.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.DataGridView dgvParts;
        private CloseButton btnClose;
        private System.Windows.Forms.ToolStrip tlStripModelNav;
        private System.Windows.Forms.ToolStripButton tsbFavorites;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbPartsList;
        private System.Windows.Forms.Panel pnlWindow;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewLinkColumn dataGridViewLinkColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmCheckBox;
        private System.Windows.Forms.DataGridViewLinkColumn clmLink;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPartNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPartType;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDescription;
    }
}
