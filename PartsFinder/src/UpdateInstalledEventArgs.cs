/*
 * Event data carrying a single IPBModelInfo. The constructor stores it as given and NewModel
 * exposes it read-only, with no setter to replace it later.
 */
using System;

namespace PartsFinder
{
    public class UpdateInstalledEventArgs : EventArgs
    {
        private Agilent.Analytical.Instrument.IPBModel.IPBModelInfo m_newModel;

        public UpdateInstalledEventArgs(Agilent.Analytical.Instrument.IPBModel.IPBModelInfo newModel)
        {
            m_newModel = newModel;
        }

        public Agilent.Analytical.Instrument.IPBModel.IPBModelInfo NewModel
        {
            get { return m_newModel; }
        }
    }
}
