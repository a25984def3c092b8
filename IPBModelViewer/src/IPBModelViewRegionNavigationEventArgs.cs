using System;

namespace Agilent.Analytical.Instrument.IPBModel.IPBModelViewer
{
    /// <summary>
    /// Event data for a move from one view to another; the region is null when the move came from
    /// a rotate or tilt arrow rather than a region click.
    /// </summary>
    public class IPBModelViewRegionNavigationEventArgs : EventArgs
    {
        private IPBModelView m_oldView;
        private IPBModelView m_newView;
        private IPBModelViewRegion m_regionSelected;

        public IPBModelViewRegionNavigationEventArgs(IPBModelView oldView, IPBModelView newView, IPBModelViewRegion regionSelected)
        {
            m_oldView = oldView;
            m_newView = newView;
            m_regionSelected = regionSelected;
        }

        public IPBModelView OldView
        {
            get
            { return m_oldView; }
        }
        public IPBModelView NewView
        {
            get
            { return m_newView; }
        }
        public IPBModelViewRegion RegionSelected
        {
            get
            { return m_regionSelected; }
        }
    }
}
