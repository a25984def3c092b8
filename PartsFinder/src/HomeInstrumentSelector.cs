/*
 * Shows installed instruments as groups keyed by their upper-cased category name in the current UI
 * culture, with a separate configured-instruments group kept first, and swaps that list for a
 * search view on request. AddItem finds or creates the category group, then, when a configuration
 * registered through AddConfiguration matches the model, also adds a configured copy to the
 * configured group. Search reads the model list back out of the groups, so it covers whatever
 * items are shown at that moment. Events from the groups and the search view are passed on to the
 * host, and a link to updates appears when the group panel holds no controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PartsFinder
{
    public partial class HomeInstrumentSelector : UserControl
    {
        public delegate void InstrumentSelectedEventHandler(object sender, InstrumentSelectedEventArgs e);
        public event InstrumentSelectedEventHandler InstrumentSelected;

        public delegate void ShowPartInModelViewerEventHandler(object sender, ShowPartInModelViewerEventArgs e);
        public event ShowPartInModelViewerEventHandler ShowPartInModelViewer;

        public delegate void InstrumentUninstallRequestEventHandler(object sender, InstrumentUninstallRequestEventArgs e);
        public event InstrumentUninstallRequestEventHandler InstrumentUninstallRequest;

        /// <summary>
        /// Configurations registered through AddConfiguration, searched in order by
        /// GetConfigurationByMatchName; entries are only appended, so the first one with a given
        /// model name wins.
        /// </summary>
        private List<IPBModelConfiguration> m_configs = new List<IPBModelConfiguration>();

        public HomeInstrumentSelector()
        {
            InitializeComponent();

            btnSearch.Click += btnSearch_Click;
            btnClose.Click += btnClose_Click;
            txtSearch.KeyDown += txtSearch_KeyDown;
            txtSearch.TextChanged += txtSearch_TextChanged;

            // Part events from the search view reach the host only through the relay handlers
            // below.
            ctlSearch.AddPartsToFavorites += ctlSearch_AddPartsToFavorites;
            ctlSearch.AddPartsToPartsList += ctlSearch_AddPartsToPartsList;
            ctlSearch.ShowPartInModelViewer += ctlSearch_ShowPartInModelViewer;
            lnkNoInstruments.LinkClicked += lnkNoInstruments_LinkClicked;
        }

        void lnkNoInstruments_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link is visible only when there are no groups; clicking it raises
            // NavigateToUpdatesRequest with empty args.
            if (NavigateToUpdatesRequest != null)
            {
                NavigateToUpdatesRequest(this, new EventArgs());
            }
        }

        void ctlSearch_ShowPartInModelViewer(object sender, ShowPartInModelViewerEventArgs e)
        {
            // Unlike the parts-list and favorites relays, this one passes the search view's sender
            // on unchanged.
            if (ShowPartInModelViewer != null)
            {
                ShowPartInModelViewer(sender, e);
            }
        }

        void ctlSearch_AddPartsToPartsList(object sender, AddPartsToPartsListEventArgs e)
        {
            // Re-raised with this control as the sender; the event args are passed through as
            // received.
            if (AddPartsToPartsList != null)
            {
                AddPartsToPartsList(this, e);
            }
        }

        void ctlSearch_AddPartsToFavorites(object sender, AddPartsToFavoritesEventArgs e)
        {
            if (AddPartsToFavorites != null)
            {
                AddPartsToFavorites(this, e);
            }
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            CancelSearch();
        }

        private void Search()
        {
            // Empty text leaves the current view as it is; otherwise the heading switches to the
            // results title, the close button replaces the search button, and the search view is
            // brought over the group panel.
            if (!String.IsNullOrEmpty(txtSearch.Text))
            {
                lblTitle.Text = Properties.Resources.SearchResultsTitle;
                btnSearch.Visible = false;
                btnClose.Visible = true;
                ctlSearch.Visible = true;
                flwInstrumentGroups.Visible = false;
                ctlSearch.BringToFront();
                // Models is rebuilt from the groups here, so the search covers exactly the
                // instruments currently listed.
                ctlSearch.Search(txtSearch.Text, Models);
            }
        }

        #region Properties
        public PartsFinderModelInfo[] Models
        {
            get
            {
                // Collects the ModelInfo of every item in every group, configured group included,
                // in group order and then item order.
                var items = new List<PartsFinderModelInfo>();
                foreach (var group in this.Items)
                {
                    foreach (var item in group.GetItems())
                    {
                        // A configured entry is built from its category entry's ModelInfo object,
                        // so a model is listed once even though it shows in two groups.
                        if (!items.Contains(item.ModelInfo))
                        {
                            items.Add(item.ModelInfo);
                        }
                    }
                }
                return items.ToArray();
            }
        }
        #endregion

        private void CancelSearch()
        {
            CancelSearch(true);
        }

        /// <summary>
        /// Returns NoModel when no installed model shares the category and configuration match
        /// name, ModelIsNew when CheckIfNewerAvailable reports a newer version, and ModelIsCurrent
        /// otherwise. Categories are
        /// compared upper-cased in the current UI culture, as groups are keyed.
        /// </summary>
        public int CheckForModel(PartsFinderModelInfo modelInfo)
        {
            // Takes the first listed model whose category and match name agree; later matches are
            // not examined, and an empty list gives NoModel.
            foreach (PartsFinderModelInfo instrument in Models.ToList())
            {
                string instrumentCategory = instrument.ModelCategory.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture).ToUpper();
                string modelInfoCategory = modelInfo.ModelCategory.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture).ToUpper();

                // Both categories are localized to the current UI culture and upper-cased, the
                // same key AddItem uses for groups, so "pumps" and "PUMPS" compare equal.
                if ((instrumentCategory == modelInfoCategory) && (instrument.Model.ConfigurationMatchName == modelInfo.Model.ConfigurationMatchName))
                {
                    // The installed version is passed first and the candidate version second.
                    if (instrument.Model.CheckIfNewerAvailable(instrument.Model.ModelVersion, modelInfo.Model.ModelVersion))
                    {
                        return (int)ModelFoundStatus.ModelIsNew;
                    }
                    else
                    {
                        return (int)ModelFoundStatus.ModelIsCurrent; //Instrument Installed and up to date
                    }
                }
            }

            return (int)ModelFoundStatus.NoModel; //Instrument is not installed
        }

        public void CancelSearch(bool clearSearchText)
        {
            if (clearSearchText)
            {
                txtSearch.Text = string.Empty;
            }
            lblTitle.Text = Properties.Resources.FindPartsTitle;
            btnSearch.Visible = true;
            btnClose.Visible = false;
            flwInstrumentGroups.Visible = true;
            ctlSearch.Visible = false;
            flwInstrumentGroups.BringToFront();
            // The search view's own state is cleared after it has been hidden.
            ctlSearch.CancelSearch();

            // Counts every control in the group panel, so the link appears only when no group at
            // all is left.
            if (flwInstrumentGroups.Controls.Count == 0)
            {
                lnkNoInstruments.Visible = true;
                lnkNoInstruments.BringToFront();
            }
            else
            {
                lnkNoInstruments.Visible = false;
            }
        }

        void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Editing the text brings back the search button even while results are still shown;
            // the results stay until Search or CancelSearch runs.
            btnSearch.Visible = true;
            btnClose.Visible = false;
        }

        void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return starts a search; other keys just edit the text.
            if (e.KeyCode == Keys.Return)
            {
                Search();
            }
        }

        #region Properties
        public HomeInstrumentSelectorGroup[] Items
        {
            get
            {
                // Returns a fresh array of the group controls in the panel's current child order,
                // so callers such as AddConfiguration can add or remove groups while looping over
                // it.
                var items = new List<HomeInstrumentSelectorGroup>();
                foreach (var control in flwInstrumentGroups.Controls)
                {
                    var group = control as HomeInstrumentSelectorGroup;

                    if (group != null)
                    {
                        items.Add(group);
                    }
                }
                return items.ToArray();
            }
        }
        #endregion

        private void AddGroup(HomeInstrumentSelectorGroup item)
        {
            lnkNoInstruments.Visible = false;
            item.InstrumentSelected += item_InstrumentSelected;
            // Leaves room for the vertical scroll bar plus 8 pixels;
            // flwInstrumentGroups_SizeChanged applies the same formula. Example: a 400-pixel panel
            // and a 17-pixel scroll bar give 375.
            item.Width = flwInstrumentGroups.Width - (SystemInformation.VerticalScrollBarWidth + 8);
            // Pinning the minimum width to that value keeps the group from being narrowed below
            // the panel width at the time it is added.
            item.MinimumSize = new Size(item.Width, item.MinimumSize.Height);
            item.Dock = DockStyle.Fill;
            item.Anchor = AnchorStyles.Left;
            flwInstrumentGroups.Controls.Add(item);
            // Sorting after every add keeps groups in title order with the configured group first.
            SortGroups();
        }

        private void InsertGroup(HomeInstrumentSelectorGroup item, int position)
        {
            AddGroup(item);
            // Applied after AddGroup's sort, so the group ends at the given index regardless of
            // where sorting put it.
            flwInstrumentGroups.Controls.SetChildIndex(item, position);
        }

        public void AddItem(PartsFinderModelInfo modelInfo)
        {
            AddItem(modelInfo, false);
        }

        public void AddItem(PartsFinderModelInfo modelInfo, bool updated)
        {
            HomeInstrumentSelectorItem item = new HomeInstrumentSelectorItem(modelInfo);
            item.Updated = updated;

            // The FSE icon is shown only for a service-level model in the FSE version of the
            // application.
            if (modelInfo.Model.ServiceLevelModel && PartsFinderVars.FSEVersion)
                item.SetFSEIconVisible = true;
            else
                item.SetFSEIconVisible = false;

            AddItem(item);
        }
        private void AddItem(HomeInstrumentSelectorItem item)
        {
            // This upper-cased, UI-culture category is both the lookup key and the title of a new
            // group, so models whose localized categories differ only in case share one group.
            string productType = item.ModelInfo.ModelCategory.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture).ToUpper();

            HomeInstrumentSelectorGroup existingGroup = GetGroupByProductType(productType);

            if (existingGroup != null)
            {
                // Add the item to the existing group
                existingGroup.AddItem(item);
            }
            else
            {
                // Create a new group and add an item to it
                HomeInstrumentSelectorGroup group = new HomeInstrumentSelectorGroup();
                group.InstrumentTypeName = productType;
                // When a group's last item is uninstalled the group asks to be removed; it is
                // taken out of the panel and disposed, and the updates link returns if no group
                // remains.
                group.InstrumentGroupRemoveRequest += delegate(object o, EventArgs args)
                {
                    Control emptiedGroup = (Control)o;
                    flwInstrumentGroups.Controls.Remove(emptiedGroup);
                    emptiedGroup.Dispose();

                    if (flwInstrumentGroups.Controls.Count == 0)
                    {
                        lnkNoInstruments.Visible = true;
                        lnkNoInstruments.BringToFront();
                    }
                };
                // Uninstall requests are re-raised with the group as sender; InstrumentSelected
                // for the new group is wired later in AddGroup.
                group.InstrumentUninstallRequest += delegate(object o, InstrumentUninstallRequestEventArgs args)
                {
                    if (InstrumentUninstallRequest != null)
                    {
                        InstrumentUninstallRequest(o, args);
                    }
                };
                group.AddItem(item);

                // Add the new group to the group panel
                AddGroup(group);
            }

            // If the item's model had a matching configuration,
            // Add the configured instrument to its own group
            IPBModelConfiguration config = GetConfigurationByMatchName(item.ModelInfo.Model.ConfigurationMatchName);

            // A model matches when its ConfigurationMatchName equals a registered configuration's
            // modelName; the configured copy is added alongside, not instead of, the category
            // entry.
            if (config != null)
            {
                HomeInstrumentSelectorGroup configGroup = GetConfigurationGroup();
                if (configGroup != null)
                {
                    // The configuration group was found. Add the instrument to it.
                    var configuredItem = new HomeInstrumentSelectorItem(item.ModelInfo, config);
                    // The configured copy shares the ModelInfo object and carries over the Updated
                    // flag and FSE icon setting of the category entry.
                    configuredItem.Updated = item.Updated;
                    configuredItem.SetFSEIconVisible = item.SetFSEIconVisible;
                    configGroup.AddItem(configuredItem);
                }
                else
                {
                    // No configuration group. Create one and add the instrument.
                    configGroup = new HomeInstrumentSelectorGroup();
                    configGroup.IsConfiguredGroup = true;
                    configGroup.InstrumentTypeName = Properties.Resources.ConfiguredInstruments;
                    var configuredItem = new HomeInstrumentSelectorItem(item.ModelInfo, config);
                    configuredItem.Updated = item.Updated;
                    configuredItem.SetFSEIconVisible = item.SetFSEIconVisible;
                    configGroup.AddItem(configuredItem);
                    // Inserted at index 0 so a newly created configured group is shown first.
                    InsertGroup(configGroup, 0);
                }
            }
        }

        private void SortGroups()
        {
            // With zero or one group there is nothing to order.
            if (flwInstrumentGroups.Controls.Count > 1)
            {
                // Groups are ordered by title with the default string comparison, then each is
                // given its sorted child index.
                var sorted = flwInstrumentGroups.Controls.Cast<HomeInstrumentSelectorGroup>()
                    .OrderBy(item => item.InstrumentTypeName).ToList();

                int configIndex = -1;
                for (int i = 0; i < sorted.Count; i++)
                {
                    if (sorted[i].IsConfiguredGroup)
                    {
                        configIndex = i;
                    }
                    flwInstrumentGroups.Controls.SetChildIndex(sorted[i], i);
                }

                // The configured group is then moved to the front. Example: titles sorting as
                // "ANALYZERS", the configured group, "PUMPS" give configIndex 1, and the move
                // yields the configured group, "ANALYZERS", "PUMPS". At 0 nothing moves; -1 means
                // there is no configured group.
                if (configIndex > 0)
                {
                    // Controls[configIndex] is the configured group because the loop above just
                    // set every index to its sorted position.
                    flwInstrumentGroups.Controls.SetChildIndex(flwInstrumentGroups.Controls[configIndex], 0);
                }
            }
        }

        private IPBModelConfiguration GetConfigurationByMatchName(string matchName)
        {
            // Linear search by exact name; returns null when no configuration has it.
            foreach (var config in m_configs)
            {
                if (config.modelName == matchName)
                {
                    return config;
                }
            }
            return null;
        }

        public void CollapseAllButConfig()
        {
            // Without a configured group nothing is collapsed.
            HomeInstrumentSelectorGroup configGroup = GetConfigurationGroup();

            if (configGroup != null)
            {
                foreach (HomeInstrumentSelectorGroup group in Items)
                {
                    // Groups are told apart by title, so only the configured group is left as it
                    // was; no group is expanded here.
                    if (group.InstrumentTypeName != configGroup.InstrumentTypeName)
                    {
                        group.Collapsed = true;
                    }
                }
            }
        }

        private HomeInstrumentSelectorGroup GetGroupByProductType(string productType)
        {
            // Returns the first group whose title equals the key exactly, case included, or null.
            foreach (var item in this.Items)
            {
                if (item.InstrumentTypeName == productType)
                {
                    return item;
                }
            }

            return null;
        }

        public HomeInstrumentSelectorGroup GetConfigurationGroup()
        {
            // The configured group is found by its title, the same resource string it is given
            // when created.
            return GetGroupByProductType(Properties.Resources.ConfiguredInstruments);
        }

        /// <summary>
        /// Items added later match the configuration as they arrive; items already listed are
        /// matched here.
        /// </summary>
        public void AddConfiguration(IPBModelConfiguration configuration)
        {
            // A configuration added twice is stored twice; lookups still return the first.
            m_configs.Add(configuration);

            // Configurations load beside the catalogs, so an instrument listed before its
            // configuration arrived is added again to get its configured entry as well.
            foreach (HomeInstrumentSelectorGroup group in Items)
            {
                // Both loops run over array snapshots, so the re-add below may replace controls
                // without disturbing the iteration.
                foreach (HomeInstrumentSelectorItem item in group.GetItems())
                {
                    if (!group.IsConfiguredGroup && item.ModelInfo.Model.ConfigurationMatchName == configuration.modelName)
                    {
                        // Re-adding builds a new item; the category group's AddItem replaces the
                        // old entry with the same title or path, and AddItem then adds the
                        // configured copy because the configuration is now registered.
                        AddItem(item.ModelInfo, item.Updated);
                    }
                }
            }
        }

        void item_InstrumentSelected(object sender, InstrumentSelectedEventArgs e)
        {
            // The sender arrives unchanged from the group, which in turn passes on its item's
            // sender.
            if (InstrumentSelected != null)
            {
                InstrumentSelected(sender, e);
            }
        }

        void flwInstrumentGroups_SizeChanged(object sender, EventArgs e)
        {
            // Every control in the panel is resized with the AddGroup formula so the groups follow
            // the panel width.
            foreach (var item in flwInstrumentGroups.Controls)
            {
                ((Control)item).Width = flwInstrumentGroups.Width - (SystemInformation.VerticalScrollBarWidth + 8);
            }
        }

        private void flwInstrumentGroups_MouseEnter(object sender, EventArgs e)
        {
            // Focusing the panel on mouse-over directs input such as the mouse wheel to it.
            flwInstrumentGroups.Focus();
        }

        /// <summary>
        /// Raised by ctlSearch_AddPartsToPartsList and ctlSearch_AddPartsToFavorites with this
        /// control as sender.
        /// </summary>
        public event RegionDetailsControl.AddPartsToPartsListEventHandler AddPartsToPartsList;
        public event RegionDetailsControl.AddPartsToFavoritesEventHandler AddPartsToFavorites;
        public event System.EventHandler NavigateToUpdatesRequest;
    }
}
