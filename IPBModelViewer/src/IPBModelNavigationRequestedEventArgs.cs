/*
 * Event data holding a model name and a view region, both stored by the constructor and exposed
 * read-only to event handlers.
 */
using System;

namespace Agilent.Analytical.Instrument.IPBModel.IPBModelViewer
{
    public class IPBModelNavigationRequestedEventArgs : EventArgs
    {
        private IPBModelViewRegion m_regionSelected;
        private string m_newModelName = "";

        /// <summary>
        /// Neither argument is checked, so a null name or region is stored and returned as given,
        /// despite the empty-string field default.
        /// </summary>
        public IPBModelNavigationRequestedEventArgs(string newModelName, IPBModelViewRegion regionSelected)
        {
            m_newModelName = newModelName;
            m_regionSelected = regionSelected;
        }

        public string RequestedModelName
        {
            get
            { return m_newModelName; }
        }
        public IPBModelViewRegion RegionSelected
        {
            get
            { return m_regionSelected; }
        }
     }

}
