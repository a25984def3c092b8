/*
 * Carries a single PartsTablePart, fixed at construction and exposed read-only through Part, to
 * ShowPartInModelViewer handlers.
 */
using System;

namespace PartsFinder
{
    public class ShowPartInModelViewerEventArgs : EventArgs
    {
        private PartsTablePart m_part;

        public ShowPartInModelViewerEventArgs(PartsTablePart part)
        {
            m_part = part;
        }

        public PartsTablePart Part
        {
            get { return m_part; }
        }
    }
}
