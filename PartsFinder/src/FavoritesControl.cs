/*
 * Shows favorite parts grouped into one table per model inside a flow panel and keeps a copy of
 * them in an XML file. Parts come in through AddParts, which puts each part into the table whose
 * title matches the part's localized model name, or into a new table. It then writes every part
 * from all tables to the file and tells each table that adding has finished. The toolbar either
 * raises AddPartsToPartsList with the parts selected in all tables, or removes the selected parts,
 * drops tables that are left empty and saves again. The placeholder label is shown only when no
 * table remains.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace PartsFinder {
    public partial class FavoritesControl : UserControl {
        #region Constructor

        /// <summary>
        /// Reused holder for saving: each SaveParts call replaces its Parts with the current
        /// contents of the tables.
        /// </summary>
        private StoredFavoritesList m_storedParts = new StoredFavoritesList();
        /// <summary>
        /// Per-user file under the roaming application data folder, overwritten in full by each
        /// save.
        /// </summary>
        private string m_storedPartsXml = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "Agilent Parts Finder\\Favorites.xml");

        public FavoritesControl() {
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Keeps the placeholder label 4 pixels narrower than the flow panel so it fills the
            // row; OnResize repeats this.
            lblNoPartsInList.Width = this.flowLayoutPanel1.Width - 4;
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            lblNoPartsInList.Width = this.flowLayoutPanel1.Width - 4;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Saves once after the whole batch rather than once per part, then calls PartAddsComplete
        /// on every table, including tables that received nothing from this batch.
        /// </summary>
        public void AddParts(PartsTablePart[] parts) {
            foreach (PartsTablePart part in parts) {
                AddPart(part);
            }
            SaveParts();

            //Notify the tables their parts have all been added.
            foreach (Control c in this.flowLayoutPanel1.Controls) {
                FavoritesPartsTable table = c as FavoritesPartsTable;
                if (table != null) {
                    table.PartAddsComplete();
                }
            }
        }

        /// <summary>
        /// Tables are grouped by their formatted title alone, so parts whose models have the same
        /// display name share one table.
        /// </summary>
        private void AddPart(PartsTablePart fav) {
            lblNoPartsInList.Visible = false;
            bool partsTableAlreadyExists = false;

            // A part with no model or no display name gets an empty name, so all such parts land
            // in one table titled with the empty pattern.
            string displayName = string.Empty;
            if (fav.Model != null && fav.Model.DisplayName != null) {
                displayName = fav.Model.DisplayName.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture);
            }
            string tableTitle = string.Format(Properties.Resources.PartsListItemTitlePattern, displayName);

            //look for an existing parts table for this model
            foreach (FavoritesPartsTable table in this.GetInstrumentItems()) {
                // The first table with a matching title takes the part and the search stops.
                if (table.Title == tableTitle) {
                    partsTableAlreadyExists = true;
                    table.AddPart(fav);
                    if (this.PartAdded != null) {
                        this.PartAdded(this, new FavoritePartEventArgs(fav, this.PartCount));
                    }
                    break;
                }
            }

            //if no existing table for this model exists, create one and fill it
            if (!partsTableAlreadyExists) {
                FavoritesPartsTable newTable = new FavoritesPartsTable();
                newTable.Title = tableTitle;
                newTable.AddPart(fav);

                if (this.PartAdded != null) {
                    this.PartAdded(this, new FavoritePartEventArgs(fav, this.PartCount));
                }

                // Set the size of the new parts table so that it spans the width of the flow layout.  The flow
                // layout always allows a bit of free space for the scrollbar if it is needed.  When the full width
                // is set then a horizontal scrollbar will often appear after a new part is added
                int padding = 8;
                // Worked example: a 400-pixel flow panel with a 17-pixel scrollbar gives a table
                // 400 - (17 + 8) = 375 pixels wide.
                newTable.Width = this.flowLayoutPanel1.Width - (SystemInformation.VerticalScrollBarWidth + padding);
                // Pins the minimum width to the computed width so layout cannot shrink the table,
                // while keeping the table's own minimum height.
                newTable.MinimumSize = new Size(newTable.Width, newTable.MinimumSize.Height);

                this.flowLayoutPanel1.Controls.Add(newTable);
                if (this.PartAdded != null) {
                    this.PartAdded(this, new FavoritePartEventArgs(fav, this.PartCount));
                }
            }
        }

        /// <summary>
        /// Writes the parts in control order of the tables, and within each table in its Parts
        /// order.
        /// </summary>
        public void SaveParts() {
            List<PartsTablePart> parts = new List<PartsTablePart>();

            foreach (FavoritesPartsTable table in this.GetInstrumentItems()) {
                foreach (PartsTablePart part in table.Parts) {
                    parts.Add(part);
                }
            }
            m_storedParts.Parts = parts.ToArray();
            m_storedParts.SerializeToFile(m_storedPartsXml);
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Collects the selected parts from every table and raises the event even when nothing is
        /// selected, passing an empty array.
        /// </summary>
        private void favoritesToolStripMenuItem_Click(object sender, EventArgs e) {
            List<PartsTablePart> selectedParts = new List<PartsTablePart>();

            foreach (FavoritesPartsTable table in this.GetInstrumentItems()) {
                selectedParts.AddRange(table.SelectedParts);
            }

            if (this.AddPartsToPartsList != null) {
                this.AddPartsToPartsList(this, new AddFavoritePartsToPartsListEventArgs(selectedParts.ToArray()));
            }
        }

        private void tsbRemoveSelected_Click(object sender, EventArgs e) {
            // GetInstrumentItems returns a separate array, so removing a table from the panel
            // inside this loop does not disturb the iteration.
            foreach (FavoritesPartsTable table in this.GetInstrumentItems()) {
                foreach (PartsTablePart part in table.SelectedParts) {
                    table.RemovePart(part);
                }
                // Raised once per table, whether or not that table had a selection, with a null
                // part and the total count after that table's removals.
                if (this.PartRemoved != null) {
                    this.PartRemoved(this, new FavoritePartEventArgs(null, this.PartCount));
                }
                if (table.Parts.Length == 0) {
                    this.flowLayoutPanel1.Controls.Remove(table);
                }
            }
            // Brings the placeholder back only when the last table has been removed.
            this.lblNoPartsInList.Visible = this.GetInstrumentItems().Length == 0;
            SaveParts();
        }

        public event FavoritePartAddedEventHandler PartAdded;
        public event FavoritePartRemovedEventHandler PartRemoved;
        public event AddFavoritePartsToPartsListEventHandler AddPartsToPartsList;

        #endregion

        #region Helpers
        /// <summary>
        /// Filters the panel's children down to parts tables, which skips the placeholder label,
        /// and returns a new array each call.
        /// </summary>
        private FavoritesPartsTable[] GetInstrumentItems() {
            List<FavoritesPartsTable> items = new List<FavoritesPartsTable>();
            foreach (Control control in flowLayoutPanel1.Controls) {
                FavoritesPartsTable table = control as FavoritesPartsTable;
                if (table != null) {
                    items.Add(table);
                }
            }
            return items.ToArray();
        }

        /// <summary>
        /// Recomputed on every read by summing the counts of all tables; nothing is cached.
        /// </summary>
        public int PartCount {
            get {
                int count = 0;
                foreach (FavoritesPartsTable table in this.GetInstrumentItems()) {
                    count += table.PartCount;
                }
                return count;
            }
        }

        #endregion

        public delegate void AddFavoritePartsToPartsListEventHandler(object sender, AddFavoritePartsToPartsListEventArgs e);
        public delegate void FavoritePartAddedEventHandler(object sender, FavoritePartEventArgs e);
        public delegate void FavoritePartRemovedEventHandler(object sender, FavoritePartEventArgs e);
    }

    #region EventArgs
    /// <summary>
    /// Shared by add and remove notifications; on removal NewPart is null and only NewCount carries
    /// information.
    /// </summary>
    public class FavoritePartEventArgs : EventArgs {
        public FavoritePartEventArgs(PartsTablePart newPart, int newCount) {
            m_newPart = newPart;
            m_newCount = newCount;
        }

        private int m_newCount;
        public int NewCount {
            get { return m_newCount; }
        }

        private PartsTablePart m_newPart;
        public PartsTablePart NewPart {
            get { return m_newPart; }
        }
    }

    public class AddFavoritePartsToPartsListEventArgs : EventArgs {
        public AddFavoritePartsToPartsListEventArgs(PartsTablePart[] newParts) {
            m_newParts = newParts;
        }

        /// <summary>
        /// The constructor always overwrites this initial empty array, so passing null leaves the
        /// property null.
        /// </summary>
        private PartsTablePart[] m_newParts = new PartsTablePart[0];
        public PartsTablePart[] NewPartsListParts {
            get { return m_newParts; }
        }
    }
    #endregion
}
