/*
 * Collects validation issues for one named IPB model and renders them as an HTML fragment. Each
 * issue class stores a few strings from its constructor and exposes them three ways: a generic
 * heading shared by the whole class, a specific sentence that Print writes, and a pair of lists
 * giving column headers and cell values. HTMLReport filters the stored list once per known issue
 * type with OfType. createIssueTable turns each non-empty group into a nested table whose header
 * row comes from the group's first item. Issues are only ever appended, so rows within a section
 * keep the order in which they were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Agilent.Analytical.Instrument.IPBModel
{
    /// <summary>
    /// The validation issues found for an IPB model.
    /// </summary>
    [Serializable]
    public class IPBModelIssues
    {
        /// <summary>
        /// Read-only and set only by the constructors, so it holds whatever name was passed,
        /// including null.
        /// </summary>
        public String IPBModelName
        {
            get
            {
                return m_ipbModelName;
            } 
        }

        /// <summary>
        /// Stays at the DateTime default (MinValue) when the one-argument constructor is used.
        /// </summary>
        private DateTime m_modifiedDate;

        public DateTime ModifiedTime
        {
            get
            {
                return m_modifiedDate;
            } 
        }

        /// <summary>
        /// Returns the live backing list, not a copy, so items added through this property are
        /// counted and reported just like those from AddIssue.
        /// </summary>
        public List<Issue> Issues
        {
            get
            {
                return m_ipbIssues;
            }
        }

        /// <summary>
        /// Builds an HTML fragment, not a full page. Each issue type gets its own section, and the
        /// sections always appear in the fixed order below. The count in the heading covers every
        /// item in Issues. A type with no line below is counted but gets no section, so a new
        /// Issue type needs its own line here to be listed.
        /// </summary>
        public String HTMLReport
        {
            get
            {
                String issuesTable = String.Empty;

                if (Issues.Count > 0)
                {
                    // Issues.Count is a List property, so the total costs nothing; the per-type
                    // sections below each re-filter the whole list.
                    issuesTable += "\t\t<b>Issues: <font class=\"fail\">" + Issues.Count.ToString() + "</font></b>" + Environment.NewLine;


                    // One outer table holds every section. Each section adds a heading row and a
                    // row that wraps its own inner table, so this open tag must stay matched by
                    // the close after the last section.
                    issuesTable += "\t\t<table class=\"IPBErrors\">" + Environment.NewLine;

                    issuesTable += createIssueTable(Issues.OfType<IssueViewMissingName>());

                    issuesTable += createIssueTable(Issues.OfType<IssueViewMissingDisplayName>());

                    issuesTable += createIssueTable(Issues.OfType<IssueViewMissingPartNumber>());

                    issuesTable += createIssueTable(Issues.OfType<IssueRegionMissingName>());

                    // This type and the next share the heading "Has ShowParts but no parts". They
                    // differ only in whether the second column holds a region ID or a region name,
                    // so both can appear as adjacent sections with the same title.
                    issuesTable += createIssueTable(Issues.OfType<IssueRegionIDContainsNoParts>());

                    issuesTable += createIssueTable(Issues.OfType<IssueRegionNameContainsNoParts>());

                    // The same pairing as above, for ShowServiceParts: the two sections share one
                    // heading and differ only in the second column.
                    issuesTable += createIssueTable(Issues.OfType<IssueRegionIDContainsNoServiceParts>());

                    issuesTable += createIssueTable(Issues.OfType<IssueRegionNameContainsNoServiceParts>());

                    issuesTable += createIssueTable(Issues.OfType<IssueRegionMissingActionValue>());

                    issuesTable += createIssueTable(Issues.OfType<IssueRegionCannotLocateLinkedRegion>());

                    issuesTable += createIssueTable(Issues.OfType<IssuePartNumberMissingDescription>());

                    issuesTable += createIssueTable(Issues.OfType<IssuePartNumberObsolete>());

                    issuesTable += createIssueTable(Issues.OfType<IssuePartNumberNotFoundInDatabase>());
                    

                    issuesTable += "\t\t</table>" + Environment.NewLine;
                }
                else
                {
                    // With no issues, no table markup is emitted at all, only this one line.
                    issuesTable += "\t\t<b>Issues:</b> None" + Environment.NewLine;
                }

                return issuesTable;
            }
        }

        /// <summary>
        /// Builds one section of the outer table: a heading row with the group's generic
        /// description, then a row holding an inner table. For example, two IssueRegionMissingName
        /// items ("Main","4") and ("Main","7") give the heading "Missing Region Name", a header row
        /// View | Region ID, and the data rows Main | 4 and Main | 7.
        /// </summary>
        private String createIssueTable(IEnumerable<Issue> issues)
        {
            String html = String.Empty;

            // Count() enumerates the filtered sequence. Zero matches return an empty string, so
            // that type adds nothing to the outer table.
            if (issues.Count() > 0)
            {
                // Headers are taken from the first issue only. This works because each caller
                // passes items filtered to a single class, and every item of one class returns the
                // same identifier list.
                var sampleIssue = issues.FirstOrDefault();

                html += "\t\t<tr><th>" + sampleIssue.IssueDescriptionGeneric + "</th></tr>" + Environment.NewLine;

                html += "\t\t<tr><td>" + Environment.NewLine;

                html += "\t\t\t<table class=\"IPBErrorDesc\">" + Environment.NewLine;

                html += "\t\t\t<tr>";
                // The column count comes from IssueIdentifiers. For every class shown,
                // IssueDescriptors returns the same number of values in the same order, so each
                // row lines up under these headers.
                foreach (String header in sampleIssue.IssueIdentifiers)
                {
                    html += "<th>" + header + "</th>";
                }
                html += "</tr>" + Environment.NewLine;

                foreach (Issue issue in issues)
                {
                    html += "\t\t\t<tr>";

                    // Adds one cell per descriptor, written in list order, so the cells fall under
                    // the matching headers.
                    foreach (String description in issue.IssueDescriptors)
                    {
                        html += "<td>" + description + "</td>";
                    }

                    html += "</tr>" + Environment.NewLine;
                }

                html += "\t\t\t</table>" +  Environment.NewLine;

                html += "\t\t</td></tr>" + Environment.NewLine;

            
            }

            return html;
        }

        /// <summary>
        /// Starts as String.Empty, but both constructors overwrite it with the caller's value.
        /// </summary>
        private String m_ipbModelName = String.Empty;
        /// <summary>
        /// Created with the object and never replaced, so the Issues property and the Add methods
        /// always share this same list.
        /// </summary>
        private List<Issue> m_ipbIssues = new List<Issue>();

        public IPBModelIssues(String modelName)
        {
            m_ipbModelName = modelName;
        }

        /// <summary>
        /// The only way to set ModifiedTime, since that property has no setter.
        /// </summary>
        public IPBModelIssues(String modelName, DateTime modifiedDate)
        {
            m_ipbModelName = modelName;
            m_modifiedDate = modifiedDate;
        }

        /// <summary>
        /// Appends without checking for duplicates, so the same issue added twice produces two
        /// report rows.
        /// </summary>
        public void AddIssue(Issue newIssue)
        {
            m_ipbIssues.Add(newIssue);
        }

        /// <summary>
        /// Appends in the given order. A null list makes List.AddRange throw ArgumentNullException.
        /// </summary>
        public void AddIssues(List<Issue> newIssues)
        {
            m_ipbIssues.AddRange(newIssues);
        }






    }


       /// <summary>
       /// Identified by view ID rather than name, because the view it reports has no name to show.
       /// </summary>
       public class IssueViewMissingName : Issue
    {
         public String IssueDescriptionGeneric { get { return "View Missing Name"; } }

         public String IssueDescriptionSpecific { get { return "View with ID: " + m_viewID + " is missing a name"; } }

        /// <summary>
        /// Both lists are built fresh on each call and pair up index by index: the first names the
        /// report columns, the second fills them for this issue.
        /// </summary>
        public List<String> IssueIdentifiers { get { return new List<String>() { "View ID" }; } }
        public List<String> IssueDescriptors { get { return new List<String>() { m_viewID }; } }


        public String ViewID { get { return m_viewID; } }

        private String m_viewID = String.Empty;

        public IssueViewMissingName(String viewID)
        {
            m_viewID = viewID;
        }

        /// <summary>
        /// Writes only the specific sentence. The HTML report uses the generic heading and the
        /// descriptors instead, so this text never appears there.
        /// </summary>
        public void Print()
        {
            Console.WriteLine(IssueDescriptionSpecific);
        }
    }

       /// <summary>
       /// Reports a view that has a name but no display name; the name is the only column.
       /// </summary>
       public class IssueViewMissingDisplayName : Issue
       {

           public String IssueDescriptionGeneric { get { return "View Missing Display Name"; } }

           public String IssueDescriptionSpecific { get { return "View: " + m_viewName + " is missing a display name"; } }

        public List<String> IssueIdentifiers { get { return new List<String>() { "View Name" }; } }
        public List<String> IssueDescriptors { get { return new List<String>() { m_viewName }; } }

           public String ViewName 
           { 
               get 
               { 
                   return m_viewName; 
               } 
           }

           private String m_viewName = String.Empty;

           public IssueViewMissingDisplayName(String viewName)
           {
               m_viewName = viewName;
           }

           public void Print()
           {
               Console.WriteLine(IssueDescriptionSpecific);
           }
       }

       /// <summary>
       /// Its only column is the view, so two of these issues for the same view give identical rows
       /// and identical printed text.
       /// </summary>
       public class IssueViewMissingPartNumber : Issue
       {
           public String IssueDescriptionGeneric { get { return "View Missing Part Number"; } }

        public String IssueDescriptionSpecific { get { return "View: " + m_viewName + " has a part missing a part number"; } }

        public List<String> IssueIdentifiers { get { return new List<String>() { "View Name" }; } }
        public List<String> IssueDescriptors { get { return new List<String>() { m_viewName }; } }

        public String ViewName
        {
            get
            {
                return m_viewName;
            }
        }

        private String m_viewName = String.Empty;

        public IssueViewMissingPartNumber(String viewName)
        {
            m_viewName = viewName;
        }

        public void Print()
        {
            Console.WriteLine(IssueDescriptionSpecific);
        }
   }

       /// <summary>
       /// Keyed by both view and part number, so the same part missing its description in two views
       /// produces two rows.
       /// </summary>
       public class IssuePartNumberMissingDescription : Issue
       {
           public String IssueDescriptionGeneric { get { return "Part Number Missing Description"; } }

        public String IssueDescriptionSpecific { get { return "View: " + m_viewName + ", Part Number: " + m_partNumber + " is missing a description"; } }

        public List<String> IssueIdentifiers { get { return new List<String>() { "View Name", "Part Number" }; } }
        public List<String> IssueDescriptors { get { return new List<String>() { m_viewName, m_partNumber }; } }

        public String PartNumber
        {
            get
            {
                return m_partNumber;
            }
        }

        public String ViewName
        {
            get
            {
                return m_viewName;
            }
        }

        private String m_viewName = String.Empty;
        private String m_partNumber = String.Empty;

        public IssuePartNumberMissingDescription(String viewName, String partNumber)
        {
            m_viewName = viewName;
            m_partNumber = partNumber;
        }

        public void Print()
        {
            Console.WriteLine(IssueDescriptionSpecific);
        }
    }

       /// <summary>
       /// The web description appears as a report column but is not part of the specific text that
       /// Print writes.
       /// </summary>
       public class IssuePartNumberObsolete : Issue
       {
           public String IssueDescriptionGeneric { get { return "Part Number Obsolete"; } }

        public String IssueDescriptionSpecific { get { return "Part number '" + m_partNumber + "' is obsolete in db. Please replace part number."; } }

        public List<String> IssueIdentifiers { get { return new List<String>() { "Part Number", "Web Description"}; } }
        public List<String> IssueDescriptors { get { return new List<String>() { m_partNumber, m_webDesc }; } }

        public String PartNumber
        {
            get
            {
                return m_partNumber;
            }
        }


        private String m_partNumber = String.Empty;
        private String m_webDesc = String.Empty;


        public IssuePartNumberObsolete(String partNumber, String webDesc)
        {
            m_partNumber = partNumber;
            m_webDesc = webDesc;
        }

        public void Print()
        {
            Console.WriteLine(IssueDescriptionSpecific);
        }
    }

       /// <summary>
       /// Carries only the part number, so the report cannot show which view used the missing part.
       /// </summary>
       public class IssuePartNumberNotFoundInDatabase : Issue
       {
           public String IssueDescriptionGeneric { get { return "Part Number Not Found In DB"; } }

        public String IssueDescriptionSpecific { get { return "Part number '" + m_partNumber + "' not found in db"; } }

        public List<String> IssueIdentifiers { get { return new List<String>() { "Part Number" }; } }
        public List<String> IssueDescriptors { get { return new List<String>() { m_partNumber }; } }

        public String PartNumber
        {
            get
            {
                return m_partNumber;
            }
        }


        private String m_partNumber = String.Empty;


        public IssuePartNumberNotFoundInDatabase(String partNumber)
        {
            m_partNumber = partNumber;
        }

        public void Print()
        {
            Console.WriteLine(IssueDescriptionSpecific);
        }
    }

       /// <summary>
       /// The region ID is kept as a string, so it is copied into the report and printed exactly as
       /// the caller supplied it.
       /// </summary>
       public class IssueRegionMissingName : Issue
       {
           public String IssueDescriptionGeneric { get { return "Missing Region Name"; } }

        public String IssueDescriptionSpecific { get { return "View: " + m_viewName + ", Region ID: " + m_regionID + " is missing a region name"; } }

        public List<String> IssueIdentifiers { get { return new List<String>() { "View", "Region ID" }; } }
        public List<String> IssueDescriptors { get { return new List<String>() { m_viewName, m_regionID }; } }

        public String RegionID
        {
            get
            {
                return m_regionID;
            }
        }

        public String ViewName
        {
            get
            {
                return m_viewName;
            }
        }

        private String m_viewName = String.Empty;
        private String m_regionID = String.Empty;

        public IssueRegionMissingName(String viewName, String regionID)
        {
            m_viewName = viewName;
            m_regionID = regionID;
        }

        public void Print()
        {
            Console.WriteLine(IssueDescriptionSpecific);
        }
    }

       /// <summary>
       /// Shares its generic heading with IssueRegionNameContainsNoParts. The "Region ID" column
       /// header is what tells the two sections apart in the report.
       /// </summary>
       public class IssueRegionIDContainsNoParts : Issue
       {
           public String IssueDescriptionGeneric { get { return "Has ShowParts but no parts"; } }

        public String IssueDescriptionSpecific { get { return "View: " + m_viewName + ", Region ID: " + m_regionID + " has a ShowParts action but contains no parts"; } }

        public List<String> IssueIdentifiers { get { return new List<String>() { "View", "Region ID" }; } }
        public List<String> IssueDescriptors { get { return new List<String>() { m_viewName, m_regionID }; } }


        public String RegionID
        {
            get
            {
                return m_regionID;
            }
        }

        public String ViewName
        {
            get
            {
                return m_viewName;
            }
        }

        private String m_regionID = String.Empty;
        private String m_viewName = String.Empty;

        public IssueRegionIDContainsNoParts(String viewName, String regionID)
        {
            m_viewName = viewName;
            m_regionID = regionID;
        }

        public void Print()
        {
            Console.WriteLine(IssueDescriptionSpecific);
        }
    }

       /// <summary>
       /// Like IssueRegionIDContainsNoParts, but it identifies the region by name, under a "Region"
       /// column.
       /// </summary>
       public class IssueRegionNameContainsNoParts : Issue
       {
           public String IssueDescriptionGeneric { get { return "Has ShowParts but no parts"; } }

        public String IssueDescriptionSpecific { get { return "View: " + m_viewName + ", Region: " + m_regionName + " has a ShowParts action but contains no parts"; } }

        public List<String> IssueIdentifiers { get { return new List<String>() { "View", "Region" }; } }
        public List<String> IssueDescriptors { get { return new List<String>() { m_viewName, m_regionName }; } }

        public String RegionName
        {
            get
            {
                return m_regionName;
            }
        }

        public String ViewName
        {
            get
            {
                return m_viewName;
            }
        }

        private String m_regionName = String.Empty;
        private String m_viewName = String.Empty;

        public IssueRegionNameContainsNoParts(String viewName, String regionName)
        {
            m_viewName = viewName;
            m_regionName = regionName;
        }

        public void Print()
        {
            Console.WriteLine(IssueDescriptionSpecific);
        }
    }

       /// <summary>
       /// The service-parts counterpart of IssueRegionIDContainsNoParts, with the same View and
       /// Region ID columns.
       /// </summary>
       public class IssueRegionIDContainsNoServiceParts : Issue
       {
           public String IssueDescriptionGeneric { get { return "Has ShowServiceParts but no parts"; } }

        public String IssueDescriptionSpecific { get { return "View: " + m_viewName + ", Region ID: " + m_regionID + " has a ShowServiceParts action but contains no parts"; } }

        public List<String> IssueIdentifiers { get { return new List<String>() { "View", "Region ID" }; } }
        public List<String> IssueDescriptors { get { return new List<String>() { m_viewName, m_regionID }; } }

        public String RegionID
        {
            get
            {
                return m_regionID;
            }
        }

        public String ViewName
        {
            get
            {
                return m_viewName;
            }
        }

        private String m_regionID = String.Empty;
        private String m_viewName = String.Empty;

        public IssueRegionIDContainsNoServiceParts(String viewName, String regionID)
        {
            m_viewName = viewName;
            m_regionID = regionID;
        }

        public void Print()
        {
            Console.WriteLine(IssueDescriptionSpecific);
        }
    }

       /// <summary>
       /// Shares its heading with IssueRegionIDContainsNoServiceParts and differs only in naming
       /// the region rather than giving its ID.
       /// </summary>
       public class IssueRegionNameContainsNoServiceParts : Issue
       {
           public String IssueDescriptionGeneric { get { return "Has ShowServiceParts but no parts"; } }

        public String IssueDescriptionSpecific { get { return "View: " + m_viewName + ", Region: " + m_regionName + " has a ShowServiceParts action but contains no parts"; } }


        public List<String> IssueIdentifiers { get { return new List<String>() { "View", "Region" }; } }
        public List<String> IssueDescriptors { get { return new List<String>() { m_viewName, m_regionName }; } }

        public String RegionName
        {
            get
            {
                return m_regionName;
            }
        }

        public String ViewName
        {
            get
            {
                return m_viewName;
            }
        }

        private String m_regionName = String.Empty;
        private String m_viewName = String.Empty;

        public IssueRegionNameContainsNoServiceParts(String viewName, String regionName)
        {
            m_viewName = viewName;
            m_regionName = regionName;
        }

        public void Print()
        {
            Console.WriteLine(IssueDescriptionSpecific);
        }
    }

       /// <summary>
       /// Reports a region that has no action value, identified by view and region name.
       /// </summary>
       public class IssueRegionMissingActionValue : Issue
       {
           public String IssueDescriptionGeneric { get { return "Missing an Action Value"; } }

        public String IssueDescriptionSpecific { get { return "View: " + m_viewName + ", Region: " + m_regionName + " is missing an action value"; } }

        public List<String> IssueIdentifiers { get { return new List<String>() { "View", "Region" }; } }
        public List<String> IssueDescriptors { get { return new List<String>() { m_viewName, m_regionName }; } }

        public String RegionName
        {
            get
            {
                return m_regionName;
            }
        }

        public String ViewName
        {
            get
            {
                return m_viewName;
            }
        }

        private String m_regionName = String.Empty;
        private String m_viewName = String.Empty;

        public IssueRegionMissingActionValue(String viewName, String regionName)
        {
            m_viewName = viewName;
            m_regionName = regionName;
        }

        public void Print()
        {
            Console.WriteLine(IssueDescriptionSpecific);
        }
    }

       /// <summary>
       /// The only issue here with three columns. The action value is the link target that could
       /// not be located, and the generic heading calls that target a view.
       /// </summary>
       public class IssueRegionCannotLocateLinkedRegion : Issue
       {
           public String IssueDescriptionGeneric { get { return "Could Not Locate Linked View"; } }

        public String IssueDescriptionSpecific { get { return "View: " + m_viewName + ", Region: " + m_regionName + ", could not locate linked view: " + m_actionValue; } }

        public List<String> IssueIdentifiers { get { return new List<String>() { "View", "Region", "Action Value" }; } }
        public List<String> IssueDescriptors { get { return new List<String>() { m_viewName, m_regionName, m_actionValue }; } }


        public String ActionValue
        {
            get
            {
                return m_actionValue;
            }
        }

        public String RegionName
        {
            get
            {
                return m_regionName;
            }
        }

        public String ViewName
        {
            get
            {
                return m_viewName;
            }
        }

        private String m_actionValue = String.Empty;
        private String m_regionName = String.Empty;
        private String m_viewName = String.Empty;

        public IssueRegionCannotLocateLinkedRegion(String viewName, String regionName, String actionValue)
        {
            m_viewName = viewName;
            m_regionName = regionName;
            m_actionValue = actionValue;
        }

        public void Print()
        {
            Console.WriteLine(IssueDescriptionSpecific);
        }
    }
}
