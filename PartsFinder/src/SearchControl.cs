/*
 * Searches the parts of a set of models for typed text on a BackgroundWorker and fills a flow
 * panel with one SearchResultTable per model as matches arrive. Search stores the model set and
 * mode in fields. StartSearch then cancels any running pass and either starts the worker or leaves
 * the text queued for the completion handler to start. DoWork scans the models on the worker
 * thread and reports each match through ReportProgress, and ProgressChanged passes it to AddItem
 * on the UI thread. Toolbar clicks and RegionImageViewer overlays forward parts through this
 * control's own events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Agilent.Analytical.Instrument.IPBModel;
using Agilent.Analytical.Instrument.IPBModel.IPBModelViewer;
using PartsFinder.Properties;
using PorterStemmerAlgorithm;
using System.Linq;
using System.Globalization;

namespace PartsFinder
{
    public partial class SearchControl : UserControl
    {
        #region Private Members
        /// <summary>
        /// Runs m_IPBSearcher_DoWork off the UI thread. Its progress and completion handlers run
        /// back on the thread that started it, and that is where every control change happens.
        /// </summary>
        private BackgroundWorker m_IPBSearcher = new BackgroundWorker();
        private PartsFinderModelInfo[] m_modelCollection;
        /// <summary>
        /// Holds at most one pending text, because CancelSearch clears it before StartSearch
        /// enqueues. Only the newest text waits while a cancelled pass winds down.
        /// </summary>
        private Queue<string> m_searchQueue = new Queue<string>();
        /// <summary>
        /// Text of the pass most recently started. The web-search link appends it to the search
        /// URL.
        /// </summary>
        private string m_lastSearch = "";
        /// <summary>
        /// Read by DoWork on the worker thread and by AddItem. When true, m_specificSearchModel is
        /// searched first and only its table starts expanded.
        /// </summary>
        private bool m_searchWithinSpecificModel;
        private PartsFinderModelInfo m_specificSearchModel;
        private PorterStemmerAlgorithm.PorterStemmer m_stemmer = new PorterStemmerAlgorithm.PorterStemmer();
        #endregion

        #region Event Handlers
        public delegate void AddPartsToPartsListEventHandler(object sender, AddPartsToPartsListEventArgs e);
        public event AddPartsToPartsListEventHandler AddPartsToPartsList;
        public delegate void AddPartsToFavoritesEventHandler(object sender, AddPartsToFavoritesEventArgs e);
        public event AddPartsToFavoritesEventHandler AddPartsToFavorites;
        public delegate void ShowPartInModelViewerEventHandler(object sender, ShowPartInModelViewerEventArgs e);
        public event ShowPartInModelViewerEventHandler ShowPartInModelViewer;
        #endregion

        #region Initialization
        public SearchControl()
        {
            InitializeComponent();

            // ReportProgress and CancelAsync throw InvalidOperationException unless these two
            // flags are set.
            m_IPBSearcher.WorkerReportsProgress = true;
            m_IPBSearcher.WorkerSupportsCancellation = true;
            m_IPBSearcher.DoWork += new DoWorkEventHandler(m_IPBSearcher_DoWork);
            m_IPBSearcher.ProgressChanged += new ProgressChangedEventHandler(m_IPBSearcher_ProgressChanged);
            m_IPBSearcher.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_IPBSearcher_RunWorkerCompleted);
        }
        #endregion

        #region Search Methods
        /// <summary>
        /// Searches a string against the model collection and will show progressive results of what it finds.
        /// </summary>
        /// <param name="searchText">The text you wish to search for</param>
        /// <param name="modelCollection">The collection of models you want to match against.</param>
        public void Search(string searchText, PartsFinderModelInfo[] modelCollection)
        {
            // With this flag cleared, DoWork scans only modelCollection and AddItem leaves every
            // table expanded.
            m_searchWithinSpecificModel = false;
            m_modelCollection = modelCollection;
            StartSearch(searchText);
        }

        private void StartSearch(string searchText)
        {
            // Cancelling empties the queue, so the text enqueued next replaces any text still
            // waiting. A running pass is only asked to stop and completes later.
            CancelSearch();

            m_searchQueue.Enqueue(searchText);
            // While a cancelled pass has not yet completed, the text stays queued for the
            // completion handler. Example: 'pump' is running when 'pump seal' arrives. 'pump' is
            // cancelled, 'pump seal' waits, and the completion handler clears the panel and runs
            // it.
            if (!this.m_IPBSearcher.IsBusy)
            {
                lblStatus.Text = Resources.Searching;
                lblStatus.Visible = true;
                lblStatus.BringToFront();
                // Cleared first because AddItem merges results into any table with the same title
                // that is already in the panel.
                flowLayoutPanel1.Controls.Clear();
                string txtToSearch = m_searchQueue.Dequeue();
                m_IPBSearcher.RunWorkerAsync(txtToSearch);
                m_lastSearch = txtToSearch;
            }
        }

        /// <summary>
        /// Searches a string against the model collection and will show progressive results of what it finds.
        /// </summary>
        /// <param name="searchText">The text you wish to search for</param>
        /// <param name="primarySearchModel">The model you would like to prioritize and show first in the list of results.</param>
        /// <param name="additionalCollection">The additional list of models this search will also search against.</param>
        public void Search(string searchText, PartsFinderModelInfo primarySearchModel, PartsFinderModelInfo[] additionalCollection)
        {
            // DoWork searches primarySearchModel before additionalCollection, so its table is
            // added to the panel first.
            m_searchWithinSpecificModel = true;
            m_specificSearchModel = primarySearchModel;
            m_modelCollection = additionalCollection;
            StartSearch(searchText);
        }

        /// <summary>
        /// Cancels the current search
        /// </summary>
        public void CancelSearch()
        {
            m_searchQueue.Clear();
            if (m_IPBSearcher.IsBusy)
            {
                m_IPBSearcher.CancelAsync();
            }
        }

        /// <summary>
        /// A cancelled run, or one that ended with a search queued behind it, discards its results
        /// and starts the queued search. Cancellation with nothing queued leaves the panel empty
        /// and the status text as it was.
        /// </summary>
        private void m_IPBSearcher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || m_searchQueue.Count > 0)
            {
                flowLayoutPanel1.Controls.Clear();
                if (m_searchQueue.Count > 0)
                {
                    lblStatus.Text = Resources.Searching;
                    lblStatus.Visible = true;
                    lblStatus.BringToFront();
                    string txtToSearch = m_searchQueue.Dequeue();
                    m_IPBSearcher.RunWorkerAsync(txtToSearch);
                    m_lastSearch = txtToSearch;
                }
            }
            else
            {
                // Normal completion with nothing queued: the panel replaces the status label, and
                // information controls are appended after any result tables.
                flowLayoutPanel1.Visible = true;
                flowLayoutPanel1.BringToFront();
                lblStatus.Visible = false;
                lblStatus.SendToBack();
                // No table arrived during the pass, so a tall, bottom-aligned label stands in. Its
                // width is the panel width less a scroll bar and 8 pixels, for example 400 - (17 +
                // 8) = 375.
                if (flowLayoutPanel1.Controls.Count == 0)
                {
                    Label resultLabel = new Label();
                    resultLabel.Text = Resources.NoResultsFound;
                    resultLabel.Font = lblStatus.Font;
                    resultLabel.ForeColor = lblStatus.ForeColor;
                    resultLabel.Width = flowLayoutPanel1.Width - (SystemInformation.VerticalScrollBarWidth + 8);
                    resultLabel.Height = 250;
                    resultLabel.TextAlign = ContentAlignment.BottomCenter;
                    flowLayoutPanel1.Controls.Add(resultLabel);
                }

                // Unless disabled in settings, the first line of a newline-split resource becomes
                // a link to a web search, and any further lines become a message label below it.
                if (!Settings.Default.DisableExpandedSearch)
                {
                    string[] names = Resources.SearchAgilentStore.Split(new char[] { '\n' });
                    if (names.Length > 0)
                    {
                        LinkLabel link = new LinkLabel();     
                        link.Width = flowLayoutPanel1.Width - (SystemInformation.VerticalScrollBarWidth + 8);
                        link.Text = names[0];
                        link.TextAlign = ContentAlignment.MiddleCenter;
                        link.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkContinueSearch_LinkClicked);
                        flowLayoutPanel1.Controls.Add(link);
                        
                        if (names.Length > 1)
                        {
                            Label extLinkMessage = new Label();
                            extLinkMessage.Width = flowLayoutPanel1.Width - (SystemInformation.VerticalScrollBarWidth + 8);
                            extLinkMessage.AutoSize = false;
                            extLinkMessage.TextAlign = ContentAlignment.MiddleCenter;
                            extLinkMessage.Text = names[1];
                            // The remaining lines are rejoined with newlines, so five lines give
                            // the link plus a four-line label.
                            for (int i = 2; i < names.Length; i++)
                            {
                                extLinkMessage.Text += "\n" + names[i];
                            }
                            using Graphics measureGraphics = extLinkMessage.CreateGraphics();
                            // AutoSize is off, so the height is the measured text height in the
                            // label's font plus 4 pixels.
                            extLinkMessage.Height = (int)measureGraphics.MeasureString(extLinkMessage.Text, extLinkMessage.Font).Height + 4;
                            flowLayoutPanel1.Controls.Add(extLinkMessage);
                        }
                    }
                }
            }

            // Runs after either branch. After a discarded pass the panel was just cleared, so only
            // tables from a completed pass are told that their part adds are done.
            foreach (Control ctrl in flowLayoutPanel1.Controls)
            {
                SearchResultTable renderTable = ctrl as SearchResultTable;
                if (renderTable != null)
                {
                    renderTable.PartAddsComplete();
                }
            }
        }

        private void m_IPBSearcher_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Each reported match puts the panel in front of the status label, so results show as
            // soon as the first one arrives.
            lblStatus.Visible = false;
            lblStatus.SendToBack();
            flowLayoutPanel1.Visible = true;
            flowLayoutPanel1.BringToFront();
            // UserState is the PartsTablePart built in SearchWorkerBackgroundActivity. The
            // percentage is not read.
            AddItem((PartsTablePart)e.UserState);
        }

        /// <summary>
        /// Checks whether the string contains all of the search keywords
        /// </summary>
        /// <param name="needle">space seperated words to search for</param>
        /// <param name="hayStack">string to search for substring matches - both are ignored case</param>
        /// <returns>bool that indicates if all keywords were found or not</returns>
        /// 
        private bool FindSearchTermsInModelString(string needle, string hayStack, PartsFinderModelInfo model)
        {
            if (string.IsNullOrEmpty(needle))
            {
                return false;
            }

            return FindSearchTermsInModelString(needle.Split(new char[] { ' ' }), hayStack, model);
        }

        /// <summary>
        /// Checks whether the string contains all of the search keywords, after substitution and stemming
        /// </summary>
        /// <param name="needlePieces">space seperated words to search for</param>
        /// <param name="hayStack">string to search for substring matches - both are ignored case</param>
        /// <returns>bool that indicates if all keywords were found or not</returns>
        /// 
        private bool FindSearchTermsInModelString(string[] needlePieces, string hayStack, PartsFinderModelInfo model)
        {
            // A null model is rejected because substitutions and stemmer exceptions are looked up
            // on model.Model.
            if (needlePieces == null || needlePieces.Length == 0 || string.IsNullOrEmpty(hayStack) || model == null)
            {
                return false;
            }

            int matchTerms = 0;

            // Lowering the haystack once, and each needle after substitution, makes the substring
            // test case-insensitive.
            hayStack = hayStack.ToLower();
    
            for (int i = 0; i < needlePieces.Length; ++i)
            {
                string needle = needlePieces[i];

                // The model may swap a query word for its own term. The lookup receives the word
                // as typed, before lowering.
                string specificSearchReplacement = model.Model.GetPossibleSearchSubstitution(needlePieces[i]);
                if (!string.IsNullOrEmpty(specificSearchReplacement))
                {
                    needle = specificSearchReplacement;
                }

                needle = needle.ToLower();

                // Words the model lists as exceptions are matched as typed. Other words are
                // reduced by the Porter stemmer, so different endings can still match as a
                // substring.
                if (!model.Model.IsSearchStemmerException(needle))
                {
                    needle = m_stemmer.stemTerm(needle);
                }

                if (hayStack.Contains(needle))
                {
                    ++matchTerms;                   
                }
            }

            // Every piece must be found somewhere in the haystack, in any order. Example: if the
            // final pieces are 'check' and 'valv', the haystack 'check valve, inlet' contains
            // both, 2 of 2, so the result is true. A third piece it lacks gives 2 of 3, which is
            // false.
            return matchTerms == needlePieces.Length && matchTerms > 0;
        }

        private void SearchWorkerBackgroundActivity(string searchString, PartsFinderModelInfo model)
        {
            if (model.Model != null && model.Model.Views != null)
            {
                // Split once per model rather than once per part. The part-number test still uses
                // the whole unsplit text.
                string[] searchStringPieces = searchString.Split(new char[] { ' ' });
                // This scan has no cancellation check, so a model that has been started is
                // finished before a cancel takes effect.
                foreach (IPBModelView view in model.Model.Views)
                {
                    if (view != null && view.Parts != null)
                    {
                        foreach (IPBModelViewRegionPart part in view.Parts)
                        {
                            bool partNumberContainsSearch = false;
                            if (!string.IsNullOrEmpty(part.PartNumber))
                            {
                                // A culture-sensitive, case-sensitive prefix test on the whole
                                // search text. For example, '12' matches '12-345', but 'ab' does
                                // not match 'AB-1'.
                                partNumberContainsSearch = part.PartNumber.StartsWith(searchString);
                            }

                            bool sentenceContainsSearch = false;
                            string partDisplayString = part.GetDisplayString(view);
                            if (!string.IsNullOrEmpty(partDisplayString))
                            {
                                sentenceContainsSearch = FindSearchTermsInModelString(searchStringPieces, partDisplayString, model);
                            }

                            if (partNumberContainsSearch || sentenceContainsSearch)
                            {
                                // Called on the worker thread. Each hit is wrapped with its model,
                                // its view and the view's region for the part.
                                m_IPBSearcher.ReportProgress(0, new PartsTablePart(part, model, new IPBModelViewRegionPair(view, view.GetRegionById(part.Region)), 1));
                            }
                        }
                    }
                }
            }
        }

        private void m_IPBSearcher_DoWork(object sender, DoWorkEventArgs e)
        {
            // Argument is the text passed to RunWorkerAsync. The model fields are read here as
            // they stand when the pass runs.
            string txtToSearch = e.Argument.ToString();
            if (m_modelCollection != null)
            {
                // The primary model is searched before any cancellation check. A null collection
                // skips it as well.
                if (m_searchWithinSpecificModel && m_specificSearchModel != null)
                {
                    SearchWorkerBackgroundActivity(txtToSearch, m_specificSearchModel);
                }

                foreach (PartsFinderModelInfo modelInfo in m_modelCollection)
                {
                    // Checked between models. Setting e.Cancel makes the completion handler see
                    // Cancelled and discard the partial results.
                    if (m_IPBSearcher.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    SearchWorkerBackgroundActivity(txtToSearch, modelInfo);
                }
            }
        }

        private void AddItem(PartsTablePart result)
        {
            // Results are grouped by the model's display name in the current UI culture. The first
            // match for a name creates its table, and later matches are appended to it.
            SearchResultTable instrumentItem = GetInstrumentItemByName(result.Model.DisplayName.GetLocaleFromDictionary(CultureInfo.CurrentUICulture));
            if (instrumentItem != null)
            {
                instrumentItem.AddPart(result);
            }
            else
            {
                SearchResultTable newInstrumentItem = new SearchResultTable();

                // Each table can open a RegionImageViewer for a part. The viewer's three events
                // are re-raised as this control's events, with the viewer as sender.
                newInstrumentItem.ShowImageViewer += (object sender, ShowImageViewerEventArgs e) =>
                    {
                        RegionImageViewer imgViewer = new RegionImageViewer(e.Part);
                        imgViewer.AddPartsToFavorites += (favSender, favArgs) =>
                            {
                                if (AddPartsToFavorites != null)
                                    AddPartsToFavorites(favSender, favArgs);
                            };
                        imgViewer.AddPartsToPartsList += (listSender, listArgs) =>
                            {
                                if (AddPartsToPartsList != null)
                                    AddPartsToPartsList(listSender, listArgs);
                            };
                        imgViewer.ShowPartInModelViewer += (showPartSender, showPartArgs) =>
                            {
                                // Opening the part elsewhere closes the overlay first. The other
                                // two events leave it open, and it stays until its own close
                                // button or a click removes it.
                                Controls.Remove(imgViewer);
                                if (ShowPartInModelViewer != null)
                                    ShowPartInModelViewer(showPartSender, showPartArgs);
                            };
                        imgViewer.Dock = DockStyle.Fill;
                        // Added to this control rather than to the flow panel, so BringToFront
                        // puts it over the panel, the status label and the toolbar.
                        Controls.Add(imgViewer);
                        imgViewer.BringToFront();
                    };
                newInstrumentItem.Title = result.Model.DisplayName.GetLocaleFromDictionary(CultureInfo.CurrentUICulture);
                newInstrumentItem.AddPart(result);
                // The width leaves room for a vertical scroll bar plus 8 pixels. The minimum size
                // pins that width and keeps the table's own minimum height.
                newInstrumentItem.Width = flowLayoutPanel1.Width - (SystemInformation.VerticalScrollBarWidth + 8);
                newInstrumentItem.MinimumSize = new Size(newInstrumentItem.Width, newInstrumentItem.MinimumSize.Height);

                // In specific-model mode, only the table whose title equals the primary model's
                // localized name starts expanded.
                if (m_searchWithinSpecificModel)
                {
                    newInstrumentItem.Collapsed = newInstrumentItem.Title != m_specificSearchModel.DisplayName.GetLocaleFromDictionary(CultureInfo.CurrentUICulture);
                }
                else
                {
                    newInstrumentItem.Collapsed = false;
                }
                flowLayoutPanel1.Controls.Add(newInstrumentItem);
                flowLayoutPanel1.Invalidate(); // ensures that the newly added control is redrawn
            }
        }

        private SearchResultTable GetInstrumentItemByName(string instTypeName)
        {
            // A linear scan that returns the first table with exactly this title, or null if none
            // exists yet.
            foreach (SearchResultTable item in GetInstrumentItems())
            {
                if (item.Title == instTypeName)
                    return item;
            }
            return null;
        }

        private SearchResultTable[] GetInstrumentItems()
        {
            List<SearchResultTable> renderTables = new List<SearchResultTable>();
            foreach (Control ctrl in flowLayoutPanel1.Controls)
            {
                SearchResultTable renderTable = ctrl as SearchResultTable;
                if (renderTable != null)   
                    renderTables.Add(renderTable);
            }
            return renderTables.ToArray();
        }
        #endregion
        #region Event Handlers

        private void tsbPartsList_Click(object sender, EventArgs e)
        {
            // Raises one event per result table, each carrying that table's selected parts, with
            // this control as sender. The favorites handler below does the same for
            // AddPartsToFavorites.
            SearchResultTable[] renderTables = GetInstrumentItems();
            if (renderTables != null)
            {
                foreach (SearchResultTable resTable in renderTables)
                {
                    if (AddPartsToPartsList != null && resTable.SelectedParts != null)
                    {
                        AddPartsToPartsList(this, new AddPartsToPartsListEventArgs(resTable.SelectedParts.ToArray()));
                    }
                }
            }
        }

        private void tsbFavorites_Click(object sender, EventArgs e)
        {
            SearchResultTable[] renderTables = GetInstrumentItems();
            if (renderTables != null)
            {
                foreach (SearchResultTable resTable in renderTables)
                {
                    if (AddPartsToFavorites != null && resTable.SelectedParts != null)
                    {
                        AddPartsToFavorites(this, new AddPartsToFavoritesEventArgs(resTable.SelectedParts.ToArray()));
                    }
                }
            }
        }

        private void lnkContinueSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Appends the last started search text, escaped for a URL, to the configured search
            // URL. For example, 'pump seal' becomes 'pump%20seal'.
            Process.Start(new ProcessStartInfo(Settings.Default.SearchUrl + Uri.EscapeDataString(m_lastSearch ?? "")));
        }

        #endregion
    }
}
