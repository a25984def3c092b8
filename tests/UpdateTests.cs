/*
 * Tests the update checker and its form against a local HTTP server that serves a second catalog
 * folder. Each test starts from the same folders. Locally there are an LC Pump at A.1.6.1, a GC
 * Oven and an LC Detector. The server has the pump at A.1.6.2, the same oven and detector, and an
 * extra Autosampler. Checks and downloads report back through events on other threads, so each
 * test sets a ManualResetEvent from its handlers and waits up to 20 seconds before it asserts.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Agilent.Analytical.Instrument.IPBModel;
using Examples;
using Stubs;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A local catalog folder and the stand-in update server serving a second folder.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        private const int Port = 8791;
        /// <summary>
        /// Each instance gets fresh uniquely named temp folders, so tests never see each other's
        /// files.
        /// </summary>
        private readonly string m_local = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "local-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string m_server = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly HttpListener m_listener;

        public UpdateTests()
        {
            // The versions are chosen so only the pump (older locally) and the sampler (missing
            // locally) should count as updates; oven and detector match on both sides.
            Save(m_local, "lcpump.ipb2", "LC Pump", "A.1.6.1");
            Save(m_local, "oven.ipb", "GC Oven", "A.1.6.1");
            Save(m_local, "detector.ipb2", "LC Detector", "A.1.6.1");
            Save(m_server, "lcpump.ipb2", "LC Pump", "A.1.6.2");
            Save(m_server, "oven.ipb", "GC Oven", "A.1.6.1");
            Save(m_server, "detector.ipb2", "LC Detector", "A.1.6.1");
            Save(m_server, "sampler.ipb2", "Autosampler", "A.1.6.1");
            m_listener = UpdateServer.Start(m_server, Port);
        }

        public void Dispose()
        {
            // The listener is closed before its folder is deleted, so the server no longer handles
            // requests while m_server is being removed.
            m_listener.Close();
            Directory.Delete(m_local, true);
            Directory.Delete(m_server, true);
        }

        /// <summary>
        /// The caller picks the file name and extension; category defaults to "LC" and no linked
        /// model is set unless one is given.
        /// </summary>
        internal static void Save(string folder, string file, string name, string version, string linkedModel = null, string category = "LC")
        {
            MakeCatalog.Build(name, version, category, linkedModel).SerializeToFile(Path.Combine(folder, file));
        }

        private IPBUpdateChecker Checker()
        {
            return new IPBUpdateChecker("http://127.0.0.1:" + Port + "/versions.xml", m_local);
        }

        [Fact]
        public void CheckReportsMissingAndNewerCatalogsOnly()
        {
            IPBModelInfo[] updates = null;
            ManualResetEvent done = new ManualResetEvent(false);
            IPBUpdateChecker checker = Checker();
            checker.IPBUpdateCheckSuccess += (s, e) => { updates = e.AvailableUpdates; done.Set(); };
            // Failure also sets the event so the wait ends either way; a failed check then leaves
            // updates null and the assertions below fail.
            checker.IPBUpdateCheckFailure += (s, e) => done.Set();
            checker.CheckForUpdates();
            Assert.True(done.WaitOne(20000));
            // Names are sorted so the assertion does not depend on the order in which the server
            // lists catalogs.
            Assert.Equal(new[] { "Autosampler", "LC Pump" }, updates.Select(u => u.Name).OrderBy(n => n).ToArray());
            IPBModelInfo pump = updates.Single(u => u.Name == "LC Pump");
            Assert.Equal("A.1.6.2", pump.Version);
            // The link is the server URL of the catalog's file, built from the same host and port
            // as the versions URL.
            Assert.Equal("http://127.0.0.1:" + Port + "/lcpump.ipb2", pump.Link);
            Assert.Equal("LC Pump", pump.LocalizedDescriptions[0].Name);
            // Round-trips the result through IPBCurrentVersions serialization to check that both
            // entries survive.
            Assert.Equal(2, IPBCurrentVersions.Deserialize(new IPBCurrentVersions() { Models = updates }.Serialize()).Models.Length);
        }

        [Fact]
        public void CheckFailsWhenTheServerCannotBeReached()
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Points at a file the server does not have, so the check should end in the failure
            // event carrying a WebException.
            IPBUpdateChecker checker = new IPBUpdateChecker("http://127.0.0.1:" + Port + "/missing.xml", m_local);
            checker.IPBUpdateCheckFailure += (s, e) => { error = e.Error; done.Set(); };
            checker.CheckForUpdates();
            Assert.True(done.WaitOne(20000));
            Assert.IsType<WebException>(error);
        }

        [Fact]
        public void DownloadLandsInTheFolderWithProgressAndSuccess()
        {
            string succeeded = null;
            int progress = 0;
            ManualResetEvent done = new ManualResetEvent(false);
            IPBUpdateChecker checker = Checker();
            // Only the highest reported percentage is kept, so the assertion below needs just one
            // progress report above zero.
            checker.IPBDownloadProgress += (s, e) => progress = Math.Max(progress, e.Progress);
            checker.IPBDownloadSuccess += (s, e) => { succeeded = e.DownloadID; done.Set(); };
            checker.IPBDownloadFailure += (s, e) => done.Set();
            checker.BeginIPBModelDownload("http://127.0.0.1:" + Port + "/sampler.ipb2", "sampler.ipb2", "sampler");
            Assert.True(done.WaitOne(20000));
            Assert.Equal("sampler", succeeded);
            Assert.True(progress > 0, "progress " + progress);
            // Reads the downloaded file back from the local catalog folder to prove it landed
            // there intact.
            Assert.Equal("Autosampler", IPBModel.DeserializeFromFile(Path.Combine(m_local, "sampler.ipb2")).ModelName.GetLocaleFromDictionary("en"));
        }

        [Fact]
        public void DownloadOutsideTheFolderIsRefusedAndAMissingFileFails()
        {
            IPBUpdateChecker checker = Checker();
            // A target name that climbs out of the catalog folder with ".." is rejected
            // synchronously, before any request starts.
            Assert.Throws<ArgumentException>(() => checker.BeginIPBModelDownload("http://127.0.0.1:" + Port + "/oven.ipb", Path.Combine("..", "oven.ipb"), "oven"));
            string relative = Path.GetFileName(m_local);
            string cwd = Environment.CurrentDirectory;
            // The second case gives the checker a relative folder name resolved against the
            // current directory, so the ".." check is also tested on a relative path. The
            // directory is restored in the finally block so other tests are not affected.
            Environment.CurrentDirectory = Path.GetDirectoryName(m_local);
            try
            {
                Assert.Throws<ArgumentException>(() => new IPBUpdateChecker("http://127.0.0.1:" + Port + "/versions.xml", relative).BeginIPBModelDownload("http://127.0.0.1:" + Port + "/oven.ipb", Path.Combine("..", "oven.ipb"), "oven"));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }

            string failed = null;
            ManualResetEvent done = new ManualResetEvent(false);
            checker.IPBDownloadFailure += (s, e) => { failed = e.DownloadID; done.Set(); };
            checker.IPBDownloadSuccess += (s, e) => done.Set();
            // The server has no none.ipb2, so the download should raise the failure event tagged
            // with the ID passed here.
            checker.BeginIPBModelDownload("http://127.0.0.1:" + Port + "/none.ipb2", "none.ipb2", "none");
            Assert.True(done.WaitOne(20000));
            Assert.Equal("none", failed);
        }

        [Fact]
        public void ACheckAndADownloadRunSideBySideAndEachCancelsAlone()
        {
            // A port that takes connections and never answers, so a request to it stays open.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            // Port 0 lets the OS choose a free port; the actual one is read back from the bound
            // endpoint.
            string silentUrl = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/";
            try
            {
                ManualResetEvent checkDone = new ManualResetEvent(false), downloaded = new ManualResetEvent(false);
                Exception checkError = null;
                IPBUpdateChecker checker = Checker();
                checker.IPBUpdateCheckSuccess += (s, e) => checkDone.Set();
                checker.IPBUpdateCheckFailure += (s, e) => { checkError = e.Error; checkDone.Set(); };
                // This download never gets an answer, yet the check started next must still finish
                // without error, so a pending download does not block a check.
                checker.BeginIPBModelDownload(silentUrl + "first.ipb2", "first.ipb2", "first");
                checker.CheckForUpdates();
                Assert.True(checkDone.WaitOne(20000));
                Assert.Null(checkError);
                checker.CancelIPBModelDownload();

                checker = new IPBUpdateChecker(silentUrl + "versions.xml", m_local);
                checkDone.Reset();
                checker.IPBUpdateCheckFailure += (s, e) => checkDone.Set();
                checker.IPBDownloadSuccess += (s, e) => downloaded.Set();
                // Now the check is the request that hangs; the pause gives it time to start before
                // a real download runs and completes alongside it.
                checker.CheckForUpdates();
                Thread.Sleep(500);
                checker.BeginIPBModelDownload("http://127.0.0.1:" + Port + "/sampler.ipb2", "sampler.ipb2", "sampler");
                Assert.True(downloaded.WaitOne(20000));
                checker.BeginIPBModelDownload(silentUrl + "second.ipb2", "second.ipb2", "second");
                // Cancelling the check must raise its failure event and leave the second hanging
                // download running, which IsBusy still reports.
                checker.CancelUpdateCheck();
                Assert.True(checkDone.WaitOne(20000));
                Assert.True(checker.IsBusy);
                checker.CancelIPBModelDownload();
            }
            finally
            {
                silent.Stop();
            }
        }

        [Fact]
        public void UpdateFormListsOneRowPerUpdateAfterItsCheck()
        {
            // Sets up the UI-thread conditions the form needs before it is shown.
            ProgramTests.UiThread();
            using (UpdateForm form = new UpdateForm("http://127.0.0.1:" + Port + "/versions.xml", m_local))
            {
                form.Show();
                // The rows appear only after the form's background check finishes, so this polls
                // until both updates are listed.
                ViewerTests.WaitFor(() => form.Controls["flowLayoutPanel1"].Controls.Count == 2);
                Assert.False(form.Controls["lblAllUpToDate"].Visible);
                Assert.All(form.Controls["flowLayoutPanel1"].Controls.Cast<IPBModelUpdateControl>(), c => Assert.True(c.ToBeUpdated));
            }
        }
    }
}
