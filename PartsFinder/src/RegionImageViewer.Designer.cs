namespace PartsFinder
{
    partial class RegionImageViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegionImageViewer));
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.btnClose = new PartsFinder.CloseButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tlStripModelNav = new System.Windows.Forms.ToolStrip();
            this.tsbViewInFinder = new System.Windows.Forms.ToolStripButton();
            this.tsbPartsList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFavorites = new System.Windows.Forms.ToolStripButton();
            this.pnlWindow = new System.Windows.Forms.Panel();
            this.pbRegionImage = new System.Windows.Forms.PictureBox();
            this.tTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTitle.SuspendLayout();
            this.tlStripModelNav.SuspendLayout();
            this.pnlWindow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRegionImage)).BeginInit();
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
            // tlStripModelNav
            // 
            resources.ApplyResources(this.tlStripModelNav, "tlStripModelNav");
            this.tlStripModelNav.BackColor = System.Drawing.Color.Transparent;
            this.tlStripModelNav.BackgroundImage = global::PartsFinder.Properties.Resources.topgradient;
            this.tlStripModelNav.GripMargin = new System.Windows.Forms.Padding(0);
            this.tlStripModelNav.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlStripModelNav.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbViewInFinder,
            this.tsbPartsList,
            this.toolStripSeparator1,
            this.tsbFavorites});
            this.tlStripModelNav.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tlStripModelNav.Name = "tlStripModelNav";
            // 
            // tsbViewInFinder
            // 
            this.tsbViewInFinder.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbViewInFinder.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
            resources.ApplyResources(this.tsbViewInFinder, "tsbViewInFinder");
            this.tsbViewInFinder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbViewInFinder.Name = "tsbViewInFinder";
            this.tsbViewInFinder.Click += new System.EventHandler(this.tsbViewInFinder_Click);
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
            this.pnlWindow.Controls.Add(this.pbRegionImage);
            this.pnlWindow.Controls.Add(this.pnlTitle);
            this.pnlWindow.Controls.Add(this.tlStripModelNav);
            this.pnlWindow.Name = "pnlWindow";
            // 
            // pbRegionImage
            // 
            resources.ApplyResources(this.pbRegionImage, "pbRegionImage");
            this.pbRegionImage.Name = "pbRegionImage";
            this.pbRegionImage.TabStop = false;
            // 
            // RegionImageViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlWindow);
            this.Name = "RegionImageViewer";
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.tlStripModelNav.ResumeLayout(false);
            this.tlStripModelNav.PerformLayout();
            this.pnlWindow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbRegionImage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlTitle;
        private CloseButton btnClose;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ToolStrip tlStripModelNav;
        private System.Windows.Forms.ToolStripButton tsbViewInFinder;
        private System.Windows.Forms.Panel pnlWindow;
        private System.Windows.Forms.PictureBox pbRegionImage;
        private System.Windows.Forms.ToolTip tTip;
        private System.Windows.Forms.ToolStripButton tsbPartsList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbFavorites;
    }
}
