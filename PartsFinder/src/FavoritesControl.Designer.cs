namespace PartsFinder {
    partial class FavoritesControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FavoritesControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tlStripModelNav = new System.Windows.Forms.ToolStrip();
            this.tsDropAddSelected = new System.Windows.Forms.ToolStripDropDownButton();
            this.favoritesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRemoveSelected = new System.Windows.Forms.ToolStripButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblNoPartsInList = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.tlStripModelNav.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::PartsFinder.Properties.Resources.edgegradient;
            this.panel1.Controls.Add(this.lblTitle);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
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
            this.tsDropAddSelected,
            this.toolStripSeparator2,
            this.tsbRemoveSelected});
            this.tlStripModelNav.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tlStripModelNav.Name = "tlStripModelNav";
            // 
            // tsDropAddSelected
            // 
            this.tsDropAddSelected.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
            resources.ApplyResources(this.tsDropAddSelected, "tsDropAddSelected");
            this.tsDropAddSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsDropAddSelected.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.favoritesToolStripMenuItem});
            this.tsDropAddSelected.Name = "tsDropAddSelected";
            // 
            // favoritesToolStripMenuItem
            // 
            this.favoritesToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.favoritesToolStripMenuItem.Name = "favoritesToolStripMenuItem";
            resources.ApplyResources(this.favoritesToolStripMenuItem, "favoritesToolStripMenuItem");
            this.favoritesToolStripMenuItem.Click += new System.EventHandler(this.favoritesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsbRemoveSelected
            // 
            this.tsbRemoveSelected.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
            resources.ApplyResources(this.tsbRemoveSelected, "tsbRemoveSelected");
            this.tsbRemoveSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRemoveSelected.Name = "tsbRemoveSelected";
            this.tsbRemoveSelected.Click += new System.EventHandler(this.tsbRemoveSelected_Click);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.lblNoPartsInList);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblNoPartsInList
            // 
            resources.ApplyResources(this.lblNoPartsInList, "lblNoPartsInList");
            this.lblNoPartsInList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblNoPartsInList.Name = "lblNoPartsInList";
            // 
            // FavoritesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.tlStripModelNav);
            this.Controls.Add(this.panel1);
            this.Name = "FavoritesControl";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tlStripModelNav.ResumeLayout(false);
            this.tlStripModelNav.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ToolStrip tlStripModelNav;
        private System.Windows.Forms.ToolStripDropDownButton tsDropAddSelected;
        private System.Windows.Forms.ToolStripMenuItem favoritesToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbRemoveSelected;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblNoPartsInList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}
