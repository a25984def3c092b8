using System;

namespace Agilent.Analytical.Instrument.IPBModel.IPBModelViewer
{
    /// <summary>
    /// Event data for a LaunchWeb region click; the link is the region's action value.
    /// </summary>
    public class IPBModelViewRegionLinkSelectedEventArgs : EventArgs
    {
        private IPBModelViewRegion m_regionSelected;

        public IPBModelViewRegionLinkSelectedEventArgs(IPBModelViewRegion regionSelected)
        {
            m_regionSelected = regionSelected;
        }

        public string Link
        {
            get
            { return m_regionSelected.ActionValue; }
        }
        public IPBModelViewRegion RegionSelected
        {
            get
            { return m_regionSelected; }
        }
    }
}
