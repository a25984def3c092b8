/*
 * Shows one model's name and version next to a checkbox that marks the model for updating.
 * Clicking either label or the control's own surface toggles that same checkbox, so ToBeUpdated is
 * the only selection state. ModelInfo keeps the model record for the caller, and SetProgress and
 * SetProgressText write download status to the bar and label on the right.
 */
using System;
using System.Windows.Forms;

namespace Agilent.Analytical.Instrument.IPBModel
{
    /// <summary>
    /// UI control for managing an IPB model.
    /// </summary>
    public partial class IPBModelUpdateControl : UserControl
    {
        private IPBModelInfo m_info;

        public IPBModelUpdateControl()
        {
            InitializeComponent();

            // allow the labels to be clicked in addition to the checkbox
            this.lblModel.Click += new EventHandler(lblModel_Click);
            this.lblVersion.Click += new EventHandler(lblVersion_Click);
        }

        private void lblVersion_Click(object sender, EventArgs e)
        {
            this.ToBeUpdated = !ToBeUpdated;
        }

        private void lblModel_Click(object sender, EventArgs e)
        {
            this.ToBeUpdated = !ToBeUpdated;
        }

        public IPBModelInfo ModelInfo
        {
            get { return m_info; }
            set { m_info = value; }
        }

        public Boolean ToBeUpdated
        {
            get { return chkUpdate.Checked; }
            set { chkUpdate.Checked = value; }
        }

        public String ModelName
        {
            get { return lblModel.Text; }
            set { lblModel.Text = value; }
        }

        public String ModelVersion
        {
            get { return lblVersion.Text; }
            set { lblVersion.Text = value; }
        }

        /// <summary>
        /// A percent of 0 or less hides the bar and the label but still writes the text.
        /// ProgressBar.Value throws outside its range, which is 0 to 100 here because no Maximum is
        /// set, so a value of 120 throws.
        /// </summary>
        public void SetProgress(Int32 progressPercent)
        {
            pbProgress.Visible = progressPercent > 0;
            pbProgress.Value = progressPercent;
            lblProgress.Visible = progressPercent > 0;
            lblProgress.Text = "Downloading " + ModelName + ": " + progressPercent + "%";
        }

        public void SetProgressText(String text)
        {
            lblProgress.Visible = true;
            lblProgress.Text = text;
        }

        /// <summary>
        /// This runs only for clicks on the control's own surface, because the labels toggle the
        /// checkbox through their own handlers.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ToBeUpdated = !ToBeUpdated;
        }
    }
}
