using System;

namespace Agilent.Analytical.Instrument.IPBModel.IPBModelViewer
{
    /// <summary>
    /// Event data for a ShowParts region click: the parts found in the region and the region
    /// itself, both fixed at construction and exposed read-only.
    /// </summary>
    public class IPBModelViewRegionPartsSelectedEventArgs : EventArgs
    {
        private IPBModelViewRegionPart[] m_parts;
        private IPBModelViewRegion m_regionSelected;

        public IPBModelViewRegionPartsSelectedEventArgs(IPBModelViewRegionPart[] parts, IPBModelViewRegion regionSelected)
        {
            m_parts = parts;
            m_regionSelected = regionSelected;
        }

        public IPBModelViewRegionPart[] PartsInSelectedRegion
        {
            get
            { return m_parts; }
        }
        public IPBModelViewRegion RegionSelected
        {
            get
            { return m_regionSelected; }
        }
    }
}
