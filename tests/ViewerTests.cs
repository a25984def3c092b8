/*
 * Tests the IPB model viewer by simulating pointer input on a 480 by 360 control that shows a
 * sample LC Pump catalog linked to an LC Detector. A subclass calls the control's protected mouse
 * handlers directly, and each test clicks at coordinates that fall inside one region of the sample
 * views. It then checks the event that region raises or the view it leads to. WaitFor pumps
 * Windows messages while it polls, and the update tests use it too.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.Analytical.Instrument.IPBModel;
using Agilent.Analytical.Instrument.IPBModel.IPBModelViewer;
using Examples;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the viewer's own mouse handlers the way a pointer would.
    /// </summary>
    public class ClickableViewer : IPBModelViewer
    {
        /// <summary>
        /// The move comes first, as with a real pointer, so any state the viewer keeps from mouse
        /// movement is in place before the click is handled.
        /// </summary>
        public void ClickAt(int x, int y)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            OnMouseMove(e);
            OnMouseClick(e);
        }

        public void HoverAt(int x, int y)
        {
            OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
        }
    }

    public class ViewerTests : IDisposable
    {
        /// <summary>
        /// The click coordinates in these tests assume this size.
        /// </summary>
        private readonly ClickableViewer m_viewer = new ClickableViewer() { Size = new Size(480, 360) };
        private readonly IPBModel m_model = MakeCatalog.Build("LC Pump", "A.1.6.1", "LC", "LC Detector");

        public ViewerTests()
        {
            m_viewer.Model = m_model;
        }

        public void Dispose()
        {
            m_viewer.Dispose();
        }

        [Fact]
        public void ShowPartsRegionRaisesPartsSelectedWithItsParts()
        {
            IPBModelViewRegionPartsSelectedEventArgs selected = null;
            m_viewer.IPBModelViewRegionPartsSelected += (s, e) => selected = e;
            m_viewer.ClickAt(160, 180);
            Assert.Equal("Seals", selected.RegionSelected.RegionName);
            Assert.Equal(new[] { "0905-1175", "5063-6589" }, Array.ConvertAll(selected.PartsInSelectedRegion, p => p.PartNumber));
        }

        [Fact]
        public void ShowModelViewRegionDrillsIntoTheSubViewAndKeepsTheTrail()
        {
            IPBModelViewRegionNavigationEventArgs moved = null;
            m_viewer.IPBModelViewRegionNavigation += (s, e) => moved = e;
            m_viewer.ClickAt(60, 180);
            Assert.Equal("Front", moved.OldView.Name);
            Assert.Equal("Pump", moved.NewView.Name);
            Assert.Equal("Pump", m_viewer.CurrentView.Name);
            // The trail holds the starting view plus the drilled-in one; its first entry records
            // the Pump region that was clicked.
            IPBModelViewRegionPair[] history = m_viewer.History;
            Assert.Equal(2, history.Length);
            Assert.Equal("Pump", history[0].Region.RegionName);

            // Moving to another view keeps the trail at two entries, while returning to the
            // primary view cuts it back to one.
            m_viewer.SetCurrentView(m_model.Views[2]);
            Assert.Equal(2, m_viewer.History.Length);
            m_viewer.SetCurrentView(m_model.PrimaryView);
            Assert.Single(m_viewer.History);
        }

        [Fact]
        public void LaunchWebAndShowModelRegionsRaiseTheirEvents()
        {
            string link = null, modelName = null;
            m_viewer.IPBModelViewRegionLinkSelected += (s, e) => link = e.Link;
            m_viewer.IPBModelNavigationRequested += (s, e) => modelName = e.RequestedModelName;
            // Two regions in one test: the first raises a link event, the second a request to open
            // another model by name.
            m_viewer.ClickAt(260, 180);
            m_viewer.ClickAt(360, 180);
            Assert.Equal("http://127.0.0.1:8765/manual.html", link);
            Assert.Equal("LC Detector", modelName);
        }

        [Fact]
        public void RotateArrowsMoveToTheOrientedViewBeside()
        {
            List<string> views = new List<string>();
            m_viewer.IPBModelViewRegionNavigation += (s, e) => views.Add(e.NewView.Name);
            // Points near the bottom left and bottom right corners hit the rotate arrows.
            // Navigation is awaited by polling rather than assumed to happen at once.
            m_viewer.ClickAt(5, 300);
            WaitFor(() => views.Count == 1);
            Assert.Equal("Back", m_viewer.CurrentView.Name);
            m_viewer.ClickAt(475, 300);
            WaitFor(() => views.Count == 2);
            Assert.Equal(new[] { "Back", "Front" }, views.ToArray());
        }

        [Fact]
        public void PaintsTheViewWithItsArrowsAndARegionTooltip()
        {
            m_viewer.HoverAt(160, 180);
            Assert.Equal(Cursors.Hand, m_viewer.Cursor);
            using (Bitmap bitmap = new Bitmap(480, 360))
            {
                // Nothing is asserted about the pixels; the test passes if painting, with parts
                // and then with Parts set to null, does not throw.
                m_viewer.DrawToBitmap(bitmap, new Rectangle(0, 0, 480, 360));
                m_viewer.CurrentView.Parts = null;
                m_viewer.DrawToBitmap(bitmap, new Rectangle(0, 0, 480, 360));
            }
        }

        [Fact]
        public void AnAnimationStopsWhenItsViewIsLeft()
        {
            // Three frames of a 2 x 2 GIF.
            m_model.PrimaryView.ImageData = Convert.FromBase64String("R0lGODlhAgACAPAAAP8AAAAAACH5BAAKAAAAIf8LTkVUU0NBUEUyLjADAQAAACwAAAAAAgACAAACAoRRACH5BAAKAAAALAAAAAACAAIAgAAA/wAAAAIChFEAIfkEAAoAAAAsAAAAAAIAAgCAAIAAAAAAAgKEUQA7");
            m_viewer.SetCurrentView(m_model.PrimaryView);
            // The step that each paint takes; the viewer has no window here, so the animator's
            // repaints go nowhere.
            m_viewer.UpdateImageAnimation();
            // Reads the viewer's currentlyAnimating field through the Get helper, since the
            // control does not expose it.
            Assert.True(m_viewer.Get<bool>("currentlyAnimating"));
            m_viewer.SetCurrentView(m_model.Views[2]);
            Assert.False(m_viewer.Get<bool>("currentlyAnimating"));
        }

        internal static void WaitFor(Func<bool> condition)
        {
            // Gives the condition up to 10 seconds, pumping messages so callbacks queued for the
            // UI thread can run. The final assertion re-checks the condition, so a timeout fails
            // the test.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(condition());
        }
    }
}
