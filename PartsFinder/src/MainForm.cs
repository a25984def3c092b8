/*
 * MainForm is the application shell. It wires the events of the home, model viewer, favorites,
 * parts list and updates controls, and shows one of them at a time through the navigation buttons.
 * At startup a splash movie plays; its Started event launches m_ipbLoader, which reads every model
 * file in the IPB folder on a worker thread and reports each model back to the UI thread for the
 * home control. When loading ends, the splash is removed, updates are checked and a first-use
 * tutorial may play. ctlFindParts.Model, the breadcrumb items in tlStripModelNav and the Count of
 * each navigation button are the shared state that the handlers keep in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Globalization;
using System.Linq;

using Agilent.Analytical.Instrument.IPBModel;
using Agilent.Analytical.Instrument.IPBModel.IPBModelViewer;
using PartsFinder.Properties;

namespace PartsFinder
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Machine-wide folder of model files. The startup loader scans it, files passed on the
        /// command line are copied into it, and ctlUpdates is given it as IPBLocation, so all three
        /// work on the same set of files.
        /// </summary>
        private string m_defaultIPBLocation = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Agilent IPB Files");
        /// <summary>
        /// Per-user roaming folder for stored parts. The constructor creates it if it is missing,
        /// so that the favorites file below can be written there.
        /// </summary>
        private string m_storedPartsFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Agilent Parts Finder");
        /// <summary>
        /// Favorites file inside m_storedPartsFolder. OnLoad reads it to restore favorites; if the
        /// file is missing or unreadable, no favorites are restored.
        /// </summary>
        private string m_storedPartsXml = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Agilent Parts Finder\\Favorites.xml");

        /// <summary>
        /// Help page path under the startup folder. The hidden browser navigates to it in the
        /// constructor, so the page is already loaded when ShowHelp makes the browser visible.
        /// </summary>
        private string m_defaultHtmlHelpLocation = System.IO.Path.Combine(Application.StartupPath, global::PartsFinder.Properties.Resources.HelpPath);

        /// <summary>
        /// Splash shown while models load. It is removed and disposed in
        /// m_ipbLoader_RunWorkerCompleted once loading is over.
        /// </summary>
        private SplashMovieControl m_splashMovie = new SplashMovieControl();

        /// <summary>
        /// Command-line arguments. OnLoad hands them to LoadDriverConfigs and LoadPassedIPBs, which
        /// treat them as file paths.
        /// </summary>
        private string[] m_args = null;

        public MainForm(string[] args)
        {
            // The arguments are stored before anything else because they are used only later, from
            // OnLoad.
            m_args = args;

            InitializeComponent();
            this.Icon = PartsFinder.Properties.Resources.PF;

            #region DisplayMode
            // hide all FSE features if configured to do so
            if (Settings.Default.ShowServiceParts)
            {
                // The flag is global. Each model load checks it to decide whether service parts
                // are stripped from the model.
                PartsFinderVars.FSEVersion = true;
            }
            else
            {
                PartsFinderVars.FSEVersion = false;
            }

            // Set the PF flavor: FSE, Partner, or customer
            if (Settings.Default.DisablePartLinks ||
                Settings.Default.DisablePromotions ||
                Settings.Default.DisableExpandedSearch ||
                Settings.Default.DisableQuickOrder)
            {
                // Any one of the four Disable settings is enough to select the partner edition
                // label, and it takes priority over the FSE label.
                tslVersion.Text = global::PartsFinder.Properties.Resources.PartnerEdition + "\n";
            }
            else if (PartsFinderVars.FSEVersion)
            {
                tslVersion.Text = global::PartsFinder.Properties.Resources.FSEEdition + "\n";
            }
            else
            {
                // customer version
                tslVersion.Text = "";
            }

            // Appends the build component of the running assembly's version after the edition
            // line, or alone when the edition text is empty.
            tslVersion.Text += global::PartsFinder.Properties.Resources.Version + "." + Assembly.GetExecutingAssembly().GetName().Version.Build;

            // hide promotions button if configured to do so
            tsbPromotions.Visible = !Settings.Default.DisablePromotions;
            #endregion

            // The splash is docked to fill the form and brought to the front, so it covers the
            // whole layout until it is removed.
            this.Controls.Add(m_splashMovie);
            // An empty ContextMenu is assigned, so right-clicking the splash offers no commands.
            m_splashMovie.ContextMenu = new ContextMenu();
            m_splashMovie.BringToFront();
            m_splashMovie.Dock = DockStyle.Fill;
            // Loading is tied to the movie starting, not to form load, so models are read only
            // once the splash is playing.
            m_splashMovie.Started += new SplashMovieControl.MovieStartedEventHandler(m_splashMovie_Started);

            // worker thread for loading multiple IPB files on startup
            m_ipbLoader.WorkerReportsProgress = true;
            // m_ipbLoader is declared further down, but its field initializer runs before this
            // constructor body, so the worker already exists here.
            m_ipbLoader.DoWork += new DoWorkEventHandler(m_ipbLoader_DoWork);
            m_ipbLoader.ProgressChanged += new ProgressChangedEventHandler(m_ipbLoader_ProgressChanged);
            m_ipbLoader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_ipbLoader_RunWorkerCompleted);

            #region add home control events
            // Home control events: choosing an instrument loads that model into ctlFindParts, and
            // part lists or favorites from home are forwarded to their controls.
            ctlHome.InstrumentSelected += new HomeInstrumentSelector.InstrumentSelectedEventHandler(ctlHome_InstrumentSelected);

            ctlHome.AddPartsToFavorites += new RegionDetailsControl.AddPartsToFavoritesEventHandler(ctlHome_AddPartsToFavorites);
            ctlHome.AddPartsToPartsList += new RegionDetailsControl.AddPartsToPartsListEventHandler(ctlHome_AddPartsToPartsList);
            ctlHome.ShowPartInModelViewer += new HomeInstrumentSelector.ShowPartInModelViewerEventHandler(ctlHome_ShowPartInModelViewer);
            // An uninstall request from home triggers only an update check; the handler does not
            // remove anything itself.
            ctlHome.InstrumentUninstallRequest += delegate(object o, InstrumentUninstallRequestEventArgs e)
            {
                ctlUpdates.CheckForUpdates();
            };
            ctlHome.NavigateToUpdatesRequest += delegate(object o, EventArgs e)
            {
                ShowUpdates();
            };

            tsbHome.Click += new EventHandler(tsbHome_Click);
            #endregion

            #region add model viewer events
            // The model viewer is given a reference back to this form. Models reads its list from
            // ctlHome.
            ctlFindParts.MainForm = this;
            // Region navigation adds a breadcrumb for each new view, so the breadcrumb bar tracks
            // the viewer's path.
            ctlFindParts.IPBModelViewRegionNavigation += new IPBModelViewer.IPBModelViewRegionNavigationEventHandler(ctlFindParts_IPBModelViewRegionNavigation);
            ctlFindParts.IPBModelViewRegionLinkSelected += new IPBModelViewer.IPBModelViewRegionLinkSelectedEventHandler(ctlFindParts_IPBModelViewRegionLinkSelected);
            ctlFindParts.IPBModelNavigationRequested += new IPBModelViewer.IPBModelNavigationRequestedEventHandler(ctlFindParts_IPBModelNavigationRequested);

            ctlFindParts.AddPartsToFavorites += new RegionDetailsControl.AddPartsToFavoritesEventHandler(ctlFindParts_AddPartsToFavorites);
            ctlFindParts.AddPartsToPartsList += new RegionDetailsControl.AddPartsToPartsListEventHandler(ctlFindParts_AddPartsToPartsList);
            ctlFindParts.ShowPartInModelViewer += new SearchControl.ShowPartInModelViewerEventHandler(ctlFindParts_ShowPartInModelViewer);
            ctlFindParts.NavigateBackRequested += new EventHandler(ctlFindParts_NavigateBackRequested);
            #endregion

            // If the folder cannot be created, the error is swallowed. Later favorites loading
            // tolerates the missing file.
            if (!Directory.Exists(m_storedPartsFolder))
            {
                try
                {
                    Directory.CreateDirectory(m_storedPartsFolder);
                }
                catch
                {
                }
            }

            #region add favorites control events
            // Added and removed favorites both just copy the new count onto the favorites button.
            ctlFavorites.PartAdded += new FavoritesControl.FavoritePartAddedEventHandler(ctlFavorites_PartAdded);
            ctlFavorites.PartRemoved += new FavoritesControl.FavoritePartRemovedEventHandler(ctlFavorites_PartRemoved);
            ctlFavorites.AddPartsToPartsList += new FavoritesControl.AddFavoritePartsToPartsListEventHandler(ctlFavorites_AddPartsToPartsList);
            #endregion

            #region add parts list control events
            ctlPartsList.PartCountChanged += new PartsListControl.PartsListPartCountChangedEventHandler(ctlPartsList_PartCountChanged);
            ctlPartsList.AddPartsToFavorites += new PartsListControl.AddPartsListPartsToFavoritesEventHandler(ctlPartsList_AddPartsToFavorites);
            #endregion

            #region add updates control events
            // Must be set before the updates control checks for updates, which first happens after
            // startup loading completes.
            ctlUpdates.IPBLocation = m_defaultIPBLocation;
            ctlUpdates.UpdateAdded += new UpdatesControl.UpdateListEventHandler(ctlUpdates_UpdateAdded);
            ctlUpdates.UpdateRemoved += new UpdatesControl.UpdateListEventHandler(ctlUpdates_UpdateRemoved);

            // when an update describes a configuration that isn't installed
            // we try to install it on the fly. Can't do that without the event
            ctlUpdates.UpdateInstalled += new UpdatesControl.UpdateInstalledEventHandler(ctlUpdates_UpdateInstalled);
            #endregion

            // make the browser disappear but navigate in the background
            webBrowser1.Visible = false;
            // Navigation starts now while the browser is hidden, so later switches to help show an
            // already loaded page.
            webBrowser1.Navigate(m_defaultHtmlHelpLocation);
            
        }

        /// <summary>
        /// Each argument that names an existing file is copied, overwriting any earlier copy, into
        /// the IPB folder under its own file name. It is then installed through UpdateInstalled,
        /// whose path (IPB folder plus ID) points at that copy. A failure for one file is swallowed
        /// and the loop moves on.
        /// </summary>
        private void LoadPassedIPBs()
        {
            if (m_args != null && m_args.Length > 0)
            {
                foreach (string arg in m_args)
                {
                    if (System.IO.File.Exists(arg))
                    {
                        try
                        {
                            string name = System.IO.Path.GetFileName(arg);

                            string outpath = System.IO.Path.Combine(m_defaultIPBLocation, name);
                            System.IO.File.Copy(arg, outpath, true);

                            IPBModelInfo modelInfo = new IPBModelInfo();
                            modelInfo.ID = name;
                            // Only ID is filled in on the model info, because UpdateInstalled
                            // reads nothing else from it.
                            UpdateInstalled(new UpdateInstalledEventArgs(modelInfo));
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Tries to read the first argument as a set of model configurations on a worker thread. If
        /// that fails, the exception is swallowed, Result stays null and the completion handler
        /// does nothing. The same first argument is also tried as a model file by LoadPassedIPBs.
        /// </summary>
        private void LoadDriverConfigs()
        {
            BackgroundWorker driverConfigLoader = new BackgroundWorker();
            driverConfigLoader.DoWork +=
                delegate(object sender, DoWorkEventArgs e)
                {
                    if (m_args != null && m_args.Length > 0 && System.IO.File.Exists(m_args[0]))
                    {
                        try
                        {
                            // Deserializing happens on the worker thread; the resulting
                            // configurations are handed to the UI thread through e.Result.
                            e.Result = IPBModelConfigurations.DeserializeFromFile(m_args[0]);
                        }
                        catch { }
                    }
                };
            driverConfigLoader.RunWorkerCompleted +=
                delegate(object sender, RunWorkerCompletedEventArgs e)
                {
                    // The completion handler runs on the UI thread, so configurations can be added
                    // to ctlHome directly.
                    IPBModelConfigurations newConfigs = e.Result as IPBModelConfigurations;
                    if (newConfigs != null)
                    {
                        foreach (IPBModelConfiguration config in newConfigs.Configurations)
                        {
                            this.ctlHome.AddConfiguration(config);
                        }
                    }
                };
            driverConfigLoader.RunWorkerAsync();
        }

        void ctlUpdates_UpdateInstalled(object sender, UpdateInstalledEventArgs e)
        {
            UpdateInstalled(e);
        }

        /// <summary>
        /// Loads one model file in the background. The path is the IPB folder combined with the
        /// model's ID, so the file must already be in that folder.
        /// </summary>
        private void UpdateInstalled(UpdateInstalledEventArgs e)
        {
            BackgroundWorker individualUpdateInstall = new BackgroundWorker();
            individualUpdateInstall.DoWork += new DoWorkEventHandler(individualUpdateInstall_DoWork);
            individualUpdateInstall.RunWorkerCompleted += new RunWorkerCompletedEventHandler(individualUpdateInstall_RunWorkerCompleted);
            individualUpdateInstall.RunWorkerAsync(Path.Combine(m_defaultIPBLocation, e.NewModel.ID));
        }

        void individualUpdateInstall_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A load that threw leaves Result null, and that update is skipped with no message.
            if (e.Result != null)
            {
                PartsFinderModelInfo result = (PartsFinderModelInfo)e.Result;
                if (result != null && result.Model != null)
                {
                    // If the viewer is showing the same configuration that was just reloaded, the
                    // stale model is dropped. When the Find Parts tab is active, ShowFindParts
                    // then falls back to ShowHome because Model is now null.
                    if (ctlFindParts.Model != null && result.Model.ConfigurationMatchName == ctlFindParts.Model.ConfigurationMatchName)
                    {
                        ctlFindParts.Model = null;
                        if (tsbFindParts.Checked)
                        {
                            ShowFindParts();
                        }
                    }
                    // Passing true to AddItem is the same call the startup loader uses for a model
                    // reported as ModelIsNew.
                    ctlHome.AddItem(result, true);
                    result = null;
                    // The increment comes after any ShowHome call above, which resets this count
                    // to 0, so the new model is still counted.
                    tsbFindParts.Count++;
                }
            }
        }

        /// <summary>
        /// Worker-thread half of a single install. Non-FSE builds receive a copy with service parts
        /// stripped, matching what the startup loader does.
        /// </summary>
        void individualUpdateInstall_DoWork(object sender, DoWorkEventArgs e)
        {
            string modelPath = e.Argument.ToString();

            try
            {
                // load the model
                IPBModel model = IPBModel.DeserializeFromFile(modelPath);

                if (!PartsFinderVars.FSEVersion)
                {
                    IPBModel shortenedModel = IPBModel.StripServicePartsFromModel(model);
                    e.Result = new PartsFinderModelInfo(modelPath, shortenedModel);
                }
                else
                {
                    e.Result = new PartsFinderModelInfo(modelPath, model);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only an absolute http or https link, after trimming, is opened through the shell. Empty
        /// links, relative links and any other scheme are ignored.
        /// </summary>
        void ctlFindParts_IPBModelViewRegionLinkSelected(object sender, IPBModelViewRegionLinkSelectedEventArgs e)
        {
            if (String.IsNullOrEmpty(e.Link))
                return;

            Uri linkUri;
            if (!Uri.TryCreate(e.Link.Trim(), UriKind.Absolute, out linkUri) ||
                (linkUri.Scheme != Uri.UriSchemeHttp && linkUri.Scheme != Uri.UriSchemeHttps))
                return;

            ProcessStartInfo info = new ProcessStartInfo(linkUri.AbsoluteUri);
            Process.Start(info);
        }

        /// <summary>
        /// Raised by the splash once playback begins. This is the only place the startup loader is
        /// started.
        /// </summary>
        private void m_splashMovie_Started(object sender, EventArgs e)
        {
            this.m_ipbLoader.RunWorkerAsync();
        }

        // these are the models that have been loaded into the viewer
        public PartsFinderModelInfo[] Models
        { 
            get { return ctlHome.Models; }
        }

        /// <summary>
        /// Playing the splash eventually starts model loading through its Started event. Argument
        /// files and stored favorites are handled right here on the UI thread in the meantime.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            m_splashMovie.Play();

            // Passed files are copied and installed only when arguments were given; each of them
            // loads on its own worker.
            if (m_args.Length > 0)
            {
                LoadDriverConfigs();
                LoadPassedIPBs();
            }

            StoredFavoritesList storedFavs = null;
            try
            {
                storedFavs = StoredFavoritesList.DeserializeFromFile(m_storedPartsXml);
            }
            catch { }

            // The favorites button count is set from the restored array length, because the
            // control's PartAdded event is not relied on here.
            if (storedFavs != null)
            {
                ctlFavorites.AddParts(storedFavs.Parts);
                tsbFavorites.Count = storedFavs.Parts.Length;
            }
        }

        /// <summary>
        /// Favorites are saved every time, even when closing is then cancelled.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // save parts on the favorites list for the next time the tool is loaded
            ctlFavorites.SaveParts();

            // OK lets the close go ahead and unsaved parts are lost. Cancel keeps the form open
            // and switches to the Parts List so the user can save.
            if (ctlPartsList.UnsavedParts)
            {
                DialogResult result = MessageBox.Show(
                    global::PartsFinder.Properties.Resources.UnsavedPartsListText,
                    global::PartsFinder.Properties.Resources.UnsavedPartsListTitle,
                    MessageBoxButtons.OKCancel);

                if (result == DialogResult.OK)
                {
                    base.OnFormClosing(e);
                }
                else
                {
                    e.Cancel = true;
                    base.OnFormClosing(e);

                    ShowPartsList();
                }
            }
            else
            {
                base.OnFormClosing(e);
            }
        }

        #region background worker to load IPBs on startup

        /// <summary>
        /// Startup worker that scans m_defaultIPBLocation. It reports each loaded model through
        /// ProgressChanged, which runs on the UI thread.
        /// </summary>
        private BackgroundWorker m_ipbLoader = new BackgroundWorker();

        /// <summary>
        /// The progress percentage is not used here; each report's UserState carries one loaded
        /// model. The splash text shows that model's localized display name.
        /// </summary>
        private void m_ipbLoader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            PartsFinderModelInfo result = e.UserState as PartsFinderModelInfo;
            if (result != null)
            {
                m_splashMovie.ProgressText = String.Format(
                    global::PartsFinder.Properties.Resources.LoadingModelsPattern,
                    result.DisplayName.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture));

                // add the IPB to the home control if 
                // 1) it doesn't already exist
                // 2) it exists but has a higher version
                ModelFoundStatus ms = (ModelFoundStatus)this.ctlHome.CheckForModel(result);
                // Any other status, such as an equal or older version already present, leaves the
                // home control unchanged.
                switch(ms)
                {
                    case ModelFoundStatus.NoModel:
                        this.ctlHome.AddItem(result);
                        break;

                    case ModelFoundStatus.ModelIsNew:
                        this.ctlHome.AddItem(result, true);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread once every file has been tried. The update check comes only now,
        /// after all installed models are known to ctlHome.
        /// </summary>
        private void m_ipbLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.ctlUpdates.CheckForUpdates();

            m_splashMovie.ProgressText = global::PartsFinder.Properties.Resources.LoadingPartsFinderData;
            this.ctlHome.CollapseAllButConfig();

            // if this is the first time the user has used the app, play a tutorial
            #region play tutorial on first use
            if (Settings.Default.IsFirstUse && !Settings.Default.DisableTutorial)
            {
                PlayTutorial();
            }
            #endregion

            // The splash is removed only if it is still on the form, so a repeated call does not
            // dispose it twice.
            if (this.Controls.Contains(m_splashMovie))
            {
                this.Controls.Remove(m_splashMovie);
                m_splashMovie.Dispose();
            }

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Shows the tutorial as a full-form overlay. The first-use flag is cleared and saved right
        /// away, so the tutorial plays automatically only once, even if the app closes during
        /// playback.
        /// </summary>
        private void PlayTutorial()
        {
            // if this is the first time the user has used the app, play a tutorial
            SplashMovieControl tutorial = new SplashMovieControl();
            tutorial.ContextMenu = new ContextMenu();
            tutorial.Dock = DockStyle.Fill;
            tutorial.Stopped += new SplashMovieControl.MovieStoppedEventHandler(tutorial_Stopped);
            this.Controls.Add(tutorial);
            tutorial.ProgressText = global::PartsFinder.Properties.Resources.TutorialAvailableLater;
            tutorial.BringToFront();
            tutorial.Select();
            tutorial.PlayTutorial();
            tutorial.closeButton = true;

            Settings.Default.IsFirstUse = false;
            Settings.Default.Save();
        }

        /// <summary>
        /// Removes and disposes whichever tutorial control raised the Stopped event.
        /// </summary>
        private void tutorial_Stopped(object sender, EventArgs e)
        {
            SplashMovieControl tutorial = (SplashMovieControl)sender;
            if (this.Controls.Contains(tutorial))
            {
                this.Controls.Remove(tutorial);
                tutorial.Dispose();
            }
        }

        /// <summary>
        /// Scans every file in the folder. Only names ending in .ipb or .ipb2 are loaded, and that
        /// suffix match is case-sensitive. Files that fail to load are skipped without notice.
        /// Files whose model fails the minimum version check are collected and listed in one
        /// message after the loop.
        /// </summary>
        private void m_ipbLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            string log = null;

            DirectoryInfo dirInfo = new DirectoryInfo(m_defaultIPBLocation);
            List<FileInfo> filesToLoad = new List<FileInfo>(dirInfo.GetFiles());
            for(int i = 0; i < filesToLoad.Count; i++)
            {
                FileInfo fi = filesToLoad[i];
                if (fi.FullName.EndsWith(".ipb") || fi.FullName.EndsWith(".ipb2"))
                {
                    // ignore PartsFinder.ipb2 because this is a special case file
                    // that contains meta data to be used by the Parts Finder tool
                    if (String.Compare(fi.Name, "PartsFinder.ipb2", true) != 0)
                    {
                        // The percentage counts all files in the folder, including skipped ones.
                        // For example, the second of four files (i = 1) gives 100 * 2 / 4 = 50.
                        int progress = (int)(100 * (((double)i + 1) / filesToLoad.Count));

                        // load the model
                        IPBModel model = null;
                        try
                        {
                            model = IPBModel.DeserializeFromFile(fi.FullName);
                        }
                        catch
                        {
                        }

                        // A model that fails CheckMinVersionNeeded is only logged and never
                        // reported, so it does not appear on home.
                        if (model != null && !IPBModel.CheckMinVersionNeeded(model))
                        {
                            if (String.IsNullOrEmpty(log))
                            {
                                // Each log line is indented and ends with CRLF, so the paths list
                                // one per line under the error text.
                                log = "     " + fi.FullName + "\r\n";
                            }
                            else
                            {
                                log += "     " + fi.FullName + "\r\n";
                            }
                        }
                        else if(model != null)
                        {
                            if (PartsFinderVars.FSEVersion)
                            {
                                m_ipbLoader.ReportProgress(progress, new PartsFinderModelInfo(fi.FullName, model));
                            }
                            else
                            {
                                IPBModel shortenedModel = IPBModel.StripServicePartsFromModel(model);
                                m_ipbLoader.ReportProgress(progress, new PartsFinderModelInfo(fi.FullName, shortenedModel));
                            }
                        }
                    }
                }
            }

            if (!String.IsNullOrEmpty(log))
            {
                MessageBox.Show(global::PartsFinder.Properties.Resources.IPBVersionErrorMessage + "\r\n" + log);
            }
        }
        #endregion

        #region home control events
        /// <summary>
        /// The primary view crumb is pushed before the part's own view crumb, so going back from
        /// the part's view returns to the model's primary view.
        /// </summary>
        private void ctlHome_ShowPartInModelViewer(object sender, ShowPartInModelViewerEventArgs e)
        {
            ctlFindParts.Model = e.Part.Model.Model;
            PushModelNavBarView(
                ctlFindParts.Model.PrimaryView,
                ctlFindParts.Model.ModelName.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture));

            ctlFindParts.SetCurrentView(e.Part.ViewAndRegion.View);
            PushModelNavBarView(e.Part.ViewAndRegion.View);

            ShowFindParts();
        }

        /// <summary>
        /// The model is read from its file again on each selection, so a configuration set on it
        /// does not leak into other selections. The wait cursor covers only this synchronous load,
        /// and errors from the load are not caught here.
        /// </summary>
        private void ctlHome_InstrumentSelected(object sender, InstrumentSelectedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            IPBModel model = IPBModel.DeserializeFromFile(e.ModelInfo.Path);
            if (e.ModelConfiguration != null)
            {
                model.ModelConfiguration = e.ModelConfiguration;
            }

            if (!PartsFinderVars.FSEVersion)
            {
                model = IPBModel.StripServicePartsFromModel(model);
            }

            // Setting Model before the crumb is pushed matters, because the crumb's text and view
            // come from this model.
            ctlFindParts.Model = model;

            PushModelNavBarView(
                    ctlFindParts.Model.PrimaryView,
                    ctlFindParts.Model.ModelName.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture));

            Cursor.Current = Cursors.Default;

            ShowFindParts();
        }

        private void ctlHome_AddPartsToPartsList(object sender, AddPartsToPartsListEventArgs e)
        {
            ctlPartsList.AddParts(e.NewPartsListParts);
        }

        private void ctlHome_AddPartsToFavorites(object sender, AddPartsToFavoritesEventArgs e)
        {
            ctlFavorites.AddParts(e.NewFavoritesParts);
        }
        #endregion

        #region model viewer events
        /// <summary>
        /// Unlike the home path, a model is already open here, so the breadcrumbs are cleared first
        /// and rebuilt as primary view, then the part's view.
        /// </summary>
        private void ctlFindParts_ShowPartInModelViewer(object sender, ShowPartInModelViewerEventArgs e)
        {
            ClearModelNavBarView();
            PushModelNavBarView(
                ctlFindParts.Model.PrimaryView,
                ctlFindParts.Model.ModelName.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture));

            ctlFindParts.SetCurrentView(e.Part.ViewAndRegion.View);
            PushModelNavBarView(e.Part.ViewAndRegion.View);
        }

        /// <summary>
        /// A ShowModel region names another catalog by its English model name; the installed
        /// catalog of that name opens as if it were picked on Home. An unknown name does nothing.
        /// </summary>
        private void ctlFindParts_IPBModelNavigationRequested(object sender, IPBModelNavigationRequestedEventArgs e)
        {
            // Compares the English display name only, whatever the UI culture, and stops at the
            // first match.
            foreach (PartsFinderModelInfo modelInfo in Models)
            {
                if (modelInfo.Model.ModelName.GetLocaleFromDictionary("en") == e.RequestedModelName)
                {
                    // The breadcrumbs are cleared first because ctlHome_InstrumentSelected pushes
                    // the new primary view without clearing.
                    ClearModelNavBarView();
                    ctlHome_InstrumentSelected(this, new InstrumentSelectedEventArgs(modelInfo, null));
                    return;
                }
            }
        }

        /// <summary>
        /// Going back removes the last crumb and its separator. If a crumb was removed, the viewer
        /// moves to the view whose ID is stored in the new last crumb's Tag. If nothing could be
        /// removed (only home, separator and primary view are left), the user returns to home.
        /// </summary>
        void ctlFindParts_NavigateBackRequested(object sender, EventArgs e)
        {
            int previousCount = tlStripModelNav.Items.Count;

            PopModelNavBarView();

            int newCount = tlStripModelNav.Items.Count;
            if (previousCount > newCount)
            {
                // we went back at least one view, let's find out what our new view is
                object viewTag = tlStripModelNav.Items[tlStripModelNav.Items.Count - 1].Tag;
                if (viewTag != null)
                {
                    // GetViewByID receives the ID stored in the crumb's Tag by
                    // PushModelNavBarView. If no view has that ID, the viewer stays where it is.
                    IPBModelView newView = ctlFindParts.Model.GetViewByID(viewTag.ToString());
                    if (newView != null)
                    {
                        ctlFindParts.SetCurrentView(newView);
                    }
                }
            }
            else
            {
                ShowHome();
            }
        }

        /// <summary>
        /// Moving between two views that both have an orientation replaces the last crumb rather
        /// than adding one, so switching orientations does not deepen the path.
        /// </summary>
        private void ctlFindParts_IPBModelViewRegionNavigation(object sender, IPBModelViewRegionNavigationEventArgs e)
        {
            if (e.OldView.HasOrientation && e.NewView.HasOrientation)
            {
                PopModelNavBarView();
            }

            PushModelNavBarView(e.NewView);
        }

        private void ctlFindParts_AddPartsToPartsList(object sender, AddPartsToPartsListEventArgs e)
        {
            ctlPartsList.AddParts(e.NewPartsListParts);
        }

        private void ctlFindParts_AddPartsToFavorites(object sender, AddPartsToFavoritesEventArgs e)
        {
            ctlFavorites.AddParts(e.NewFavoritesParts);
        }
        #endregion

        #region parts list events
        /// <summary>
        /// The badge on the Parts List button mirrors the control's count.
        /// </summary>
        private void ctlPartsList_PartCountChanged(object sender, PartsListPartEventArgs e)
        {
            this.tsbPartsList.Count = e.NewCount;
        }

        /// <summary>
        /// Parts moved from the parts list are copied as new PartsTablePart objects, not passed
        /// through as the same instances.
        /// </summary>
        private void ctlPartsList_AddPartsToFavorites(object sender, AddPartsListPartsToFavoritesEventArgs e)
        {
            List<PartsTablePart> newFavs = new List<PartsTablePart>();
            foreach (PartsTablePart ptp in e.NewFavoriteParts)
            {
                // Each part is rebuilt with 1 as its last argument before being added to
                // favorites, and ctlFavorites_AddPartsToPartsList does the same for the parts list.
                newFavs.Add(new PartsTablePart(ptp.Part, ptp.Model, ptp.ViewAndRegion, 1));
            }

            ctlFavorites.AddParts(newFavs.ToArray());
        }
        #endregion

        #region favorites events
        /// <summary>
        /// Favorites sent to the parts list are likewise rebuilt with 1 as the last argument.
        /// </summary>
        private void ctlFavorites_AddPartsToPartsList(object sender, AddFavoritePartsToPartsListEventArgs e)
        {
            List<PartsTablePart> newFavs = new List<PartsTablePart>();
            foreach (PartsTablePart ptp in e.NewPartsListParts)
            {
                newFavs.Add(new PartsTablePart(ptp.Part, ptp.Model, ptp.ViewAndRegion, 1));
            }

            ctlPartsList.AddParts(newFavs.ToArray());
        }

        private void ctlFavorites_PartAdded(object sender, FavoritePartEventArgs e)
        {
            this.tsbFavorites.Count = e.NewCount;
        }

        private void ctlFavorites_PartRemoved(object sender, FavoritePartEventArgs e)
        {
            this.tsbFavorites.Count = e.NewCount;
        }
        #endregion

        #region updates events
        /// <summary>
        /// Added and removed updates both just copy the new count onto the Updates button.
        /// </summary>
        private void ctlUpdates_UpdateAdded(object sender, UpdateListEventArgs e)
        {
            tsbUpdates.Count = e.NewCount;
        }
        private void ctlUpdates_UpdateRemoved(object sender, UpdateListEventArgs e)
        {
            tsbUpdates.Count = e.NewCount;
        }
        #endregion

        #region navigation button events
        /// <summary>
        /// Opens the URL from settings through the shell. The button is hidden when promotions are
        /// disabled.
        /// </summary>
        private void tsbPromotions_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo(Settings.Default.PromotionsUrl));
        }

        private void tsbHome_Click(object sender, EventArgs e)
        {
            ShowHome();
        }

        private void tsbFindParts_Click(object sender, EventArgs e)
        {
            ShowFindParts();
        }

        private void tsbPartsList_Click(object sender, EventArgs e)
        {
            ShowPartsList();
        }

        private void tsbFavorites_Click(object sender, EventArgs e)
        {
            ShowFavorites();
        }

        private void tsbUpdates_Click(object sender, EventArgs e)
        {
            ShowUpdates();
        }

        private void tsbHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Home has no button in tlStripNav, so the Find Parts button is marked as checked. Showing
        /// home also discards the open model, clears the breadcrumbs back to the home icon and
        /// resets the Find Parts count to 0.
        /// </summary>
        private void ShowHome()
        {
            UncheckAllNavButtonsExcept(tsbFindParts);
            this.webBrowser1.Visible = false;
            this.ctlFavorites.Visible = false;
            this.ctlPartsList.Visible = false;
            this.ctlUpdates.Visible = false;
            this.ctlFindParts.Visible = false;
            this.ctlHome.CancelSearch(false);
            this.ctlHome.Visible = true;
            this.ctlHome.BringToFront();
            ctlFindParts.Model = null;
            ClearModelNavBarView();
            this.tsbFindParts.Count = 0;
        }

        /// <summary>
        /// Without a loaded model there is nothing to view, so this call falls back to ShowHome.
        /// </summary>
        private void ShowFindParts()
        {
            if (ctlFindParts.Model == null)
            {
                ShowHome();
            }
            else
            {
                UncheckAllNavButtonsExcept(tsbFindParts);
                this.webBrowser1.Visible = false;
                this.ctlFavorites.Visible = false;
                this.ctlPartsList.Visible = false;
                this.ctlUpdates.Visible = false;
                this.ctlHome.Visible = false;
                // Any search running in the viewer is cancelled, passing false, before the viewer
                // is shown.
                this.ctlFindParts.CancelSearch(false);
                this.ctlFindParts.Visible = true;
                this.ctlFindParts.BringToFront();
            }
        }

        private void ShowPartsList()
        {
            UncheckAllNavButtonsExcept(tsbPartsList);
            this.webBrowser1.Visible = false;
            this.ctlFindParts.Visible = false;
            this.ctlFavorites.Visible = false;
            this.ctlUpdates.Visible = false;
            this.ctlHome.Visible = false;
            this.ctlPartsList.Visible = true;
            this.ctlPartsList.BringToFront();
        }

        private void ShowFavorites()
        {
            UncheckAllNavButtonsExcept(tsbFavorites);
            this.webBrowser1.Visible = false;
            this.ctlFindParts.Visible = false;
            this.ctlPartsList.Visible = false;
            this.ctlUpdates.Visible = false;
            this.ctlHome.Visible = false;
            this.ctlFavorites.Visible = true;
            this.ctlFavorites.BringToFront();
        }

        private void ShowUpdates()
        {
            UncheckAllNavButtonsExcept(tsbUpdates);
            this.webBrowser1.Visible = false;
            this.ctlFindParts.Visible = false;
            this.ctlFavorites.Visible = false;
            this.ctlPartsList.Visible = false;
            this.ctlHome.Visible = false;
            this.ctlUpdates.Visible = true;
            this.ctlUpdates.BringToFront();
        }

        private void ShowHelp()
        {
            UncheckAllNavButtonsExcept(tsbHelp);
            this.webBrowser1.Visible = true;
            this.webBrowser1.BringToFront();
            this.ctlFindParts.Visible = false;
            this.ctlFavorites.Visible = false;
            this.ctlPartsList.Visible = false;
            this.ctlHome.Visible = false;
            this.ctlUpdates.Visible = false;
        }
        #endregion

        #region navbar view buttons
        /// <summary>
        /// Uses the view's display name in the current UI culture as the crumb text.
        /// </summary>
        private void PushModelNavBarView(IPBModelView view)
        {
            PushModelNavBarView(view, view.DisplayName.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture));
        }

        /// <summary>
        /// Adds a "&gt;" separator unless the last item already is one, then a button for the view
        /// with the view's ID in its Tag. For example, starting from only the home icon, one push
        /// gives home, &gt;, view A; a second push gives home, &gt;, A, &gt;, B. PopModelNavBarView
        /// depends on this pairing.
        /// </summary>
        private void PushModelNavBarView(IPBModelView view, string text)
        {
            if (tlStripModelNav.Items[tlStripModelNav.Items.Count - 1].Text != ">")
            {
                ToolStripLabel lbl = new ToolStripLabel(">");
                lbl.TextAlign = ContentAlignment.MiddleCenter;
                tlStripModelNav.Items.Add(lbl);
            }

            ToolStripButton btn = new ToolStripButton(text);
            btn.ForeColor = tslProductName.ForeColor;
            btn.Tag = view.ID;
            btn.Click += delegate(object sender, EventArgs e)
            {
                // Clicking a crumb removes every item after it and shows that view. The clicked
                // crumb becomes the last item, so a later back step pops relative to it.
                ToolStripButton item = (ToolStripButton)sender;
                IPBModelView itemView = ctlFindParts.Model.GetViewByID(item.Tag.ToString());
                int index = tlStripModelNav.Items.IndexOf(item);
                // remove all items after the one we clicked
                for (int i = tlStripModelNav.Items.Count - 1; i > index; i--)
                {
                    tlStripModelNav.Items.RemoveAt(i);
                }
                ctlFindParts.SetCurrentView(itemView);
                ShowFindParts();
            };

            tlStripModelNav.Items.Add(btn);
        }

        /// <summary>
        /// Removes the last crumb and its separator as a pair, but only when more than home,
        /// separator and primary view remain. With exactly 3 items nothing is removed, and
        /// NavigateBackRequested treats that as going home.
        /// </summary>
        private void PopModelNavBarView()
        {
            if (tlStripModelNav.Items.Count > 3)
            {
                tlStripModelNav.Items.RemoveAt(tlStripModelNav.Items.Count - 1);
                tlStripModelNav.Items.RemoveAt(tlStripModelNav.Items.Count - 1);
            }
        }

        /// <summary>
        /// Removes every item except index 0, the home icon.
        /// </summary>
        private void ClearModelNavBarView()
        {
            for (int i = tlStripModelNav.Items.Count - 1; i > 0; i--)
            {
                tlStripModelNav.Items.RemoveAt(i);
            }
        }
        #endregion

        /// <summary>
        /// Sets the checked state and background image of every button in the side strip, so only
        /// one button looks selected. Labels are skipped by the type test. The Promotions button is
        /// also reset to the gradient image.
        /// </summary>
        private void UncheckAllNavButtonsExcept(ToolStripButton checkedButton)
        {
            foreach (object obj in tlStripNav.Items)
            {
                ToolStripButton btn = obj as ToolStripButton;
                if (btn != null)
                {
                    if (btn == checkedButton)
                    {
                        btn.Checked = true;
                        btn.BackgroundImage = global::PartsFinder.Properties.Resources.buttonselected;
                    }
                    else
                    {
                        btn.Checked = false;
                        btn.BackgroundImage = global::PartsFinder.Properties.Resources.buttongradient;
                    }
                }
            }
        }

    }
}
