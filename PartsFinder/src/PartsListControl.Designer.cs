#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PartsFinder.Properties;

#endregion

namespace PartsFinder
{
    partial class PartsListControl
    {
        private IContainer components;
        private Panel panel1;
        private Label lblTitle;
        private ToolStrip tlStripModelNav;
        private ToolStripButton tsbUpdateQty;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbRemove;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripDropDownButton tsDropSelected;
        private ToolStripMenuItem tsbAddToFavorites;
        private ToolStripButton tsbPrint;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripMenuItem cSVToolStripMenuItem;
        private ToolStripMenuItem tXTToolStripMenuItem;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label lblNoPartsInList;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsbQuickOrder;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PartsListControl));
            panel1 = new Panel();
            lblTitle = new Label();
            tlStripModelNav = new ToolStrip();
            tsDropSelected = new ToolStripDropDownButton();
            tsbAddToFavorites = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            tsbRemove = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            tsbPrint = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            toolStripDropDownButton2 = new ToolStripDropDownButton();
            cSVToolStripMenuItem = new ToolStripMenuItem();
            tXTToolStripMenuItem = new ToolStripMenuItem();
            tsbUpdateQty = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            tsbQuickOrder = new ToolStripButton();
            flowLayoutPanel1 = new FlowLayoutPanel();
            lblNoPartsInList = new Label();
            panel1.SuspendLayout();
            tlStripModelNav.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackgroundImage = Resources.edgegradient;
            panel1.Controls.Add(lblTitle);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // lblTitle
            // 
            resources.ApplyResources(lblTitle, "lblTitle");
            lblTitle.BackColor = Color.Transparent;
            lblTitle.ForeColor = Color.White;
            lblTitle.Name = "lblTitle";
            // 
            // tlStripModelNav
            // 
            resources.ApplyResources(tlStripModelNav, "tlStripModelNav");
            tlStripModelNav.BackColor = Color.Transparent;
            tlStripModelNav.BackgroundImage = Resources.topgradient;
            tlStripModelNav.GripMargin = new Padding(0);
            tlStripModelNav.GripStyle = ToolStripGripStyle.Hidden;
            tlStripModelNav.Items.AddRange(new ToolStripItem[]
                                               {
                                                   tsDropSelected,
                                                   toolStripSeparator1,
                                                   tsbRemove,
                                                   toolStripSeparator2,
                                                   tsbPrint,
                                                   toolStripSeparator3,
                                                   toolStripDropDownButton2,
                                                   tsbUpdateQty,
                                                   toolStripSeparator4,
                                                   tsbQuickOrder
                                               });
            tlStripModelNav.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            tlStripModelNav.Name = "tlStripModelNav";
            // 
            // tsDropSelected
            // 
            tsDropSelected.BackgroundImage = Resources.buttongradient;
            resources.ApplyResources(tsDropSelected, "tsDropSelected");
            tsDropSelected.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsDropSelected.DropDownItems.AddRange(new ToolStripItem[] { tsbAddToFavorites });
            tsDropSelected.Name = "tsDropSelected";
            // 
            // tsbAddToFavorites
            // 
            tsbAddToFavorites.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbAddToFavorites.Name = "tsbAddToFavorites";
            resources.ApplyResources(tsbAddToFavorites, "tsbAddToFavorites");
            tsbAddToFavorites.Click += tsbAddToFavorites_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsbRemove
            // 
            tsbRemove.BackgroundImage = Resources.buttongradient;
            resources.ApplyResources(tsbRemove, "tsbRemove");
            tsbRemove.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbRemove.Name = "tsbRemove";
            tsbRemove.Click += tsbRemove_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsbPrint
            // 
            tsbPrint.Alignment = ToolStripItemAlignment.Right;
            tsbPrint.BackgroundImage = Resources.buttongradient;
            resources.ApplyResources(tsbPrint, "tsbPrint");
            tsbPrint.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbPrint.Name = "tsbPrint";
            tsbPrint.Click += tsbPrint_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Alignment = ToolStripItemAlignment.Right;
            toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripDropDownButton2
            // 
            toolStripDropDownButton2.Alignment = ToolStripItemAlignment.Right;
            toolStripDropDownButton2.BackgroundImage = Resources.buttongradient;
            resources.ApplyResources(toolStripDropDownButton2, "toolStripDropDownButton2");
            toolStripDropDownButton2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripDropDownButton2.DropDownItems.AddRange(new ToolStripItem[]
                                                                {
                                                                    cSVToolStripMenuItem,
                                                                    tXTToolStripMenuItem
                                                                });
            toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            // 
            // cSVToolStripMenuItem
            // 
            cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
            resources.ApplyResources(cSVToolStripMenuItem, "cSVToolStripMenuItem");
            cSVToolStripMenuItem.Click += cSVToolStripMenuItem_Click;
            // 
            // tXTToolStripMenuItem
            // 
            tXTToolStripMenuItem.Name = "tXTToolStripMenuItem";
            resources.ApplyResources(tXTToolStripMenuItem, "tXTToolStripMenuItem");
            tXTToolStripMenuItem.Click += tXTToolStripMenuItem_Click;
            // 
            // tsbUpdateQty
            // 
            tsbUpdateQty.BackgroundImage = Resources.buttongradient;
            resources.ApplyResources(tsbUpdateQty, "tsbUpdateQty");
            tsbUpdateQty.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbUpdateQty.Name = "tsbUpdateQty";
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Alignment = ToolStripItemAlignment.Right;
            toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
            // 
            // tsbQuickOrder
            // 
            tsbQuickOrder.Alignment = ToolStripItemAlignment.Right;
            tsbQuickOrder.BackgroundImage = Resources.buttongradient;
            resources.ApplyResources(tsbQuickOrder, "tsbQuickOrder");
            tsbQuickOrder.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbQuickOrder.Name = "tsbQuickOrder";
            tsbQuickOrder.Click += tsbQuickOrder_Click;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.Controls.Add(lblNoPartsInList);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblNoPartsInList
            // 
            resources.ApplyResources(lblNoPartsInList, "lblNoPartsInList");
            lblNoPartsInList.ForeColor = Color.FromArgb(119, 119, 119);
            lblNoPartsInList.Name = "lblNoPartsInList";
            // 
            // PartsListControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(flowLayoutPanel1);
            Controls.Add(tlStripModelNav);
            Controls.Add(panel1);
            Name = "PartsListControl";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            tlStripModelNav.ResumeLayout(false);
            tlStripModelNav.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
