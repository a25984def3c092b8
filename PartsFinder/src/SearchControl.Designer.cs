namespace PartsFinder
{
    partial class SearchControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchControl));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tlStripModelNav = new System.Windows.Forms.ToolStrip();
            this.tsbPartsList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFavorites = new System.Windows.Forms.ToolStripButton();
            this.tlStripModelNav.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblStatus.Name = "lblStatus";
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
            // SearchControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.tlStripModelNav);
            this.Name = "SearchControl";
            this.tlStripModelNav.ResumeLayout(false);
            this.tlStripModelNav.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ToolStrip tlStripModelNav;
        private System.Windows.Forms.ToolStripButton tsbPartsList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbFavorites;
    }
}
