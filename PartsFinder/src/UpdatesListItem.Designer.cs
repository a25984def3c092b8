namespace PartsFinder
{
    partial class UpdatesListItem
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkModel = new System.Windows.Forms.CheckBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblPublished = new System.Windows.Forms.Label();
            this.progDownload = new PartsFinder.ContinuousProgressBar();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkModel
            // 
            this.chkModel.AutoSize = true;
            this.chkModel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chkModel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkModel.Location = new System.Drawing.Point(10, 5);
            this.chkModel.Name = "chkModel";
            this.chkModel.Size = new System.Drawing.Size(12, 11);
            this.chkModel.TabIndex = 13;
            this.chkModel.UseVisualStyleBackColor = true;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblVersion.Location = new System.Drawing.Point(28, 33);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(0, 16);
            this.lblVersion.TabIndex = 14;
            // 
            // lblPublished
            // 
            this.lblPublished.AutoSize = true;
            this.lblPublished.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblPublished.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPublished.Location = new System.Drawing.Point(192, 33);
            this.lblPublished.Name = "lblPublished";
            this.lblPublished.Size = new System.Drawing.Size(0, 16);
            this.lblPublished.TabIndex = 15;
            // 
            // progDownload
            // 
            this.progDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progDownload.BackColor = System.Drawing.Color.LightGray;
            this.progDownload.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.progDownload.Location = new System.Drawing.Point(398, 35);
            this.progDownload.Name = "progDownload";
            this.progDownload.Size = new System.Drawing.Size(142, 15);
            this.progDownload.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progDownload.TabIndex = 16;
            this.progDownload.Visible = false;
            // 
            // pnlContent
            // 
            this.pnlContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlContent.Controls.Add(this.progDownload);
            this.pnlContent.Controls.Add(this.lblPublished);
            this.pnlContent.Controls.Add(this.lblVersion);
            this.pnlContent.Controls.Add(this.chkModel);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(560, 60);
            this.pnlContent.TabIndex = 10;
            // 
            // UpdatesListItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlContent);
            this.Name = "UpdatesListItem";
            this.Size = new System.Drawing.Size(560, 60);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.CheckBox chkModel;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblPublished;
        private ContinuousProgressBar progDownload;
        private System.Windows.Forms.Panel pnlContent;
    }
}
