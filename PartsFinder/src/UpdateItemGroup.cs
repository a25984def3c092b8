using System.Drawing;
using System.Windows.Forms;

namespace PartsFinder
{
    /// <summary>
    /// The update rows of one category under a title bar that shows the category; its height
    /// follows its rows.
    /// </summary>
    public class UpdateItemGroup : UserControl
    {
        private Label m_title = new Label();
        private FlowLayoutPanel m_items = new FlowLayoutPanel();

        public UpdateItemGroup()
        {
            m_title.Dock = DockStyle.Top;
            m_title.Height = 24;
            m_title.TextAlign = ContentAlignment.MiddleLeft;
            m_title.Font = new Font(Font, FontStyle.Bold);
            m_title.ForeColor = Color.White;
            m_title.BackgroundImage = PartsFinder.Properties.Resources.edgegradient;
            m_items.Dock = DockStyle.Fill;
            m_items.FlowDirection = FlowDirection.TopDown;
            m_items.WrapContents = false;
            Controls.Add(m_items);
            Controls.Add(m_title);
            Height = m_title.Height;
        }

        /// <summary>
        /// The category of the rows, shown as the title.
        /// </summary>
        public string Category
        {
            get { return m_title.Text; }
            set { m_title.Text = value; }
        }

        /// <summary>
        /// The rows of the group.
        /// </summary>
        public Control.ControlCollection Items
        {
            get { return m_items.Controls; }
        }

        public void AddItem(UpdatesListItem item)
        {
            m_items.Controls.Add(item);
            FitHeight();
        }

        public void RemoveItem(UpdatesListItem item)
        {
            m_items.Controls.Remove(item);
            FitHeight();
        }

        /// <summary>
        /// Removes the row whose catalog ID matches; nothing happens when none does.
        /// </summary>
        public void RemoveItem(string id)
        {
            foreach (UpdatesListItem item in m_items.Controls)
            {
                if (item.ModelInfo.ID == id)
                {
                    RemoveItem(item);
                    return;
                }
            }
        }

        private void FitHeight()
        {
            int height = m_title.Height;
            foreach (Control row in m_items.Controls)
            {
                height += row.Height + row.Margin.Vertical;
            }
            Height = height;
        }
    }
}
