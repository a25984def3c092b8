using System;
using System.Windows.Forms;

namespace Agilent.Analytical.Instrument.IPBModel
{
    ///<summary>
    ///Simple form to display a progress bar with a progress text
    ///</summary>
    public partial class ProgressForm : Form
    {
        ///<summary>
        ///Constructor
        ///</summary>
        public ProgressForm()
        {
            InitializeComponent();
        }

        ///<summary>
        ///Sets or gets the progress text
        ///</summary>
        public String ProgressText
        {
            // The label's text is exposed directly, and the marquee bar shows activity without a
            // measured amount.
            get { return this.label1.Text; }
            set { this.label1.Text = value; }
        }
    }
}
