using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PartsFinder.Properties;
namespace PartsFinder
{
    /// <summary>
    /// Three lists of available updates, each a flow panel of category groups with a placeholder
    /// label shown when it is empty. flowLayoutPanel3 holds every update found. flowLayoutPanel2
    /// holds a copy of each update whose model file is already in the IPB location.
    /// flowLayoutPanel1 holds a copy of each new model that is not listed in the RemovedModels
    /// setting. The copies are separate rows, so they are matched to each other by ID, not by
    /// reference.
    /// </summary>
    public class UpdatesControl : UserControl
    {
        /// <summary>
        /// Folder holding the model files. It is searched to tell new models from existing ones and
        /// is the target of manual copies. It must be set before a check, since Path.Combine throws
        /// on null.
        /// </summary>
        string m_defaultIPBLocation;

        public delegate void UpdateListEventHandler (object sender, UpdateListEventArgs e);
        public delegate void UpdateInstalledEventHandler (object sender, UpdateInstalledEventArgs e);

        #region Public Methods and Properties
        public UpdatesControl ()
        {
            InitializeComponent ();
        }

        /// <summary>
        /// Only UpdateItemGroup children are returned; any other control in the panel is skipped.
        /// </summary>
        List<UpdateItemGroup> GetUpdateGroups (FlowLayoutPanel flp)
        {
            List<UpdateItemGroup> groups = new List<UpdateItemGroup> ();
            foreach (Control control in flp.Controls)
            {
                if (control is UpdateItemGroup)
                    groups.Add ((UpdateItemGroup) control);
            }
            return groups;
        }

        /// <summary>
        /// Builds a new list of the rows of every group, so callers may remove rows while walking
        /// it.
        /// </summary>
        List<UpdatesListItem> GetUpdateItems (FlowLayoutPanel flp)
        {
            List<UpdatesListItem> itemList = new List<UpdatesListItem> ();
            foreach (UpdateItemGroup group in GetUpdateGroups (flp))
            {
                foreach (Control control in group.Items)
                {
                    if (control is UpdatesListItem)
                        itemList.Add ((UpdatesListItem) control);
                }
            }
            return itemList;
        }

        /// <summary>
        /// A null row, or one whose ID differs from the download, is left untouched.
        /// </summary>
        void UpdateProgressOfItem (UpdatesListItem item, Agilent.Analytical.Instrument.IPBModel.IPBDownloadProgressEventArgs e)
        {
            if (item != null)
            {
                if (item.ModelInfo.ID == e.DownloadID)
                {
                    item.Progress = e.Progress;
                    item.Invalidate ();
                }
            }
        }

        /// <summary>
        /// The same model can have a row in all three panels, so every matching row gets the
        /// progress.
        /// </summary>
        void m_updateChecker_IPBDownloadProgress (object sender,
            Agilent.Analytical.Instrument.IPBModel.IPBDownloadProgressEventArgs e)
        {
            // Find the update that matches the one being downloaded
            foreach (UpdatesListItem item in GetUpdateItems (flowLayoutPanel3))
            {
                UpdateProgressOfItem (item, e);
            }

            foreach (UpdatesListItem item in GetUpdateItems (flowLayoutPanel2))
            {
                UpdateProgressOfItem (item, e);
            }

            foreach (UpdatesListItem item in GetUpdateItems (flowLayoutPanel1))
            {
                UpdateProgressOfItem (item, e);
            }
        }

        public string IPBLocation
        {
            get { return m_defaultIPBLocation; }
            set { m_defaultIPBLocation = value; }
        }
        #endregion

        #region Private Methods and Properties

        public void AddUpdateItems (UpdatesListItem[] items)
        {
            // UpdateAdded is raised once per row, not once for the whole array.
            foreach (UpdatesListItem item in items)
            {
                AddUpdateItem (item);
            }
        }

        /// <summary>
        /// Counts rows, not groups, across the whole panel.
        /// </summary>
        int GetCount (FlowLayoutPanel flp)
        {
            int count = 0;
            foreach (UpdatesListItem item in GetUpdateItems (flp))
            {
                if (item != null)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Reorders the groups by category name. The panel must contain only UpdateItemGroup
        /// children, or the cast throws. With fewer than two rows only one group can hold a row, so
        /// nothing is moved.
        /// </summary>
        void SortUpdateItems (FlowLayoutPanel flp)
        {
            int pinnedIndex = -1;
            if (GetCount (flp) > 1)
            {
                List<UpdateItemGroup> grouplist =
                    flp.Controls.Cast<UpdateItemGroup> ().OrderBy (item => item.Category).ToList ();

                // Placing each group at its sorted index in ascending order works because later
                // moves never disturb positions before i.
                for (int i = 0 ; i < grouplist.Count ; i++)
                {
                    flp.Controls.SetChildIndex (grouplist [i], i);
                }
                if (pinnedIndex > 0)
                    flp.Controls.SetChildIndex (flp.Controls [pinnedIndex], 0);
            }
        }

        /// <summary>
        /// Returns the first group whose title equals the item's category (ordinal,
        /// case-sensitive), or null when there is none.
        /// </summary>
        UpdateItemGroup CheckIfInGroup (UpdatesListItem item,
            List<UpdateItemGroup> grouplist)
        {
            foreach (UpdateItemGroup group in grouplist)
            {
                if (group.Category == item.ModelInfo.Category)
                    return group;
            }
            return null;
        }

        void SetUpItemAndGroupInfo (UpdateItemGroup group, FlowLayoutPanel flp, UpdatesListItem item)
        {
            // Widths follow the panel less the scroll bar: 8 more pixels for the group and 14 for
            // the row, so a row is 6 pixels narrower than its group. A 400-pixel panel with a
            // 17-pixel scroll bar gives 375 and 369.
            group.Width = flp.Width - (SystemInformation.VerticalScrollBarWidth + 8);
            item.Width = flp.Width - (SystemInformation.VerticalScrollBarWidth + 14);
            item.MinimumSize = new Size (item.Width, item.MinimumSize.Height);
            group.MinimumSize = new Size (group.Width, group.MinimumSize.Height);
            // A maximum height of 0 leaves the height unlimited, so the group can grow as rows are
            // added.
            group.MaximumSize = new Size (group.Width, 0);
            group.AddItem (item);
        }

        /// <summary>
        /// The given row goes into flowLayoutPanel3, while panels 2 and 1 get new rows built from
        /// the same ModelInfo. A category without a group gets a new group, and only then is that
        /// panel re-sorted.
        /// </summary>
        private void AddUpdateItem (UpdatesListItem item)
        {
            lblNoPartsInList3.Visible = false;
            flowLayoutPanel3.Visible = true;
            UpdateItemGroup ItemGroup = null;
            UpdateItemGroup ItemGroup2 = null;
            UpdateItemGroup ItemGroup3 = null;

            ItemGroup = CheckIfInGroup (item, GetUpdateGroups (flowLayoutPanel3));

            if (ItemGroup != null)
            {
                SetUpItemAndGroupInfo (ItemGroup, flowLayoutPanel3, item);
            }
            else
            {
                ItemGroup = new UpdateItemGroup ();
                SetUpItemAndGroupInfo (ItemGroup, flowLayoutPanel3, item);
                // The category is set before the group joins the panel, so the sort that follows
                // sees it.
                ItemGroup.Category = item.ModelInfo.Category;
                flowLayoutPanel3.Controls.Add (ItemGroup);
                SortUpdateItems (flowLayoutPanel3);
            }

            if (item.IsNewModel == false)
            {
                lblNoPartsInList2.Visible = false;
                flowLayoutPanel2.Visible = true;
                // A control can have only one parent, so adding the original row here would pull
                // it out of flowLayoutPanel3.
                UpdatesListItem newUpdatesListItem = new UpdatesListItem (item.ModelInfo);
                newUpdatesListItem.IsNewModel = item.IsNewModel;
                ItemGroup2 = CheckIfInGroup (newUpdatesListItem, GetUpdateGroups (flowLayoutPanel2));

                if (ItemGroup2 != null)
                {
                    SetUpItemAndGroupInfo (ItemGroup2, flowLayoutPanel2, newUpdatesListItem);
                }
                else
                {
                    ItemGroup2 = new UpdateItemGroup ();
                    SetUpItemAndGroupInfo (ItemGroup2, flowLayoutPanel2, newUpdatesListItem);
                    ItemGroup2.Category = newUpdatesListItem.ModelInfo.Category;
                    flowLayoutPanel2.Controls.Add (ItemGroup2);
                    SortUpdateItems (flowLayoutPanel2);
                }
            }

            if (item.IsNewModel == true)
            {
                // A new model whose name is in RemovedModels still appears in flowLayoutPanel3 but
                // not in flowLayoutPanel1. A null setting hides nothing.
                var removed = Settings.Default.RemovedModels;

                if (removed == null || !removed.Contains (item.ModelInfo.Name))
                {
                    lblNoPartsInList1.Visible = false;
                    flowLayoutPanel1.Visible = true;
                    UpdatesListItem newUpdatesListItem = new UpdatesListItem (item.ModelInfo);
                    newUpdatesListItem.IsNewModel = item.IsNewModel;
                    ItemGroup3 = CheckIfInGroup (newUpdatesListItem, GetUpdateGroups (flowLayoutPanel1));

                    if (ItemGroup3 != null)
                    {
                        SetUpItemAndGroupInfo (ItemGroup3, flowLayoutPanel1, newUpdatesListItem);
                    }
                    else
                    {
                        ItemGroup3 = new UpdateItemGroup ();
                        SetUpItemAndGroupInfo (ItemGroup3, flowLayoutPanel1, newUpdatesListItem);
                        ItemGroup3.Category = newUpdatesListItem.ModelInfo.Category;
                        flowLayoutPanel1.Controls.Add (ItemGroup3);
                        SortUpdateItems (flowLayoutPanel1);
                    }
                }
            }

            // UpdateCount counts only flowLayoutPanel2, so the event reports existing models with
            // an update, not every row added.
            if (UpdateAdded != null)
            {
                UpdateAdded (this, new UpdateListEventArgs (this.UpdateCount));
            }
        }

        /// <summary>
        /// Removes the row from flowLayoutPanel3 by reference and its copies from panels 2 and 1 by
        /// ID. It drops groups left empty and shows the up-to-date text in any panel left with no
        /// group.
        /// </summary>
        private void RemoveUpdateItem (UpdatesListItem item)
        {
            string Id = item.ModelInfo.ID;
            List<UpdateItemGroup> groups = GetUpdateGroups (flowLayoutPanel3);
            int iCount = groups.Count;
            // The loop walks a separate list, so removing a group from the panel inside it does
            // not disturb the iteration. Every group is asked to remove the row; a group that does
            // not hold it only refits its height.
            foreach (UpdateItemGroup group in groups)
            {
                group.RemoveItem (item);
                if (group.Items.Count == 0)
                {
                    flowLayoutPanel3.Controls.Remove (group);
                    iCount--;
                }
            }

            // iCount is the number of groups still in the panel. A panel that was already empty
            // shows the text as well.
            if (iCount < 1)
            {
                lblNoPartsInList3.Text = PartsFinder.Properties.Resources.AllPartsUpToDate;
                lblNoPartsInList3.Visible = true;
                flowLayoutPanel3.Visible = false;
            }

            List<UpdateItemGroup> groups2 = GetUpdateGroups (flowLayoutPanel2);
            iCount = groups2.Count;
            foreach (UpdateItemGroup group in groups2)
            {
                group.RemoveItem (Id);
                if (group.Items.Count == 0)
                {
                    flowLayoutPanel2.Controls.Remove (group);
                    iCount--;
                }
            }

            if (iCount < 1)
            {
                lblNoPartsInList2.Text = PartsFinder.Properties.Resources.AllPartsUpToDate;
                lblNoPartsInList2.Visible = true;
                flowLayoutPanel2.Visible = false;
            }

            List<UpdateItemGroup> groups3 = GetUpdateGroups (flowLayoutPanel1);
            iCount = groups3.Count;
            foreach (UpdateItemGroup group in groups3)
            {
                group.RemoveItem (Id);
                if (group.Items.Count == 0)
                {
                    flowLayoutPanel1.Controls.Remove (group);
                    iCount--;
                }
            }

            if (iCount < 1)
            {
                lblNoPartsInList1.Text = PartsFinder.Properties.Resources.AllPartsUpToDate;
                lblNoPartsInList1.Visible = true;
                flowLayoutPanel1.Visible = false;
            }

            // Raised once per removed row, after all three panels are updated.
            if (UpdateRemoved != null)
            {
                UpdateRemoved (this, new UpdateListEventArgs (this.UpdateCount));
            }
        }

        /// <summary>
        /// Removes the row by reference from one panel only and raises no event. Any panel other
        /// than 1 or 2 is treated as flowLayoutPanel3.
        /// </summary>
        private void RemoveUpdateCurrentItem (UpdatesListItem item, FlowLayoutPanel flp)
        {
            List<UpdateItemGroup> groups = GetUpdateGroups (flp);
            int iCount = groups.Count;
            foreach (UpdateItemGroup group in groups)
            {
                group.RemoveItem (item);
                if (group.Items.Count == 0)
                {
                    flp.Controls.Remove (group);
                    iCount--;
                }
            }

            if (iCount < 1)
            {
                if (flp == flowLayoutPanel1)
                {
                    lblNoPartsInList1.Text = PartsFinder.Properties.Resources.AllPartsUpToDate;
                    lblNoPartsInList1.Visible = true;
                    flowLayoutPanel1.Visible = false;
                    return;
                }

                else if (flp == flowLayoutPanel2)
                {
                    lblNoPartsInList2.Text = PartsFinder.Properties.Resources.AllPartsUpToDate;
                    lblNoPartsInList2.Visible = true;
                    flowLayoutPanel2.Visible = false;
                    return;
                }

                lblNoPartsInList3.Text = PartsFinder.Properties.Resources.AllPartsUpToDate;
                lblNoPartsInList3.Visible = true;
                flowLayoutPanel3.Visible = false;
            }
        }

        public void ClearUpdates ()
        {
            // Rows of flowLayoutPanel3 go first. Each one takes its copies in panels 2 and 1 along
            // with it and raises UpdateRemoved.
            List<UpdatesListItem> itemList = GetUpdateItems (flowLayoutPanel3);
            foreach (UpdatesListItem item in itemList)
            {
                if (item != null)
                    RemoveUpdateItem (item);
            }

            // This list is read only after the first loop, so it holds just the rows left without
            // a counterpart. They are removed without events.
            List<UpdatesListItem> itemList2 = GetUpdateItems (flowLayoutPanel2);
            foreach (UpdatesListItem item in itemList2)
            {
                if (item != null)
                    RemoveUpdateCurrentItem (item, flowLayoutPanel2);
            }

            List<UpdatesListItem> itemList3 = GetUpdateItems (flowLayoutPanel1);
            foreach (UpdatesListItem item in itemList3)
            {
                if (item != null)
                    RemoveUpdateCurrentItem (item, flowLayoutPanel1);
            }
        }

        /// <summary>
        /// Ignored while a previous check is still running. Otherwise the lists are cleared, every
        /// panel shows the checking text, and a new checker is created with its own handlers.
        /// </summary>
        public void CheckForUpdates ()
        {
            if (m_updateChecker != null)
                if (m_updateChecker.IsBusy)
                    return;

            ClearUpdates ();
            lblNoPartsInList1.Text = lblNoPartsInList2.Text = lblNoPartsInList3.Text = PartsFinder.Properties.Resources.CheckingForUpdates;
            lblNoPartsInList1.Visible = lblNoPartsInList2.Visible = lblNoPartsInList3.Visible = true;
            flowLayoutPanel1.Visible = flowLayoutPanel2.Visible = flowLayoutPanel3.Visible = false;

            m_updateChecker = new Agilent.Analytical.Instrument.IPBModel.IPBUpdateChecker (Settings.Default.LatestIPBUrl, m_defaultIPBLocation);
            m_updateChecker.IPBDownloadProgress += m_updateChecker_IPBDownloadProgress;
            m_updateChecker.IPBDownloadSuccess += m_updateChecker_IPBDownloadSuccess;
            m_updateChecker.IPBUpdateCheckSuccess += (sender, e) =>
            {
                // Start from the up-to-date state. AddUpdateItem below shows again only the panels
                // that receive a row, so a panel left without rows keeps this text.
                lblNoPartsInList1.Text = lblNoPartsInList2.Text = lblNoPartsInList3.Text = PartsFinder.Properties.Resources.AllPartsUpToDate;
                lblNoPartsInList1.Visible = lblNoPartsInList2.Visible = lblNoPartsInList3.Visible = true;
                flowLayoutPanel1.Visible = flowLayoutPanel2.Visible = flowLayoutPanel3.Visible = false;

                // A null AvailableUpdates leaves all three panels showing the up-to-date text.
                if (e.AvailableUpdates != null)
                {
                    if (e.AvailableUpdates.Length > 0)
                    {
                        lblNoPartsInList3.Visible = false;
                        flowLayoutPanel3.Visible = true;
                        foreach (Agilent.Analytical.Instrument.IPBModel.IPBModelInfo modelInfo in e.AvailableUpdates)
                        {
                            bool alreadyAdded = false;
                            // Check for updates already in the list
                            foreach (UpdatesListItem existingItem in GetUpdateItems (flowLayoutPanel3))
                            {
                                if (existingItem != null && existingItem.ModelInfo.ID == modelInfo.ID)
                                {
                                    alreadyAdded = true;
                                    break;
                                }
                            }

                            if (!alreadyAdded)
                            {
                                UpdatesListItem item = new UpdatesListItem (modelInfo);
                                // A model is new when no file named after its ID exists in the IPB
                                // location.
                                item.IsNewModel = !System.IO.File.Exists (System.IO.Path.Combine (m_defaultIPBLocation, modelInfo.ID));
                                if (item.IsNewModel)
                                {
                                    // An ID containing ipb2 in any case is also looked up with
                                    // every ipb2 replaced by lowercase ipb. For ID A_IPB2 the file
                                    // A_ipb is tried, and if it exists the model counts as
                                    // existing.
                                    if (System.Text.RegularExpressions.Regex.Match (modelInfo.ID, "ipb2", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Success)
                                    {
                                        string newModelName = modelInfo.ID;
                                        item.IsNewModel = !System.IO.File.Exists (System.IO.Path.Combine (m_defaultIPBLocation,
                                        System.Text.RegularExpressions.Regex.Replace (newModelName, "ipb2", "ipb", System.Text.RegularExpressions.RegexOptions.IgnoreCase)));
                                    }
                                }

                                AddUpdateItem (item);
                            }
                        }
                    }

                    else
                    {
                        lblNoPartsInList1.Text = lblNoPartsInList2.Text = lblNoPartsInList3.Text = PartsFinder.Properties.Resources.AllPartsUpToDate;
                        lblNoPartsInList1.Visible = lblNoPartsInList2.Visible = lblNoPartsInList3.Visible = true;
                        flowLayoutPanel1.Visible = flowLayoutPanel2.Visible = flowLayoutPanel3.Visible = false;
                    }
                }
            };
            // On failure every panel shows the unable-to-check text in place of the checking text.
            m_updateChecker.IPBUpdateCheckFailure += (sender, e) =>
            {
                lblNoPartsInList1.Text = lblNoPartsInList2.Text = lblNoPartsInList3.Text = PartsFinder.Properties.Resources.UnableToCheckForUpdates;
                lblNoPartsInList1.Visible = lblNoPartsInList2.Visible = lblNoPartsInList3.Visible = true;
                flowLayoutPanel1.Visible = flowLayoutPanel2.Visible = flowLayoutPanel3.Visible = false;
            };

            m_updateChecker.CheckForUpdates ();
        }

        /// <summary>
        /// Drops the model from RemovedModels and saves, so it can be listed in flowLayoutPanel1
        /// again. A null setting or an absent name changes and saves nothing.
        /// </summary>
        void UpdateRemovedModelsList (string modelName)
        {
            var removed = Settings.Default.RemovedModels;
            if (removed == null)
                return;

            if (removed.Contains (modelName))
            {
                removed.Remove (modelName);
                Settings.Default.RemovedModels = removed;
                Settings.Default.Save ();
            }
        }

        /// <summary>
        /// Only flowLayoutPanel3 is searched, by ID, and nothing happens when no row matches.
        /// UpdateInstalled is raised before removal, and RemoveUpdateItem also drops the copies in
        /// panels 2 and 1.
        /// </summary>
        void m_updateChecker_IPBDownloadSuccess (object sender, Agilent.Analytical.Instrument.IPBModel.IPBDownloadEventArgs e)
        {
            UpdatesListItem oldUpdatesListItem = null;

            foreach (UpdatesListItem item in GetUpdateItems (flowLayoutPanel3))
            {
                if (item != null)
                {
                    if (item.ModelInfo.ID == e.DownloadID)
                    {
                        if (UpdateInstalled != null)
                        {
                            UpdateInstalled (this, new UpdateInstalledEventArgs (item.ModelInfo));
                        }
                        oldUpdatesListItem = item;
                        UpdateRemovedModelsList (item.ModelInfo.Name);
                        break;
                    }
                }
            }

            if (oldUpdatesListItem != null)
                RemoveUpdateItem (oldUpdatesListItem);
        }

        private void tsbCheckNow_Click (object sender, EventArgs e)
        {
            CheckForUpdates ();
        }

        /// <summary>
        /// Copies the chosen file into the IPB location under its own name, overwriting a file of
        /// that name. Listeners get a ModelInfo with only the ID, the file name, assigned here.
        /// </summary>
        private void tsbManual_Click (object sender, EventArgs e)
        {
            using OpenFileDialog dialog = new OpenFileDialog ();
            dialog.Filter = PartsFinder.Properties.Resources.OpenFileMask;
            dialog.InitialDirectory = Environment.GetFolderPath (Environment.SpecialFolder.Desktop);
            if (dialog.ShowDialog () == DialogResult.OK)
            {
                try
                {
                    string destPath = System.IO.Path.Combine (m_defaultIPBLocation, System.IO.Path.GetFileName (dialog.FileName));
                    System.IO.File.Copy (dialog.FileName, destPath, true);
                    if (UpdateInstalled != null)
                    {
                        Agilent.Analytical.Instrument.IPBModel.IPBModelInfo modelInfo = new Agilent.Analytical.Instrument.IPBModel.IPBModelInfo ();
                        modelInfo.ID = System.IO.Path.GetFileName (dialog.FileName);
                        UpdateInstalled (this, new UpdateInstalledEventArgs (modelInfo));
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Collects the checked rows of all three panels. Checked rows of flowLayoutPanel3 are all
        /// taken. A checked row in panel 2 or 1 is skipped when a model with the same Name is
        /// already listed, so a model checked in several tabs is downloaded once. The match here is
        /// by Name, not ID.
        /// </summary>
        private void tsbInstallSelected_Click (object sender, EventArgs e)
        {
            List<Agilent.Analytical.Instrument.IPBModel.IPBModelInfo> modelInfoList = new List<Agilent.Analytical.Instrument.IPBModel.IPBModelInfo> ();

            foreach (UpdatesListItem item in GetUpdateItems (flowLayoutPanel3))
            {
                if (item != null)
                {
                    if (item.Checked == true)
                        modelInfoList.Add (item.ModelInfo);
                }
            }

            foreach (UpdatesListItem item in GetUpdateItems (flowLayoutPanel2))
            {
                if (item != null)
                {
                    if (item.Checked == true)
                    {
                        bool alreadyListed = false;
                        if (modelInfoList != null)
                        {
                            foreach (Agilent.Analytical.Instrument.IPBModel.IPBModelInfo model in modelInfoList)
                            {
                                if (item.ModelInfo.Name == model.Name)
                                {
                                    alreadyListed = true;
                                    break;
                                }
                            }
                        }

                        if (alreadyListed == false)
                            modelInfoList.Add (item.ModelInfo);
                    }
                }
            }

            foreach (UpdatesListItem item in GetUpdateItems (flowLayoutPanel1))
            {
                if (item != null)
                {
                    if (item.Checked == true)
                    {
                        bool alreadyListed = false;
                        if (modelInfoList != null)
                        {
                            foreach (Agilent.Analytical.Instrument.IPBModel.IPBModelInfo model in modelInfoList)
                            {
                                if (item.ModelInfo.Name == model.Name)
                                {
                                    alreadyListed = true;
                                    break;
                                }
                            }
                        }

                        if (alreadyListed == false)
                            modelInfoList.Add (item.ModelInfo);
                    }
                }
            }

            // Downloads start only when something is selected and the EULA form returns Yes. Any
            // other result starts none.
            if (modelInfoList.Count > 0)
            {
                using Form eulaForm = new Agilent.Analytical.Instrument.IPBModel.EULAForm ();
                eulaForm.StartPosition = FormStartPosition.CenterParent;
                if (eulaForm.ShowDialog () == DialogResult.Yes)
                {
                    foreach (Agilent.Analytical.Instrument.IPBModel.IPBModelInfo modelInfo in modelInfoList)
                    {
                        // One download per model. Progress and success events are later matched to
                        // rows by comparing their DownloadID with ModelInfo.ID.
                        m_updateChecker.BeginIPBModelDownload (modelInfo.Link, modelInfo.ID, modelInfo.ID);
                    }
                }
            }
        }

        #region Public Properties
        /// <summary>
        /// Counts only flowLayoutPanel2, the rows for models already present in the IPB location.
        /// </summary>
        public int UpdateCount
        {
            get
            {
                int iCount = 0;
                List<UpdatesListItem> itemList = GetUpdateItems (flowLayoutPanel2);
                foreach (UpdatesListItem item in itemList)
                {
                    if (item != null)
                        iCount++;
                }
                return iCount;
            }
        }
        #endregion

        #endregion

        #region Public Events
        public event UpdateListEventHandler UpdateAdded;
        public event UpdateListEventHandler UpdateRemoved;
        public event UpdateInstalledEventHandler UpdateInstalled;
        #endregion

        #region Controls and Other Private Fields
        private Agilent.Analytical.Instrument.IPBModel.IPBUpdateChecker m_updateChecker;
        private IContainer components;
        private ToolStrip tlStripModelNav;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private Panel pnlTitle;
        private Label lblTitle;
        private ToolStripButton tsbCheckNow;
        private ToolStripButton tsbManual;
        private ToolStripButton tsbInstallSelected;
        private Label lblNoPartsInList;
        private FlowLayoutPanel flowLayoutPanel1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private FlowLayoutPanel flowLayoutPanel2;
        private FlowLayoutPanel flowLayoutPanel3;
        private Label lblNoPartsInList1;
        private Label lblNoPartsInList2;
        private Label lblNoPartsInList3;
        #endregion

        #region Designer generated code

        /// <summary>
        /// Focusing the panel under the pointer lets the mouse wheel scroll it without a click
        /// first.
        /// </summary>
        void flowLayoutPanel1_MouseEnter (object sender, EventArgs e) => flowLayoutPanel1.Focus ();

        void flowLayoutPanel2_MouseEnter (object sender, EventArgs e) => flowLayoutPanel2.Focus ();

        void flowLayoutPanel3_MouseEnter (object sender, EventArgs e) => flowLayoutPanel3.Focus ();

        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        private void InitializeComponent ()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (UpdatesControl));
            this.tlStripModelNav = new System.Windows.Forms.ToolStrip ();
            this.tsbInstallSelected = new System.Windows.Forms.ToolStripButton ();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator ();
            this.tsbManual = new System.Windows.Forms.ToolStripButton ();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator ();
            this.tsbCheckNow = new System.Windows.Forms.ToolStripButton ();
            this.pnlTitle = new System.Windows.Forms.Panel ();
            this.lblTitle = new System.Windows.Forms.Label ();
            this.lblNoPartsInList = new System.Windows.Forms.Label ();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel ();
            this.tabControl1 = new System.Windows.Forms.TabControl ();
            this.tabPage1 = new System.Windows.Forms.TabPage ();
            this.lblNoPartsInList1 = new System.Windows.Forms.Label ();
            this.tabPage2 = new System.Windows.Forms.TabPage ();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel ();
            this.lblNoPartsInList2 = new System.Windows.Forms.Label ();
            this.tabPage3 = new System.Windows.Forms.TabPage ();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel ();
            this.lblNoPartsInList3 = new System.Windows.Forms.Label ();
            this.tlStripModelNav.SuspendLayout ();
            this.pnlTitle.SuspendLayout ();
            this.tabControl1.SuspendLayout ();
            this.tabPage1.SuspendLayout ();
            this.tabPage2.SuspendLayout ();
            this.tabPage3.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // tlStripModelNav
            // 
            resources.ApplyResources (this.tlStripModelNav, "tlStripModelNav");
            this.tlStripModelNav.BackColor = System.Drawing.Color.Transparent;
            this.tlStripModelNav.BackgroundImage = global::PartsFinder.Properties.Resources.topgradient;
            this.tlStripModelNav.GripMargin = new System.Windows.Forms.Padding (0);
            this.tlStripModelNav.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlStripModelNav.Items.AddRange (new System.Windows.Forms.ToolStripItem []
            {
				this.tsbInstallSelected,
				this.toolStripSeparator1,
				this.tsbManual,
				this.toolStripSeparator2,
				this.tsbCheckNow});
            this.tlStripModelNav.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tlStripModelNav.Name = "tlStripModelNav";
            // 
            // tsbInstallSelected
            // 
            this.tsbInstallSelected.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
            resources.ApplyResources (this.tsbInstallSelected, "tsbInstallSelected");
            this.tsbInstallSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbInstallSelected.Name = "tsbInstallSelected";
            this.tsbInstallSelected.Click += new System.EventHandler (this.tsbInstallSelected_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources (this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbManual
            // 
            this.tsbManual.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
            resources.ApplyResources (this.tsbManual, "tsbManual");
            this.tsbManual.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbManual.Name = "tsbManual";
            this.tsbManual.Click += new System.EventHandler (this.tsbManual_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources (this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsbCheckNow
            // 
            this.tsbCheckNow.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
            resources.ApplyResources (this.tsbCheckNow, "tsbCheckNow");
            this.tsbCheckNow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCheckNow.Name = "tsbCheckNow";
            this.tsbCheckNow.Click += new System.EventHandler (this.tsbCheckNow_Click);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackgroundImage = global::PartsFinder.Properties.Resources.edgegradient;
            this.pnlTitle.Controls.Add (this.lblTitle);
            resources.ApplyResources (this.pnlTitle, "pnlTitle");
            this.pnlTitle.Name = "pnlTitle";
            // 
            // lblTitle
            // 
            resources.ApplyResources (this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            // 
            // lblNoPartsInList
            // 
            resources.ApplyResources (this.lblNoPartsInList, "lblNoPartsInList");
            this.lblNoPartsInList.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblNoPartsInList.Name = "lblNoPartsInList";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources (this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.MouseEnter += new System.EventHandler (this.flowLayoutPanel1_MouseEnter);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add (this.tabPage1);
            this.tabControl1.Controls.Add (this.tabPage2);
            this.tabControl1.Controls.Add (this.tabPage3);
            resources.ApplyResources (this.tabControl1, "tabControl1");
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add (this.flowLayoutPanel1);
            this.tabPage1.Controls.Add (this.lblNoPartsInList1);
            resources.ApplyResources (this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lblNoPartsInList1
            // 
            this.lblNoPartsInList1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources (this.lblNoPartsInList1, "lblNoPartsInList1");
            this.lblNoPartsInList1.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblNoPartsInList1.Name = "lblNoPartsInList1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add (this.flowLayoutPanel2);
            this.tabPage2.Controls.Add (this.lblNoPartsInList2);
            resources.ApplyResources (this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources (this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.MouseEnter += new System.EventHandler (this.flowLayoutPanel2_MouseEnter);
            // 
            // lblNoPartsInList2
            // 
            this.lblNoPartsInList2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources (this.lblNoPartsInList2, "lblNoPartsInList2");
            this.lblNoPartsInList2.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblNoPartsInList2.Name = "lblNoPartsInList2";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add (this.flowLayoutPanel3);
            this.tabPage3.Controls.Add (this.lblNoPartsInList3);
            resources.ApplyResources (this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources (this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.MouseEnter += new System.EventHandler (this.flowLayoutPanel3_MouseEnter);
            // 
            // lblNoPartsInList3
            // 
            this.lblNoPartsInList3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources (this.lblNoPartsInList3, "lblNoPartsInList3");
            this.lblNoPartsInList3.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.lblNoPartsInList3.Name = "lblNoPartsInList3";
            // 
            // UpdatesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources (this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add (this.tlStripModelNav);
            this.Controls.Add (this.tabControl1);
            this.Controls.Add (this.lblNoPartsInList);
            this.Controls.Add (this.pnlTitle);
            this.Name = "UpdatesControl";
            this.tlStripModelNav.ResumeLayout (false);
            this.tlStripModelNav.PerformLayout ();
            this.pnlTitle.ResumeLayout (false);
            this.pnlTitle.PerformLayout ();
            this.tabControl1.ResumeLayout (false);
            this.tabPage1.ResumeLayout (false);
            this.tabPage2.ResumeLayout (false);
            this.tabPage3.ResumeLayout (false);
            this.ResumeLayout (false);

        }

        #endregion
    }
}
