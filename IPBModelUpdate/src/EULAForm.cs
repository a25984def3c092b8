/*
 * Shows the license text from the strEULA resource string of UpdateResources in a read-only box,
 * and closes with Yes on accept or No on cancel so the caller can test the dialog result.
 */
using System;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace Agilent.Analytical.Instrument.IPBModel
{
    public partial class EULAForm : Form
    {
        public EULAForm()
        {
            InitializeComponent();

            richTextBox1.Text = new ResourceManager(typeof(UpdateResources)).GetString("strEULA");
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }
    }
}
