/*
 * Hosts a parts-diagram viewer together with a search results panel and region details panels, and
 * switches the visible layer between them. Search hides the viewer and shows results, CancelSearch
 * reverses that, and selecting a region in the viewer stacks a RegionDetailsControl on top. The
 * back button unwinds these layers in order (search first, then details) and raises
 * NavigateBackRequested only when neither is showing. Most events from the child controls are
 * re-raised unchanged through this control's own events. PartsFinderModelInfo pairs a model with
 * its path and display name for search and serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.Analytical.Instrument.IPBModel;
using Agilent.Analytical.Instrument.IPBModel.IPBModelViewer;
using PartsFinder.Properties;

namespace PartsFinder
{
    public partial class ModelViewer : UserControl
    {
        /// <summary>
        /// True while at least one RegionDetailsControl added by a region selection is on this
        /// control; ClearRegionSelection resets it, and btnBack_Click reads it to decide whether
        /// back closes details or navigates away.
        /// </summary>
        private bool m_detailsControlShowing;

        public ModelViewer()
        {
            InitializeComponent();

            // These subscriptions must follow InitializeComponent, because the child controls are
            // created there.
            ipbViewer.IPBModelNavigationRequested += new IPBModelViewer.IPBModelNavigationRequestedEventHandler(ipbViewer_IPBModelNavigationRequested);
            ipbViewer.IPBModelViewRegionNavigation += new IPBModelViewer.IPBModelViewRegionNavigationEventHandler(ipbViewer_IPBModelViewRegionNavigation);
            ipbViewer.IPBModelViewRegionPartsSelected += new IPBModelViewer.IPBModelViewRegionPartsSelectedEventHandler(ipbViewer_IPBModelViewRegionPartsSelected);
            ipbViewer.IPBModelViewRegionLinkSelected += new IPBModelViewer.IPBModelViewRegionLinkSelectedEventHandler(ipbViewer_IPBModelViewRegionLinkSelected);

            btnSearch.Click += new EventHandler(btnSearch_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            txtSearch.KeyDown += new KeyEventHandler(txtSearch_KeyDown);
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);

            // Search panel actions are passed on through this control's events, so a single
            // subscriber handles both search and region details requests.
            ctlSearch.AddPartsToFavorites += new SearchControl.AddPartsToFavoritesEventHandler(ctlSearch_AddPartsToFavorites);
            ctlSearch.AddPartsToPartsList += new SearchControl.AddPartsToPartsListEventHandler(ctlSearch_AddPartsToPartsList);

            ctlSearch.ShowPartInModelViewer += new SearchControl.ShowPartInModelViewerEventHandler(ctlSearch_ShowPartInModelViewer);
        }

        /// <summary>
        /// Provide access to the parent form
        /// </summary>
        public MainForm MainForm { get; set; }

        void btnClose_Click(object sender, EventArgs e)
        {
            CancelSearch();
        }

        /// <summary>
        /// Does nothing for empty text. Otherwise it drops any region details, swaps to the results
        /// layer, and searches the current model plus every other model from MainForm.
        /// </summary>
        private void Search()
        {
            if (!string.IsNullOrEmpty(txtSearch.Text)) {
                ClearRegionSelection();

                btnBack.Text = Properties.Resources.SearchResultsTitle;
                btnSearch.Visible = false;
                btnClose.Visible = true;
                ctlSearch.Visible = true;
                ipbViewer.Visible = false;
                ctlSearch.BringToFront();

                // Models are matched by their English name, so the model already in the viewer is
                // not searched twice; e.g. with MainForm.Models holding A, B and C and the viewer
                // showing B, the list becomes A and C.
                List<PartsFinderModelInfo> searchableModels = new List<PartsFinderModelInfo>();
                
                if (MainForm != null)
                {
                    foreach (PartsFinderModelInfo modelInfo in MainForm.Models)
                    {
                        if (!string.Equals(modelInfo.Model.ModelName.GetLocaleFromDictionary("en"), ipbViewer.Model.ModelName.GetLocaleFromDictionary("en")))
                        {
                            searchableModels.Add(modelInfo);
                        }
                    }
                }

                // The current model goes in separately, wrapped with an empty path; without a
                // MainForm only the current model is searched.
                ctlSearch.Search(txtSearch.Text, new PartsFinderModelInfo(string.Empty, this.ipbViewer.Model), searchableModels.ToArray());
            }
        }

        void ctlSearch_ShowPartInModelViewer(object sender, ShowPartInModelViewerEventArgs e){
            if (ShowPartInModelViewer != null) {
                this.ShowPartInModelViewer(sender, e);
            }
        }

        /// <summary>
        /// Used by the close button, which also wipes the query text.
        /// </summary>
        private void CancelSearch()
        {
            CancelSearch(true);
        }

        /// <summary>
        /// Restores the viewer layer and tells the search panel to stop; passing false keeps the
        /// user's query in the box, as the back button and SetCurrentView do.
        /// </summary>
        public void CancelSearch(bool clearSearchText)
        {
            if (clearSearchText){
                txtSearch.Text = string.Empty;
            }

            btnBack.Text = Properties.Resources.FindPartsTitle;
            btnSearch.Visible = true;
            btnClose.Visible = false;
            ipbViewer.Visible = true;
            ctlSearch.Visible = false;
            ipbViewer.BringToFront();

            ctlSearch.CancelSearch();            
        }

        /// <summary>
        /// Editing the query brings back the search button in place of close, so the next click
        /// runs a new search rather than cancelling the old one; the old results stay visible until
        /// then.
        /// </summary>
        void txtSearch_TextChanged(object sender, EventArgs e)
        {
            btnSearch.Visible = true;
            btnClose.Visible = false;
        }

        void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the search button.
            if (e.KeyCode == Keys.Enter) {
                Search();
            }
        }

        // Pass along the event to any subscribers
        void ipbViewer_IPBModelViewRegionLinkSelected(object sender, IPBModelViewRegionLinkSelectedEventArgs e)
        {
            if (IPBModelViewRegionLinkSelected != null) {
                this.IPBModelViewRegionLinkSelected(sender, e);
            }
        }

        /// <summary>
        /// Forwards IPBModelViewer's IPBModelViewRegionLinkSelected event
        /// </summary>
        public event IPBModelViewer.IPBModelViewRegionLinkSelectedEventHandler IPBModelViewRegionLinkSelected;
        public event RegionDetailsControl.AddPartsToPartsListEventHandler AddPartsToPartsList;
        public event RegionDetailsControl.AddPartsToFavoritesEventHandler AddPartsToFavorites;
        public event SearchControl.ShowPartInModelViewerEventHandler ShowPartInModelViewer;

        /// <summary>
        /// Removes and disposes every RegionDetailsControl on this control and clears the showing
        /// flag.
        /// </summary>
        public void ClearRegionSelection()
        {
            //remove any region-selected part details controls we've added
            List<RegionDetailsControl> detailControls = new List<RegionDetailsControl>();
            // The controls are collected first and removed afterwards, because removing items from
            // Controls while enumerating it would break the enumeration.
            foreach (Control ctl in this.Controls){
                RegionDetailsControl detailControl = ctl as RegionDetailsControl;
                if (detailControl != null)
                {
                    detailControls.Add(detailControl);
                }
            }

            foreach (RegionDetailsControl detailControl in detailControls)
            {
                this.Controls.Remove(detailControl);
                detailControl.Dispose();
            }

            m_detailsControlShowing = false;
        }

        void ctlSearch_AddPartsToPartsList(object sender, AddPartsToPartsListEventArgs e)
        {
            if (AddPartsToPartsList != null) {
                this.AddPartsToPartsList(sender, e);
            }
        }

        void ctlSearch_AddPartsToFavorites(object sender, AddPartsToFavoritesEventArgs e)
        {
            if (AddPartsToFavorites != null) {
                AddPartsToFavorites(sender, e);
            }
        }


        /// <summary>
        /// Each selection adds a new details panel docked to fill the control and brought in front
        /// of the viewer; earlier panels are not removed here, so ClearRegionSelection later
        /// removes them all together.
        /// </summary>
        void ipbViewer_IPBModelViewRegionPartsSelected(object sender, IPBModelViewRegionPartsSelectedEventArgs e)
        {
            // Show the user a details control for the selected region parts
            PartsFinderModelInfo modelInfo = new PartsFinderModelInfo("", this.Model);
            RegionDetailsControl dc = new RegionDetailsControl(modelInfo);
            dc.Dock = DockStyle.Fill;
            // The title uses the region's text for the current UI culture.
            dc.TitleText = e.RegionSelected.RegionDisplayText.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture);
            this.Controls.Add(dc);
            dc.BringToFront();
            m_detailsControlShowing = true;
            foreach (IPBModelViewRegionPart part in e.PartsInSelectedRegion)
            {
                // Each part carries the current view and the selected region, so it can be traced
                // back to where it was picked.
                dc.AddPart(new PartsTablePart(part, modelInfo, new IPBModelViewRegionPair(this.ipbViewer.CurrentView, e.RegionSelected), 1));
            }
            // The panel's requests are forwarded through this control's own events, the same ones
            // the search panel feeds.
            dc.AddPartsToFavorites += new RegionDetailsControl.AddPartsToFavoritesEventHandler((favSender, ev) => {
                if (AddPartsToFavorites != null) {
                    AddPartsToFavorites(favSender, ev);
                }
            });
            dc.AddPartsToPartsList += new RegionDetailsControl.AddPartsToPartsListEventHandler((partSender, ev) => {
                if (AddPartsToPartsList != null) {
                   AddPartsToPartsList(partSender, ev);
                }
            });

            // Subscribers get the original selection event only after the details panel is in
            // place.
            if (IPBModelViewRegionPartsSelected != null) {
                this.IPBModelViewRegionPartsSelected(sender, e);
            }
        }

        void ipbViewer_IPBModelViewRegionNavigation(object sender, IPBModelViewRegionNavigationEventArgs e)
        {
            if (IPBModelViewRegionNavigation != null) {
                this.IPBModelViewRegionNavigation(sender, e);
            }
        }

        void ipbViewer_IPBModelNavigationRequested(object sender, IPBModelNavigationRequestedEventArgs e)
        {
            if (IPBModelNavigationRequested != null) {
                this.IPBModelNavigationRequested(sender, e);
            }
        }

        /// <summary>
        /// Gets/sets the IPBModel shown in the UserControl.
        /// </summary>
        public IPBModel Model
        {
            get { return ipbViewer.Model; }
            // Details panels describe parts of the old model, so they are removed before the new
            // model is shown.
            set
            {
                ClearRegionSelection();
                ipbViewer.Model = value;
            }
        }

        /// <summary>
        /// Forwards the Set to the IPBModelViewer
        /// </summary>
        /// <param name="view">Model view to be set in viewer</param>
        public void SetCurrentView(IPBModelView view)
        {
            // Switching views drops details and leaves search mode but keeps the query text, so
            // the new view is visible at once.
            ClearRegionSelection();
            CancelSearch(false);
            ipbViewer.SetCurrentView(view);
        }

        /// <summary>
        /// Forwards IPBModelViewer's IPBModelViewRegionPartsSelected event
        /// </summary>
        public event IPBModelViewer.IPBModelViewRegionPartsSelectedEventHandler IPBModelViewRegionPartsSelected;
        /// <summary>
        /// Forwards IPBModelViewer's IPBModelViewRegionNavigation event
        /// </summary>
        public event IPBModelViewer.IPBModelViewRegionNavigationEventHandler IPBModelViewRegionNavigation;
        /// <summary>
        /// Forwards IPBModelViewer's IPBModelNavigationRequested event
        /// </summary>
        public event IPBModelViewer.IPBModelNavigationRequestedEventHandler IPBModelNavigationRequested;
        /// <summary>
        /// Event raised when the user requests to navigate back (i.e. they
        /// clicked the "back" button)
        /// </summary>
        public event EventHandler NavigateBackRequested;

        /// <summary>
        /// Back closes the topmost layer first: search results, then region details, and only then
        /// asks the host to navigate back.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (ctlSearch.Visible) {
                CancelSearch(false);
                return;
            } else if (m_detailsControlShowing) {
                ClearRegionSelection();
                return;
            }

            if (NavigateBackRequested != null) {
                this.NavigateBackRequested(this, new EventArgs());
            }
        }

        private void ModelViewer_Load(object sender, EventArgs e)
        {
        }

    }

    /// <summary>
    /// Supports XML serialization: the parameterless constructor is needed by XmlSerializer, and
    /// because Model and ModelCategory have only getters and Image is ignored, only DisplayName and
    /// Path are written and read back.
    /// </summary>
    [Serializable]
    public class PartsFinderModelInfo
    {
        private string m_fullIPBModelPath;       
        private LocalizationDictionary m_displayNames;
        private IPBModel m_model;

        public PartsFinderModelInfo() { }

        /// <summary>
        /// The display name starts as the model's own name; a null model leaves both Model and
        /// DisplayName null.
        /// </summary>
        public PartsFinderModelInfo(string modelPath, IPBModel model)
        {
            m_fullIPBModelPath = modelPath;
            m_model = model;
            if (m_model != null)
            {
                m_displayNames = m_model.ModelName;
            }
        }

        public IPBModel Model { get { return m_model; } }

        public LocalizationDictionary ModelCategory { get { return m_model.ModelCategory; } }

        public LocalizationDictionary DisplayName {
            get { return m_displayNames; }
            set { m_displayNames = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Image Image {
            get {
                // Returns null when there is no model or the model has no thumbnail view.
                if (m_model != null && m_model.ThumbnailView != null){
                    return m_model.ThumbnailView.Image;
                }
                return null;
            }
        }

        public string Path {
            get { return m_fullIPBModelPath; }
            set { m_fullIPBModelPath = value; }
        }
    }

    internal class PartsFinderVars
    {
        /// <summary>
        /// Process-wide static flag that starts false.
        /// </summary>
        public static bool FSEVersion = false;
    }
}
