/*
 * Exercises the catalog model library directly, without the user interface: saving and loading
 * whole catalogs, single views and configuration sets, stripping service content, version checks,
 * validation with its HTML report, localized text, search helpers and configuration-driven parts.
 * Each test builds its catalog with MakeCatalog.Build. Where files are needed, it writes them into
 * a temporary folder that each test instance creates and that Dispose deletes with everything in
 * it. Configuration() is shared with ProgramTests, which hands the same configuration to the
 * program on its command line.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Agilent.Analytical.Instrument.IPBModel;
using Examples;
using Xunit;

namespace Tests
{
    public class CatalogTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance, and so a new uniquely named folder, for every test, so one
        /// test never sees another's files; CreateDirectory returns the folder's info, whose
        /// FullName is kept.
        /// </summary>
        private readonly string m_dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cat-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            // Recursive delete, because the folder still holds the files the test wrote and a
            // plain Delete fails on a non-empty folder.
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void SavedCatalogLoadsBackWithViewsRegionsAndParts()
        {
            string path = Path.Combine(m_dir, "pump.ipb2");
            MakeCatalog.Build("LC Pump", "A.1.6.1", "LC", "LC Detector").SerializeToFile(path);
            // 0x1f is the first byte of every gzip stream, so this shows the saved file is not
            // written as plain gzip; the next test covers that form.
            Assert.NotEqual(0x1f, File.ReadAllBytes(path)[0]);

            IPBModel loaded = IPBModel.DeserializeFromFile(path);
            Assert.Equal("LC Pump", loaded.ModelName.GetLocaleFromDictionary("en"));
            Assert.Equal("LC", loaded.ProductType);
            Assert.Equal("Front", loaded.PrimaryView.Name);
            Assert.Equal(3, loaded.Views.Length);
            Assert.NotNull(loaded.PrimaryView.Image);
            Assert.Equal(4, loaded.PrimaryView.Regions.Length);
            // Point (60, 180) lies inside the front view's first region; the program tests click
            // the same point to open the Pump view.
            Assert.True(loaded.PrimaryView.Regions[0].Path.IsVisible(60, 180));
            // GetViewByID finds the third view again by its ID; its second part is the service
            // part that the strip test removes.
            Assert.Equal(IPBModelPartType.Service, loaded.GetViewByID(loaded.Views[2].ID).Parts[1].PartType);
        }

        [Fact]
        public void PlainGzipCatalogLoadsThroughTheFallback()
        {
            string path = Path.Combine(m_dir, "plain.ipb");
            // The model goes through a plain GZipStream instead of SerializeToFile, so
            // DeserializeFromFile must read a file that SerializeToFile would not produce;
            // disposing the GZipStream before reading writes the end of the compressed data.
            using (FileStream file = File.Create(path))
            using (GZipStream zip = new GZipStream(file, CompressionMode.Compress))
            {
                new XmlSerializer(typeof(IPBModel)).Serialize(zip, MakeCatalog.Build("Plain", "A.1.6.1", "GC", null));
            }
            Assert.Equal("Plain", IPBModel.DeserializeFromFile(path).ModelName.GetLocaleFromDictionary("en"));
        }

        [Fact]
        public void ViewsAndConfigurationsRoundTrip()
        {
            // The third view holds parts, so its round trip covers the part list as well as the
            // ID.
            IPBModelView view = MakeCatalog.Build("A", "A.1.6.1", "LC", null).Views[2];
            string viewPath = Path.Combine(m_dir, "view.xml");
            view.SerializeToFile(viewPath);
            IPBModelView loadedView = IPBModelView.DeserializeFromFile(viewPath);
            Assert.Equal(view.ID, loadedView.ID);
            Assert.Equal("G1311-69300", loadedView.Parts[1].PartNumber);

            IPBModelConfigurations configs = new IPBModelConfigurations();
            configs.AddConfiguration(Configuration());
            string configPath = Path.Combine(m_dir, "config.xml");
            // For a configuration set, SerializeToFile returns a bool that must be true on
            // success.
            Assert.True(configs.SerializeToFile(configPath));
            IPBModelConfigurations loaded = IPBModelConfigurations.DeserializeFromFile(configPath);
            // The values come from Configuration() below, read back through the first
            // configuration, component and part.
            Assert.Equal("LC Pump", loaded.Configurations[0].modelName);
            Assert.Equal("SN1", loaded.Configurations[0].ComponentConfigurations[0].Parts[0].Number);
        }

        [Fact]
        public void StripServicePartsKeepsOnlyStandardPartsAndNonServiceViews()
        {
            IPBModel model = MakeCatalog.Build("A", "A.1.6.1", "LC", null);
            // A view flagged IsServiceView is appended and a front region is pointed at the
            // service model view, so stripping has a whole view and a region action to remove
            // besides parts.
            IPBModelView serviceView = new IPBModelView() { Name = "Service", IsServiceView = true };
            model.Views = model.Views.Concat(new[] { serviceView }).ToArray();
            model.Views[0].Regions[0].Action = IPBModelViewRegionAction.ShowServiceModelView;

            IPBModel stripped = IPBModel.StripServicePartsFromModel(model);
            // Four views go in and three come out: the service view is dropped and the three
            // ordinary views keep their order.
            Assert.Equal(3, stripped.Views.Length);
            Assert.All(stripped.Views.SelectMany(v => v.Parts), p => Assert.Equal(IPBModelPartType.Standard, p.PartType));
            // The pump view had two parts, one of them a service part; only the standard one is
            // left.
            Assert.Single(stripped.Views[2].Parts);
            Assert.DoesNotContain(stripped.Views[0].Regions, r => r.Action == IPBModelViewRegionAction.ShowServiceModelView);

            IPBModel standardModel = MakeCatalog.Build("B", "A.1.6.1", "LC", null);
            // With ServiceLevelModel set to false, the pump view keeps both of its parts, the
            // service part included.
            standardModel.ServiceLevelModel = false;
            Assert.Equal(2, IPBModel.StripServicePartsFromModel(standardModel).Views[2].Parts.Length);
        }

        [Fact]
        public void VersionRules()
        {
            // Of the minimums tried only A.1.6 passes; a later letter, major or minor number
            // fails, so the version checked against is at least A.1.6 and below A.1.7.
            IPBModel model = new IPBModel() { MinimumApplicationVersion = "A.1.6" };
            Assert.True(IPBModel.CheckMinVersionNeeded(model));
            model.MinimumApplicationVersion = "B.1.6";
            Assert.False(IPBModel.CheckMinVersionNeeded(model));
            model.MinimumApplicationVersion = "A.2.0";
            Assert.False(IPBModel.CheckMinVersionNeeded(model));
            model.MinimumApplicationVersion = "A.1.7";
            Assert.False(IPBModel.CheckMinVersionNeeded(model));

            // The letter is compared first and then each number as a number: A.1.10.0 is newer
            // than A.1.6.9, though "10" sorts before "6" as text; an equal or older version gives
            // false.
            Assert.True(model.CheckIfNewerAvailable("A.1.6.1", "A.1.6.2"));
            Assert.True(model.CheckIfNewerAvailable("A.1.6.1", "B.0.0.0"));
            Assert.True(model.CheckIfNewerAvailable("A.1.6.9", "A.1.10.0"));
            Assert.False(model.CheckIfNewerAvailable("A.1.6.1", "A.1.6.1"));
            Assert.False(model.CheckIfNewerAvailable("B.1.6.1", "A.9.9.9"));
            Assert.False(model.CheckIfNewerAvailable("A.2.0.0", "A.1.9.9"));
            // A model with no minimum set fails the check rather than passing it.
            Assert.False(IPBModel.CheckMinVersionNeeded(new IPBModel()));
        }

        [Fact]
        public void ValidateFindsEachKindOfIssueAndTheReportListsThem()
        {
            IPBModel model = MakeCatalog.Build("A", "A.1.6.1", "LC", null);
            // A freshly built catalog has no issues, and an empty report says so in its HTML.
            Assert.Empty(model.Validate());
            Assert.Contains("Issues:</b> None", new IPBModelIssues("A").HTMLReport);

            // Each change below breaks one rule: an empty part number, a part with no
            // descriptions, a link to a view that does not exist, a region ID with no parts, a
            // nameless region asking for service parts it does not have, a view with no name and
            // one with a name but no display name.
            IPBModelView pump = model.Views[2];
            pump.Parts[0].PartNumber = "";
            pump.Parts[1].Descriptions.Clear();
            model.Views[0].Regions[0].ActionValue = "Nowhere";
            model.Views[0].Regions[1].ID = 9;
            model.Views[1].Regions[0].RegionName = "";
            model.Views[1].Regions[0].ID = 7;
            model.Views[1].Regions[0].Action = IPBModelViewRegionAction.ShowServiceParts;
            IPBModelView unnamed = new IPBModelView();
            IPBModelView noDisplayName = new IPBModelView() { Name = "Plain" };
            model.Views = model.Views.Concat(new[] { unnamed, noDisplayName }).ToArray();

            var issues = model.Validate();
            Assert.Contains(issues, i => i is IssueViewMissingPartNumber);
            Assert.Contains(issues, i => i is IssuePartNumberMissingDescription);
            Assert.Contains(issues, i => i is IssueRegionCannotLocateLinkedRegion);
            Assert.Contains(issues, i => i is IssueRegionNameContainsNoParts);
            Assert.Contains(issues, i => i is IssueRegionMissingName);
            Assert.Contains(issues, i => i is IssueRegionIDContainsNoServiceParts);
            Assert.Contains(issues, i => i is IssueViewMissingName);
            Assert.Contains(issues, i => i is IssueViewMissingDisplayName);
            // An empty action value is a separate issue from one naming no view, so it is checked
            // on its own after the first list is taken.
            model.Views[0].Regions[0].ActionValue = "";
            Assert.Contains(model.Validate(), i => i is IssueRegionMissingActionValue);

            IPBModelIssues report = new IPBModelIssues("A");
            report.AddIssues(issues);
            string html = report.HTMLReport;
            // The fail count in the report equals the number of issues added, each kind gets its
            // own table, and the broken link's row holds Front, Pump and Nowhere.
            Assert.Contains("<font class=\"fail\">" + issues.Count + "</font>", html);
            Assert.Contains("<th>Could Not Locate Linked View</th>", html);
            Assert.Contains("<td>Front</td><td>Pump</td><td>Nowhere</td>", html);
            Assert.Contains("<th>Has ShowServiceParts but no parts</th>", html);
        }

        [Fact]
        public void LocalizedTextFallsBackFromCultureToLanguageToEnglish()
        {
            LocalizationDictionary text = new LocalizationDictionary();
            text.SetLocaleInDictionary("en", "Pump");
            // With no German entry, de-DE falls through to English.
            Assert.Equal("Pump", text.GetLocaleFromDictionary(new CultureInfo("de-DE")));
            text.SetLocaleInDictionary("de", "Pumpe");
            // de-AT has no entry of its own, so the neutral de entry answers.
            Assert.Equal("Pumpe", text.GetLocaleFromDictionary(new CultureInfo("de-AT")));
            text.SetLocaleInDictionary("de", "");
            // An empty entry counts as missing, so English is used again.
            Assert.Equal("Pump", text.GetLocaleFromDictionary(new CultureInfo("de-DE")));
            // Looking up by key string gives null for a missing key, with no fallback.
            Assert.Null(text.GetLocaleFromDictionary("fr"));
            // With a culture and no entries at all, the result is an empty string, not null.
            Assert.Equal("", new LocalizationDictionary().GetLocaleFromDictionary(new CultureInfo("fr-FR")));
            // With false as the second argument the empty de entry comes back as it is, without
            // the move to English.
            Assert.Equal("", text.GetLocaleFromDictionary(new CultureInfo("de-AT"), false));
        }

        [Fact]
        public void LocalesAreAddedAndRemovedThroughoutTheModel()
        {
            IPBModel model = MakeCatalog.Build("A", "A.1.6.1", "LC", null);
            // AddLocale reaches into nested objects as well as the model's own name, down to a
            // part's descriptions in the third view.
            model.AddLocale("fr");
            Assert.True(model.ModelName.ContainsKey("fr"));
            Assert.True(model.Views[2].Parts[0].Descriptions.ContainsKey("fr"));
            // Values are set in fr before removal, so the checks show that RemoveLocale also drops
            // filled entries from the model, its views and their regions.
            model.Views[0].Regions[0].RegionDisplayText.SetLocaleInDictionary("fr", "Pompe");
            model.ModelCategory.SetLocaleInDictionary("fr", "CL");
            model.RemoveLocale("fr");
            Assert.False(model.ModelName.ContainsKey("fr"));
            Assert.False(model.ModelCategory.ContainsKey("fr"));
            Assert.False(model.Views[0].DisplayName.ContainsKey("fr"));
            Assert.False(model.Views[0].Regions[0].RegionDisplayText.ContainsKey("fr"));
        }

        [Fact]
        public void SearchSubstitutionsAndStemmerExceptions()
        {
            IPBModel model = new IPBModel();
            // A known spelling is mapped to the catalog's form, with case and plural ignored; a
            // word with no mapping comes back unchanged.
            Assert.Equal("o-ring", model.GetPossibleSearchSubstitution("ORings"));
            Assert.Equal("seal", model.GetPossibleSearchSubstitution("seal"));
            // Only listed words are exempt from stemming; an ordinary plural and the empty string
            // are not.
            Assert.True(model.IsSearchStemmerException("ris"));
            Assert.False(model.IsSearchStemmerException("pumps"));
            Assert.False(model.IsSearchStemmerException(""));
        }

        [Fact]
        public void DriverProvidedPartsNeedTheOverrideAndTheParentInHistory()
        {
            IPBModel model = MakeCatalog.Build("LC Pump", "A.1.6.1", "LC", null);
            IPBModelView front = model.Views[0], pump = model.Views[2];
            // The override ties the configuration's Column element, through parts of type column,
            // to the pump view's first region when the user came in through region 1 of the Front
            // view.
            IPBModelConfigPartsOverride link = new IPBModelConfigPartsOverride()
            {
                ConfigElementName = "Column", ConfigPartType = "column", ParentViewName = "Front", ParentRegionID = 1,
                OverrideViewAndRegions = new[] { new IPBModelViewRegionPair(pump, pump.Regions[0]) }
            };
            model.ConfigOverrides.PartsOverrides = new[] { link };
            model.ModelConfiguration = Configuration();

            // A history entry with the Front view but no region does not match the override's
            // parent region, so nothing is returned.
            Assert.Empty(model.GetDriverProvidedPartsForView(pump, new[] { new IPBModelViewRegionPair(front, null) }));
            // With the Front view's first region in the history, the one configured part comes
            // back with the number and description from Configuration() and region 1.
            IPBModelConfigPart part = Assert.Single(model.GetDriverProvidedPartsForView(pump, new[] { new IPBModelViewRegionPair(front, front.Regions[0]) }));
            Assert.Equal("SN1", part.PartNumber);
            Assert.Equal("C18 column", part.PartDescription);
            Assert.Equal(1, part.Region);
            // A null view returns null rather than an empty collection.
            Assert.Null(model.GetDriverProvidedPartsForView(null, null));
        }

        /// <summary>
        /// Builds one configuration whose component name and part type match the override above;
        /// ProgramTests also saves it as the command-line configuration file.
        /// </summary>
        internal static IPBModelConfiguration Configuration()
        {
            return new IPBModelConfiguration()
            {
                modelName = "LC Pump",
                ComponentConfigurations = new[] { new IPBModelConfigurationComponentConfiguration() {
                    name = "Column", Type = "C18",
                    Parts = new[] { new IPBModelConfigurationComponentConfigurationPart() { Number = "SN1", Description = "C18 column", type = "column" } } } }
            };
        }
    }

}
