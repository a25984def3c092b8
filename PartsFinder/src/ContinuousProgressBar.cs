/*
 * A progress bar that always uses the continuous fill style and, once its window handle exists,
 * asks uxtheme to remove visual themes from that window.
 */
using System;
using System.Windows.Forms;

namespace PartsFinder
{
    public class ContinuousProgressBar : ProgressBar
    {
        public ContinuousProgressBar()
        {
            Style = ProgressBarStyle.Continuous;
        }
        
        protected override void CreateHandle()
        {
            // The handle must exist before SetWindowTheme can target it, so the base call runs
            // first.
            base.CreateHandle();

            // Remove Visual themes.  
            try
            {
                SetWindowTheme(this.Handle, "", "");
            }
            catch 
            {
            }
        }
        [System.Runtime.InteropServices.DllImport("uxtheme.dll")]
        private static extern int SetWindowTheme(IntPtr hwnd,
                                       string appname, string idlist);

    }
}
