namespace PartsFinder
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tlStripModelNav = new System.Windows.Forms.ToolStrip();
            this.tsbHome = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlDark2 = new System.Windows.Forms.Panel();
            this.pnlDark = new System.Windows.Forms.Panel();
            this.tlStripNav = new System.Windows.Forms.ToolStrip();
            this.tslAgilentLogo = new System.Windows.Forms.ToolStripLabel();
            this.tslProductName = new System.Windows.Forms.ToolStripLabel();
            this.tslVersion = new System.Windows.Forms.ToolStripLabel();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.tsbPromotions = new System.Windows.Forms.ToolStripButton();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.tsbFindParts = new PartsFinder.ToolStripButtonCounter();
            this.tsbPartsList = new PartsFinder.ToolStripButtonCounter();
            this.tsbFavorites = new PartsFinder.ToolStripButtonCounter();
            this.tsbUpdates = new PartsFinder.ToolStripButtonCounter();
            this.ctlHome = new PartsFinder.HomeInstrumentSelector();
            this.ctlFindParts = new PartsFinder.ModelViewer();
            this.ctlFavorites = new PartsFinder.FavoritesControl();
            this.ctlPartsList = new PartsFinder.PartsListControl();
            this.ctlUpdates = new PartsFinder.UpdatesControl();
            this.tlStripModelNav.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tlStripNav.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlStripModelNav
            // 
            resources.ApplyResources(this.tlStripModelNav, "tlStripModelNav");
            this.tlStripModelNav.BackColor = System.Drawing.Color.Transparent;
            this.tlStripModelNav.BackgroundImage = global::PartsFinder.Properties.Resources.topgradient;
            this.tableLayoutPanel1.SetColumnSpan(this.tlStripModelNav, 4);
            this.tlStripModelNav.GripMargin = new System.Windows.Forms.Padding(0);
            this.tlStripModelNav.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlStripModelNav.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbHome});
            this.tlStripModelNav.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tlStripModelNav.Name = "tlStripModelNav";
            // 
            // tsbHome
            // 
            this.tsbHome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHome.Image = global::PartsFinder.Properties.Resources.home;
            resources.ApplyResources(this.tsbHome, "tsbHome");
            this.tsbHome.Name = "tsbHome";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tlStripModelNav, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlDark2, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlDark, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tlStripNav, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlControls, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlDark2
            // 
            resources.ApplyResources(this.pnlDark2, "pnlDark2");
            this.pnlDark2.BackColor = System.Drawing.Color.Black;
            this.pnlDark2.BackgroundImage = global::PartsFinder.Properties.Resources.edgegradient;
            this.pnlDark2.Name = "pnlDark2";
            // 
            // pnlDark
            // 
            resources.ApplyResources(this.pnlDark, "pnlDark");
            this.pnlDark.BackColor = System.Drawing.Color.Black;
            this.pnlDark.BackgroundImage = global::PartsFinder.Properties.Resources.edgegradient;
            this.pnlDark.Name = "pnlDark";
            // 
            // tlStripNav
            // 
            resources.ApplyResources(this.tlStripNav, "tlStripNav");
            this.tlStripNav.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tlStripNav.GripMargin = new System.Windows.Forms.Padding(0);
            this.tlStripNav.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlStripNav.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslAgilentLogo,
            this.tslProductName,
            this.tslVersion,
            this.tsbFindParts,
            this.tsbPartsList,
            this.tsbFavorites,
            this.tsbUpdates,
            this.tsbHelp,
            this.tsbPromotions});
            this.tlStripNav.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tlStripNav.Name = "tlStripNav";
            this.tableLayoutPanel1.SetRowSpan(this.tlStripNav, 3);
            // 
            // tslAgilentLogo
            // 
            resources.ApplyResources(this.tslAgilentLogo, "tslAgilentLogo");
            this.tslAgilentLogo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tslAgilentLogo.Image = global::PartsFinder.Properties.Resources.logo;
            this.tslAgilentLogo.Name = "tslAgilentLogo";
            // 
            // tslProductName
            // 
            resources.ApplyResources(this.tslProductName, "tslProductName");
            this.tslProductName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tslProductName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(133)))), ((int)(((byte)(213)))));
            this.tslProductName.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tslProductName.Name = "tslProductName";
            // 
            // tslVersion
            // 
            this.tslVersion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tslVersion, "tslVersion");
            this.tslVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.tslVersion.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.tslVersion.Margin = new System.Windows.Forms.Padding(0, 1, 0, 25);
            this.tslVersion.Name = "tslVersion";
            // 
            // tsbHelp
            // 
            this.tsbHelp.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
            this.tsbHelp.CheckOnClick = true;
            this.tsbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbHelp, "tsbHelp");
            this.tsbHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.tsbHelp.Margin = new System.Windows.Forms.Padding(0);
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // tsbPromotions
            // 
            this.tsbPromotions.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbPromotions.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
            this.tsbPromotions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbPromotions, "tsbPromotions");
            this.tsbPromotions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.tsbPromotions.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.tsbPromotions.Name = "tsbPromotions";
            this.tsbPromotions.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.tsbPromotions.Click += new System.EventHandler(this.tsbPromotions_Click);
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.ctlHome);
            this.pnlControls.Controls.Add(this.webBrowser1);
            this.pnlControls.Controls.Add(this.ctlFindParts);
            this.pnlControls.Controls.Add(this.ctlFavorites);
            this.pnlControls.Controls.Add(this.ctlPartsList);
            this.pnlControls.Controls.Add(this.ctlUpdates);
            resources.ApplyResources(this.pnlControls, "pnlControls");
            this.pnlControls.Name = "pnlControls";
            this.tableLayoutPanel1.SetRowSpan(this.pnlControls, 3);
            // 
            // webBrowser1
            // 
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.Name = "webBrowser1";
            // 
            // tsbFindParts
            // 
            this.tsbFindParts.BackgroundImage = global::PartsFinder.Properties.Resources.buttonselected;
            this.tsbFindParts.Checked = true;
            this.tsbFindParts.CheckOnClick = true;
            this.tsbFindParts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbFindParts.Count = 0;
            this.tsbFindParts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbFindParts, "tsbFindParts");
            this.tsbFindParts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.tsbFindParts.Margin = new System.Windows.Forms.Padding(0);
            this.tsbFindParts.Name = "tsbFindParts";
            this.tsbFindParts.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.tsbFindParts.Click += new System.EventHandler(this.tsbFindParts_Click);
            // 
            // tsbPartsList
            // 
            this.tsbPartsList.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
            this.tsbPartsList.CheckOnClick = true;
            this.tsbPartsList.Count = 0;
            this.tsbPartsList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbPartsList, "tsbPartsList");
            this.tsbPartsList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.tsbPartsList.Margin = new System.Windows.Forms.Padding(0);
            this.tsbPartsList.Name = "tsbPartsList";
            this.tsbPartsList.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.tsbPartsList.Click += new System.EventHandler(this.tsbPartsList_Click);
            // 
            // tsbFavorites
            // 
            this.tsbFavorites.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
            this.tsbFavorites.CheckOnClick = true;
            this.tsbFavorites.Count = 0;
            this.tsbFavorites.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbFavorites, "tsbFavorites");
            this.tsbFavorites.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.tsbFavorites.Margin = new System.Windows.Forms.Padding(0);
            this.tsbFavorites.Name = "tsbFavorites";
            this.tsbFavorites.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.tsbFavorites.Click += new System.EventHandler(this.tsbFavorites_Click);
            // 
            // tsbUpdates
            // 
            this.tsbUpdates.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
            this.tsbUpdates.CheckOnClick = true;
            this.tsbUpdates.Count = 0;
            this.tsbUpdates.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbUpdates, "tsbUpdates");
            this.tsbUpdates.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.tsbUpdates.Margin = new System.Windows.Forms.Padding(0);
            this.tsbUpdates.Name = "tsbUpdates";
            this.tsbUpdates.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.tsbUpdates.Click += new System.EventHandler(this.tsbUpdates_Click);
            // 
            // ctlHome
            // 
            resources.ApplyResources(this.ctlHome, "ctlHome");
            this.ctlHome.BackColor = System.Drawing.SystemColors.Control;
            this.ctlHome.Name = "ctlHome";
            // 
            // ctlFindParts
            // 
            resources.ApplyResources(this.ctlFindParts, "ctlFindParts");
            this.ctlFindParts.MainForm = null;
            this.ctlFindParts.Model = null;
            this.ctlFindParts.Name = "ctlFindParts";
            // 
            // ctlFavorites
            // 
            resources.ApplyResources(this.ctlFavorites, "ctlFavorites");
            this.ctlFavorites.Name = "ctlFavorites";
            // 
            // ctlPartsList
            // 
            resources.ApplyResources(this.ctlPartsList, "ctlPartsList");
            this.ctlPartsList.Name = "ctlPartsList";
            // 
            // ctlUpdates
            // 
            resources.ApplyResources(this.ctlUpdates, "ctlUpdates");
            this.ctlUpdates.BackColor = System.Drawing.SystemColors.Control;
            this.ctlUpdates.IPBLocation = null;
            this.ctlUpdates.Name = "ctlUpdates";
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(199)))), ((int)(((byte)(199)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MainForm";
            this.tlStripModelNav.ResumeLayout(false);
            this.tlStripModelNav.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tlStripNav.ResumeLayout(false);
            this.tlStripNav.PerformLayout();
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip tlStripModelNav;
        private System.Windows.Forms.ToolStripButton tsbHome;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlDark2;
        private System.Windows.Forms.Panel pnlDark;
        private System.Windows.Forms.ToolStrip tlStripNav;
        private System.Windows.Forms.ToolStripLabel tslAgilentLogo;
        private System.Windows.Forms.ToolStripLabel tslProductName;
        private System.Windows.Forms.ToolStripLabel tslVersion;
        private ToolStripButtonCounter tsbFindParts;
        private ToolStripButtonCounter tsbPartsList;
        private ToolStripButtonCounter tsbFavorites;
        private ToolStripButtonCounter tsbUpdates;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private System.Windows.Forms.ToolStripButton tsbPromotions;
        private System.Windows.Forms.Panel pnlControls;
        private HomeInstrumentSelector ctlHome;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private FavoritesControl ctlFavorites;
        private PartsListControl ctlPartsList;
        private UpdatesControl ctlUpdates;
        private ModelViewer ctlFindParts;

    }
}
