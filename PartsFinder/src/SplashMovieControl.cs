using System;
using System.Drawing;
using System.Windows.Forms;

namespace PartsFinder
{
    /// <summary>
    /// The start-up screen: the logo, a progress text and an activity bar. No movie ships, so
    /// Play starts nothing but the bar and raises Started once the control is shown; the tutorial
    /// shows its text in place of the movie.
    /// </summary>
    public class SplashMovieControl : UserControl
    {
        public delegate void MovieStartedEventHandler(object sender, EventArgs e);
        public delegate void MovieStoppedEventHandler(object sender, EventArgs e);

        public event MovieStartedEventHandler Started;
        public event MovieStoppedEventHandler Stopped;

        private PictureBox m_logo = new PictureBox();
        private Label m_progressText = new Label();
        private ProgressBar m_activity = new ProgressBar();
        private Button m_close = new Button();

        public SplashMovieControl()
        {
            BackColor = Color.White;
            m_logo.Image = PartsFinder.Properties.Resources.logo;
            m_logo.SizeMode = PictureBoxSizeMode.CenterImage;
            m_logo.Dock = DockStyle.Fill;
            m_progressText.Dock = DockStyle.Bottom;
            m_progressText.Height = 40;
            m_progressText.TextAlign = ContentAlignment.MiddleCenter;
            m_activity.Dock = DockStyle.Bottom;
            m_activity.Height = 12;
            m_activity.Style = ProgressBarStyle.Marquee;
            m_close.Text = "X";
            m_close.Size = new Size(24, 24);
            m_close.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_close.Visible = false;
            m_close.Click += delegate(object sender, EventArgs e)
            {
                if (Stopped != null)
                {
                    Stopped(this, EventArgs.Empty);
                }
            };
            Controls.Add(m_logo);
            Controls.Add(m_progressText);
            Controls.Add(m_activity);
            Controls.Add(m_close);
            m_close.BringToFront();
        }

        /// <summary>
        /// The text under the logo: load progress, or the tutorial text.
        /// </summary>
        public string ProgressText
        {
            get { return m_progressText.Text; }
            set { m_progressText.Text = value; }
        }

        /// <summary>
        /// Shows a close button in the top right corner that raises Stopped.
        /// </summary>
        public bool closeButton
        {
            get { return m_close.Visible; }
            set
            {
                m_close.Location = new Point(ClientSize.Width - m_close.Width - 4, 4);
                m_close.Visible = value;
            }
        }

        /// <summary>
        /// Raises Started from the message loop, so it comes once the form around the control is
        /// shown.
        /// </summary>
        public void Play()
        {
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            BeginInvoke(new MethodInvoker(delegate
            {
                if (Started != null)
                {
                    Started(this, EventArgs.Empty);
                }
            }));
        }

        /// <summary>
        /// Shows the tutorial: its text takes the whole control in place of the activity bar.
        /// </summary>
        public void PlayTutorial()
        {
            m_activity.Visible = false;
            m_progressText.Height = ClientSize.Height / 2;
        }
    }
}
