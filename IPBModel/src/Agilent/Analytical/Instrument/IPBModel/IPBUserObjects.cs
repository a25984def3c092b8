/*
 * Holds one part placed in a region of a model view, plus enums for part types, region actions and
 * view orientations. The constructors chain so that each one sets one more field on top of the
 * last, and unset fields keep their defaults: no callout, a quantity of 1 and the Standard type.
 * Display text comes first from the part's own Descriptions for the current UI culture. If that is
 * null or empty, it falls back to the owning view's region, looked up by the Region id.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;

namespace Agilent.Analytical.Instrument.IPBModel
{
    [Serializable]
    public class IPBModelViewRegionPart
    {
        #region members

        private int m_regionId;
        private string m_partNumber;
        private string m_callOut = null;
        private IPBModelPartType m_partType = IPBModelPartType.Standard;
        private int m_qty = 1;
        /// <summary>
        /// Starts as an empty dictionary, so GetDisplayString can read Descriptions without a null
        /// check unless the setter is given null.
        /// </summary>
        private LocalizationDictionary m_localizations = new LocalizationDictionary();

        #endregion members

        #region constructors

        /// <summary>
        /// A parameterless constructor lets XmlSerializer create the object before it assigns each
        /// property.
        /// </summary>
        public IPBModelViewRegionPart()
        {
        }

        public IPBModelViewRegionPart(int regionId, string partNumber)
        {
            m_regionId = regionId;
            m_partNumber = partNumber;
        }

        public IPBModelViewRegionPart(int regionId, string partNumber, string callOut)
            : this(regionId, partNumber)
        {
            m_callOut = callOut;
        }

        /// <summary>
        /// Builds through the chain, so new(5, "X", "A", 2) gives Region 5, Callout "A", Qty 2 and
        /// PartType Standard.
        /// </summary>
        public IPBModelViewRegionPart(int regionId, string partNumber, string callOut, int quantity)
            : this(regionId, partNumber, callOut)
        {
            m_qty = quantity;
        }

        public IPBModelViewRegionPart(int regionId, string partNumber, string callOut, int quantity, IPBModelPartType partType)
            : this(regionId, partNumber, callOut, quantity)
        {
            m_partType = partType;
        }


        #endregion constructors

        #region properties

        public int Region
        {
            get { return m_regionId; }
            set { m_regionId = value; }
        }

        public string Callout
        {
            get { return m_callOut; }
            set { m_callOut = value; }
        }

        public string PartNumber
        {
            get { return m_partNumber; }
            set { m_partNumber = value; }
        }

        public int Qty
        {
            get { return m_qty; }
            set { m_qty = value; }
        }

        public IPBModelPartType PartType
        {
            get { return m_partType; }
            set { m_partType = value; }
        }

        /// <summary>
        /// The text that is displayed to the user.  Will return part-specific localized text if present.  Otherwise
        /// will return the localized version of Region's RegionDisplayText, if present.
        /// </summary>
        public string GetDisplayString(IPBModelView parentView)
        {
            string text = Descriptions.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture);

            // The region fallback is tried only when the part has no text for the current culture
            // and a view is supplied.
            if (string.IsNullOrEmpty(text) && (parentView != null))
            {
                // Matches this part to the view's region by the Region id, so a stale id leaves
                // the text unresolved.
                IPBModelViewRegion rgn = parentView.GetRegionById(this.Region);

                if (rgn != null)
                {
                    if (rgn.RegionDisplayText != null)
                    {
                        text = rgn.RegionDisplayText.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture);
                    }
                }
            }

            // Can still be null or empty when neither the part nor its region has text for the
            // culture.
            return text;
        }

        public LocalizationDictionary Descriptions
        {
            get { return m_localizations; }
            set { m_localizations = value; }
        }

        /// <summary>
        /// Not written to XML, so after deserialization Installed is false until code sets it.
        /// </summary>
        [XmlIgnore]
        public bool Installed
        {
            get;
            set;
        }

        #endregion properties
    }

    [Serializable]
    public enum IPBModelPartType
    {
        Standard,
        Service,
        NotForTrade
    }

    public enum IPBModelViewHorizontalOrientation
    {
        Front,
        Back,
        Left,
        Right
    }

    [Serializable]
    public enum IPBModelViewRegionAction
    {
        ShowModel,
        ShowModelView,
        ShowParts,
        LaunchWeb,
        ShowServiceParts,
        ShowServiceModelView
    }

    public enum IPBModelViewVerticalOrientation
    {
        Top,
        Center,
        Bottom
    }
}
