namespace PartsFinder
{
    partial class HomeInstrumentSelectorGroup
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeInstrumentSelectorGroup));
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.pbCollapse = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.flowInstrumentsOfType = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCollapse)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackgroundImage = global::PartsFinder.Properties.Resources.edgegradient;
            this.pnlTitle.Controls.Add(this.pbCollapse);
            this.pnlTitle.Controls.Add(this.lblTitle);
            resources.ApplyResources(this.pnlTitle, "pnlTitle");
            this.pnlTitle.Name = "pnlTitle";
            // 
            // pbCollapse
            // 
            this.pbCollapse.BackColor = System.Drawing.Color.Transparent;
            this.pbCollapse.Image = global::PartsFinder.Properties.Resources.Expanded;
            resources.ApplyResources(this.pbCollapse, "pbCollapse");
            this.pbCollapse.Name = "pbCollapse";
            this.pbCollapse.TabStop = false;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            // 
            // flowInstrumentsOfType
            // 
            resources.ApplyResources(this.flowInstrumentsOfType, "flowInstrumentsOfType");
            this.flowInstrumentsOfType.BackColor = System.Drawing.Color.White;
            this.flowInstrumentsOfType.Name = "flowInstrumentsOfType";
            // 
            // HomeInstrumentSelectorGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.flowInstrumentsOfType);
            this.Controls.Add(this.pnlTitle);
            this.Name = "HomeInstrumentSelectorGroup";
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCollapse)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.FlowLayoutPanel flowInstrumentsOfType;
        private System.Windows.Forms.PictureBox pbCollapse;
    }
}
