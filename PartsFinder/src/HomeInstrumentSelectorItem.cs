namespace PartsFinder
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;

    public class HomeInstrumentSelectorItem : UserControl
    {
        #region Fields

        /// <summary>
        /// Encapsulate the access to model information.
        /// </summary>
        private PartsFinderModelInfo m_modelInfo;

        /// <summary>
        /// Encapsulate the access to model configuration information.
        /// </summary>
        private IPBModelConfiguration m_modelConfig;

        /// <summary>
        /// Indicates whether or not the item is in an updated state.
        /// </summary>
        private bool m_updated;

        private IContainer components;
        private ToolTip toolTip1;
        private Label lblTitle;
        private PictureBox pbImage;
        private Panel pnlTop;
        private CloseButton btnClose;
        private PictureBox pbFSEIcon;

        #endregion Fields

        #region Constructors in initializers

        public HomeInstrumentSelectorItem(PartsFinderModelInfo modelInfo, IPBModelConfiguration modelConfig)
        {
            this.InitializeComponent();

            this.BackgroundImageLayout = ImageLayout.Tile;

            // process reference parameters
            this.m_modelInfo = modelInfo;
            this.m_modelConfig = modelConfig;

            // populate controls
            this.lblTitle.Text = this.m_modelInfo.DisplayName.GetLocaleFromDictionary(CultureInfo.CurrentUICulture);
            this.pbImage.Image = this.m_modelInfo.Image;
            this.pbImage.SizeMode = PictureBoxSizeMode.Zoom;

            // Child controls take the mouse events themselves, so the tile never sees enter, leave
            // or hover while the pointer is over one of them. Each child forwards these to the
            // tile's own overrides, so the whole tile reacts as one surface.
            this.pbImage.MouseEnter += this.MouseEnterHandler;
            this.lblTitle.MouseEnter += this.MouseEnterHandler;
            this.pnlTop.MouseEnter += this.MouseEnterHandler;
            // The close button forwards enter as well, so moving onto it keeps the hover
            // background and does not hide the button.
            this.btnClose.MouseEnter += this.MouseEnterHandler;

            this.pbImage.MouseLeave += this.MouseLeaveHandler;
            this.lblTitle.MouseLeave += this.MouseLeaveHandler;
            this.pnlTop.MouseLeave += this.MouseLeaveHandler;
            this.btnClose.MouseLeave += this.MouseLeaveHandler;

            // The close button appears only after a hover, never on enter alone, so a quick pass
            // of the pointer across the tile does not show it.
            this.pbImage.MouseHover += this.MouseHoverHandler;
            this.lblTitle.MouseHover += this.MouseHoverHandler;
            this.pnlTop.MouseHover += this.MouseHoverHandler;
            this.btnClose.MouseHover += this.MouseHoverHandler;

            this.pnlTop.MouseClick += this.pnlTop_Click;
            this.btnClose.Visible = false;

            // cursor management
            this.Cursor = Cursors.Hand;
            this.lblTitle.Cursor = Cursors.Hand;
            this.pbImage.Cursor = Cursors.Hand;

            // event handling
            this.lblTitle.MouseClick += this.lblTitle_Click;
            this.pbImage.MouseClick += this.pbImage_Click;
            // The uninstall request carries only the model info and never the configuration. It is
            // raised on any click of the button that activates it, with no left-button check.
            this.btnClose.Click += (o, args) => 
                {
                    if (this.InstrumentUninstallRequest != null)
                    {
                        this.InstrumentUninstallRequest(this, new InstrumentUninstallRequestEventArgs(this.m_modelInfo));
                    }
                };

            // tool tipping
            if (this.m_modelInfo != null)
            {
                StringBuilder tooltip = new StringBuilder();
                tooltip.AppendLine(this.m_modelInfo.DisplayName.GetLocaleFromDictionary(CultureInfo.CurrentUICulture));
                tooltip.AppendLine(this.m_modelInfo.Model.ModelVersion);
                // The creation date is converted to local time and shown in short date form, in
                // the current culture's format, inside the localized "last updated" pattern.
                tooltip.AppendLine(string.Format(Properties.Resources.PartsInfoLastUpdatedPattern, this.m_modelInfo.Model.CreationDate.ToLocalTime().ToShortDateString()));
                // The serial number, firmware and manufacture date lines appear only when a
                // configuration is given. Each line is left out when its value is null or empty,
                // so the tooltip can have three to six lines.
                if (this.m_modelConfig != null)
                {
                    if (!string.IsNullOrEmpty(this.m_modelConfig.instrumentSerialNum))
                    {
                        tooltip.AppendLine(string.Format(Properties.Resources.SerialNumberPattern, this.m_modelConfig.instrumentSerialNum));
                    }

                    if (!string.IsNullOrEmpty(this.m_modelConfig.instrumentFWVersion))
                    {
                        tooltip.AppendLine(string.Format(Properties.Resources.FirmwareVersionPattern, this.m_modelConfig.instrumentFWVersion));
                    }

                    if (!string.IsNullOrEmpty(this.m_modelConfig.instrumentDateOfManuf))
                    {
                        tooltip.AppendLine(string.Format(Properties.Resources.ManufacturedDatePattern, this.m_modelConfig.instrumentDateOfManuf));
                    }
                }

                string toolTipStr = tooltip.ToString();
                // The tooltip is set only on the title and image. The top panel and background
                // show no tooltip, and the close button keeps its own tooltip from the resources.
                this.toolTip1.SetToolTip(this.lblTitle, toolTipStr);
                this.toolTip1.SetToolTip(this.pbImage, toolTipStr);
            }
        }

        private void MouseEnterHandler(object sender, EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        private void MouseLeaveHandler(object sender, EventArgs e)
        {
            this.OnMouseLeave(e);
        }

        private void MouseHoverHandler(object sender, EventArgs e)
        {
            this.OnMouseHover(e);
        }

        /// <summary>
        /// Handles <see cref="Control.OnMouseHover"/>. Shows the close button when this control is hovered over by the mouse.
        /// </summary>
        /// <param name="e">The standard event args.</param>
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            this.btnClose.Visible = true;
        }

        /// <summary>
        /// Builds a tile with no configuration. Its tooltip then has no serial, firmware or date
        /// lines, and selecting it passes a null configuration.
        /// </summary>
        public HomeInstrumentSelectorItem(PartsFinderModelInfo modelInfo) : this(modelInfo, null)
        {
  
        }

        #endregion Constructors in initializers

        #region Event handlers

        /// <summary>
        /// Handles <see cref="Control.OnMouseEnter"/>. Shows the selected background.
        /// </summary>
        /// <param name="e">The standard event args.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.BackgroundImage = Properties.Resources.buttonselected;
        }

        /// <summary>
        /// Handles <see cref="Control.OnMouseLeave"/>. Clears the selected background.
        /// </summary>
        /// <param name="e">The standard event args.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clearing the hover background here runs on every child's MouseLeave too, because the
            // children forward their leave events to this handler. Moving from one child to
            // another can clear it even while the pointer is still inside the tile, until the next
            // enter sets it again.
            this.BackgroundImage = null;    

            // hide the close button
            if (!this.RectangleToScreen(this.ClientRectangle).Contains(MousePosition))
            {
                this.btnClose.Visible = false;
            }
        }

        #endregion Event handlers

        #region Properties

        /// <summary>
        /// Gets the title of the selected instrument.
        /// </summary>
        public string ModelTitle
        {
            get
            {
                return this.lblTitle.Text;
            }
        }

        /// <summary>
        /// Gets a reference to the currently selected model info.
        /// </summary>
        public PartsFinderModelInfo ModelInfo
        {
            get
            {
                return this.m_modelInfo;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the item is in an updated state.
        /// </summary>
        public bool Updated
        {
            get
            {
                return this.m_updated;
            }

            // The tile only stores this flag and never reads it for its own display.
            set
            {
                this.m_updated = value;
            }
        }

        /// <summary>
        /// Indicates whether or not the FSE icon is visible.
        /// </summary>
        public bool SetFSEIconVisible
        {
            get
            {
                return this.pbFSEIcon.Visible;
            }
            
            // Shows or hides the FSE icon picture; nothing else in the tile changes with it.
            set
            {
                this.pbFSEIcon.Visible = value;
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Raised when the instrument is selected.
        /// </summary>
        public event InstrumentSelectedEventHandler InstrumentSelected;

        /// <summary>
        /// Raised when the user requests the instrument for uninstall.
        /// </summary>
        public event InstrumentUninstallRequestEventHandler InstrumentUninstallRequest;

        #endregion Events

        #region Event Subscription Logic

        /// <summary>
        /// Handles click events for the top panel.
        /// </summary>
        /// <param name="sender">Standard reference to the sender.</param>
        /// <param name="e">Standard event args.</param>
        private void pnlTop_Click(object sender, MouseEventArgs e)
        {
            this.Clicked(sender, e);
        }

        /// <summary>
        /// Handles click events for the instrument icon image.
        /// </summary>
        /// <param name="sender">Standard reference to the sender.</param>
        /// <param name="e">Standard event args.</param>
        private void pbImage_Click(object sender, MouseEventArgs e)
        {
            this.Clicked(sender, e);
        }

        /// <summary>
        /// Handles click events for the label.
        /// </summary>
        /// <param name="sender">Standard reference to the sender.</param>
        /// <param name="e">Standard event args.</param>
        private void lblTitle_Click(object sender, MouseEventArgs e)
        {
            this.Clicked(sender, e);
        }

        /// <summary>
        /// Handles mouse click events.
        /// </summary>
        /// <param name="e">Standard event args.</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Clicks on the tile's bare background arrive here. Clicks on the title, image or top
            // panel come through their own handlers, so each click raises the selection at most
            // once.
            this.Clicked(this, e);
        }

        /// <summary>
        /// Handles click events.
        /// </summary>
        /// <param name="sender">Standard reference to the sender.</param>
        /// <param name="e">Standard event args.</param>
        private void Clicked(object sender, MouseEventArgs e)
        {
            // Only a left click selects the instrument; right and middle clicks are ignored. The
            // selection carries both the model info and the configuration, which may be null.
            if (e.Button == MouseButtons.Left && this.InstrumentSelected != null)
            {
                this.InstrumentSelected(this, new InstrumentSelectedEventArgs(this.m_modelInfo, this.m_modelConfig));
            }
        }

        public delegate void InstrumentSelectedEventHandler(object sender, InstrumentSelectedEventArgs e);

        public delegate void InstrumentUninstallRequestEventHandler(object sender, InstrumentUninstallRequestEventArgs e);

        #endregion Event Subscription Logic

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container frees the tooltip registered with it. Child controls are
            // disposed through the base class.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HomeInstrumentSelectorItem));
            this.toolTip1 = new ToolTip(this.components);
            this.btnClose = new CloseButton();
            this.lblTitle = new Label();
            this.pbImage = new PictureBox();
            this.pnlTop = new Panel();
            this.pbFSEIcon = new PictureBox();
            ((ISupportInitialize)this.pbImage).BeginInit();
            this.pnlTop.SuspendLayout();
            ((ISupportInitialize)this.pbFSEIcon).BeginInit();
            this.SuspendLayout();

            // btnClose
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.toolTip1.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
            this.btnClose.UseVisualStyleBackColor = true;

            // lblTitle
            this.lblTitle.BackColor = Color.Transparent;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = Color.DarkSlateGray;
            this.lblTitle.Name = "lblTitle";

            // pbImage
            this.pbImage.BackColor = Color.Transparent;
            resources.ApplyResources(this.pbImage, "pbImage");
            this.pbImage.Name = "pbImage";
            this.pbImage.TabStop = false;

            // pnlTop
            this.pnlTop.BackColor = Color.Transparent;
            this.pnlTop.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";

            // pbFSEIcon
            this.pbFSEIcon.BackColor = Color.Transparent;
            resources.ApplyResources(this.pbFSEIcon, "pbFSEIcon");
            this.pbFSEIcon.Name = "pbFSEIcon";
            this.pbFSEIcon.TabStop = false;

            // HomeInstrumentSelectorItem
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.White;
            this.Controls.Add(this.pbFSEIcon);
            this.Controls.Add(this.pbImage);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.lblTitle);
            resources.ApplyResources(this, "$this");
            this.Name = "HomeInstrumentSelectorItem";
            ((ISupportInitialize)this.pbImage).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((ISupportInitialize)this.pbFSEIcon).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }

    /// <summary>
    /// Event args for when a user requests and instrument for uninstall.
    /// </summary>
    public class InstrumentUninstallRequestEventArgs : EventArgs
    {
        private PartsFinderModelInfo m_modelInfo;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="modelInfo">The model info to use.</param>
        public InstrumentUninstallRequestEventArgs(PartsFinderModelInfo modelInfo)
        {
            m_modelInfo = modelInfo;
        }

        /// <summary>
        /// Gets the instrument model info.
        /// </summary>
        public PartsFinderModelInfo ModelInfo
        {
            get
            {
                return m_modelInfo;
            }
        }
    }

    /// <summary>
    /// Event args for when an instrument is selected.
    /// </summary>
    public class InstrumentSelectedEventArgs : EventArgs
    {
        private PartsFinderModelInfo m_modelInfo;
        private IPBModelConfiguration m_modelConfig;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="modelInfo">The instrument model info.</param>
        /// <param name="modelConfig">The instrument model config.</param>
        public InstrumentSelectedEventArgs(PartsFinderModelInfo modelInfo, IPBModelConfiguration modelConfig)
        {
            this.m_modelInfo = modelInfo;
            this.m_modelConfig = modelConfig;
        }

        /// <summary>
        /// Gets the instrument model info.
        /// </summary>
        public PartsFinderModelInfo ModelInfo
        {
            get
            {
                return this.m_modelInfo;
            }
        }

        /// <summary>
        /// Gets the instrument model config.
        /// </summary>
        public IPBModelConfiguration ModelConfiguration
        {
            get
            {
                return this.m_modelConfig;
            }
        }
    }
}
