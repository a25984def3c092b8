/*
 * Opens the update form on the message loop. It takes the versions URL and catalog folder from the
 * arguments, or, when they are absent, a local default URL and the current folder.
 */
using System;
using System.Windows.Forms;
using Agilent.Analytical.Instrument.IPBModel;

namespace Examples
{
    /// <summary>
    /// Opens the update dialog: UpdateDialog [VERSIONS-URL] [CATALOG-FOLDER]
    /// </summary>
    public static class UpdateDialog
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8765/versions.xml";
            string folder = args.Length > 1 ? args[1] : Environment.CurrentDirectory;
            Application.EnableVisualStyles();
            Application.Run(new UpdateForm(url, folder));
        }
    }
}
