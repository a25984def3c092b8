/*
 * Event data carrying one integer count, set once in the constructor and exposed read-only through
 * NewCount.
 */
using System;

namespace PartsFinder
{
    public class UpdateListEventArgs : EventArgs
    {
        private int m_newCount;

        public UpdateListEventArgs(int newCount)
        {
            m_newCount = newCount;
        }

        public int NewCount
        {
            get { return m_newCount; }
        }
    }
}
