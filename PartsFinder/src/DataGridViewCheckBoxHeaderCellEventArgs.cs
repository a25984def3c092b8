using System;

namespace PartsFinder
{

    /// <summary>
    /// EventArgs for DataGridView Header CheckBox Click
    /// </summary>
    public class DataGridViewCheckBoxHeaderCellEventArgs : EventArgs
    {
        /// <summary>
        /// Current State of the Checkbox
        /// </summary>
        private readonly bool _bChecked;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bChecked"></param>
        public DataGridViewCheckBoxHeaderCellEventArgs(bool bChecked)
        {
            // Fixed at construction, so handlers can read the header state but not change it.
            this._bChecked = bChecked;
        }

        /// <summary>
        /// if checkbox is Checked
        /// </summary>
        public bool Checked
        {
            get { return this._bChecked; }
        }
    }
}
