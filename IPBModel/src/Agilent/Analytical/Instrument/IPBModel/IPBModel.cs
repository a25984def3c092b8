using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace Agilent.Analytical.Instrument.IPBModel
{
    using System.Security.Cryptography;
    using System.Xml.Serialization;

    /// <summary>
    /// This class is the main node of the instrument parts browser (IPB
    /// console) model.  It contains the highest level information about
    /// the model, including the major layout views.
    /// </summary>
    [Serializable()]
    public class IPBModel
    {
        private static readonly byte[] CryptoKey = System.Text.Encoding.UTF8.GetBytes("KEY_HERE");
        private static readonly byte[] CryptoIV = System.Text.Encoding.UTF8.GetBytes("IV__HERE");

        #region private local variables
        private bool m_serviceMode = false;
        private const char PF_SERIES = 'A';
        private const int PF_MAJOR = 1;
        private const int PF_MINOR = 6;
        private SearchReplacement[] m_searchSubstitutions = new SearchReplacement[] { new SearchReplacement("oring", "o-ring"), new SearchReplacement("orings", "o-ring") };
        private string[] m_stemmerSearchExceptions = new String[] { "oring", "RIS", "EI", "CI", "ALS" };
        private IPBModelView[] m_views = new IPBModelView[0];
        private string m_primaryViewID = string.Empty;
        private string m_thumbnailViewID = string.Empty;
        private LocalizationDictionary m_modelName = new LocalizationDictionary();
        private LocalizationDictionary m_modelDescription = new LocalizationDictionary();
        private LocalizationDictionary m_modelCategory = new LocalizationDictionary();
        private string m_productNumber = string.Empty;
        private string m_modelVersion = string.Empty;
        private string m_minProdVersion = string.Empty;
        private DateTime m_creationDate = DateTime.UtcNow;
        private string m_configMatchName = string.Empty;
        private IPBModelConfigOverrides m_configOverrides = new IPBModelConfigOverrides();
        #endregion
        
        #region Getters / Setters  
        /// <summary>
        /// Version of the Instruments Product Framework on which the model
        /// is based and with which it can be used.  For instance, it may
        /// loaded onto an instrument that has a product framework version
        /// that is identical or newer.
        /// </summary>
        public string MinimumApplicationVersion {
            get { return m_minProdVersion; }
            set { m_minProdVersion = value; }
        }

        /// <summary>
        /// This property provides the creation date of 
        /// the IPB model.
        /// </summary>
        public System.DateTime CreationDate {
            get { return m_creationDate; }
            set { m_creationDate = value; }
        }

        /// <summary>
        /// Model name in dictionary with keys for available locales
        /// </summary>
        public LocalizationDictionary ModelName {
            get { return m_modelName; }
            set { m_modelName = value; }
        }

        /// <summary>
        /// Model description in dictionary with keys for available locales
        /// </summary>
        public LocalizationDictionary ModelDescription {
            get { return m_modelDescription; }
            set { m_modelDescription = value; }
        }

        /// <summary>
        /// Informational model version.  This is not used by the IPB runtime.
        /// </summary>
        public string ModelVersion {
            get { return m_modelVersion; }
            set { m_modelVersion = value; }
        }

        /// <summary>
        /// Refers to the Agilent parts catalog product number for the instrument
        /// type.  For instance, UV/Vis spectrophotometers are all 081HZ01
        /// </summary>
        public string ProductNumber {
            get { return m_productNumber; }
            set {m_productNumber = value; }
        }

        /// <summary>
        /// Manager product type string. This is default to english, but may want to get some how from list if other languages.
        /// </summary>
        public string ProductType {
            get { return m_modelCategory.GetLocaleFromDictionary( "en" ); }
            set { m_modelCategory.SetLocaleInDictionary( "en", value ); }
        }

        /// <summary>
        /// Manager product type string in dictionary with locale as key
        /// </summary>
        public LocalizationDictionary ModelCategory {
            get { return m_modelCategory; }
            set { m_modelCategory = value; }
        }

        /// <summary>
        /// Indicator that the model data contain parts that are meant to be
        /// used only by authorized service personnel
        /// </summary>
        public bool ServiceLevelModel
        {
            get { return m_serviceMode; }
            set { m_serviceMode = value; }
        }

        /// <summary>
        /// The first view in the model that is loaded and remains loaded
        /// unless other views are used in association with views that have
        /// the Load action attribute.  All IPB models have a primary view,
        /// and it is usually the main view the user interacts with.
        /// </summary>
        public string PrimaryViewID {
            get { return m_primaryViewID; }
            set { m_primaryViewID = value; }
        }

        /// <summary>
        /// Thumbnail view is the view that is shown in image selector tools before the 
        /// user selects a model.
        /// </summary>
        public string ThumbnailViewID {
            get { return m_thumbnailViewID; }
            set { m_thumbnailViewID = value; }
        }

        /// <summary>
        /// This property holds the IPB model configuration name that will
        /// be used to determine if the instrument's configuration matches
        /// the code IPB model. The code IPB model is one that is built into
        /// instruments at compile time.
        /// </summary>
        public string ConfigurationMatchName {
            get {
                // if no match name exists, use model name
                if (String.IsNullOrEmpty(m_configMatchName))
                    return ModelName.GetLocaleFromDictionary("en");

                // otherwise, return the configuration name.
                return m_configMatchName; }
            set { m_configMatchName = value; }
        }

        /// <summary>
        /// Override configurations (rules) that may be checked
        /// during IPB model selection (in the selector tool)
        /// </summary>
        public IPBModelConfigOverrides ConfigOverrides {
            get { return m_configOverrides; }
            set { m_configOverrides = value; }
        }

        /// <summary>
        /// Simple convenience function that returns an IPBModelView
        /// object based on the id passed in.
        /// </summary>
        /// <param name="id">id of the view you seek</param>
        /// <returns>IPBModelView object, or null</returns>
        public IPBModelView GetViewByID(string id) {
            if (this.m_views != null) {
                foreach (IPBModelView view in this.m_views) {
                    if (view.ID == id)
                        return view;
                }
            }
            return null;
        }

        /// <summary>
        /// Requests the driver provided parts for this view.  Essentially
        /// this is a way to get the driver provided parts in a specific view
        /// even though the async callback may not be able to be organized yet.
        /// 
        /// Instrument Dialog Framework classes (PF) register themselves to retrieve async responses 
        /// from the IPB views identified to be driver provided view parts so that they 
        /// can actively query the instrument in the driver to retrieve the current
        /// instrument state.
        /// </summary>
        /// <param name="view">View for which you want driver provided async parts</param>
        public IPBModelConfigPart[] GetDriverProvidedPartsForView(IPBModelView view, IPBModelViewRegionPair[] viewHistory) {
            if (view != null) {
                return view.GetDriverProvidedParts(this.ConfigOverrides, ModelConfiguration, viewHistory);
            }
            return null;
        }
        #endregion

        #region Not Serialized


        [XmlIgnore]
        public IPBModelConfiguration ModelConfiguration { get; set; }
            


        /// <summary>
        /// This property corresponds to the primary view ID.  It essentially 
        /// converts the primary view id property to an object and returns it.
        /// To set this value, the PrimaryViewID property needs to be set to the
        /// view to be set as the primary view.  This property can also be null.
        /// </summary>
        [XmlIgnore]
        public IPBModelView PrimaryView
        {
            get
            {
                if (this.m_views != null && this.m_views.Length > 0)
                {
                    foreach (IPBModelView view in this.m_views)
                    {
                        if (String.Equals(view.ID, this.PrimaryViewID))
                            return view;
                    }
                }
                return null;
            }
            set { if ( value != null && m_views.Contains( value ) )
                        this.PrimaryViewID = value.ID;
            }
        }

        /// <summary>
        /// This property describes the IPB view that is rendered in the thumbnail
        /// tool for selecting configurations.
        /// </summary>
        [XmlIgnore]
        public IPBModelView ThumbnailView
        {
            get
            {
                if (this.m_views != null && this.m_views.Length > 0)
                {
                    foreach (IPBModelView view in this.m_views)
                    {
                        if (string.Equals(view.ID, this.ThumbnailViewID))
                            return view;
                    }
                }
                return null;
            }
            set { if ( value != null && m_views.Contains( value ) )
                        this.ThumbnailViewID = value.ID;
            }
        }

        /// <summary>
        /// Retrieves the UI layouts defined in the IPB model
        /// </summary>
        public IPBModelView [] Views
        {
            get { return this.m_views; }
            set { this.m_views = value; }
        }

        /// <summary>
        /// Words in this property will be ignored for stemmer searching.
        /// </summary>
        public String[] SearchStemmerExceptions
        {
            get { return m_stemmerSearchExceptions; }
            set { m_stemmerSearchExceptions = value; }
        }

        /// <summary>
        /// Is it in the stemmerExceptions?
        /// </summary>
        /// <param name="candidate">Query term not fully verified to be a valid word.</param>
        public bool IsSearchStemmerException(String candidate)
        {
            if (null != m_stemmerSearchExceptions && !string.IsNullOrEmpty(candidate))
            {
                foreach (String exception in m_stemmerSearchExceptions)
                {
                    if (!String.IsNullOrEmpty(exception) && exception.ToLower() == candidate.ToLower())
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Get/Set an array of string pairs that represent regex values to be replaced 
        /// in the search term. This has to do the UI terms that are used for search 
        /// which favor one spelling (o-ring) over the part number reference (Oring). 
        /// Could also help if a term has regex compound parts that must be searched
        /// independently. This value can be empty.
        /// </summary>
        public SearchReplacement [] SearchSubstitutions
        {
            get { return this.m_searchSubstitutions; }
            set { this.m_searchSubstitutions = value; }
        }

        /// <summary>
        /// returns a possible search term replacement (like using RIS as ROOM INTELLENGENT SENSOR)
        /// Just because the search term is found for replacement doesn't mean that the replacement 
        /// will happen. The replacement can't be outside of the boundaries of the terms, should 
        /// be regex for boundary to avoid words that contain the term that happens to be replaced.
        /// </summary>
        /// <param name="value">search term that is the input that should be replaced</param>
        public String GetPossibleSearchSubstitution(String value)
        {
            foreach (SearchReplacement search in this.SearchSubstitutions) {
                if (search.Key.ToLower() == value.ToLower())
                    return search.Value;
            }
            return value;
        }
        #endregion

        #region static utilities
        /// <summary>
        /// This is an intermittent function that it is to be used once, and then eventually be removed once there
        /// are no more IPB Models being developed for the older version.  It checks the min Production Version of a specified
        /// Model to see if it is a version that is less than what version Agilent Managers can currently use.
        /// If it is found to be a version that is less than what Agilent Managers can use, it returns true to
        /// retain the PF1680 Framework.
        /// </summary>
        /// <param name="model">model to check</param>
        public static bool CheckMinVersionNeeded(IPBModel model) {
            Boolean retainPF1680 = true;
            String[] version = model.m_minProdVersion.Split('.');
            if (version[0].Length != 1) {
                retainPF1680 = false;
            }
            else if (version[0].ToUpper()[0] > PF_SERIES) {
                retainPF1680 = false;
            }

            if (version.Length > 1 && version[1].Length > 0) {
                if (Convert.ToInt32(version[1]) > PF_MAJOR) {
                    retainPF1680 = false;
                }
                // A lower major part is older whatever the minor part says.
                else if (Convert.ToInt32(version[1]) < PF_MAJOR) {
                    return retainPF1680;
                }
            }
            else {
                retainPF1680 = false;
            }

            if (version.Length > 2 && version[2].Length > 0) {
                if (Convert.ToInt32(version[2]) > PF_MINOR) {
                    retainPF1680 = false;
                }
            }
            else {
                retainPF1680 = false;
            }

            return retainPF1680;
        }


        /// <summary>
        /// Loads an IPB Model from an ipb file
        /// </summary>
        public static IPBModel DeserializeFromFile(String modelFilePath) {
            try {
                return DeserializeFromEncryptedFile(modelFilePath);
            }
            catch {
                return DeserializeFromUnencryptedFile(modelFilePath);
            }
        }

        private static IPBModel DeserializeFromUnencryptedFile(String modelFilePath) {
            using (var fileStream = File.OpenRead(modelFilePath))
            using (var compressionStream = new System.IO.Compression.GZipStream(fileStream, System.IO.Compression.CompressionMode.Decompress))
            using (var zipStreamReader = new StreamReader(compressionStream)) {
                String modelXML = zipStreamReader.ReadToEnd();
                MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(modelXML));

                XmlSerializer s = new XmlSerializer(typeof(IPBModel));
                IPBModel model = (IPBModel)s.Deserialize(ms);

                ms.Close();

                zipStreamReader.Close();
                compressionStream.Close();
                fileStream.Close();

                return model;
            }
        }

        private static IPBModel DeserializeFromEncryptedFile(String modelFilePath) {
            using (var fileStream = File.OpenRead(modelFilePath)) {
                DESCryptoServiceProvider decryptor = new DESCryptoServiceProvider();
                decryptor.Key = CryptoKey;
                decryptor.IV = CryptoIV;
                using (var decryptStream = new CryptoStream(fileStream, decryptor.CreateDecryptor(), CryptoStreamMode.Read))
                using (var compressionStream = new System.IO.Compression.GZipStream(decryptStream, System.IO.Compression.CompressionMode.Decompress))
                using (var zipStreamReader = new StreamReader(compressionStream)) {
                    String modelXML = zipStreamReader.ReadToEnd();
                    MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(modelXML));

                    XmlSerializer s = new XmlSerializer(typeof(IPBModel));
                    IPBModel model = (IPBModel)s.Deserialize(ms);

                    ms.Close();

                    zipStreamReader.Close();
                    compressionStream.Close();
                    decryptStream.Close();
                    fileStream.Close();

                    return model;
                }
            }
        }

        /// <summary>
        /// Takes in a string with the format of A.1.6.1 respectively for Building Series, PIA, Production Framework, Dash number. Also takes in a string
        /// for which one exists and one being tested to see if that one is newer. Returns true if new version is avaiable.
        /// </summary>
        /// <param name="installed">String with values for the Building Series, PIA, Production Framework, Dash number of the format A.1.6.1 of one model to check if the New model is newer.</param>
        public bool CheckIfNewerAvailable(String installed, String available)
        {
            string[] installedArrayOfVersions = installed.Split('.');
            string[] availableArrayOfVersions = available.Split('.');

            if (availableArrayOfVersions[0].ToCharArray()[0] > installedArrayOfVersions[0].ToCharArray()[0])
                return true;
            if (availableArrayOfVersions[0].ToCharArray()[0] < installedArrayOfVersions[0].ToCharArray()[0])
                return false;
            if (int.Parse(availableArrayOfVersions[1]) > int.Parse(installedArrayOfVersions[1]))
                return true;
            if (int.Parse(availableArrayOfVersions[1]) < int.Parse(installedArrayOfVersions[1]))
                return false;
            if (int.Parse(availableArrayOfVersions[2]) > int.Parse(installedArrayOfVersions[2]))
                return true;
            if (int.Parse(availableArrayOfVersions[2]) < int.Parse(installedArrayOfVersions[2]))
                return false;
            if (int.Parse(availableArrayOfVersions[3]) > int.Parse(installedArrayOfVersions[3]))
                return true;

            return false;
        }

        /// <summary>
        /// This is intended to be used by the online version of the IPB Model only.  It strips
        /// any view that is a service only view - Strips to the PF Model.
        /// </summary>
        /// <param name="model">IPB Model to convert to PF Model</param>
        /// <returns>IPB Model of the service IPB Model not a view or part.</returns>
        public static IPBModel StripServicePartsFromModel(IPBModel model)
        {
            if (!model.ServiceLevelModel) return model;

            // Remove service views from views.
            List<IPBModelView> viewsToWrite = model.Views.ToList();

            // There is a reverse iteration through the list that is safest when removing items
            // from a IList or ICollection (like the out-of-box List)
            for (int i = viewsToWrite.Count - 1; i >= 0; i--)
            {
                if (viewsToWrite[i].IsServiceView)
                {
                    viewsToWrite.Remove(viewsToWrite[i]);
                }
            }

            model.Views = viewsToWrite.ToArray();

            // Remove service parts from views
            Int32 viewsCount = model.Views.Length;
            for (int viewCount = 0; viewCount < viewsCount; viewCount++)
            {
                // Remove service parts from the view part list
                List<IPBModelViewRegionPart> partsToWrite = model.Views[viewCount].Parts.ToList();

                // There is a reverse iteration through the list that is safest when removing items
                // from a IList or ICollection (like the out-of-box List)
                for (int i = partsToWrite.Count - 1; i >= 0; i--)
                {
                    // Remove every part that is not a Standard part (IPBModelPartType Service or
                    // NotForTrade) from the list.
                    if (partsToWrite[i].PartType != IPBModelPartType.Standard)
                    {
                        partsToWrite.Remove(partsToWrite[i]);
                    }
                }

                model.Views[viewCount].Parts = partsToWrite.ToArray();

                // Remove service Regions from the views regions.
                List<IPBModelViewRegion> regionsToWrite = model.Views[viewCount].Regions.ToList();

                // Remove service related items from the regions list
                for (int j = regionsToWrite.Count - 1; j >= 0; j--)
                {
                    if (regionsToWrite[j].Action == IPBModelViewRegionAction.ShowServiceModelView ||
                        regionsToWrite[j].Action == IPBModelViewRegionAction.ShowServiceParts)
                    {
                        regionsToWrite.Remove(regionsToWrite[j]);
                    }
                }

                model.Views[viewCount].Regions = regionsToWrite.ToArray();

            }
             
            return model;
        }

        /// <summary>
        /// saves to file.
        /// </summary>
        /// <param name="ipbModulePath">Path to write IPBModel.</param>
        public void SerializeToFile(String ipbModulePath) { 
            XmlSerializer s = new XmlSerializer(typeof(IPBModel));
            MemoryStream ms = new MemoryStream();
            s.Serialize(ms, this);
            ms.Position = 0;

            using (var fileOutputStream = File.Create(ipbModulePath))
            {
                DESCryptoServiceProvider encryptor = new DESCryptoServiceProvider();
                encryptor.Key = CryptoKey;
                encryptor.IV = CryptoIV;
                using (var encryptStream = new CryptoStream(fileOutputStream, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                using (var compressionStream = new System.IO.Compression.GZipStream(encryptStream, System.IO.Compression.CompressionMode.Compress))
                using (var zipStreamWriter = new BinaryWriter(compressionStream)) {
                    zipStreamWriter.Write(ms.GetBuffer(), 0, (int)ms.Length);
                    zipStreamWriter.Close();
                    compressionStream.Close();
                    encryptStream.Close();
                    fileOutputStream.Close();
                }
            }
        }
        #endregion

        #region Localization

        /// <summary>
        /// Removes the locale from the model, view and region display texts.
        /// </summary>
        public void RemoveLocalizedModelInfo(string localeID) {
            this.ModelName.RemoveLocaleFromDictionary( localeID );
            this.ModelDescription.RemoveLocaleFromDictionary( localeID );
            this.ModelCategory.RemoveLocaleFromDictionary( localeID );

            foreach ( IPBModelView view in this.Views ) {
                view.DisplayName.RemoveLocaleFromDictionary( localeID );
                foreach ( IPBModelViewRegion region in view.Regions ) {
                    region.RegionDisplayText.RemoveLocaleFromDictionary( localeID );
                }
            }
        }

        /// <summary>
        /// Removes the locale from the region display texts and the part descriptions.
        /// </summary>
        public void RemoveLocalizedParts( string localeID ) {
            foreach ( IPBModelView view in this.Views ) {
                foreach ( IPBModelViewRegion region in view.Regions ) {
                    region.RegionDisplayText.RemoveLocaleFromDictionary( localeID );
                }
                foreach ( IPBModelViewRegionPart part in view.Parts ) {
                    part.Descriptions.RemoveLocaleFromDictionary( localeID );
                }
            }
        }

        /// <summary>
        /// removes locale.
        /// </summary>
        public void RemoveLocale( String localeID ) {
            RemoveLocalizedParts( localeID );
            RemoveLocalizedModelInfo( localeID );
        }

        /// <summary>
        /// Adds empty entries for the locale to the model, view and part texts.
        /// </summary>
        public void AddLocale( string localeID ) {
           ModelName.SetLocaleInDictionary( localeID, "" );
           ModelDescription.SetLocaleInDictionary( localeID, "" );
            foreach ( IPBModelView view in this.Views ) {
                view.DisplayName.SetLocaleInDictionary( localeID, "" );
                foreach ( IPBModelViewRegionPart part in view.Parts ) {
                    part.Descriptions.SetLocaleInDictionary( localeID, "" );
                }
            }
        }
        #endregion

        #region Validate


        /// <summary>
        /// Checks consistency of model and returns a list of issues if there are any.
        /// </summary>
        public List<Issue> Validate() {
            List<Issue> issues = new List<Issue>();
            foreach ( IPBModelView view in this.Views ) {
                if ( String.IsNullOrEmpty( view.Name ) ) {
                    issues.Add( new IssueViewMissingName( view.ID ) );
                }
                else if ( !view.HasOrientation && String.IsNullOrEmpty( view.DisplayName.GetLocaleFromDictionary( "en" ) ) ) {
                    issues.Add( new IssueViewMissingDisplayName( view.Name ) );
                }
                else {
                    foreach ( IPBModelViewRegionPart part in view.Parts ) {
                        if ( String.IsNullOrEmpty( part.PartNumber ) ) {
                            issues.Add( new IssueViewMissingPartNumber( view.Name ) );
                        }
                        else if ( String.IsNullOrEmpty( part.Descriptions.GetLocaleFromDictionary( "en" ) ) ) {
                            issues.Add( new IssuePartNumberMissingDescription( view.Name, part.PartNumber ) );
                        }
                    }

                    // part drawing region
                    foreach ( IPBModelViewRegion region in view.Regions ) {
                        switch ( region.Action ) {
                            case IPBModelViewRegionAction.ShowParts:

                                // check that there are parts in the ID named in the region
                                bool foundPartMember = false;
                                foreach ( IPBModelViewRegionPart part in view.Parts ) {
                                    if ( part.Region == region.ID ) {
                                        foundPartMember = true;
                                        break;
                                    }
                                }

                                if ( !foundPartMember ) {
                                    if ( String.IsNullOrEmpty( region.RegionName ) ) {
                                        issues.Add( new IssueRegionMissingName( view.Name, region.ID.ToString() ) );
                                        issues.Add( new IssueRegionIDContainsNoParts( view.Name, region.ID.ToString() ) );
                                    }
                                    else {
                                        issues.Add( new IssueRegionNameContainsNoParts( view.Name, region.RegionName ) );
                                    }
                                }
                                break;

                            case IPBModelViewRegionAction.ShowServiceParts:

                                // check that there are parts in the ID named in the region
                                bool foundServicePartMember = false;
                                foreach ( IPBModelViewRegionPart part in view.Parts ) {
                                    if ( part.Region == region.ID ) {
                                        foundServicePartMember = true;
                                        break;
                                    }
                                }

                                if ( !foundServicePartMember ) {
                                    if ( String.IsNullOrEmpty( region.RegionName ) ) {
                                        issues.Add( new IssueRegionMissingName( view.Name, region.ID.ToString() ) );
                                        issues.Add( new IssueRegionIDContainsNoServiceParts( view.Name, region.ID.ToString() ) );
                                    }
                                    else {
                                        issues.Add( new IssueRegionNameContainsNoServiceParts( view.Name, region.RegionName ) );
                                    }
                                }
                                break;

                            case IPBModelViewRegionAction.ShowModelView:
                            case IPBModelViewRegionAction.ShowServiceModelView:

                                // check region admin
                                if ( String.IsNullOrEmpty( region.RegionName ) ) {
                                    issues.Add( new IssueRegionMissingName( view.Name, region.ID.ToString() ) );
                                }
                                else if ( String.IsNullOrEmpty( region.ActionValue ) ) {
                                    issues.Add( new IssueRegionMissingActionValue( view.Name, region.RegionName ) );
                                }
                                else {
                                    // search for the view that the region action links to.
                                    bool viewExists = false;
                                    foreach ( IPBModelView v in this.Views ) {
                                        if ( v.Name == region.ActionValue ) {
                                            viewExists = true;
                                            break;
                                        }
                                    }
                                    if ( !viewExists ) {
                                        issues.Add( new IssueRegionCannotLocateLinkedRegion( view.Name, region.RegionName, region.ActionValue ) );
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            return issues;
        }
        #endregion
    }
}
