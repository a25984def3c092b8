#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PartsFinder.Properties;

#endregion

namespace PartsFinder
{
    /// <summary>
    /// A control containing a widget to export a parts list.
    /// </summary>
    public partial class PartsListControl : UserControl
    {
        /// <summary>
        /// Represents the event handler for when the part count is changed.
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event arguments</param>
        public delegate void PartsListPartCountChangedEventHandler(object sender, PartsListPartEventArgs e);

        /// <summary>
        /// Represents the event handler for when a Parts Table adds parts to favorites.
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event arguments</param>
        public delegate void AddPartsListPartsToFavoritesEventHandler(object sender, AddPartsListPartsToFavoritesEventArgs e);

        private readonly List<PartsTablePart> m_unsavedParts = new List<PartsTablePart>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PartsListControl"/> class.
        /// </summary>
        public PartsListControl()
        {
            InitializeComponent();

            // When quick ordering is disabled, the button is both hidden and disabled.
            tsbQuickOrder.Visible =
                tsbQuickOrder.Enabled = !Settings.Default.DisableQuickOrder;

            // If any one of these features is disabled, the alternative empty-list text and the
            // shorter CSV menu label are used.
            if (Settings.Default.DisablePartLinks
                || Settings.Default.DisablePromotions
                || Settings.Default.DisableExpandedSearch
                || Settings.Default.DisableQuickOrder)
            {
                lblNoPartsInList.Text = Resources.PartnerEditionPartsListText;
                cSVToolStripMenuItem.Text = "CSV";
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The label spans the panel width minus 4 pixels. This is recomputed in OnResize.
            lblNoPartsInList.Width = flowLayoutPanel1.Width - 4;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Resize"/> event.
        /// </summary>
        /// <param name="e"><see cref="T:System.EventArgs"></see> that contains the event data.</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            lblNoPartsInList.Width = flowLayoutPanel1.Width - 4;
        }

        /// <summary>
        /// Occurs when the number of parts in the list changes.
        /// </summary>
        public event PartsListPartCountChangedEventHandler PartCountChanged;

        /// <summary>
        /// Occurs when the parts have been added to favorites.
        /// </summary>
        public event AddPartsListPartsToFavoritesEventHandler AddPartsToFavorites;

        /// <summary>
        /// Adds the parts to the list control.
        /// </summary>
        /// <param name="parts">The parts to add.</param>
        public void AddParts(PartsTablePart[] parts)
        {
            foreach (PartsTablePart part in parts)
            {
                AddPart(part);
            }

            // The label also sits in flowLayoutPanel1.Controls, so only PartsListTable children
            // are processed.
            foreach (object control in flowLayoutPanel1.Controls)
            {
                PartsListTable table = control as PartsListTable;
                if (table != null)
                {
                    // The quantity column is hidden while PartAddsComplete runs and shown again
                    // afterwards, around the per-table finish step for a batch of adds.
                    table.QtyColumnVisible = false;
                    table.PartAddsComplete();
                    table.QtyColumnVisible = true;
                }
            }
        }

        private void AddPart(PartsTablePart part)
        {
            m_unsavedParts.Add(part);
            lblNoPartsInList.Visible = false;

            bool loadedOrAddedFlag = false;
            // Parts are grouped by a title built from the model's display name in the current UI
            // culture. Two models whose localized names match share one table.
            string title = string.Format(Resources.PartsListItemTitlePattern,
                part.Model.DisplayName.GetLocaleFromDictionary(System.Threading.Thread.CurrentThread.CurrentUICulture));
            foreach (PartsListTable item in GetInstrumentItems())
            {
                // There is no break after a match, so a part goes into every table whose title
                // matches.
                if (item.Title == title)
                {
                    loadedOrAddedFlag = true;
                    item.AddPart(part);
                }
            }

            // The table is added to the panel and subscribed to PartCountChanged before the first
            // part goes in, so the count change from that first AddPart reaches this control.
            if (!loadedOrAddedFlag)
            {
                PartsListTable newInstrumentItem = new PartsListTable();
                newInstrumentItem.Title = title;
                flowLayoutPanel1.Controls.Add(newInstrumentItem);
                newInstrumentItem.PartCountChanged += new PartsTable.PartsListPartAddedEventHandler(newInstrumentItem_PartCountChanged);
                newInstrumentItem.AddPart(part);
                // The width leaves room for a vertical scroll bar plus an 8-pixel gap. Fixing
                // MinimumSize to that width stops the flow layout from shrinking the table.
                newInstrumentItem.Width = flowLayoutPanel1.Width - (SystemInformation.VerticalScrollBarWidth + 8);
                newInstrumentItem.MinimumSize = new Size(newInstrumentItem.Width, newInstrumentItem.MinimumSize.Height);
            }
        }

        private void newInstrumentItem_PartCountChanged(object sender, PartsListPartEventArgs e)
        {
            if (PartCountChanged != null)
            {
                PartCountChanged.Invoke(this, new PartsListPartEventArgs(PartCount));
            }
            // Runs after every count change, so a table emptied by RemovePart leaves the panel.
            // The empty-list label reappears when no tables remain.
            RemoveEmptyPartsTables();
        }

        /// <summary>
        /// Gets the part count.
        /// </summary>
        /// <value>The part count.</value>
        public int PartCount
        {
            get
            {
                int count = 0;
                foreach (PartsListTable item in GetInstrumentItems())
                {
                    // Saturates at int.MaxValue instead of overflowing. For example, a running
                    // count of int.MaxValue - 2 plus a table holding 5 returns int.MaxValue
                    // rather than wrapping negative.
                    if (count > (int.MaxValue - item.PartCount))
                    {
                        return int.MaxValue;
                    }
                    count += item.PartCount;
                }
                return count;
            }
        }

        /// <summary>
        /// Gets a <see cref="Boolean"/> value indicating whether there is
        /// unsaved parts in the list.
        /// </summary>
        /// <value><c>true</c> if it has unsaved part; otherwise, <c>false</c>.</value>
        public bool UnsavedParts
        {
            get
            {
                // Unsaved parts count only if parts were added since the last successful print,
                // export or quick order, and some still remain in the list.
                return m_unsavedParts.Count > 0 && PartCount > 0;
            }
        }

        /// <summary>
        /// Prints the parts list.
        /// </summary>
        /// <returns>Returns true if the parts list was succesfully printed; otherwise, false.</returns>
        public bool Print()
        {
            string printableText = GetPartsListTxt();

            using Font printFont = new Font(Font.FontFamily, 10);

            PrintDocument printDoc = new PrintDocument();
            printDoc.PrintPage += (sender, ev) =>
            {
                int current;
                int lines;
                StringFormat format = StringFormat.GenericTypographic;
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Near;
                format.FormatFlags = StringFormatFlags.LineLimit;
                format.Trimming = StringTrimming.Word;
                format.SetTabStops(0f, new[] { 75f, 100f });

                // Measures the characters that fit within the margins so the remaining text can
                // carry over to the next page. It measures with the control's Font, not printFont,
                // and with the format that DrawString below uses, so it counts what is drawn.
                ev.Graphics.MeasureString(printableText, Font, ev.MarginBounds.Size, format,
                                           out current, out lines);

                ev.Graphics.DrawString(printableText, Font, Brushes.Black, ev.MarginBounds, format);
                // Drops the characters that fit on this page; the next PrintPage call starts from
                // the remainder, and printing stops once it is empty.
                printableText = printableText.Substring(current);
                ev.HasMorePages = printableText.Length > 0;
            };

            PrintDialog printDialog = new PrintDialog();
            printDialog.UseEXDialog = true;
            printDialog.AllowCurrentPage =
                printDialog.AllowPrintToFile =
                printDialog.AllowSelection =
                printDialog.AllowSomePages = false;

            printDialog.Document = printDoc;

            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                printDoc.PrinterSettings = printDialog.PrinterSettings;
                printDoc.Print();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Presents a Quick Order form with the items contained within the parts list.
        /// </summary>
        /// <returns>Returns true if the parts list was succesfully Quick Ordered; otherwise, false.</returns>
        public bool QuickOrder()
        {
            if (MessageBox.Show(Resources.QuickOrderPrompt,
                tsbQuickOrder.Text,
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The quick-order page opens only after the CSV file is saved. The file is not
                // opened locally, and the URL is not started if the dialog is cancelled or the
                // write fails.
                if (ExportToCSV(false))
                {
                    Process.Start(new ProcessStartInfo(Settings.Default.QuickOrderUrl));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Exports the parts list to a CSV file.
        /// </summary>
        /// <param name="openFile">if set to <c>true</c> the file is opened after it has been exported.</param>
        /// <returns>Returns true if the parts list was succesfully exported; otherwise, false.</returns>
        public bool ExportToCSV(bool openFile)
        {
            SaveFileDialog svDiag = new SaveFileDialog();
            svDiag.FileName = Resources.ExportPartsListTitleWithAgilent;
            svDiag.Filter = Resources.SaveCSVMask;
            if (svDiag.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Any exception while writing is reported only as a false return, so the
                    // unsaved-parts list is kept.
                    ExportToCSV(svDiag.FileName);
                }
                catch
                {
                    return false;
                }

                if (openFile)
                {
                    ProcessStartInfo info = new ProcessStartInfo(svDiag.FileName);
                    info.Verb = "Open";
                    // A failure to open the saved file is ignored, because the export itself has
                    // already succeeded.
                    try
                    {
                        Process.Start(info);
                    }
                    catch
                    { }
                }
                return true;
            }
            return false;
        }

        private void ExportToCSV(string path)
        {
            StringBuilder builder = new StringBuilder();
            foreach (PartsListTable item in GetInstrumentItems())
            {
                for (int i = 0; i < item.Parts.Length; i++)
                {
                    // Each line holds only the quantity and the part number, with no header row
                    // and no quoting. Parts from all tables are written in panel order.
                    builder.AppendLine(string.Format("{0},{1}", item.Parts[i].Quantity, item.Parts[i].Part.PartNumber));
                }
            }

            // FileMode.Create truncates an existing file, so each export replaces what was there
            // before.
            using (StreamWriter textWriter = new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.Write)))
            {
                textWriter.Write(builder.ToString());
            }
        }

        /// <summary>
        /// Exports the parts list to a TXT file.
        /// </summary>
        /// <param name="openFile">if set to <c>true</c> the file is opened after it has been exported.</param>
        /// <returns>Returns true if the parts list was succesfully exported; otherwise, false.</returns>
        public bool ExportToTXT(bool openFile)
        {
            SaveFileDialog svDiag = new SaveFileDialog();
            svDiag.FileName = Resources.ExportPartsListTitleWithAgilent;
            svDiag.Filter = Resources.SaveTXTMask;
            if (svDiag.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ExportToTXT(svDiag.FileName);
                }
                catch
                {
                    return false;
                }

                if (openFile)
                {
                    ProcessStartInfo info = new ProcessStartInfo(svDiag.FileName);
                    info.Verb = "Open";
                    try
                    {
                        Process.Start(info);
                    }
                    catch
                    { }
                }
                return true;
            }
            return false;
        }

        private void ExportToTXT(string path)
        {
            using (StreamWriter textWriter = new StreamWriter(path))
            {
                textWriter.Write(GetPartsListTxt());
            }
        }

        private string GetPartsListTxt()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(Resources.ExportPartsListTitleWithAgilent);
            builder.AppendLine();
            foreach (PartsListTable item in GetInstrumentItems())
            {
                builder.AppendLine(item.Title + ":");
                builder.AppendLine(Resources.QuantityShort + "\t" + Resources.PartNumber + "\t" + Resources.Description);
                foreach (PartsTablePart part in item.Parts)
                {
                    // The tab separators line up with the tab stops set in Print, so the printed
                    // columns align.
                    builder.AppendLine(part.Quantity + "\t" + part.Part.PartNumber + "\t" + part.Part.GetDisplayString(part.ViewAndRegion?.View));
                }
                builder.AppendLine();
            }

            return builder.ToString();
        }

        private PartsListTable[] GetInstrumentItems()
        {
            List<PartsListTable> instrumentItems = new List<PartsListTable>();
            foreach (object control in flowLayoutPanel1.Controls)
            {
                PartsListTable instrumentItem = control as PartsListTable;
                if (instrumentItem != null)
                {
                    instrumentItems.Add(instrumentItem);
                }
            }
            return instrumentItems.ToArray();
        }

        private void tsbAddToFavorites_Click(object sender, EventArgs e)
        {
            // This collects only the selected parts from each table. If nothing is selected, the
            // event is still raised with an empty array.
            List<PartsTablePart> partsList = new List<PartsTablePart>();

            foreach (PartsListTable table in GetInstrumentItems())
            {
                partsList.AddRange(table.SelectedParts);
            }

            if (AddPartsToFavorites != null)
            {
                AddPartsToFavorites.Invoke(this, new AddPartsListPartsToFavoritesEventArgs(partsList.ToArray()));
            }
        }

        private void RemoveSelectedParts()
        {
            // GetInstrumentItems returns a fresh array, so the tables can be visited while parts
            // are removed. Each RemovePart can raise PartCountChanged, which may remove now-empty
            // tables from the panel.
            foreach (PartsListTable item in GetInstrumentItems())
            {
                foreach (PartsTablePart part in item.SelectedParts)
                {
                    item.RemovePart(part);
                    // The part is also dropped from the unsaved list, so UnsavedParts stays false
                    // once everything added has been removed.
                    m_unsavedParts.Remove(part);
                }
            }
        }

        private void RemoveEmptyPartsTables()
        {
            foreach (PartsListTable item in GetInstrumentItems())
            {
                // Removing items from the panel is safe here because the loop walks a snapshot
                // array, not the Controls collection.
                if (item.Parts.Length == 0)
                {
                    flowLayoutPanel1.Controls.Remove(item);
                }
            }

            lblNoPartsInList.Visible = GetInstrumentItems().Length == 0;
        }

        private void tsbRemove_Click(object sender, EventArgs e)
        {
            RemoveSelectedParts();
        }

        private void tXTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ExportToTXT(true))
            {
                // Only a successful export clears the unsaved list. A cancelled dialog or a failed
                // write leaves it as it was.
                m_unsavedParts.Clear();
            }
        }

        private void cSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ExportToCSV(true))
            {
                m_unsavedParts.Clear();
            }
        }

        private void tsbPrint_Click(object sender, EventArgs e)
        {
            if (Print())
            {
                m_unsavedParts.Clear();
            }
        }

        private void tsbQuickOrder_Click(object sender, EventArgs e)
        {
            if (QuickOrder())
            {
                m_unsavedParts.Clear();
            }
        }
    }

    /// <summary>
    /// Represents a parts list part event.
    /// </summary>
    public class PartsListPartEventArgs : EventArgs
    {
        private readonly int m_newCount;

        /// <summary>
        /// Initializes a new instance of <see cref="PartsListPartEventArgs"/> class with an initial count.
        /// </summary>
        /// <param name="newCount">The count.</param>
        public PartsListPartEventArgs(int newCount)
        {
            m_newCount = newCount;
        }

        /// <summary>
        /// Gets the current part count.
        /// </summary>
        /// <value>The count.</value>
        public int NewCount
        {
            get
            {
                return m_newCount;
            }
        }
    }

    /// <summary>
    /// Represents a parts list part adding new favorites event.
    /// </summary>
    public class AddPartsListPartsToFavoritesEventArgs : EventArgs
    {
        /// <summary>
        /// The empty default is replaced by whatever the constructor receives, including null.
        /// </summary>
        private PartsTablePart[] m_newParts = new PartsTablePart[0];

        /// <summary>
        /// Initializes a new instance of <see cref="AddPartsListPartsToFavoritesEventArgs"/> class with an initial part.
        /// </summary>
        /// <param name="newParts">The new table parts.</param>
        public AddPartsListPartsToFavoritesEventArgs(PartsTablePart[] newParts)
        {
            m_newParts = newParts;
        }

        /// <summary>
        /// Gets the new table parts to add to favorites.
        /// </summary>
        /// <value>The new favorite parts.</value>
        public PartsTablePart[] NewFavoriteParts
        {
            get
            {
                return m_newParts;
            }
        }
    }
}
