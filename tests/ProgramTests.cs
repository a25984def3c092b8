/*
 * Drives the real main window end to end on the test thread. The fixture swaps the user's catalog
 * and favorites folders for sample ones and serves two catalogs as updates. Each test starts a
 * MainForm, clicks by calling handlers or PerformClick, and reads private designer fields through
 * the reflection helpers in Extensions, which also supply a recursive control search. The fixture
 * and its server live for the whole class, while the constructor resets the catalog folder before
 * every test; settings a test changes for itself are put back at its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Agilent.Analytical.Instrument.IPBModel;
using Agilent.Analytical.Instrument.IPBModel.IPBModelViewer;
using PartsFinder;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's folders filled with sample catalogs, and the stand-in update server;
    /// whatever the machine had in those folders is put back afterwards.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        /// <summary>
        /// These are the real per-machine folders the program reads, not temporary ones, which is
        /// why the fixture moves their contents aside first.
        /// </summary>
        public readonly string Catalogs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Agilent IPB Files");
        public readonly string Favorites = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Agilent Parts Finder");
        /// <summary>
        /// Files served as updates: an LC Pump at A.1.6.2 against the installed A.1.6.1, and an
        /// Autosampler that is not installed yet.
        /// </summary>
        public readonly string Server = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pf-server-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly HttpListener m_server;

        public ProgramFixture()
        {
            Backup(Catalogs);
            Backup(Favorites);
            UpdateTests.Save(Server, "lcpump.ipb2", "LC Pump", "A.1.6.2");
            UpdateTests.Save(Server, "sampler.ipb2", "Autosampler", "A.1.6.1");
            m_server = Stubs.UpdateServer.Start(Server, 8765);
            PartsFinder.Properties.Settings.Default["DisableTutorial"] = true;
        }

        /// <summary>
        /// A fresh catalog folder with the LC Pump (linking to the LC Detector), the LC Detector and
        /// a GC Oven, and no favorites.
        /// </summary>
        public void ResetCatalogs()
        {
            // Favorites are deleted so each test starts with none, and the catalog folder is
            // rebuilt so installs and uninstalls from earlier tests do not carry over.
            if (Directory.Exists(Favorites)) Directory.Delete(Favorites, true);
            if (Directory.Exists(Catalogs)) Directory.Delete(Catalogs, true);
            Directory.CreateDirectory(Catalogs);
            UpdateTests.Save(Catalogs, "lcpump.ipb2", "LC Pump", "A.1.6.1", "LC Detector");
            UpdateTests.Save(Catalogs, "detector.ipb2", "LC Detector", "A.1.6.1", "LC Pump");
            // The oven is saved as a .ipb rather than .ipb2 file with product type GC, so Home
            // gets a second category and both extensions are read.
            UpdateTests.Save(Catalogs, "gcoven.ipb", "GC Oven", "A.1.6.1", null, "GC");
        }

        public void Dispose()
        {
            // The listener is closed before the folder it serves is removed.
            m_server.Close();
            Restore(Catalogs);
            Restore(Favorites);
            Directory.Delete(Server, true);
        }

        private static void Backup(string folder)
        {
            // Moved aside, not copied, so the program sees only the sample files; a folder that
            // does not exist is left alone.
            if (Directory.Exists(folder)) Directory.Move(folder, folder + ".before-tests");
        }

        private static void Restore(string folder)
        {
            // Whatever the tests left is deleted first, because Directory.Move fails when the
            // target already exists.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            if (Directory.Exists(folder + ".before-tests")) Directory.Move(folder + ".before-tests", folder);
        }
    }

    internal static class Extensions
    {
        /// <summary>
        /// A private field of the program's classes, as the designer names it.
        /// </summary>
        public static T Get<T>(this object owner, string field)
        {
            // Walks up through the base types because GetField does not return private fields
            // declared in a base class.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                // The cast throws InvalidCastException when the field holds another type; a field
                // found nowhere ends in MissingFieldException.
                if (info != null) return (T)info.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        public static object Call(this object owner, string method, params object[] args)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                // Overloads are told apart by matching each parameter type exactly to the runtime
                // type of the argument in that place, so every argument must be non-null and of
                // the declared type itself, not a subclass: OnMouseClick is found with a
                // MouseEventArgs, OnMouseHover with EventArgs.Empty.
                MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Select(a => a.ParameterType).SequenceEqual(args.Select(a => a.GetType())));
                // Returns the method's result, or null for a void method.
                if (info != null) return info.Invoke(owner, args);
            }
            throw new MissingMethodException(owner.GetType().Name, method);
        }

        public static IEnumerable<T> All<T>(this Control parent) where T : Control
        {
            // Depth-first: each match is yielded before its own descendants, and the search
            // continues inside matches, so nested controls of the same type are found too.
            foreach (Control child in parent.Controls)
            {
                if (child is T) yield return (T)child;
                foreach (T inner in child.All<T>()) yield return inner;
            }
        }
    }

    public class ProgramTests : IClassFixture<ProgramFixture>, IDisposable
    {
        private readonly ProgramFixture m_fixture;
        private MainForm m_form;

        public ProgramTests(ProgramFixture fixture)
        {
            m_fixture = fixture;
            // Runs before every test, since xUnit makes a new instance of the class for each one.
            m_fixture.ResetCatalogs();
        }

        public void Dispose()
        {
            // Disposes only the last form started; tests that start again dispose or close the
            // earlier form themselves.
            if (m_form != null) m_form.Dispose();
        }

        /// <summary>
        /// Starts the main window as Program.Main does and waits until the splash gives way.
        /// </summary>
        private MainForm Start(params string[] args)
        {
            UiThread();
            // Arguments are passed the way Program.Main would pass the command line.
            m_form = new MainForm(args);
            m_form.Show();
            SplashMovieControl splash = m_form.Get<SplashMovieControl>("m_splashMovie");
            ViewerTests.WaitFor(() => !m_form.Controls.Contains(splash));
            return m_form;
        }

        /// <summary>
        /// Background work ends on this thread's message loop, as under Application.Run. Mono's
        /// WinForms context posts through one control made on the first thread that used it, and
        /// a test may run on another thread, so that control is made anew on this one.
        /// </summary>
        internal static void UiThread()
        {
            Control control = new Control();
            // Creating the control makes its handle on this thread, which is the thread that its
            // posted work then runs on.
            control.CreateControl();
            typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, control);
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        /// <summary>
        /// Designer field names of the Home page, the viewer page and the breadcrumb strip, read
        /// through reflection on every access.
        /// </summary>
        private HomeInstrumentSelector Home { get { return m_form.Get<HomeInstrumentSelector>("ctlHome"); } }
        private ModelViewer FindParts { get { return m_form.Get<ModelViewer>("ctlFindParts"); } }
        private ToolStrip Breadcrumb { get { return m_form.Get<ToolStrip>("tlStripModelNav"); } }

        private void Open(string name)
        {
            // First throws if no tile shows that model title.
            HomeInstrumentSelectorItem tile = Home.All<HomeInstrumentSelectorItem>().First(t => t.ModelTitle == name);
            // The protected handler is called directly, with a left click at (10, 10) on the tile,
            // because no real mouse input reaches the test.
            tile.Call("OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
        }

        /// <summary>
        /// Clicks a point of the view's image, where the sample catalog's regions are.
        /// </summary>
        private void ClickImage(int x, int y)
        {
            IPBModelViewer viewer = FindParts.Get<IPBModelViewer>("ipbViewer");
            // Image points are shifted by the viewer's centre less 240 and 180: in an 800 by 600
            // viewer, image point (60, 180) becomes (220, 300).
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, viewer.Width / 2 - 240 + x, viewer.Height / 2 - 180 + y, 0);
            // The move comes before the click, as it would with a real pointer.
            viewer.Call("OnMouseMove", e);
            viewer.Call("OnMouseClick", e);
        }

        private RegionDetailsControl TickAllInRegion(int x)
        {
            ClickImage(x, 180);
            // Single fails the test unless exactly one details panel is open.
            RegionDetailsControl details = FindParts.All<RegionDetailsControl>().Single();
            TickAll(details);
            return details;
        }

        /// <summary>
        /// Ticks the check box of every row in the parts grid of a details control or parts table.
        /// </summary>
        private static void TickAll(Control owner)
        {
            foreach (DataGridViewRow row in owner.Get<DataGridView>("dgvParts").Rows)
            {
                // Column 0 is the check box column.
                row.Cells[0].Value = true;
            }
        }

        [Fact]
        public void StartLoadsEveryCatalogOntoHomeByCategoryPastUnreadableFiles()
        {
            // An unreadable file and a file named PartsFinder.ipb2 lie among the catalogs; neither
            // may stop loading or show up as a model.
            File.WriteAllText(Path.Combine(m_fixture.Catalogs, "broken.ipb2"), "not a catalog");
            File.WriteAllText(Path.Combine(m_fixture.Catalogs, "PartsFinder.ipb2"), "meta data");
            Start();
            // Three models load from the three sample files, sorted here by English name.
            Assert.Equal(new[] { "GC Oven", "LC Detector", "LC Pump" }, m_form.Models.Select(m => m.Model.ModelName["en"]).OrderBy(n => n).ToArray());
            Dictionary<string, int> groups = Home.All<HomeInstrumentSelectorGroup>().ToDictionary(g => g.InstrumentTypeName, g => g.All<HomeInstrumentSelectorItem>().Count());
            Assert.Equal(2, groups.Count);
            // Group names are compared in upper case so the test does not depend on their case;
            // the LC group holds pump and detector, and the other group holds the oven.
            Assert.Equal(2, groups.Single(g => g.Key.ToUpper() == "LC").Value);
            HomeInstrumentSelectorGroup lc = Home.All<HomeInstrumentSelectorGroup>().Single(g => g.InstrumentTypeName.ToUpper() == "LC");
            // Tiles within a group run left to right by model name.
            Assert.Equal(new[] { "LC Detector", "LC Pump" }, lc.GetItems().OrderBy(i => i.Left).Select(i => i.ModelTitle).ToArray());
        }

        [Fact]
        public void EditionsFollowTheSettings()
        {
            Start();
            // With default settings, no loaded part is anything but standard.
            Assert.Equal(0, m_form.Models.Sum(m => m.Model.Views.Sum(v => v.Parts.Count(p => p.PartType != IPBModelPartType.Standard))));
            m_form.Dispose();
            // Settings.Default is shared by every test, so the finally block puts both settings
            // back even if an assertion fails.
            PartsFinder.Properties.Settings.Default["ShowServiceParts"] = true;
            try
            {
                Start();
                // With service parts shown, the version label starts with the FSE edition text and
                // service parts stay in the models.
                Assert.StartsWith(PartsFinder.Properties.Resources.FSEEdition, m_form.Get<ToolStripLabel>("tslVersion").Text);
                Assert.True(m_form.Models.Any(m => m.Model.Views.Any(v => v.Parts.Any(p => p.PartType == IPBModelPartType.Service))));
                m_form.Dispose();
                // Turning promotions off as well gives the partner edition and hides the
                // promotions button.
                PartsFinder.Properties.Settings.Default["DisablePromotions"] = true;
                Start();
                Assert.StartsWith(PartsFinder.Properties.Resources.PartnerEdition, m_form.Get<ToolStripLabel>("tslVersion").Text);
                Assert.False(m_form.Get<ToolStripButton>("tsbPromotions").Available);
            }
            finally
            {
                PartsFinder.Properties.Settings.Default["ShowServiceParts"] = false;
                PartsFinder.Properties.Settings.Default["DisablePromotions"] = false;
            }
        }

        [Fact]
        public void OpenAnInstrumentFromHomeAndGoBackHome()
        {
            Start();
            Open("LC Pump");
            Assert.Equal("LC Pump", FindParts.Model.ModelName["en"]);
            Assert.True(FindParts.Visible);
            // The first breadcrumb item is skipped; after it come a separator and the model name.
            Assert.Equal(new[] { ">", "LC Pump" }, Breadcrumb.Items.Cast<ToolStripItem>().Skip(1).Select(i => i.Text).ToArray());
            m_form.Get<ToolStripButton>("tsbHome").PerformClick();
            Assert.True(Home.Visible);
            // Going Home unloads the model from the viewer and cuts the breadcrumb back to its
            // first item.
            Assert.Null(FindParts.Model);
            Assert.Equal(1, Breadcrumb.Items.Count);
        }

        [Fact]
        public void ViewerDrillsIntoASubViewBackReturnsAndPartsRegionsListTheirParts()
        {
            Start();
            Open("LC Pump");
            // Point (60, 180) lies in the front view's first region, which opens the Pump sub-view
            // and adds it to the breadcrumb.
            ClickImage(60, 180);
            Assert.Equal("Pump", FindParts.Get<IPBModelViewer>("ipbViewer").CurrentView.Name);
            Assert.Equal("Pump", Breadcrumb.Items[Breadcrumb.Items.Count - 1].Text);
            FindParts.Get<Button>("btnBack").PerformClick();
            Assert.Equal("Front", FindParts.Get<IPBModelViewer>("ipbViewer").CurrentView.Name);
            // Back returns to Front, and the breadcrumb is back to three items: the first one, the
            // separator and the model.
            Assert.Equal(3, Breadcrumb.Items.Count);

            RegionDetailsControl details = TickAllInRegion(160);
            // The region at x 160 lists two parts, compared here by part number in sorted order.
            Assert.Equal(new[] { "0905-1175", "5063-6589" }, details.Get<DataGridView>("dgvParts").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void ModelRegionsOpenTheNamedCatalog()
        {
            Start();
            Open("LC Pump");
            // Point (360, 180) is a region that opens another catalog: the viewer's model becomes
            // the LC Detector and the breadcrumb ends in its name, still three items long instead
            // of growing.
            ClickImage(360, 180);
            Assert.Equal("LC Detector", FindParts.Model.ModelName["en"]);
            Assert.Equal("LC Detector", Breadcrumb.Items[Breadcrumb.Items.Count - 1].Text);
            Assert.Equal(3, Breadcrumb.Items.Count);
        }

        [Fact]
        public void SearchFromHomeAndTheViewerFindsPartsByWordAndByPartNumberPrefix()
        {
            Start();
            // "seals" finds parts through stemming and "G1311" by part number prefix, searched
            // from Home with no instrument open.
            Assert.Equal(new[] { "0905-1175", "5063-6589" }, Search(Home, "seals"));
            Assert.Equal(new[] { "G1311-60004" }, Search(Home, "G1311"));
            // A search typed once the last one has run, but before its end was handled, is not lost.
            Home.Get<TextBox>("txtSearch").Text = "seals";
            Home.Get<Button>("btnSearch").PerformClick();
            System.Threading.Thread.Sleep(300);
            Assert.Equal(new[] { "3160-1017" }, Search(Home, "fans"));
            Open("GC Oven");
            // The viewer's own search box finds the same fan part once the GC Oven is open.
            Assert.Equal(new[] { "3160-1017" }, Search(FindParts, "fans"));
        }

        /// <summary>
        /// Types in the search box of Home or of the viewer and waits for the results.
        /// </summary>
        private string[] Search(Control page, string text)
        {
            page.Get<TextBox>("txtSearch").Text = text;
            page.Get<Button>("btnSearch").PerformClick();
            SearchControl search = page.Get<SearchControl>("ctlSearch");
            // The search counts as done when its worker is idle and at least one link label has
            // appeared in the results.
            ViewerTests.WaitFor(() => !search.Get<System.ComponentModel.BackgroundWorker>("m_IPBSearcher").IsBusy && search.All<LinkLabel>().Any());
            // Part numbers from every result table, with duplicates across tables removed, sorted.
            return search.All<SearchResultTable>().SelectMany(t => t.Parts).Select(p => p.Part.PartNumber).Distinct().OrderBy(n => n).ToArray();
        }

        [Fact]
        public void TickedPartsGoToFavoritesAndFromThereToThePartsListWithBadges()
        {
            Start();
            Open("LC Pump");
            TickAllInRegion(160).Get<ToolStripButton>("tsbFavorites").PerformClick();
            FavoritesControl favorites = m_form.Get<FavoritesControl>("ctlFavorites");
            // Both ticked parts of region 160 are now favorites, and the toolbar counter shows the
            // same number.
            Assert.Equal(2, favorites.PartCount);
            Assert.Equal(2, m_form.Get<ToolStripButtonCounter>("tsbFavorites").Count);
            // A stored favorite can come without its view and region, twice.
            IPBModelViewRegionPart seal = favorites.All<FavoritesPartsTable>().Single().Parts[0].Part;
            // Two entries of the same part without view or region raise the count by one, not two.
            favorites.AddParts(new[] { new PartsTablePart(seal, null, null, 1), new PartsTablePart(seal, null, null, 1) });
            Assert.Equal(3, favorites.PartCount);
            // After the first favorites table is ticked and sent on, the parts list and its
            // counter both show two parts.
            TickAll(favorites.All<FavoritesPartsTable>().First());
            favorites.Get<ToolStripMenuItem>("favoritesToolStripMenuItem").PerformClick();
            Assert.Equal(2, m_form.Get<PartsListControl>("ctlPartsList").PartCount);
            Assert.Equal(2, m_form.Get<ToolStripButtonCounter>("tsbPartsList").Count);
        }

        [Fact]
        public void PartsListChangesQuantitiesRemovesAndExportsCsv()
        {
            Start();
            Open("LC Pump");
            TickAllInRegion(160).Get<ToolStripButton>("tsbPartsList").PerformClick();
            m_form.Get<ToolStripButtonCounter>("tsbPartsList").PerformClick();
            PartsListControl list = m_form.Get<PartsListControl>("ctlPartsList");
            PartsListTable table = list.All<PartsListTable>().Single();
            DataGridView grid = table.Get<DataGridView>("dgvParts");
            int qty = table.Get<DataGridViewColumn>("clmQty").Index;
            // Edits the quantity cell of the first row the way a user would, then lets the posted
            // grid events run.
            void Type(string text)
            {
                grid.CurrentCell = grid.Rows[0].Cells[qty];
                grid.BeginEdit(true);
                grid.EditingControl.Text = text;
                grid.EndEdit();
                Application.DoEvents();
            }
            Type("3");
            // The counter adds up quantities: 3 for the first row plus 1 for the second gives 4.
            Assert.Equal(4, m_form.Get<ToolStripButtonCounter>("tsbPartsList").Count);
            string csv = Path.Combine(m_fixture.Server, "list.csv");
            list.Call("ExportToCSV", csv);
            // Each CSV line is the quantity, a comma and the part number, in the table's row
            // order.
            Assert.Equal(new[] { "3," + table.Parts[0].Part.PartNumber, "1," + table.Parts[1].Part.PartNumber }, File.ReadAllLines(csv));
            Type("0");
            // A quantity of 0 removes the row, leaving one part.
            Assert.Equal(1, list.PartCount);
        }

        [Fact]
        public void FavoritesAreSavedOnCloseAndLoadedAtTheNextStart()
        {
            Start();
            Open("LC Pump");
            TickAllInRegion(160).Get<ToolStripButton>("tsbFavorites").PerformClick();
            // Close, not Dispose, so the form's closing path saves the favorites that the next
            // Start loads.
            m_form.Close();
            Start();
            Assert.Equal(2, m_form.Get<FavoritesControl>("ctlFavorites").PartCount);
            Assert.Equal(2, m_form.Get<ToolStripButtonCounter>("tsbFavorites").Count);
        }

        [Fact]
        public void UpdatesPageListsTheServerCatalogsAndInstallsOneOntoHome()
        {
            Start();
            UpdatesControl updates = m_form.Get<UpdatesControl>("ctlUpdates");
            // The server list loads in the background, so the test waits for its first item.
            ViewerTests.WaitFor(() => updates.All<UpdatesListItem>().Any());
            // One update is counted, and the only item in this panel is the Autosampler.
            Assert.Equal(1, m_form.Get<ToolStripButtonCounter>("tsbUpdates").Count);
            UpdatesListItem sampler = updates.Get<FlowLayoutPanel>("flowLayoutPanel1").All<UpdatesListItem>().Single();
            Assert.Equal("Autosampler", sampler.ModelInfo.Name);
            sampler.Checked = true;
            // Armed before the click, because the licence prompt shows up during the install.
            AcceptLicenceWhenAsked();
            updates.Get<ToolStripButton>("tsbInstallSelected").PerformClick();
            ViewerTests.WaitFor(() => m_form.Models.Any(m => m.Model.ModelName["en"] == "Autosampler"));
            // The installed catalog is stored in the catalog folder under its server file name.
            Assert.True(File.Exists(Path.Combine(m_fixture.Catalogs, "sampler.ipb2")));

            // An update of the instrument open in the viewer sends the viewer back to Home.
            Open("LC Pump");
            // Raised by hand with the ID of the open instrument's file, as a finished update would
            // report it.
            m_form.Call("UpdateInstalled", new UpdateInstalledEventArgs(new IPBModelInfo() { ID = "lcpump.ipb2" }));
            ViewerTests.WaitFor(() => Home.Visible);
        }

        /// <summary>
        /// The test's own answer to the licence prompt: Accept, once it is shown.
        /// </summary>
        private static void AcceptLicenceWhenAsked()
        {
            // A WinForms timer ticks on this thread's message loop, so it keeps looking for the
            // prompt while that loop runs, including under any dialog the install opens.
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                EULAForm eula = Application.OpenForms.OfType<EULAForm>().FirstOrDefault();
                if (eula != null)
                {
                    // Stopped as soon as the prompt is found, so Accept is clicked only once.
                    timer.Stop();
                    eula.Get<Button>("btnAccept").PerformClick();
                }
            };
            timer.Start();
        }

        [Fact]
        public void UninstallingATileDeletesTheFileAndRecordsTheName()
        {
            Start();
            HomeInstrumentSelectorItem oven = Home.All<HomeInstrumentSelectorItem>().First(t => t.ModelTitle == "GC Oven");
            // The hover handler is called before the tile's close button is clicked, as a user
            // would hover to reach it.
            oven.Call("OnMouseHover", EventArgs.Empty);
            oven.Get<Button>("btnClose").PerformClick();
            Assert.False(File.Exists(Path.Combine(m_fixture.Catalogs, "gcoven.ipb")));
            // The uninstalled name is kept in RemovedModels; the test removes it and saves, so
            // later tests start with the setting as before.
            Assert.Contains("GC Oven", PartsFinder.Properties.Settings.Default.RemovedModels.Cast<string>());
            Assert.DoesNotContain(Home.All<HomeInstrumentSelectorItem>(), t => t.ModelTitle == "GC Oven");
            PartsFinder.Properties.Settings.Default.RemovedModels.Remove("GC Oven");
            PartsFinder.Properties.Settings.Default.Save();
        }

        [Fact]
        public void CommandLineInstallsCatalogsAndReadsAConfiguration()
        {
            string config = Path.Combine(m_fixture.Server, "config.xml");
            IPBModelConfigurations configs = new IPBModelConfigurations();
            configs.AddConfiguration(CatalogTests.Configuration());
            configs.SerializeToFile(config);
            // The first argument is the configuration file and the second a catalog in the server
            // folder, both handled at start.
            Start(config, Path.Combine(m_fixture.Server, "sampler.ipb2"));
            ViewerTests.WaitFor(() => m_form.Models.Any(m => m.Model.ModelName["en"] == "Autosampler"));
            Assert.True(File.Exists(Path.Combine(m_fixture.Catalogs, "sampler.ipb2")));
            // Reading the configuration adds a Home group named with the ConfiguredInstruments
            // text.
            ViewerTests.WaitFor(() => Home.All<HomeInstrumentSelectorGroup>().Any(g => g.InstrumentTypeName == PartsFinder.Properties.Resources.ConfiguredInstruments));
        }

        [Fact]
        public void HelpButtonShowsTheHelpPage()
        {
            Start();
            m_form.Get<ToolStripButton>("tsbHelp").PerformClick();
            // Help shows the browser in place of Home.
            Assert.True(m_form.Get<WebBrowser>("webBrowser1").Visible);
            Assert.False(Home.Visible);
            // The default help location is a private string field that ends with the HelpPath
            // resource.
            string help = m_form.Get<string>("m_defaultHtmlHelpLocation");
            Assert.EndsWith(PartsFinder.Properties.Resources.HelpPath, help);
        }
    }
}
