namespace PartsFinder
{
    partial class HomeInstrumentSelector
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeInstrumentSelector));
            this.pnlHeading = new System.Windows.Forms.Panel();
            this.btnClose = new PartsFinder.CloseButton();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.flwInstrumentGroups = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkNoInstruments = new System.Windows.Forms.LinkLabel();
            this.ctlSearch = new PartsFinder.SearchControl();
            this.pnlHeading.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeading
            // 
            resources.ApplyResources(this.pnlHeading, "pnlHeading");
            this.pnlHeading.BackgroundImage = global::PartsFinder.Properties.Resources.edgegradient;
            this.pnlHeading.Controls.Add(this.btnClose);
            this.pnlHeading.Controls.Add(this.btnSearch);
            this.pnlHeading.Controls.Add(this.txtSearch);
            this.pnlHeading.Controls.Add(this.lblTitle);
            this.pnlHeading.Name = "pnlHeading";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.BackColor = System.Drawing.Color.White;
            this.btnSearch.FlatAppearance.BorderSize = 0;
            this.btnSearch.Image = global::PartsFinder.Properties.Resources.search;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = false;
            // 
            // txtSearch
            // 
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.Name = "txtSearch";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            // 
            // flwInstrumentGroups
            // 
            resources.ApplyResources(this.flwInstrumentGroups, "flwInstrumentGroups");
            this.flwInstrumentGroups.BackColor = System.Drawing.SystemColors.Control;
            this.flwInstrumentGroups.Name = "flwInstrumentGroups";
            this.flwInstrumentGroups.SizeChanged += new System.EventHandler(this.flwInstrumentGroups_SizeChanged);
            this.flwInstrumentGroups.MouseEnter += new System.EventHandler(this.flwInstrumentGroups_MouseEnter);
            // 
            // lnkNoInstruments
            // 
            this.lnkNoInstruments.ActiveLinkColor = System.Drawing.Color.FromArgb(119, 119, 119);
            resources.ApplyResources(this.lnkNoInstruments, "lnkNoInstruments");
            this.lnkNoInstruments.DisabledLinkColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lnkNoInstruments.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lnkNoInstruments.LinkColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.lnkNoInstruments.Name = "lnkNoInstruments";
            this.lnkNoInstruments.TabStop = true;
            this.lnkNoInstruments.VisitedLinkColor = System.Drawing.Color.FromArgb(119, 119, 119);
            // 
            // ctlSearch
            // 
            resources.ApplyResources(this.ctlSearch, "ctlSearch");
            this.ctlSearch.BackColor = System.Drawing.SystemColors.Control;
            this.ctlSearch.Name = "ctlSearch";
            // 
            // HomeInstrumentSelector
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lnkNoInstruments);
            this.Controls.Add(this.ctlSearch);
            this.Controls.Add(this.flwInstrumentGroups);
            this.Controls.Add(this.pnlHeading);
            this.Name = "HomeInstrumentSelector";
            this.pnlHeading.ResumeLayout(false);
            this.pnlHeading.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlHeading;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.FlowLayoutPanel flwInstrumentGroups;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnSearch;
        private SearchControl ctlSearch;
        private CloseButton btnClose;
        private System.Windows.Forms.LinkLabel lnkNoInstruments;
    }
}
