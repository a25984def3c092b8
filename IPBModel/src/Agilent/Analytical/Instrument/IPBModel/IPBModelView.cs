using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Agilent.Analytical.Instrument.IPBModel
{
    /// <summary>
    /// A combination of a view and a region in it.
    /// </summary>
    public class IPBModelViewRegionPair
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public IPBModelViewRegionPair()
        {
        }

        /// <summary>
        /// Constructor with view and region.
        /// </summary>
        /// <param name="view">View containing region.</param>
        /// <param name="region">Region containing key part.</param>
        public IPBModelViewRegionPair(IPBModelView view, IPBModelViewRegion region)
        {
            View = view;
            Region = region;
        }

        /// <summary>
        /// The view containing the region.
        /// </summary>
        public IPBModelView View { 
            get; 
            set; 
        }

        /// <summary>
        /// The Region containing the key part.
        /// </summary>
        public IPBModelViewRegion Region
        { 
            get; 
            set; 
        }
    }

    /// <summary>
    /// A clickable region of a view.
    /// </summary>
    [Serializable]
    public class IPBModelViewRegion
    {
        /// <summary>
        /// Wrapper for a region in a view
        /// </summary>
        public IPBModelViewRegion() 
        {
        }

        /// <summary>
        /// The region ID.
        /// </summary>
        public int ID
        {
            get;
            set;
        }

        /// <summary>
        /// The region name
        /// </summary>
        public String RegionName
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as an empty dictionary, so RegionDisplayText is non-null unless null is assigned
        /// explicitly.
        /// </summary>
        private LocalizationDictionary m_localizations = new LocalizationDictionary();

        public LocalizationDictionary RegionDisplayText
        {
            get
            {
                return m_localizations;
            }
            set
            {
                m_localizations = value;
            }
        }

        /// <summary>
        /// The points that define the graphical region.
        /// </summary>
        public PointF[] PathPoints
        {
            // Reads from m_path, not from m_points. Until both the points and the types have been
            // set, this returns the points of the empty default path.
            get { return m_path.PathData.Points; }
            set
            {
                // XmlSerializer may set PathPoints and PathTypes in either order. Each setter
                // rebuilds the path only once the other array is present, so the path is built by
                // whichever one arrives second.
                m_points = value;

                if (m_types != null)
                {
                    // GraphicsPath requires the points and types arrays to have equal length. A
                    // mismatch throws ArgumentException here or in the PathTypes setter.
                    m_path = new GraphicsPath(m_points, m_types);
                }
            }
        }

        private PointF[] m_points;

        /// <summary>
        /// The path types
        /// </summary>
        public Byte[] PathTypes
        {
            get { return m_path.PathData.Types; }
            set
            {
                m_types = value;

                // Skips the rebuild when no points are held yet, including an empty points array.
                // In that case the previous path stays in place.
                if (m_points != null && m_points.Length > 0)
                {
                    m_path = new GraphicsPath(m_points, m_types);
                }
            }


        }

        /// <summary>
        /// The path types
        /// </summary>
        private Byte[] m_types;

        /// <summary>
        /// indicate the label path is existed.
        /// </summary>
        private Boolean m_hasPathLabel = false;
        public Boolean HasPathLabel
        {
            set
            {
                m_hasPathLabel = value;
            }
            get
            {
                return this.m_hasPathLabel;
            }

        }
        
        /// <summary>
        /// The rectangle that defines the label of the graphical region.
        /// </summary>
        private RectangleF m_labelPath;
        public RectangleF LabelPath
        {
            get
            {
                return m_labelPath;
            }
            set
            {
                m_labelPath = value;
            }
        }

        /// <summary>
        /// An empty path by default, so the PathPoints and PathTypes getters never hit null on a
        /// new region.
        /// </summary>
        private GraphicsPath m_path = new GraphicsPath();

        /// <summary>
        /// The <see cref="GraphicsPath"/> that defines the click box of this region..
        /// </summary>
        [XmlIgnore]
        public GraphicsPath Path
        {
            get 
            { 
                return m_path; 
            }
            set 
            { 
                m_path = value;
            }
        }

        /// <summary>
        /// A new region defaults to ShowParts with an empty ActionValue.
        /// </summary>
        private IPBModelViewRegionAction m_action = IPBModelViewRegionAction.ShowParts;

        /// <summary>
        /// Fill in the action to take when this region is clicked.
        /// </summary>
        public IPBModelViewRegionAction Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        private String m_actionValue = String.Empty;

        /// <summary>
        /// Fill in the data to take perfom when this region is clicked.
        /// </summary>
        public String ActionValue
        {
            get { return m_actionValue; }
            set { m_actionValue = value; }
        }

        /// <summary>
        /// string represension of this object
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            // Produces text such as "3: Pump" for ID 3 and name "Pump". A null name gives "3: ".
            return this.ID.ToString() + ": " + this.RegionName;
        }

    }
    
    /// <summary>
    /// UPDATE 1.0.2 for making IPBModelView for one view
    /// A combination of a view and the parts it exposes.
    /// </summary>
    [Serializable]
    public class IPBModelView
    {
        /// <summary>
        /// Default constructor; assigns a new ID.
        /// </summary>
        public IPBModelView()
        {
            // need set id if it is null
            if (string.IsNullOrEmpty(this.m_id))
            {
                // m_id is always null at this point, so every new instance gets a fresh GUID.
                // XmlSerializer calls this constructor first and then overwrites ID with the
                // stored value, so a loaded view keeps its saved ID.
                this.GenerateNewID();
            }
        }

        private String m_id; // UPDATE1.0.6 for making IPBModelView unique
        public String ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Assign a newly-frehsly generated GUID to the model view
        /// afther making a copy of an existing modelview
        /// In this way, the edited modelviews can be treated as new ones.
        /// </summary>
        public void GenerateNewID()
        {
            // Call this after copying a view, so that the copy and the source do not share an ID.
            // GetDriverProvidedParts matches views by this ID.
            this.m_id = System.Guid.NewGuid().ToString();
        }

        private String m_name;

        /// <summary>
        /// View name.
        /// </summary>
        public String Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        private LocalizationDictionary m_displayNames= new LocalizationDictionary();

        public LocalizationDictionary DisplayName
        {
            get
            {
                return m_displayNames;
            }
            set
            {
                m_displayNames = value;
            }
        }

        /// <summary>
        /// Bytes for image. Use Image to get/set as an Image object rather than byte array.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Image Image
        {
            // Decodes ImageData on every read, returning a new Image each time. It returns null
            // when there is no data or when the data cannot be decoded.
            get 
            {
                if (this.ImageData != null && this.ImageData.Length > 0)
                {
                    return ImageFromBytes(this.ImageData);
                }
                return null;
            }
            // Any failure in encoding, including assigning null, stores an empty array instead of
            // throwing. The getter then returns null.
            set { ImageData = BytesFromImage(value); }
        }
        
        private byte[] m_imgData;
        
        public byte[] ImageData
        {
            get { return m_imgData; }
            set { m_imgData = value;}

        }
        
        /// <summary>
        /// Starts empty, but the setter accepts null. GetRegionById allows for that case.
        /// </summary>
        private IPBModelViewRegion[] m_regions = new IPBModelViewRegion[0];

        /// <summary>
        /// The list of <see cref="IPBModelViewRegion"/>s.
        /// </summary>
        public IPBModelViewRegion[] Regions
        {
            get { return m_regions; }
            set { m_regions = value; }
        }

        /// <summary>
        /// Find a region in the view by id
        /// </summary>
        /// <param name="id">view ID</param>
        /// <returns>an instance of IPBModelViewRegion </returns>
        public IPBModelViewRegion GetRegionById(int id)
        {
            // UPDATE1.0.4 for the initialization
            if (this.m_regions != null)
            {
                foreach (IPBModelViewRegion iRegion in this.m_regions)
                {
                    // When several regions share an ID, the first one in array order is returned.
                    // The method returns null when no region matches.
                    if (iRegion.ID == id) return iRegion;
                }
            }
            return null;
        }

        /// <summary>
        /// Starts as an empty array. The setter stores the given array as is.
        /// </summary>
        private IPBModelViewRegionPart[] m_parts = new IPBModelViewRegionPart[0];

        /// <summary>
        /// The list of <see cref="IPBModelViewRegionPart"/>s.
        /// </summary>
        public IPBModelViewRegionPart[] Parts
        {
            get { return m_parts; }
            set { m_parts = value; }
        }

        /// <summary>
        /// Get a list of parts in this view that are linked to from other views by driver defined contexts.
        /// </summary>
        /// <param name="configOverrides">Driver defined replacements, like linking virtual to instantiated parts.</param>
        /// <param name="modelConfig">Model configuration active on the current instrument instance.</param>
        /// <returns>A nonnull array of IPBModelConfigParts - may be empty.</returns>
        public IPBModelConfigPart[] GetDriverProvidedParts(IPBModelConfigOverrides configOverrides, IPBModelConfiguration modelConfig, IPBModelViewRegionPair[] history)
        {
            // Collects at most one part for each configuration part. Null configurations, or
            // configurations with null parts, are skipped rather than treated as errors.
            List<IPBModelConfigPart> parts = new List<IPBModelConfigPart>();

            if (modelConfig != null && modelConfig.ComponentConfigurations != null)
            {
                foreach (IPBModelConfigurationComponentConfiguration config in modelConfig.ComponentConfigurations)
                {
                    if(config != null && config.Parts != null)
                    {
                        foreach(IPBModelConfigurationComponentConfigurationPart modelConfigPart in config.Parts)
                        {
                            IPBModelConfigPart part = GetDriverProvidedPart(configOverrides, config, modelConfigPart, history);
                            if (part != null)
                            {
                                parts.Add(part);
                            }
                        }
                    }
                }
            }

            return parts.ToArray();
        }

        /// <summary>
        /// Get a replaced part if it exists
        /// </summary>
        /// <param name="configOverrides"></param>
        /// <param name="component"></param>
        /// <param name="modelConfigPart"></param>
        /// <param name="history"></param>
        /// <returns></returns>
        private IPBModelConfigPart GetDriverProvidedPart(IPBModelConfigOverrides configOverrides, IPBModelConfigurationComponentConfiguration component, IPBModelConfigurationComponentConfigurationPart modelConfigPart, IPBModelViewRegionPair[] history)
        {
            // A null in any argument, including history, means no replacement. A null history
            // therefore yields no driver parts at all.
            if(configOverrides != null && component != null && modelConfigPart != null && history != null && configOverrides.PartsOverrides != null)
            {
                foreach(IPBModelConfigPartsOverride linkOverride in configOverrides.PartsOverrides)
                {
                    // String == compares ordinally and is case-sensitive. The override's element
                    // name and part type must match the configuration exactly.
                    if(linkOverride.ConfigElementName == component.name && linkOverride.ConfigPartType == modelConfigPart.type)
                    {
                        foreach( IPBModelViewRegionPair newViewAndRegion in linkOverride.OverrideViewAndRegions)
                        {
                            // The target view is matched by ID. The parent view in history is
                            // matched by Name. An override must therefore carry the current view's
                            // ID and the parent view's name.
                            if(newViewAndRegion.View.ID == this.ID)
                            {
                                foreach(IPBModelViewRegionPair visited in history)
                                {
                                    // The part is exposed only if the user arrived through the
                                    // named parent view and region somewhere in the navigation
                                    // history.
                                    if (visited.Region != null && visited.View != null && visited.View.Name == linkOverride.ParentViewName && visited.Region.ID == linkOverride.ParentRegionID)
                                    {
                                        // The first matching override and pair wins, and later
                                        // matches are ignored. The region comes from the override
                                        // pair. PartLocation and Callout are left null.
                                        return new IPBModelConfigPart(){PartType = modelConfigPart.type, PartNumber = modelConfigPart.Number, PartDescription = modelConfigPart.Description , Region = newViewAndRegion.Region.ID};
                                    }
                                }
                            }
                        }   
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Whether or not this view has an orientation specified.
        /// </summary>
        private Boolean m_hasOrientation;
        public Boolean HasOrientation
        {
            get 
            {
                return m_hasOrientation;
            }
            set
            {
                m_hasOrientation = value;
            }
        }
        /// <summary>
        /// The orientation of this view, containing the <see cref="IPBModelViewHorizontalOrientation"/> and a <see cref="IPBModelViewVerticalOrientation"/>.
        /// </summary>
        private IPBModelViewOrientation m_orientation;

        public IPBModelViewOrientation Orientation
        {
            get { return m_orientation; }
            set { m_orientation = value; }
        }

        private bool m_isServiceView;

        /// <summary>
        /// Whether or not this ipb module view describes service parts.
        /// </summary>
        public bool IsServiceView
        {
            get { return m_isServiceView; }
            set { m_isServiceView = value; }
        }

        /// <summary>
        /// Convert a byte array into an image;
        /// </summary>
        /// <param name="bytes">the bytes to convert.</param>
        /// <returns>An Image built from the bytes. Invalid byte arrays or byte arrays containing invalid images 
        /// result in null, save an exception.</returns>
        private System.Drawing.Image ImageFromBytes(byte[] bytes)
        {
            try
            {
                // GDI+ needs the source stream to stay open for the lifetime of an Image built
                // from it, so the stream is not disposed here.
                return Image.FromStream(new MemoryStream(bytes));
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Convert an an image to a byte array;
        /// </summary>
        /// <param name="img">the image to convert.</param>
        /// <returns>An byte array built from the image. Invalid byte arrays or byte arrays containing invalid images
        /// result in null, save for an exogenous exception.</returns>
        private byte[] BytesFromImage(Image img)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                // RawFormat saves the image in the format it was decoded from. A bitmap created in
                // memory has no encoder for its raw format, so it is saved as PNG.
                img.Save(ms, img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.MemoryBmp) ? System.Drawing.Imaging.ImageFormat.Png : img.RawFormat);
                return ms.ToArray();
            }
            catch
            {
                return new byte[0];
            }
        }

        /// <summary>
        /// Deserialize IPBModelView content from the disk
        /// </summary>
        /// <param name="modelViewFilePath">the file path from where to load the data</param>
        /// <returns>an instance of IPBModuleView</returns>
        public static IPBModelView DeserializeFromFile(String modelViewFilePath)
        {
            FileInfo modelViewFile = new FileInfo(modelViewFilePath);
            // create the read parser
            using FileStream fs = modelViewFile.OpenRead();
            // Reading goes through the default constructor, so a file without an ID element still
            // gets a fresh GUID.
            XmlSerializer ipbmvModuleSeri = new XmlSerializer(typeof(IPBModelView));
            IPBModelView retObj = (IPBModelView)ipbmvModuleSeri.Deserialize(fs);
            fs.Flush();
            fs.Close();
            return retObj;
        }

        /// <summary>
        /// Serialize the current IPBModelView object to a file on the disk
        /// </summary>
        /// <param name="ipbvModulePath">the path where to save the current object</param>
        public void SerializeToFile(String ipbvModulePath)
        {
            // create serializer
            XmlSerializer ipbvModuleSerial = new XmlSerializer(typeof(IPBModelView));

            // create buffer memory steam
            MemoryStream memStream = new MemoryStream();
            // The object is serialized to memory first, so a serialization exception is thrown
            // before File.Create truncates the existing file.
            ipbvModuleSerial.Serialize(memStream, this);
            memStream.Position = 0;
            using FileStream fs = File.Create(ipbvModulePath);
            // GetBuffer returns the whole internal buffer, which can be longer than the data. The
            // write is limited to Length so that no trailing zero bytes reach the file.
            byte[] bufferNeed = memStream.GetBuffer();
            fs.Write(bufferNeed, 0, (int)memStream.Length);
            fs.Flush();
            fs.Dispose();
        }

        public override string ToString()
        {
            // Falls back from Name to ID and then to an empty string, so the result is never null.
            if (!String.IsNullOrEmpty(this.Name))
            {
                return this.Name;
            }
            else if (!String.IsNullOrEmpty(this.ID))
            {
                return this.ID;
            }
            else
            {
                return "";
            }
        }

    }

    /// <summary>
    /// An orientation of a view - contains a <see cref="IPBModelViewHorizontalOrientation"/> and a <see cref="IPBModelViewVerticalOrientation"/>
    /// , which describe how the front of the instrument is oriented.
    /// </summary>
    [Serializable]
    public struct IPBModelViewOrientation
    {

        /// <summary>
        /// Public fields so that XmlSerializer writes and reads both values directly.
        /// </summary>
        public IPBModelViewVerticalOrientation Vertical;
        public IPBModelViewHorizontalOrientation Horizontal;

        /// <summary>
        /// Wrapper for a view orientation.
        /// </summary>
        /// <param name="v">IPBModelViewVerticalOrientation</param>
        /// <param name="h">IPBModelViewHorizontalOrientation</param>
        public IPBModelViewOrientation(IPBModelViewVerticalOrientation v, IPBModelViewHorizontalOrientation h)
        {
            Vertical = v;
            Horizontal = h;
        }

        /// <summary>
        /// Override for presentation formatting.
        /// </summary>
        /// <returns>Combination of vertical and horizontal string versions, vertically oriented first.</returns>
        public override string ToString()
        {
            // Joins the two enum names with no separator, vertical first.
            return Vertical.ToString() + Horizontal.ToString();
        }

        /// <summary>
        /// Hash code of the underlying value type.
        /// </summary>
        /// <returns>The base hash code.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Standard equality overriding based on contents.
        /// </summary>
        /// <param name="obj">Another orientation.</param>
        /// <returns>Whether or not they're similar.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is IPBModelViewOrientation))
            {
                return false;
            }
            IPBModelViewOrientation o2 = (IPBModelViewOrientation)obj;
            // Two orientations are equal only when both the vertical and the horizontal values
            // match. Objects of any other type are never equal.
            return (o2.Vertical == this.Vertical && o2.Horizontal == this.Horizontal);
        }
    }
}
