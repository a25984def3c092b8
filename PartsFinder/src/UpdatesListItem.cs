/*
 * A list row control for one model. It shows the model's name in a check box, plus its version and
 * published date, and a download progress bar that stays hidden until progress goes above zero.
 * The constructor keeps the model info, wires clicks on the two labels and the content panel so
 * they toggle the check box, and picks a localized display name. Clicking the control itself also
 * toggles the check. IsNewModel is a flag this control stores but does not read.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace PartsFinder
{
    public partial class UpdatesListItem : UserControl
    {
        private bool m_isNewModel = false;
        private Agilent.Analytical.Instrument.IPBModel.IPBModelInfo m_modelInfo;

        public UpdatesListItem(Agilent.Analytical.Instrument.IPBModel.IPBModelInfo modelInfo)
        {
            InitializeComponent();

            m_modelInfo = modelInfo;
            lblVersion.Click += new EventHandler(lblVersion_Click);
            lblPublished.Click += new EventHandler(lblPublished_Click);
            pnlContent.Click += new EventHandler(pnlContent_Click);

            chkModel.Text = modelInfo.Name;
            // Takes the first localized description whose locale matches the current UI culture by
            // two-letter ISO, three-letter Windows, three-letter ISO, native or full name,
            // ignoring case, so a "de" entry matches a German UI.
            foreach (Agilent.Analytical.Instrument.IPBModel.IPBLocalizedDescription localeName in modelInfo.LocalizedDescriptions)
            {
                if (System.String.Compare(localeName.Locale, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, StringComparison.InvariantCultureIgnoreCase) == 0 ||
                    System.String.Compare(localeName.Locale, CultureInfo.CurrentUICulture.ThreeLetterWindowsLanguageName, StringComparison.InvariantCultureIgnoreCase) == 0 ||
                    System.String.Compare(localeName.Locale, CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName, StringComparison.InvariantCultureIgnoreCase) == 0 ||
                    System.String.Compare(localeName.Locale, CultureInfo.CurrentUICulture.NativeName, StringComparison.InvariantCultureIgnoreCase) == 0 ||
                    System.String.Compare(localeName.Locale, CultureInfo.CurrentUICulture.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // "" empty string or no value node created from invariant locale, so default to model.Name
                    if (System.String.IsNullOrEmpty(localeName.Name))
                    {
                        // A matching entry with no name still ends the search, so later entries
                        // are not tried and the check box keeps modelInfo.Name.
                        break;
                    }
                    else
                    {
                        chkModel.Text = localeName.Name;
                        break;
                    }
                }
            }

            lblVersion.Text = modelInfo.Version;
            lblPublished.Text = modelInfo.Published.ToLocalTime().ToShortDateString();
        }

        public bool IsNewModel
        {
            get { return m_isNewModel; }
            set { m_isNewModel = value; }
        }

        public int Progress
        {
            get { return progDownload.Value; }
            set { 
                // Values above zero show the bar and zero hides it. ProgressBar throws
                // ArgumentOutOfRangeException for values outside Minimum to Maximum.
                progDownload.Visible = value > 0;
                progDownload.Value = value;
            }
        }

        public bool Checked
        {
            get { return chkModel.Checked; }
            set { chkModel.Checked = value; }
        }

        public Agilent.Analytical.Instrument.IPBModel.IPBModelInfo ModelInfo
        {
            get { return m_modelInfo; }
        }

        /// <summary>
        /// Version and Published return the label text, so Published is the local-time short date
        /// string rather than the raw value.
        /// </summary>
        public string Version
        {
            get { return lblVersion.Text; }
        }

        public string Published
        {
            get { return lblPublished.Text; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // The base call raises Click first, so subscribers see the checked state from before
            // the toggle.
            Checked = !Checked;
        }

        private void pnlTitle_Click(object sender, EventArgs e)
        {
            Checked = !Checked;
        }

        private void pnlContent_Click(object sender, EventArgs e)
        {
            Checked = !Checked;
        }

        private void lblTitle_Click(object sender, EventArgs e)
        {
            Checked = !Checked;
        }

        private void lblPublished_Click(object sender, EventArgs e)
        {
            Checked = !Checked;
        }

        private void lblVersion_Click(object sender, EventArgs e)
        {
            Checked = !Checked;
        }
    }
}
