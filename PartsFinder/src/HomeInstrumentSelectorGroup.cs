/*
 * A collapsible titled panel holding the instrument items of one group, kept in title order unless
 * it is the configured group. Clicking the title bar, its label or the arrow toggles Collapsed,
 * which sets the height to the title bar alone or to a fixed expanded height. Adding or
 * uninstalling an item changes the height when the horizontal scroll bar appears or disappears.
 * Item selection and uninstall requests are passed up to the owner, and when the last item is
 * uninstalled the group raises InstrumentGroupRemoveRequest so the owner can dispose it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PartsFinder
{
    public partial class HomeInstrumentSelectorGroup : UserControl
    {
        #region Delegates & Events
        public delegate void InstrumentSelectedEventHandler(object sender, InstrumentSelectedEventArgs e);
        public event InstrumentSelectedEventHandler InstrumentSelected;

        public delegate void InstrumentUninstallRequestEventHandler(object sender, InstrumentUninstallRequestEventArgs e);
        public event InstrumentUninstallRequestEventHandler InstrumentUninstallRequest;

        public delegate void InstrumentGroupRemoveRequestEventHandler(object sender, EventArgs e);
        public event InstrumentGroupRemoveRequestEventHandler InstrumentGroupRemoveRequest;
        #endregion

        public HomeInstrumentSelectorGroup()
        {
            InitializeComponent();

            pbCollapse.Click += pbCollapse_Click;
            pnlTitle.Click += pnlTitle_Click;
            lblTitle.Click += lblTitle_Click;

            Dock = DockStyle.Fill;
        }

        void lblTitle_Click(object sender, EventArgs e)
        {
            Collapsed = !Collapsed;
        }

        void pnlTitle_Click(object sender, EventArgs e)
        {
            Collapsed = !Collapsed;
        }

        #region Properties
        private bool m_collapsed = false;
        public bool Collapsed
        {
            get { return m_collapsed; }
            set
            {
                // Setting the same value again still resets the image and height.
                m_collapsed = value;

                if (m_collapsed)
                {
                    pbCollapse.Image = PartsFinder.Properties.Resources.Collapsed;
                    // Collapsed height is just the title bar, which hides the item panel.
                    Height = pnlTitle.Height;
                }
                else
                {
                    pbCollapse.Image = PartsFinder.Properties.Resources.Expanded;
                    // Expanded height is the title bar plus 143 pixels, plus 5 and the scroll bar
                    // height when the item panel scrolls horizontally. Example: a 30-pixel title
                    // gives 173, or 195 with a 17-pixel scroll bar.
                    int ht = pnlTitle.Height + 143;

                    if (flowInstrumentsOfType.HorizontalScroll.Visible)
                    {
                        ht += 5 + SystemInformation.HorizontalScrollBarHeight;
                    }

                    Height = ht;
                }
            }
        }

        void pbCollapse_Click(object sender, EventArgs e)
        {
            Collapsed = !Collapsed;
        }

        private bool m_isConfiguredGroup;
        public bool IsConfiguredGroup
        {
            get { return m_isConfiguredGroup; }
            set
            {
                m_isConfiguredGroup = value;

                // The configured group gets a distinct title background and dark text; SortItems
                // also leaves its items in insertion order.
                if (m_isConfiguredGroup)
                {
                    pnlTitle.BackgroundImage = PartsFinder.Properties.Resources.buttonselected;
                    lblTitle.ForeColor = Color.DarkSlateGray;
                }
                else
                {
                    pnlTitle.BackgroundImage = PartsFinder.Properties.Resources.edgegradient;
                    lblTitle.ForeColor = Color.White;
                }
            }
        }

        public string InstrumentTypeName
        {
            // The title text is also the group's key: HomeInstrumentSelector looks groups up and
            // sorts them by it.
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }
        #endregion

        public void AddItem(HomeInstrumentSelectorItem item)
        {

            HomeInstrumentSelectorItem existing = null;

            // An item counts as the same instrument when either its title or its file path
            // matches, so the new item replaces the old one instead of appearing twice.
            foreach (var child in GetItems())
            {
                if ((child.ModelTitle == item.ModelTitle) || (child.ModelInfo.Path == item.ModelInfo.Path))
                {
                    existing = child;
                    break;
                }
            }

            if (existing != null)
            {
                // Handlers are detached before dispose so the replaced control no longer forwards
                // events.
                existing.InstrumentSelected -= item_InstrumentSelected;
                existing.InstrumentUninstallRequest -= item_InstrumentUninstallRequest;
                flowInstrumentsOfType.Controls.Remove(existing);
                existing.Dispose();
            }

            item.InstrumentSelected += item_InstrumentSelected;
            item.InstrumentUninstallRequest += item_InstrumentUninstallRequest;

            // Scroll visibility is sampled before and after the change; the height moves by the
            // scroll bar height plus 2 only when visibility flips, so further adds while already
            // scrolling leave it unchanged.
            bool scrollVisible = flowInstrumentsOfType.HorizontalScroll.Visible;

            flowInstrumentsOfType.Controls.Add(item);
            SortItems();

            bool scrollVisibleNow = flowInstrumentsOfType.HorizontalScroll.Visible;

            if (scrollVisibleNow && !scrollVisible)
            {
                Height += SystemInformation.HorizontalScrollBarHeight + 2;
            }
            else if (!scrollVisibleNow && scrollVisible)
            {
                Height -= SystemInformation.HorizontalScrollBarHeight + 2;
            }
        }

        void item_InstrumentUninstallRequest(object sender, InstrumentUninstallRequestEventArgs e)
        {
            bool scrollVisible = flowInstrumentsOfType.HorizontalScroll.Visible;

            // The sender is the item asking to be uninstalled; it is removed and disposed first.
            Control instrument = (Control)sender;
            flowInstrumentsOfType.Controls.Remove(instrument);
            instrument.Dispose();

            // This operation gets the removed name from the dictioanry , It hast to be English, dictionary key is also English
            string removedModelName = e.ModelInfo.Model.ModelName.GetLocaleFromDictionary("en");
            //Add it the list in the settings file so it is removed when next the parts library is regenerated.
            System.Collections.Specialized.StringCollection removedList = PartsFinder.Properties.Settings.Default.RemovedModels;

            // When the setting is unset a new collection is started; it is saved only if a name is
            // added.
            if (removedList == null)
            {
                removedList = new System.Collections.Specialized.StringCollection();
            }

            // A name already recorded is neither added nor saved again.
            if (!removedList.Contains(removedModelName))
            {
                removedList.Add(removedModelName);
                PartsFinder.Properties.Settings.Default.RemovedModels = removedList;
                PartsFinder.Properties.Settings.Default.Save();
            }

            try
            {
                // Deletion errors, such as a missing or locked file, are swallowed and the
                // uninstall carries on.
                System.IO.File.Delete(e.ModelInfo.Path);
            }
            catch { }

            bool scrollVisibleNow = flowInstrumentsOfType.HorizontalScroll.Visible;

            if (scrollVisibleNow && !scrollVisible)
            {
                Height += SystemInformation.HorizontalScrollBarHeight + 2;
            }
            else if (!scrollVisibleNow && scrollVisible)
            {
                Height -= SystemInformation.HorizontalScrollBarHeight + 2;
            }

            // Re-raised with this group as sender and new args holding the same ModelInfo.
            if (InstrumentUninstallRequest != null)
            {
                InstrumentUninstallRequest(this, new InstrumentUninstallRequestEventArgs(e.ModelInfo));
            }

            // Raised last, because the owner's handler removes and disposes this group.
            if ((flowInstrumentsOfType.Controls.Count == 0) && (InstrumentGroupRemoveRequest != null))
            {
                InstrumentGroupRemoveRequest(this, new EventArgs());
            }
        }

        public HomeInstrumentSelectorItem[] GetItems()
        {
            // Returns a snapshot array in panel order, skipping controls of any other type.
            var items = new List<HomeInstrumentSelectorItem>();
            foreach (var control in flowInstrumentsOfType.Controls)
            {
                var item = control as HomeInstrumentSelectorItem;

                if (item != null)
                {
                    items.Add(item);
                }
            }
            return items.ToArray();
        }

        private void SortItems()
        {
            // Configured groups keep insertion order; a single item needs no sorting.
            if (flowInstrumentsOfType.Controls.Count > 1
                && !IsConfiguredGroup)
            {
                var sorted = new List<HomeInstrumentSelectorItem>(flowInstrumentsOfType.Controls.Cast<HomeInstrumentSelectorItem>()
                    .OrderBy(item => item.ModelTitle).ToList());

                // Indexes are assigned in title order because the panel lays children out from
                // index 0 up, so titles show A to Z.
                int i = 0;
                foreach (var item in sorted)
                {
                    flowInstrumentsOfType.Controls.SetChildIndex(item, i);
                    ++i;
                }
            }
        }

        void item_InstrumentSelected(object sender, InstrumentSelectedEventArgs e)
        {
            if (InstrumentSelected != null)
            {
                InstrumentSelected(sender, e);
            }
        }
    }

    /// <summary>
    /// Event data holding one search string, fixed at construction.
    /// </summary>
    public class SearchEventArgs : EventArgs
    {
        private string m_searchTxt;
        public SearchEventArgs(string searchText) {
            this.m_searchTxt = searchText; 
        }

        #region Properties
        public string SearchText
        {
            get { return m_searchTxt; }
        }
        #endregion
    }
}
