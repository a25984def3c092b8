using System;
using System.Collections.Generic;

namespace Agilent.Analytical.Instrument.IPBModel
{
    /// <summary>
    /// A plain key/value pair of strings. A default instance has both Key and Value null, because
    /// the struct's fields are never given a starting value.
    /// </summary>
    [Serializable]
    public struct SearchReplacement
    {
        private string k, v;

        public SearchReplacement(string key, string val) { k = key; v = val; }
        public string Key { get { return k; } set { k = value; } }
        public string Value { get { return v; } set { v = value; } }
    }

    /// <summary>
    /// Wrapper for a list of set-and-replace overrides.
    /// </summary>
    public class IPBModelConfigOverrides
    {
        private List<IPBModelConfigPartsOverride> m_parts = new List<IPBModelConfigPartsOverride>();
        private List<IPBModelConfigRegionOverride> m_regions = new List<IPBModelConfigRegionOverride>();

        public IPBModelConfigOverrides()
        {
        }

        /// <summary>
        /// An array of overrides that explain how to replace stuff in parts.
        /// </summary>
        public IPBModelConfigPartsOverride[] PartsOverrides
        {
            // Returns a fresh copy of the stored list, so editing the returned array does not
            // change this object. To change the overrides, assign a whole new array.
            get { return m_parts.ToArray(); }
            set
            {
                // The given array is copied into a new list, so later edits to the caller's array
                // are not seen here. Assigning null throws from the List constructor instead of
                // clearing the overrides.
                m_parts = new List<IPBModelConfigPartsOverride>(value);
            }
        }
        public IPBModelConfigRegionOverride[] RegionOverrides
        {
            get { return m_regions.ToArray(); }
            // Same copy-in and copy-out rules as PartsOverrides. A null assignment throws here as
            // well.
            set { m_regions = new List<IPBModelConfigRegionOverride>(value); }
        }
    }

    /// <summary>
    /// A combination of a config element and the parts it exposes.
    /// </summary>
    [Serializable]
   public class IPBModelConfigPart
    {
       /// <summary>
       /// Region defaults to 0 until it is set. PartLocation, Callout and PartType stay null unless
       /// a caller fills them in.
       /// </summary>
       private int m_regionId;
       private string m_partNumber;
       private string m_partDescription;
       private string m_callOut;
       private string m_location;
       private string m_type;

       public IPBModelConfigPart()
       {
       }

        /// <summary>
        /// Exposed type of the part. Usually matches the config element's PartType
        /// </summary>
        public String PartType
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Part location, if listed :/
        /// </summary>
        public String PartLocation
        {
            get { return m_location; }
            set { m_location = value; }
        }

        /// <summary>
        /// Region ID of ... the region.
        /// </summary>
        public int Region
        {
            get { return m_regionId; }
            set { m_regionId = value; }
        }

        /// <summary>
        /// Callout umber.
        /// </summary>
        public string Callout
        {
            get { return m_callOut; }
            set { m_callOut = value; }
        }

        /// <summary>
        /// Part number for exposed specific part.
        /// </summary>
        public string PartNumber
        {
            get { return m_partNumber; }
            set { m_partNumber = value; }
        }

        /// <summary>
        /// Part description for exposed specific part.
        /// </summary>
        public string PartDescription
        {
            get { return m_partDescription; }
            set { m_partDescription = value; }
        }

    }

    /// <summary>
    /// A set of replacements for matched parts. If a Part's config element & part type
    /// match this override's config element & part type, the partnumber is replaced with
    /// the override's partnumber, and the settings are replaced with those in this object's
    /// settings array.
    /// </summary>
    public class IPBModelConfigPartsOverride
    {
        /// <summary>
        /// Wrapper to replace part details.
        /// </summary>
        public IPBModelConfigPartsOverride()
        {
        }

        /// <summary>
        /// Name of config element in question.
        /// </summary>
        public String ConfigElementName
        {
            get;
            set;
        }

        /// <summary>
        /// Config element part type.
        /// </summary>
        public String ConfigPartType
        {
            get;
            set;
        }

        /// <summary>
        /// View containing the linking pair.
        /// </summary>
        public String ParentViewName
        {
            get;
            set;
        }

        /// <summary>
        /// ID of the target's parent (the source of the HTTP link)
        /// </summary>
        public int ParentRegionID
        {
            get;
            set;
        }

        /// <summary>
        /// ViewRegion pairs for how to rewire the view.
        /// I.e. to exppose a part of the ExampleModule part keyed as targetPartNumberReplacement
        /// by settings this region's caption to "This: " + targetPartDescriptionReplacement, 
        /// you would set a ViewRegionPair containing the Region used to get to targetPartNumberReplacement
        /// with a caption replacement value of "This: " + targetPartDescriptionReplacement.
        /// </summary>
        public IPBModelViewRegionPair[] OverrideViewAndRegions
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A replacement of a region's caption text, matched by config element name and value.
    /// </summary>
    public class IPBModelConfigRegionOverride
    {
        /// <summary>
        /// Wrapper to replace caption text of region from a "tie" region in a different view.
        /// </summary>
        public IPBModelConfigRegionOverride()
        {
        }

        /// <summary>
        /// Name of config element in question.
        /// </summary>
        public String ConfigElementName
        {
            get;
            set;
        }

        /// <summary>
        /// Config element value.
        /// </summary>
        public String ConfigElementValue
        {
            get;
            set;
        }

        /// <summary>
        /// View containing the linking pair.
        /// </summary>
        public String ParentViewName
        {
            get;
            set;
        }

        /// <summary>
        /// ID of the target's parent (the source of the HTTP link)
        /// </summary>
        public int ParentRegionID
        {
            get;
            set;
        }

        /// <summary>
        /// View that holds the target region
        /// </summary>
        public String OverrideViewName
        { 
            get; 
            set; 
        }
    }
}
