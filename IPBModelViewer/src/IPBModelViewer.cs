/*
 * Shows one view of a parts model as a centred image, highlights the clickable region under the
 * mouse, and turns clicks into view changes or events. Setting Model shows its primary view
 * through SetCurrentView. That call updates the navigation history, the image, the four edge
 * arrows and the matrix that maps region paths onto the control. Clicking a shown arrow starts a
 * timer-driven fade that swaps to the neighbouring oriented view partway through. OnMouseMove
 * picks the region to highlight, and OnPaint draws it with a tooltip listing its parts. A click
 * passes that region to OnRegionSelected, which navigates or raises one of the four events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Agilent.Analytical.Instrument.IPBModel.IPBModelViewer.Properties;



namespace Agilent.Analytical.Instrument.IPBModel.IPBModelViewer
{
    public class IPBModelViewer : System.Windows.Forms.Control
    {
        /// <summary>
        /// Raised from OnRegionSelected for ShowParts and ShowServiceParts regions. The array holds
        /// the view's own parts for the region followed by driver-provided parts converted to view
        /// parts.
        /// </summary>
        public delegate void IPBModelViewRegionPartsSelectedEventHandler(object sender, IPBModelViewRegionPartsSelectedEventArgs e);
        public event IPBModelViewRegionPartsSelectedEventHandler IPBModelViewRegionPartsSelected;

        /// <summary>
        /// Raised for LaunchWeb regions. The arguments carry only the region, so acting on the link
        /// is left to the handler.
        /// </summary>
        public delegate void IPBModelViewRegionLinkSelectedEventHandler(object sender, IPBModelViewRegionLinkSelectedEventArgs e);
        public event IPBModelViewRegionLinkSelectedEventHandler IPBModelViewRegionLinkSelected;

        /// <summary>
        /// Raised after the view has changed, from two places: region clicks pass the clicked
        /// region, and completed arrow transitions pass null as the region.
        /// </summary>
        public delegate void IPBModelViewRegionNavigationEventHandler(object sender, IPBModelViewRegionNavigationEventArgs e);
        public event IPBModelViewRegionNavigationEventHandler IPBModelViewRegionNavigation;


        /// <summary>
        /// Raised for ShowModel regions with a non-empty ActionValue. The control itself keeps its
        /// current view.
        /// </summary>
        public delegate void IPBModelNavigationRequestedEventHandler(object sender, IPBModelNavigationRequestedEventArgs e);
        public event IPBModelNavigationRequestedEventHandler IPBModelNavigationRequested;

        IPBModel m_model;
        public IPBModel Model
        {
            get { return m_model; }
            // A model whose primary view is set is shown at once, with history reset. Assigning
            // null, or a model without a primary view, only stores the reference and leaves the
            // previous view and image on screen.
            set
            {
                m_model = value;
                if (m_model != null && m_model.PrimaryView != null)
                {
                    SetCurrentView(m_model.PrimaryView);
                }
            }
        }

        /// <summary>
        /// Null until SetCurrentView runs with a model set. OnMouseMove and OnSizeChanged test for
        /// null, while the arrow moves and painting of service icons read it directly.
        /// </summary>
        IPBModelView m_currentView;
        /// <summary>
        /// Each entry pairs a shown view with the region clicked to leave it. Region stays null
        /// until OnRegionSelected fills it in for the last entry.
        /// </summary>
        List<IPBModelViewRegionPair> m_History = new List<IPBModelViewRegionPair>();

        public IPBModelViewRegionPair[] History
        {
            // Returns a copy, so callers cannot change the list. GetToolTipForRegion and
            // OnRegionSelected pass this copy to the model when asking for driver-provided parts.
            get { return m_History.ToArray(); }
        }
       

        public IPBModelViewer()
        {
            // Double buffering keeps the frequent repaints from the fade timer, animation frames
            // and every mouse move from flickering. The 50 ms tick sets the pace of the fade,
            // about twenty opacity steps per second.
            DoubleBuffered = true;
            rotateTimer.Interval = 50;
            rotateTimer.Tick += new EventHandler(rotateTimer_Tick);
            outlinePen = new Pen(Color.LightSteelBlue);
            Color serviceColor = Color.FromArgb(0, 153, 204);
            // The 4-pixel service pen lets service regions stand out by outline alone, because
            // OnPaint draws them without a fill.
            ServiceOutlinePen = new Pen(serviceColor, 4);
            indexBrush = new SolidBrush(ControlPaint.Dark(Color.LightSteelBlue));
        }

        /// <summary>
        /// Callback handed to ImageAnimator. It only requests a repaint; the frame itself is
        /// advanced in UpdateImageAnimation during that paint.
        /// </summary>
        private void OnFrameChanged(Object o, EventArgs e)
        {
            Invalidate();

        }



        /// <summary>
        /// SetCurrentView resets both counters for each new image. Together they limit an animated
        /// image to a single pass.
        /// </summary>
        int ImageFrameCount = 1;
        int ImageCurrentFrame = 1;
        bool currentlyAnimating = false;
        
        /// <summary>
        /// Called on every paint. Trace for a 4-frame image: the first paint starts ImageAnimator
        /// with the counter at 1. The next three paints call UpdateFrames and raise the counter to
        /// 2, 3 and 4. The paint after that finds 4 not below 4 and stops the animator, so the
        /// image plays once and then stays put. A single-frame image never starts, since 1 is not
        /// below 1.
        /// </summary>
        public void UpdateImageAnimation()
        {
            if (currentlyAnimating)
            {
                if(ImageCurrentFrame < ImageFrameCount)
                {
                    ImageAnimator.UpdateFrames(Image);
                    ImageCurrentFrame++;
                }
                else
                {
                    // The handler passed here is a new delegate for the same method on the same
                    // object. Delegates with the same target and method compare equal, so this
                    // removes the subscription made when animation started.
                    ImageAnimator.StopAnimate(
                    Image,
                    new EventHandler(this.OnFrameChanged));
                    currentlyAnimating = false;
                }
            }
            else
            {
                if(ImageCurrentFrame < ImageFrameCount && Image != null)
                { 
                    if (ImageAnimator.CanAnimate(Image))
                    {
                        currentlyAnimating = true;
                        ImageAnimator.Animate(
                            Image,
                            new EventHandler(this.OnFrameChanged));
                    }
                }
            }
        }

        public IPBModelView CurrentView
        {
            get { return m_currentView; }
        }
        /// <summary>
        /// Resets navigation history. The Model setter and completed arrow transitions use this
        /// overload.
        /// </summary>
        public void SetCurrentView(IPBModelView newView)
        {
            SetCurrentView(newView, true);
        }
        /// <summary>
        /// Does nothing without a model, and newView must be non-null because its members are read
        /// directly. When reset is requested, an oriented view clears the history completely. A
        /// non-oriented view removes its first earlier entry and everything after it, so returning
        /// to a view behaves like going back. Example: history A,B,C and a new non-oriented B gives
        /// index 1; two entries are removed, leaving A, and B is appended to give A,B. Without
        /// reset the view is simply appended.
        /// </summary>
        public void SetCurrentView(IPBModelView newView, bool resetNavHistoryAtView)
        {

            if (m_model != null)
            {
                m_currentView = newView;
                if (resetNavHistoryAtView)
                {
                    int findViewIndex = -1;
                    if (newView.HasOrientation)
                    {
                        findViewIndex = 0;
                    }
                    
                    else
                    {
                        foreach (IPBModelViewRegionPair pair in m_History)
                        {
                            if (pair.View.ID == newView.ID)
                            {
                                findViewIndex = m_History.IndexOf(pair);
                                break;
                            }
                        }
                    }
                    if (findViewIndex >= 0)
                    {
                        m_History.RemoveRange(findViewIndex, m_History.Count - findViewIndex);
                    }
                }
                // The new entry starts with a null region, which OnRegionSelected fills in when a
                // region on this view is clicked.
                m_History.Add(new IPBModelViewRegionPair(m_currentView, null));

                // A running animation belongs to the old image, so it is stopped before the image
                // is replaced; the new image starts its own on the next paint.
                if (currentlyAnimating)
                {
                    ImageAnimator.StopAnimate(Image, new EventHandler(this.OnFrameChanged));
                    currentlyAnimating = false;
                }

                Image = m_currentView.Image;
                if (Image != null)
                {

                    // Counts frames along the image's first frame dimension: the number of frames
                    // for an animated image, and 1 for a still one.
                    Guid dimension = Image.FrameDimensionsList[0];
                    ImageFrameCount = Image.GetFrameCount(new FrameDimension(dimension)); //number of frames
                    ImageCurrentFrame = 1;
                }
      

                // Arrows only apply to oriented views, so other views hide all four. Mouse
                // handling tests the same flags, so this also switches off the edge strips.
                if (m_currentView.HasOrientation)
                {
                    DetermineArrows(m_currentView.Orientation.Vertical, m_currentView.Orientation.Horizontal, m_model.Views);
                }
                else
                {
                    showTopArrow = false;
                    showBottomArrow = false;
                    showRightArrow = false;
                    showLeftArrow = false;
                }
               
                // Region paths are stored in image pixel coordinates, and this matrix shifts them
                // by the offset OnPaint uses to centre the image. Example: a 400×300 image in an
                // 800×600 control is offset by (200,150). With no image the identity matrix is
                // kept. OnResize rebuilds it the same way.
                translateMatrix = new Matrix();
                if (Image != null)
                {
                    translateMatrix.Translate(Width / 2 - Image.Width / 2, Height / 2 - Image.Height / 2);
                }
                Invalidate();
            }

        }
        /// <summary>
        /// DetermineArrows sets these flags, and OnPaint, OnMouseMove and OnMouseClick read them.
        /// An arrow is therefore drawn and clickable only where a matching move exists.
        /// </summary>
        bool showTopArrow;
        bool showBottomArrow;
        bool showRightArrow;
        bool showLeftArrow;

        /// <summary>
        /// False while the old view fades out, true while the new one fades in. BoxTransition sets
        /// it back to false on every start.
        /// </summary>
        bool fadeDirectionIn= false;
        /// <summary>
        /// Its Tag holds a two-element array of the old and new view, set by BoxTransition and read
        /// on each tick.
        /// </summary>
        Timer rotateTimer = new Timer();
        /// <summary>
        /// Alpha multiplier applied to the view image in OnPaint; 1 is fully opaque.
        /// </summary>
        double ImageOpacity = 1;

        
        /// <summary>
        /// Fading out lowers opacity by 0.1 per tick until it drops under 0.5, then turns around.
        /// An inbound tick that still finds opacity under 0.5 shows the new view, which resets
        /// history, and raises the navigation event with a null region. After that, opacity climbs
        /// by 0.1 per tick until it reaches 1, where it is clamped and the timer stops. A full
        /// out-and-in pass takes on the order of ten ticks, about half a second.
        /// </summary>
        private void rotateTimer_Tick(object sender, EventArgs e)
        {
            if (fadeDirectionIn)
            {
                System.Windows.Forms.Timer t = (System.Windows.Forms.Timer)sender;
                if (ImageOpacity >= 1.0)
                {
                    ImageOpacity = 1.0;
                    t.Stop();
                }
                else
                {
                    if (ImageOpacity < .5)
                    {
                        IPBModelView[] viewSet = (IPBModelView[])t.Tag;
                        SetCurrentView(viewSet[1]);

                        if (IPBModelViewRegionNavigation != null)
                        {
                            IPBModelViewRegionNavigation(this, new IPBModelViewRegionNavigationEventArgs(viewSet[0], viewSet[1], null));
                        }
                    }

                    ImageOpacity = ImageOpacity + .1;
                }
            }
            else
            {

                ImageOpacity = ImageOpacity - .1;
                if (ImageOpacity < .5)
                {
                    fadeDirectionIn = true;

                }
            }

            Invalidate();
        }
        /// <summary>
        /// Stopping first restarts any running transition. ImageOpacity is not reset, so a
        /// transition begun during another one carries on from the current opacity.
        /// </summary>
        void BoxTransition(IPBModelView oldView, IPBModelView newView)
        {
            rotateTimer.Stop();
            fadeDirectionIn = false;
            rotateTimer.Tag = new IPBModelView[] { oldView, newView };
            rotateTimer.Start();
        }

        /// <summary>
        /// Rotation keeps the vertical row and cycles the horizontal side Back → Right → Left →
        /// Front → Back. RotateRight walks the same cycle in reverse. No move happens if no view
        /// matches.
        /// </summary>
        void RotateLeft()
        {
            
            if (m_currentView.HasOrientation)
            {


                // Each case looks for the next side in the cycle within the same vertical row. The
                // first match in m_model.Views order is used.
                switch (m_currentView.Orientation.Horizontal)
                {
                    case IPBModelViewHorizontalOrientation.Back:
                        foreach (IPBModelView newView in m_model.Views)
                        {
                            if (newView.HasOrientation)
                            {
                                if (newView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Right && newView.Orientation.Vertical == m_currentView.Orientation.Vertical)
                                {
                                    BoxTransition(m_currentView, newView);
                                    
                                    return;
                                }
                            }
                        }
                            break;

                    case IPBModelViewHorizontalOrientation.Left:
                        foreach (IPBModelView newView in m_model.Views)
                        {
                            if (newView.HasOrientation)
                            {

                                if (newView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Front && newView.Orientation.Vertical == m_currentView.Orientation.Vertical)
                                {
                                    BoxTransition(m_currentView, newView);
                                  
                                    return;
                                }
                            }
                        }
                        break;
                    case IPBModelViewHorizontalOrientation.Right:
                        foreach (IPBModelView newView in m_model.Views)
                        {
                            if (newView.HasOrientation)
                            {

                                if (newView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Left && newView.Orientation.Vertical == m_currentView.Orientation.Vertical)
                                {
                                    BoxTransition(m_currentView, newView);
                                    
                                    return;
                                }
                            }
                        }
                        break;
                    case IPBModelViewHorizontalOrientation.Front:
                        foreach (IPBModelView newView in m_model.Views)
                        {
                            if (newView.HasOrientation)
                            {
                                if (newView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Back && newView.Orientation.Vertical == m_currentView.Orientation.Vertical)
                                {
                                    BoxTransition(m_currentView, newView);
                                    
                                    return;
                                }
                            }
                        }
                        break;
                }
            }
        }
        void RotateRight()
        {
            if (m_currentView.HasOrientation)
            {

                // Reverse mapping: Back goes to Front, Front to Left, Left to Right and Right to
                // Back. DetermineArrows shows the right arrow exactly when one of these targets
                // exists.
                switch (m_currentView.Orientation.Horizontal)
                {
                    case IPBModelViewHorizontalOrientation.Back:
                        foreach (IPBModelView newView in m_model.Views)
                        {
                            if (newView.HasOrientation)
                            {
                                if (newView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Front && newView.Orientation.Vertical == m_currentView.Orientation.Vertical)
                                {
                                    BoxTransition(m_currentView, newView);
                                    
                                    return;
                                }
                            }
                        }
                        break;

                    case IPBModelViewHorizontalOrientation.Left:
                        foreach (IPBModelView newView in m_model.Views)
                        {
                            if (newView.HasOrientation)
                            {

                                if (newView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Right && newView.Orientation.Vertical == m_currentView.Orientation.Vertical)
                                {
                                    BoxTransition(m_currentView, newView);
                                    
                                    return;
                                }
                            }
                        }
                        break;
                    case IPBModelViewHorizontalOrientation.Right:
                        foreach (IPBModelView newView in m_model.Views)
                        {
                            if (newView.HasOrientation)
                            {

                                if (newView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Back && newView.Orientation.Vertical == m_currentView.Orientation.Vertical)
                                {
                                    BoxTransition(m_currentView, newView);
                                    
                                    return;
                                }
                            }
                        }
                        break;
                    case IPBModelViewHorizontalOrientation.Front:
                        foreach (IPBModelView newView in m_model.Views)
                        {
                            if (newView.HasOrientation)
                            {
                                if (newView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Left && newView.Orientation.Vertical == m_currentView.Orientation.Vertical)
                                {
                                    BoxTransition(m_currentView, newView);
                                    
                                    return;
                                }
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// From Bottom, an exact horizontal match in the Top row is preferred and the
        /// Back-horizontal Top view is the fallback. From Center, up goes to Bottom. A Top view
        /// has no upward move.
        /// </summary>
        void TiltUp()
        {
            if (m_currentView.HasOrientation)
            {
                switch (m_currentView.Orientation.Vertical)
                {
                    // The scan continues after a Back view is remembered, so an exact horizontal
                    // match later in the list still wins. If several Top/Back views exist, the
                    // last one seen is kept. Example: from Bottom/Left with Top/Back and Top/Front
                    // present, no Top/Left exists, so Top/Back is chosen.
                    case IPBModelViewVerticalOrientation.Bottom:
                        IPBModelView matchOpposite = null;
                        foreach (IPBModelView newView in m_model.Views)
                        {
                            if (newView.HasOrientation)
                            {

                                if (newView.Orientation.Vertical == IPBModelViewVerticalOrientation.Top)
                                {
                                    if (newView.Orientation.Horizontal == this.m_currentView.Orientation.Horizontal)
                                    {
                                        BoxTransition(m_currentView, newView);
                                       
                                        return;
                                    }
                                    else if (newView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Back)
                                    {
                                        matchOpposite = newView;
                                    }
                                }
                            }
                        }
                        if (matchOpposite != null)
                        {
                            BoxTransition(m_currentView, matchOpposite);
                            
                        }
                        break;

                    // From the Center row, up leads to the Bottom view with the same horizontal
                    // side only; there is no fallback.
                    case IPBModelViewVerticalOrientation.Center:
                        foreach (IPBModelView newView in m_model.Views)
                        {
                            if (newView.HasOrientation)
                            {

                                if (newView.Orientation.Horizontal == m_currentView.Orientation.Horizontal && newView.Orientation.Vertical == IPBModelViewVerticalOrientation.Bottom)
                                {
                                    BoxTransition(m_currentView, newView);
                                    
                                    return;
                                }
                            }
                        }
                        break;

                }
            }
        }
        /// <summary>
        /// From Top, down goes to Bottom. From Bottom it goes to the Center row, with the same
        /// exact-then-back fallback as TiltUp. A Center-row view has no downward move.
        /// </summary>
        void TiltDown()
        {
            if (m_currentView.HasOrientation)
            {
                switch (m_currentView.Orientation.Vertical)
                {
                    // From Top, down requires a Bottom view with the same horizontal side; unlike
                    // the Bottom case there is no fallback.
                    case IPBModelViewVerticalOrientation.Top:
                        foreach (IPBModelView newView in m_model.Views)
                        {
                            if (newView.HasOrientation)
                            {

                                if (newView.Orientation.Horizontal == this.m_currentView.Orientation.Horizontal && newView.Orientation.Vertical == IPBModelViewVerticalOrientation.Bottom)
                                {
                                    BoxTransition(m_currentView, newView);
                                    return;
                                }
                            }
                        }
                        break;

                    case IPBModelViewVerticalOrientation.Bottom:

                        IPBModelView matchOpposite = null;
                        foreach (IPBModelView newView in m_model.Views)
                        {
                            if (newView.HasOrientation)
                            {

                                if (newView.Orientation.Vertical == IPBModelViewVerticalOrientation.Center)
                                {
                                    if (newView.Orientation.Horizontal == this.m_currentView.Orientation.Horizontal)
                                    {
                                        BoxTransition(m_currentView, newView);
                                      
                                        return;
                                    }
                                    else if (newView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Back)
                                    {
                                        matchOpposite = newView;
                                    }
                                }
                            }
                        }
                        if (matchOpposite != null)
                        {
                            BoxTransition(m_currentView, matchOpposite);
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// Width in pixels of the edge strips where mouse moves and clicks count as arrow hits. It
        /// does not depend on the sizes of the arrow images drawn there.
        /// </summary>
        int arrowSize = 30;
        /// <summary>
        /// Clears all four flags and rebuilds them by scanning every view, mirroring the targets
        /// RotateLeft, RotateRight, TiltUp and TiltDown would find. Example: from Center/Front with
        /// a Bottom/Front view present, the top arrow turns on. A Top/Front view alone would not
        /// turn it on, because TiltUp goes from Center only to Bottom.
        /// </summary>
        void DetermineArrows(IPBModelViewVerticalOrientation currentVerticalOrientation , IPBModelViewHorizontalOrientation currentHorizontalOrientation, IPBModelView[] modelViews)
        {
            showTopArrow = false;
            showBottomArrow = false;
            showLeftArrow = false;
            showRightArrow = false;
            foreach (IPBModelView checkView in modelViews)
            {
                if (checkView.HasOrientation)
                {
                    // Same side, so only vertical moves apply, following TiltUp and TiltDown.
                    // Center to Bottom and Bottom to Top count as up; Top to Bottom and Bottom to
                    // Center count as down.
                    if (checkView.Orientation.Horizontal == currentHorizontalOrientation)
                    {
                        if ((currentVerticalOrientation == IPBModelViewVerticalOrientation.Center && checkView.Orientation.Vertical == IPBModelViewVerticalOrientation.Bottom) || (currentVerticalOrientation == IPBModelViewVerticalOrientation.Bottom && checkView.Orientation.Vertical == IPBModelViewVerticalOrientation.Top))
                        {
                            showTopArrow = true;
                        }
                        if ((currentVerticalOrientation == IPBModelViewVerticalOrientation.Top && checkView.Orientation.Vertical == IPBModelViewVerticalOrientation.Bottom) || (currentVerticalOrientation == IPBModelViewVerticalOrientation.Bottom && checkView.Orientation.Vertical == IPBModelViewVerticalOrientation.Center))
                        {
                            showBottomArrow = true;
                        }
                    }
                    else
                    {
                        // From a bottom view, tilting also falls back to the back-horizontal
                        // view of the target row. These two checks show the arrows for that
                        // fallback.
                        if (checkView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Back && checkView.Orientation.Vertical == IPBModelViewVerticalOrientation.Top && currentVerticalOrientation == IPBModelViewVerticalOrientation.Bottom)
                        {
                            showTopArrow = true;
                        }
                        if (checkView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Back && checkView.Orientation.Vertical == IPBModelViewVerticalOrientation.Center && currentVerticalOrientation == IPBModelViewVerticalOrientation.Bottom)
                        {
                            showBottomArrow = true;
                        }
                        // Same row, different side. The left arrow marks the RotateLeft target for
                        // the current side, and the right arrow marks the RotateRight target.
                        if (checkView.Orientation.Vertical == currentVerticalOrientation)
                        {
                            switch (currentHorizontalOrientation)
                            {
                                case IPBModelViewHorizontalOrientation.Back:
                                    if (checkView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Right)
                                    {
                                        showLeftArrow = true;
                                    }
                                    else if (checkView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Front)
                                    {
                                        showRightArrow = true;
                                    }
                                    break;

                                case IPBModelViewHorizontalOrientation.Left:
                                    if (checkView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Front)
                                    {
                                        showLeftArrow = true;
                                    }
                                    else if (checkView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Right)
                                    {
                                        showRightArrow = true;
                                    }
                                    break;
                                case IPBModelViewHorizontalOrientation.Right:
                                    if (checkView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Left)
                                    {
                                        showLeftArrow = true;
                                    }
                                    else if (checkView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Back)
                                    {
                                        showRightArrow = true;
                                    }
                                    break;
                                case IPBModelViewHorizontalOrientation.Front:
                                    if (checkView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Back)
                                    {
                                        showLeftArrow = true;
                                    }
                                    else if (checkView.Orientation.Horizontal == IPBModelViewHorizontalOrientation.Left)
                                    {
                                        showRightArrow = true;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Setting a new brush repaints at once. OnPaint uses it to fill highlighted regions whose
        /// action is not a service action.
        /// </summary>
        public Brush RegionFillBrush
        {
            get { 
                return m_regionFillBrush; 
            }
            set { 
                m_regionFillBrush = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Alpha 165 of 255 keeps the highlight partly transparent, so the image shows through.
        /// </summary>
        private Brush m_regionFillBrush = new SolidBrush(Color.FromArgb(165, Color.LightSteelBlue));
        private Brush m_serviceRegionFillBrush = new SolidBrush(Color.FromArgb(165, Color.LightSeaGreen));
        /// <summary>
        /// Setting a new brush triggers a repaint, the same as RegionFillBrush.
        /// </summary>
        public Brush ServiceRegionFillBrush
        {
            get { 
                return m_serviceRegionFillBrush; 
            }
            set { 
                m_serviceRegionFillBrush = value;
                Invalidate();
            }
        }

        

        /// <summary>
        /// Bold form of the system icon title font, used for region labels, tooltips and the arrow
        /// hint boxes.
        /// </summary>
        Font indexFont = new Font(SystemFonts.IconTitleFont, FontStyle.Bold);
        Pen outlinePen;
        Pen ServiceOutlinePen;
        SolidBrush indexBrush;

        /// <summary>
        /// Copied from the current view by SetCurrentView. While it is null, OnPaint draws nothing
        /// at all, not even arrows or regions.
        /// </summary>
        Image Image = null;
        protected override void OnPaint(PaintEventArgs pe)
        {

            if (Image != null)
            {
                UpdateImageAnimation();
                // The ones on the diagonal keep the colour channels unchanged. Matrix33 scales
                // alpha by ImageOpacity, so 0.5 draws the image half transparent during a
                // transition.
                ColorMatrix cm = new ColorMatrix();
                
                cm.Matrix00 =  cm.Matrix11 = cm.Matrix22 = cm.Matrix44 = 1;
                cm.Matrix33 = (float)ImageOpacity;

                using ImageAttributes ia = new ImageAttributes();
                ia.SetColorMatrix(cm);

                // Uses the same integer-division centring as translateMatrix. Example: a
                // 401-pixel-wide image in an 800-pixel control starts at 400 − 200 = 200.
                Rectangle imageDestination =
                new Rectangle(Width / 2 - Image.Width / 2, Height / 2 - Image.Height / 2, Image.Width, Image.Height);
    
                pe.Graphics.DrawImage(Image, imageDestination, 0,0,Image.Width, Image.Height, GraphicsUnit.Pixel, ia);

 
                // Service views show an icon at a fixed 20,20 offset from the control's corner,
                // whatever the image position.
                if (m_currentView.IsServiceView)
                {
                    using Image fseImage = Resources.FSEicon;
                    pe.Graphics.DrawImage(fseImage, 20, 20);
                }


                if (showLeftArrow)
                {
                    using Image leftArrow = Resources.turn1;
                    // Arrows and their hint boxes are placed from the control's client rectangle,
                    // where the mouse strips are, and sit beside the arrow image, pointing inward.
                    pe.Graphics.DrawImage(leftArrow, new PointF(ClientRectangle.Left+2, ClientRectangle.Height / 2 - leftArrow.Height / 2));
                    if (overLeftArrow)
                    {
                        // A hint box appears only while the mouse is in the matching edge strip.
                        // The box is 5 pixels larger than the measured text, and the text sits 2
                        // pixels inside it.
                        SizeF tipSize = pe.Graphics.MeasureString(Resources.RotateLeft, indexFont);
                        float xOrigin = ClientRectangle.Left + leftArrow.Width + 5;
                        float yOrigin = ClientRectangle.Height / 2 - tipSize.Height / 2;
                        float width = tipSize.Width + 5;
                        float height = tipSize.Height + 5;
                        pe.Graphics.FillPath(new SolidBrush(Color.FromArgb(225, Color.White)), RoundedRectangle.Create(xOrigin, yOrigin, width, height));
                        pe.Graphics.DrawPath(outlinePen, RoundedRectangle.Create(xOrigin, yOrigin, width, height));
                        pe.Graphics.DrawString(Resources.RotateLeft, indexFont, indexBrush, new PointF(xOrigin + 2, yOrigin + 2));
                    }

                }
                if (showRightArrow)
                {
                    using Image rightArrow = Resources.turn2;
                    pe.Graphics.DrawImage(rightArrow, new PointF(ClientRectangle.Right-2-rightArrow.Width, ClientRectangle.Height / 2 - rightArrow.Height / 2));
                    if (overRightArrow)
                    {
                        SizeF tipSize = pe.Graphics.MeasureString(Resources.RotateRight, indexFont);
                        // Right-hand hint box: the start is chosen so the box ends just beside the
                        // arrow, at right edge − arrow width − text width − 5.
                        float xOrigin = ClientRectangle.Right - rightArrow.Width - tipSize.Width - 5;
                        float yOrigin = ClientRectangle.Height / 2 - tipSize.Height / 2;
                        float width = tipSize.Width + 5;
                        float height = tipSize.Height + 5;
                        pe.Graphics.FillPath(new SolidBrush(Color.FromArgb(225, Color.White)), RoundedRectangle.Create(xOrigin, yOrigin, width, height));
                        pe.Graphics.DrawPath(outlinePen, RoundedRectangle.Create(xOrigin, yOrigin, width, height));
                        pe.Graphics.DrawString(Resources.RotateRight, indexFont, indexBrush, new PointF(xOrigin + 2, yOrigin + 2));
                    }
                }
                if (showTopArrow)
                {
                    using Image topArrow = Resources.arrow_up;
                    pe.Graphics.DrawImage(topArrow, new PointF(ClientRectangle.Width / 2 - topArrow.Width / 2, ClientRectangle.Top+2));
                    if (overTopArrow)
                    {
                        SizeF tipSize = pe.Graphics.MeasureString(Resources.RotateTop, indexFont);
                        // The top hint is centred horizontally and sits 5 pixels below the arrow
                        // image.
                        float xOrigin = ClientRectangle.Width / 2 - tipSize.Width / 2;
                        float yOrigin = ClientRectangle.Top + topArrow.Height + 5;
                        float width = tipSize.Width + 5;
                        float height = tipSize.Height + 5;
                        pe.Graphics.FillPath(new SolidBrush(Color.FromArgb(225, Color.White)), RoundedRectangle.Create(xOrigin, yOrigin, width, height));
                        pe.Graphics.DrawPath(outlinePen, RoundedRectangle.Create(xOrigin, yOrigin, width, height));
                        pe.Graphics.DrawString(Resources.RotateTop, indexFont, indexBrush, new PointF(xOrigin + 2, yOrigin + 2));
                    }
                }
                if (showBottomArrow)
                {
                    using Image bottomArrow = Resources.arrow_down;
                    pe.Graphics.DrawImage(bottomArrow, new PointF(ClientRectangle.Width / 2 - bottomArrow.Width / 2, ClientRectangle.Bottom-2-bottomArrow.Height));
                    if (overBottomArrow)
                    {
                        SizeF tipSize = pe.Graphics.MeasureString(Resources.RotateBottom, indexFont);
                        float xOrigin = ClientRectangle.Width / 2 - tipSize.Width / 2;
                        // The bottom hint sits above the arrow image, its top placed at bottom
                        // edge − arrow height − text height − 5.
                        float yOrigin = ClientRectangle.Bottom - bottomArrow.Height - tipSize.Height - 5;
                        float width = tipSize.Width + 5;
                        float height = tipSize.Height + 5;
                        pe.Graphics.FillPath(new SolidBrush(Color.FromArgb(225, Color.White)), RoundedRectangle.Create(xOrigin, yOrigin, width, height));
                        pe.Graphics.DrawPath(outlinePen, RoundedRectangle.Create(xOrigin, yOrigin, width, height));
                        pe.Graphics.DrawString(Resources.RotateBottom, indexFont, indexBrush, new PointF(xOrigin + 2, yOrigin + 2));
                    }
                }



                // LabelPath is in image coordinates and is shifted by the image origin. The text
                // uses the current UI culture, is centred, and may spill past the rectangle
                // because of NoClip.
                foreach (IPBModelViewRegion region in m_currentView.Regions)
                {
                    if (region.HasPathLabel)
                    {
                        RectangleF labelRectangle = region.LabelPath;
                        labelRectangle.X += imageDestination.Left;
                        labelRectangle.Y += imageDestination.Top;
                        using StringFormat format = new StringFormat(StringFormatFlags.NoClip);
                        format.Alignment = StringAlignment.Center;
                        pe.Graphics.DrawString(
                            region.RegionDisplayText.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture),
                            indexFont,
                            indexBrush,
                            labelRectangle, format);
                    }
                }
                // OnMouseMove sets drawRegion. Translating a clone keeps the region's stored path
                // in image coordinates.
                if (drawRegion != null)
                {
                    using GraphicsPath translatedPath = (GraphicsPath)drawRegion.Path.Clone();
                    translatedPath.Transform(translateMatrix);

                    // Service navigation and service parts regions get only the thicker outline and no fill, so the
                    // image underneath stays visible.
                    if (drawRegion.Action != IPBModelViewRegionAction.ShowServiceModelView && drawRegion.Action != IPBModelViewRegionAction.ShowServiceParts)
                    {
                        pe.Graphics.FillPath(m_regionFillBrush, translatedPath);
                        pe.Graphics.DrawPath(outlinePen, translatedPath);
                    }
                    else
                    {
                        pe.Graphics.DrawPath(ServiceOutlinePen, translatedPath);
                    }
                    DrawRegionTooltip(drawRegion, pe.Graphics);

                }
            }
        }

        /// <summary>
        /// Puts the box 15 pixels right of the mouse, using the paint clip bounds as limits. If the
        /// box runs past the right edge, it moves left by the overflow and drops 25 pixels to clear
        /// the pointer; it is then pulled up if it passes the bottom. Example: right edge 800,
        /// mouse x 700, box width 150 gives origin 715, which overflows by 65 and moves to 650.
        /// Empty text draws nothing.
        /// </summary>
        void DrawRegionTooltip(IPBModelViewRegion toolTipRegion, Graphics graphics)
        {
            string toolTip = GetToolTipForRegion(toolTipRegion, graphics, this.Width);
            if (!string.IsNullOrEmpty(toolTip))
            {
                SizeF size = graphics.MeasureString(toolTip, indexFont);

                Point mousePos = PointToClient(MousePosition);

                float xOrigin = mousePos.X + 15;
                float yOrigin = mousePos.Y;
                float width = size.Width + 5;
                float height = size.Height + 5;

                if (xOrigin + width > graphics.ClipBounds.Right)
                {
                    xOrigin -= (xOrigin + width - graphics.ClipBounds.Right);
                    yOrigin += 25;
                }

                if (yOrigin + height > graphics.ClipBounds.Bottom)
                {
                    yOrigin -= (yOrigin + height - graphics.ClipBounds.Bottom);
                }

                graphics.FillPath(new SolidBrush(Color.FromArgb(225, Color.White)),
                   RoundedRectangle.Create(xOrigin, yOrigin,
                     width, height));

                graphics.DrawPath(outlinePen,
                    RoundedRectangle.Create(xOrigin, yOrigin,
                    width, height));

                graphics.DrawString(toolTip,
                    indexFont,
                    indexBrush,
                     new PointF(xOrigin + 2, yOrigin + 2));
            }
        }

        /// <summary>
        /// Builds "region text" followed by newline-separated part lines. Each line is cut to fit
        /// maximumLineWidth with a trailing "...". Returns just the region text when no part
        /// matches. Only parts and service parts regions list parts.
        /// </summary>
        string GetToolTipForRegion(IPBModelViewRegion toolTipRegion, Graphics graphics, float maximumLineWidth)
        {
            string regionText = toolTipRegion.RegionDisplayText.GetLocaleFromDictionary(System.Globalization.CultureInfo.CurrentUICulture);
            bool hasServiceParts = false;
            string partsString = null;
            if (toolTipRegion.Action == IPBModelViewRegionAction.ShowParts ||
                toolTipRegion.Action == IPBModelViewRegionAction.ShowServiceParts)
            {
                // Counts the view's own parts for this region, shown or not; only the first four
                // produce lines. Driver-provided parts are listed first and do not count toward
                // this limit.
                int newLines = 0;

                foreach (IPBModelConfigPart driverProvidedpart in
                    this.m_model.GetDriverProvidedPartsForView(m_currentView, History))
                {
                    if (driverProvidedpart.Region == toolTipRegion.ID)
                    {
                        if (!string.IsNullOrEmpty(partsString))
                        {
                            partsString += "\n";
                        }

                        string partString = driverProvidedpart.PartNumber + ": " + driverProvidedpart.PartDescription;
                        // Drops one character at a time until the text plus "..." fits, then trims
                        // trailing spaces before adding the dots. Example: at 10 pixels per
                        // character and a 200-pixel limit, a 30-character line shrinks to 17
                        // characters plus "...".
                        if (graphics.MeasureString(partString, indexFont).Width > maximumLineWidth)
                        {
                            while (graphics.MeasureString(partString + "...", indexFont).Width > maximumLineWidth)
                            {
                                partString = partString.Substring(0, partString.Length - 1);
                            }
                            partString = partString.Trim() + "...";
                        }

                        partsString += partString;
                    }

                }



                // A null Parts array is treated as empty, so only driver-provided parts can
                // appear.
                foreach (IPBModelViewRegionPart part in m_currentView.Parts ?? new IPBModelViewRegionPart[0])
                {
                    if (part.Region == toolTipRegion.ID)
                    {
                        if (newLines < 4)
                        {
                            partsString += "\n";

                            string partString = part.PartNumber;
                            string displayString = part.GetDisplayString(m_currentView);
                            // When the display string equals the part number, the number is shown
                            // alone rather than repeated after a colon.
                            if (!part.PartNumber.Equals(displayString))
                            {
                                partString = partString + ": " + displayString;
                            }
                            if (graphics.MeasureString(partString, indexFont).Width > maximumLineWidth)
                            {
                                while (graphics.MeasureString(partString + "...", indexFont).Width > maximumLineWidth)
                                {
                                    partString = partString.Substring(0, partString.Length - 1);
                                }
                                partString = partString.Trim() + "...";
                            }



                            partsString += partString;

                        }
                        newLines++;
                        // "\n..." is added exactly once, on the fifth part, to show that more
                        // exist than the four shown.
                        if (newLines == 5)
                        {
                            partsString += "\n...";
                            // Once the marker is shown and a service part has been seen, nothing
                            // further can change the output, so the loop ends early.
                            if (hasServiceParts)
                            {
                                break;
                            }
                        }
                        // Any part that is not standard marks the region as having service
                        // parts. This switches the header text below.
                        if (part.PartType != IPBModelPartType.Standard)
                        {
                            hasServiceParts = true;
                            if (newLines >= 5)
                            {
                                break;
                            }
                        }


                    }
                }
            }
            // With no part lines, the tooltip is just the region text. Otherwise it is the region
            // text, then the service note if any part is non-standard, then the part lines.
            if (string.IsNullOrEmpty(partsString))
            {
                partsString = regionText;
            }
            else
            {
                if (hasServiceParts)
                {
                    partsString = regionText + " (FSE Parts available)" + partsString;
                }
                else
                {
                    partsString = regionText + partsString;
                }
            }


            return partsString;
        }

        /// <summary>
        /// Rebuilds the translation for the new size so hit tests match the recentred image.
        /// OnSizeChanged takes care of the repaint.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            translateMatrix = new Matrix();
            if (Image != null)
            {
                translateMatrix.Translate(Width / 2 - Image.Width / 2, Height / 2 - Image.Height / 2);
            }
        }
        Matrix translateMatrix = new Matrix();
        /// <summary>
        /// Clears the highlight, then takes the first region whose translated path contains the
        /// mouse. A region takes precedence over the edge strips and clears every arrow hint.
        /// Otherwise the strips are tried left, right, top, bottom, each only if its arrow is
        /// shown. Every move repaints, so the tooltip follows the pointer.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            drawRegion = null;
            

            Point mp = e.Location;
            bool overRegion = false;
            if (m_currentView != null)
            {
                foreach (IPBModelViewRegion region in m_currentView.Regions)
                {
                    using GraphicsPath translatedPath = (GraphicsPath)region.Path.Clone();
                    translatedPath.Transform(translateMatrix);
                    if (translatedPath.IsVisible(mp))
                    {
                        overRegion =true;
                        if (region != drawRegion)
                        {
                            drawRegion = region;
                            break;
                        }
                    }
                }
            }
            if (overRegion)
            {
                Cursor = Cursors.Hand;
                overBottomArrow = false;
                overTopArrow = false;
                overRightArrow = false;
                overLeftArrow = false;
            }
            else  if (e.X < arrowSize && showLeftArrow)
            {
                Cursor = Cursors.Hand;
                overLeftArrow = true;

            }
            else if (e.X > Width - arrowSize && showRightArrow)
            {
                Cursor = Cursors.Hand;
                overRightArrow = true;
            }
            else if (e.Y < arrowSize && showTopArrow)
            {
                Cursor = Cursors.Hand;
                overTopArrow = true;
            }
            else if (e.Y > Height - arrowSize && showBottomArrow)
            {
                Cursor = Cursors.Hand;
                overBottomArrow = true;
            }
            else
            {
                Cursor = Cursors.Default;
                overBottomArrow = false;
                overTopArrow = false;
                overRightArrow = false;
                overLeftArrow = false;
            }




            this.Invalidate();
            base.OnMouseMove(e);
        }
        bool overBottomArrow = false;
        bool overTopArrow = false;
        bool overRightArrow = false;
        bool overLeftArrow = false;
        /// <summary>
        /// Edge strips are tested before regions here. A click within 30 pixels of an edge whose
        /// arrow is shown therefore rotates or tilts even when it lands on a region.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.X < arrowSize && showLeftArrow)
            {

                RotateLeft();
                return;

            }
            else if (e.X > Width - arrowSize && showRightArrow)
            {
                RotateRight();
                return;
            }
            else if (e.Y < arrowSize && showTopArrow)
            {
                TiltUp();
                return;
            }
            else if (e.Y > Height - arrowSize && showBottomArrow)
            {
                TiltDown();
                return;
            }
            // The highlighted region is acted on only if the click point still lies inside its
            // translated path.
            if (drawRegion != null)
            {
                GraphicsPath translatedPath = (GraphicsPath)drawRegion.Path.Clone();
                translatedPath.Transform(translateMatrix);

                if (translatedPath.IsVisible(e.Location))
                {

                    OnRegionSelected(drawRegion);
                    return;
                }
            }
        }
        IPBModelViewRegion drawRegion;

        /// <summary>
        /// Null does nothing. After any handled action the highlight is cleared, so it returns only
        /// on the next mouse move.
        /// </summary>
        void OnRegionSelected(IPBModelViewRegion region)
        {
            if (region != null)
            {


                switch (region.Action)
                {
                    case IPBModelViewRegionAction.ShowModelView:
                    case IPBModelViewRegionAction.ShowServiceModelView:

                        string newViewName = region.ActionValue;

                        // An override applies when it names the current view and this region and
                        // the model configuration has a component with the given name and type. It
                        // replaces the target only if a view with the override name exists. The
                        // outer loop keeps running, so when several overrides apply the last one
                        // wins.
                        if (m_model.ConfigOverrides != null && m_model.ModelConfiguration != null && m_model.ConfigOverrides.RegionOverrides != null && m_model.ModelConfiguration.ComponentConfigurations != null)
                        {
                            foreach (IPBModelConfigRegionOverride overrideconfig in this.m_model.ConfigOverrides.RegionOverrides)
                            {
                                if (overrideconfig.ParentViewName == this.m_currentView.Name && overrideconfig.ParentRegionID == region.ID)
                                {
                                    foreach (global::IPBModelConfigurationComponentConfiguration config in this.m_model.ModelConfiguration.ComponentConfigurations)
                                    {
                                        if (config.name == overrideconfig.ConfigElementName && config.Type == overrideconfig.ConfigElementValue)
                                        {
                                            foreach (IPBModelView view in m_model.Views)
                                            {
                                                if (view.Name == overrideconfig.OverrideViewName)
                                                {
                                                    newViewName = view.Name;
                                                    break;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        
                        // The clicked region is stored in the last history entry before
                        // navigating, so each pair records how its view was left. This happens
                        // even when no view matches the target name.
                        if (m_History.Count > 0)
                        {
                            m_History[m_History.Count - 1].Region = region;
                        }
                        if (!string.IsNullOrEmpty(newViewName))
                        {

                            foreach (IPBModelView newView in m_model.Views)
                            {
                                if (newView.Name == newViewName)
                                {
                                    IPBModelView oldView = m_currentView;
                                    // Passing false appends to the history instead of resetting
                                    // it. The event fires after the switch, so handlers already
                                    // see the new CurrentView.
                                    SetCurrentView(newView, false);
                                    if (IPBModelViewRegionNavigation != null)
                                    {
                                        IPBModelViewRegionNavigation(this, new IPBModelViewRegionNavigationEventArgs(oldView, newView, region));
                                    }

                                    break;
                                }

                            }
                        }

                        break;

                    case IPBModelViewRegionAction.ShowModel:
                        if (!string.IsNullOrEmpty(region.ActionValue))
                        {
                            if (this.IPBModelNavigationRequested != null)
                            {
                                IPBModelNavigationRequested(this, new IPBModelNavigationRequestedEventArgs(region.ActionValue, region));
                            }

                        }
                        break;

                    case IPBModelViewRegionAction.ShowParts:
                    case IPBModelViewRegionAction.ShowServiceParts:

                        // Nothing is raised when the view has no Parts array. Otherwise the list
                        // holds the view's parts for the region followed by driver-provided parts,
                        // each converted with an "en" description, quantity 1 and Installed set.
                        if (m_currentView.Parts != null)
                        {
                            List<IPBModelViewRegionPart> parts = new List<IPBModelViewRegionPart>();

                            foreach (IPBModelViewRegionPart vpart in m_currentView.Parts)
                            {
                                if (vpart.Region == region.ID)
                                {
                                    parts.Add(vpart);
                                }
                            }

                            if (m_History != null)
                            {
                                foreach (IPBModelConfigPart driverProvidedpart in
                                    this.m_model.GetDriverProvidedPartsForView(m_currentView, History))
                                {
                                    if (driverProvidedpart.Region == drawRegion.ID)
                                    {
                                        IPBModelViewRegionPart newVPart = new IPBModelViewRegionPart();
                                        newVPart.Descriptions.Add("en",driverProvidedpart.PartDescription);
                                        newVPart.Qty = 1;
                                        newVPart.Region = driverProvidedpart.Region;
                                        newVPart.Callout = driverProvidedpart.Callout;
                                        newVPart.PartNumber = driverProvidedpart.PartNumber;
                                        newVPart.Installed = true;

                                        // other properties have no meaning. 
                                        parts.Add(newVPart);
                                    }
                                }
                            }
                            if (IPBModelViewRegionPartsSelected != null)
                            {
                                IPBModelViewRegionPartsSelected(this, new IPBModelViewRegionPartsSelectedEventArgs(parts.ToArray(), region));
                            }

                        }
                        break;

                    case IPBModelViewRegionAction.LaunchWeb:
                        if (IPBModelViewRegionLinkSelected != null)
                        {
                            IPBModelViewRegionLinkSelected(this, new IPBModelViewRegionLinkSelectedEventArgs(region));
                        }
                        break;
                }

                drawRegion = null;
                Invalidate();
            }
        }

        /// <summary>
        /// Repaints only once a view has been set.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (m_currentView != null)
           {
                this.Invalidate();
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
    }
}
