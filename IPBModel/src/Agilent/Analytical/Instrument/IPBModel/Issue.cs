/*
 * Describes a reported issue through generic and specific text and lists of identifiers and
 * descriptors, and lets implementers output it through Print.
 */
using System.Collections.Generic;

namespace Agilent.Analytical.Instrument.IPBModel
{
    public interface Issue
    {
        string IssueDescriptionGeneric
        {
            get;
        }
        string IssueDescriptionSpecific
        {
            get;
        }
        List<string> IssueIdentifiers
        {
            get;
        }
        List<string> IssueDescriptors
        {
            get;
        }
        void Print();
    }
}
