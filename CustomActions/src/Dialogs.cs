/*
 * Shows a message box with a fixed caption and returns the button the user chose.
 */
using System.Windows.Forms;

namespace Agilent.Analytical.Installation.CustomActions
{
    public class Dialogs
    {
        #region Methods

        public static DialogResult Note(string str)
        {
            return MessageBox.Show(str, "Agilent Technologies");
        }
        #endregion

    }
}
