/*
 * Finds which models the server lists that are missing locally or newer than the local copies, and
 * downloads model files into one base folder. CheckForUpdates runs DoWork on a worker, which reads
 * the version list from m_sourceUri, loads the local .ipb2 files and then any .ipb file without a
 * .ipb2 twin, and compares the models by English name and version. RunWorkerCompleted then raises
 * the check success or failure event. BeginIPBModelDownload confirms that the destination lies
 * under the base folder, queues the task, and starts it if the download client is idle. Each
 * completed download raises an event tagged with the caller's ID and then starts the next queued
 * task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;

namespace Agilent.Analytical.Instrument.IPBModel
{
    /// <summary>
    /// Checks a server for newer model versions on a background worker, with a WebClient of its
    /// own. Downloads run one at a time on another WebClient, and any further requests wait in a
    /// FIFO queue.
    /// </summary>
    public class IPBUpdateChecker
    {
        #region Fields

        /// <summary>
        /// Serves both DownloadCurrentXMLDownload and the queued file downloads. A WebClient takes
        /// one request at a time, so IsBusy is tested before each start.
        /// </summary>
        private WebClient m_webClient;
        /// <summary>
        /// Only DoWork uses this client, so a check never competes with a download for m_webClient,
        /// and CancelUpdateCheck cancels through it.
        /// </summary>
        private WebClient m_checkClient = new WebClient();
        private Uri m_sourceUri;
        private String m_baseIPBDir;
        private BackgroundWorker m_ipbChecker = new BackgroundWorker();
        /// <summary>
        /// Holds the tasks waiting for m_webClient. A task leaves the queue when its download
        /// starts, so the running task is not counted here.
        /// </summary>
        private Queue<IPBDownloadTask> m_downloadQueue = new Queue<IPBDownloadTask>();

        #endregion
        #region Constructors

        public IPBUpdateChecker(Uri endPoint, String baseIPBDir)
        {
            m_sourceUri = endPoint;
            m_baseIPBDir = baseIPBDir;

            m_webClient = new WebClient();
            m_webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(m_webClient_DownloadFileCompleted);
            m_webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(m_webClient_DownloadProgressChanged);

            m_ipbChecker.DoWork += new DoWorkEventHandler(m_ipbChecker_DoWork);
            m_ipbChecker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_ipbChecker_RunWorkerCompleted);
        }

        /// <summary>
        /// new Uri throws UriFormatException for malformed text, before any field is set.
        /// </summary>
        public IPBUpdateChecker(String endPoint, String baseIPBDir)
            : this(new Uri(endPoint), baseIPBDir)
        {
        }

        #endregion
        #region Properties

        public Boolean IsBusy
        {
            // Stays true while a download or a check runs or any task is waiting. After the last
            // download ends with an empty queue and no check running, it is false.
            get { return m_webClient.IsBusy || m_ipbChecker.IsBusy || m_downloadQueue.Count > 0; }
        }

        public Uri UpdateSourceUri
        {
            get { return m_sourceUri; }
            set { m_sourceUri = value; }
        }

        #endregion
        #region Download Methods

        /// <summary>
        /// Fetches synchronously and blocks the calling thread. While anything is busy it returns
        /// an empty string instead of throwing, so an empty result means nothing was fetched, and a
        /// running update check also causes this.
        /// </summary>
        public String DownloadCurrentXMLDownload(String postedXMLPath)
        {
            // avoid concurrent use of the WebClient
            if (!this.IsBusy)
            {
                return m_webClient.DownloadString(postedXMLPath);
            }
            else
            {
                return String.Empty;
            }
        }

        public void BeginIPBModelDownload(String ipbModelServerPath, String ipbModelDestinationPath, String uniqueDownloadID)
        {
            // Path.Combine returns an absolute destination unchanged, so the check below decides
            // whether that path is allowed.
            String fullPath = Path.Combine(m_baseIPBDir, ipbModelDestinationPath);
            if (!IsInsideBaseDir(ipbModelDestinationPath))
            {
                throw new ArgumentException("The destination path must be inside the IPB model folder.", "ipbModelDestinationPath");
            }
            // Clears the read-only flag on an existing file so that the download can overwrite it.
            if (File.Exists(fullPath))
            {
                FileInfo fileToDelete = new FileInfo(fullPath);
                fileToDelete.IsReadOnly = false;
            }
            // new Uri throws on a malformed server path before anything is queued.
            m_downloadQueue.Enqueue(new IPBDownloadTask(new Uri(ipbModelServerPath), fullPath, uniqueDownloadID));
            // The task is queued first and then dequeued when the client is idle, so FIFO order
            // holds even for the first request.
            if (!m_webClient.IsBusy)
            {
                IPBDownloadTask nextTask = m_downloadQueue.Dequeue();
                m_webClient.DownloadFileAsync(nextTask.IPBModelServerPath, nextTask.DestinationPath, nextTask.DownloadID);
            }
        }

        /// <summary>
        /// Both paths are resolved in full, so ".." segments collapse before the prefix test. For
        /// example, base C:\IPB with path ..\x.ipb resolves to C:\x.ipb, which lacks the prefix
        /// C:\IPB\ and fails. The trailing separator stops a sibling folder such as C:\IPB2 from
        /// matching. An empty base stands for the current directory, and case is ignored.
        /// </summary>
        private Boolean IsInsideBaseDir(String path)
        {
            String baseDir = Path.GetFullPath(String.IsNullOrEmpty(m_baseIPBDir) ? "." : m_baseIPBDir);
            String basePrefix = baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseDir : baseDir + Path.DirectorySeparatorChar;
            String fullPath = Path.GetFullPath(Path.Combine(baseDir, path));
            return fullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Stops only the running download. Queued tasks stay, and the completed handler starts the
        /// next one.
        /// </summary>
        public void CancelIPBModelDownload()
        {
            if (m_webClient.IsBusy)
            {
                m_webClient.CancelAsync();
            }
        }

        /// <summary>
        /// A cancelled download raises no event, but the queue still advances. UserState is the ID
        /// that was given to DownloadFileAsync.
        /// </summary>
        private void m_webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                if (e.Error == null)
                {
                    if (IPBDownloadSuccess != null)
                    {
                        IPBDownloadSuccess(this, new IPBDownloadEventArgs(e.UserState.ToString()));
                    }
                }
                else if (IPBDownloadFailure != null)
                {
                    IPBDownloadFailure(this, new IPBDownloadFailureEventArgs(e.UserState.ToString(), e.Error));
                }
            }

            // download the next thing on the queue (if it exists)
            if (m_downloadQueue.Count > 0)
            {
                IPBDownloadTask nextTask = m_downloadQueue.Dequeue();
                m_webClient.DownloadFileAsync(nextTask.IPBModelServerPath, nextTask.DestinationPath, nextTask.DownloadID);
            }
        }

        /// <summary>
        /// Reports on the running task only and tags each report with that task's ID. Reports
        /// without an ID are dropped.
        /// </summary>
        private void m_webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (IPBDownloadProgress != null && e.UserState != null)
            {
                IPBDownloadProgress(this, new IPBDownloadProgressEventArgs(e.UserState.ToString(), e.ProgressPercentage));
            }
        }

        #endregion
        #region Delegates

        public delegate void IPBDownloadProgressEventHandler(object sender, IPBDownloadProgressEventArgs e);
        public event IPBDownloadProgressEventHandler IPBDownloadProgress;

        public delegate void IPBDownloadSuccessEventHandler(object sender, IPBDownloadEventArgs e);
        public event IPBDownloadSuccessEventHandler IPBDownloadSuccess;

        public delegate void IPBDownloadFailureEventHandler(object sender, IPBDownloadFailureEventArgs e);
        public event IPBDownloadFailureEventHandler IPBDownloadFailure;

        public delegate void IPBUpdateCheckSuccessEventHandler(object sender, IPBUpdateCheckSuccessEventArgs e);
        public event IPBUpdateCheckSuccessEventHandler IPBUpdateCheckSuccess;

        public delegate void IPBUpdateCheckFailureEventHandler(object sender, IPBUpdateCheckFailureEventArgs e);
        public event IPBUpdateCheckFailureEventHandler IPBUpdateCheckFailure;

        #endregion
        #region Checking Methods

        /// <summary>
        /// BackgroundWorker.RunWorkerAsync throws InvalidOperationException if a check is already
        /// running, so callers should test IsBusy first.
        /// </summary>
        public void CheckForUpdates()
        {
            m_ipbChecker.RunWorkerAsync();
        }

        /// <summary>
        /// Aborts the server request of a running check, which then ends through
        /// IPBUpdateCheckFailure; a check already past its request still finishes. A running model
        /// download goes on.
        /// </summary>
        public void CancelUpdateCheck()
        {
            if (m_ipbChecker.IsBusy)
            {
                m_checkClient.CancelAsync();
            }
        }

        private Boolean CheckIfNewerAvailable(String installed, String available)
        {
            String[] installedParts = installed.Split('.');
            String[] availableParts = available.Split('.');

            if (availableParts[0].ToCharArray()[0] > installedParts[0].ToCharArray()[0])
            {
                return true;
            }
            if (availableParts[0].ToCharArray()[0] < installedParts[0].ToCharArray()[0])
            {
                return false;
            }
            if (Int32.Parse(availableParts[1]) > Int32.Parse(installedParts[1]))
            {
                return true;
            }
            if (Int32.Parse(availableParts[1]) < Int32.Parse(installedParts[1]))
            {
                return false;
            }
            if (Int32.Parse(availableParts[2]) > Int32.Parse(installedParts[2]))
            {
                return true;
            }
            if (Int32.Parse(availableParts[2]) < Int32.Parse(installedParts[2]))
            {
                return false;
            }
            if (Int32.Parse(availableParts[3]) > Int32.Parse(installedParts[3]))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs on a worker thread. Any exception here, including an aborted or failed server read,
        /// reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void m_ipbChecker_DoWork(Object sender, DoWorkEventArgs e)
        {
            // Get the latest version info from the server
            IPBCurrentVersions currentVersions;
            using (Stream serverStream = m_checkClient.OpenRead(m_sourceUri))
            {
                currentVersions = IPBCurrentVersions.Deserialize(serverStream);
            }

            List<IPBModel> localModels = new List<IPBModel>();
            List<String> nonV2ModelList = new List<String>();
            // The "*.ipb*" pattern matches both ".ipb" and ".ipb2" files on every platform; Mono does
            // not match 3-character extension patterns by prefix as Windows does.
            String[] localModelDocs = Directory.GetFiles(m_baseIPBDir, "*.ipb*");
            foreach (String localModel in localModelDocs)
            {
                // Files whose name contains "ipb2", in any case, are parsed first. Plain .ipb
                // files are handled only after every v2 file has been seen.
                if (Regex.Match(Path.GetFileName(localModel), "ipb2", RegexOptions.IgnoreCase).Success)
                {
                    // A file that fails to load is skipped, so its model counts as absent and its
                    // server entry is offered as an update.
                    try
                    {
                        localModels.Add(IPBModel.DeserializeFromFile(localModel));
                    }
                    catch
                    {
                        // rare failure for some reason IPBs fail to deserialize, make sure we don't fail all of it.
                    }
                }
                else
                {
                    nonV2ModelList.Add(localModel);
                }
            }
            // A .ipb file is skipped when the listing holds its exact full path plus "2", as with
            // Bacteria.ipb beside Bacteria.ipb2. The match is exact string equality, so it is
            // case-sensitive.
            foreach (String localModel in nonV2ModelList)
            {
                Boolean v2Alreadyadded = false;
                String ipbV2Path = localModel + "2"; // in IPB 2.5, we stored the converted v2 docs in the same file path with a suffixed "2", e.g., Bacteria.ipb2
                foreach (String availableModel in localModelDocs)
                {
                    if (availableModel == ipbV2Path)
                    {
                        v2Alreadyadded = true;
                    }
                }
                if (!v2Alreadyadded)
                {
                    try
                    {
                        localModels.Add(IPBModel.DeserializeFromFile(localModel));
                    }
                    catch
                    {
                        // rare failure for some reason IPBs fail to deserialize, make sure we don't fail all of it.
                    }
                }
            }

            List<IPBModelInfo> updateable = new List<IPBModelInfo>();
            foreach (IPBModelInfo remotelyAvailableModel in currentVersions.Models)
            {
                Boolean foundMatch = false;
                Boolean foundUpdate = false;
                foreach (IPBModel localModel in localModels)
                {
                    if (remotelyAvailableModel.Name == localModel.ModelName.GetLocaleFromDictionary("en"))
                    {
                        foundMatch = true;
                        if (!CheckIfNewerAvailable(localModel.ModelVersion, remotelyAvailableModel.Version))
                        {
                            break;
                        }

                        //if we're here, we found an update
                        foundUpdate = true;
                        break;
                    }
                }

                if (!foundMatch || foundUpdate)
                {
                    updateable.Add(remotelyAvailableModel);
                }
            }

            // RunWorkerCompleted casts this value back to IPBModelInfo[] for the success event.
            e.Result = updateable.ToArray();
        }

        /// <summary>
        /// Nothing in this class sets the worker's cancel flag, so every check ends in one of the
        /// two events. With no subscriber, the outcome is dropped.
        /// </summary>
        private void m_ipbChecker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                if (e.Error != null)
                {
                    if (IPBUpdateCheckFailure != null)
                    {
                        IPBUpdateCheckFailure(this, new IPBUpdateCheckFailureEventArgs(e.Error));
                    }
                }
                else if (IPBUpdateCheckSuccess != null)
                {
                    IPBUpdateCheckSuccess(this, new IPBUpdateCheckSuccessEventArgs((IPBModelInfo[])e.Result));
                }
            }
        }
        #endregion
    }

    #region Event Arg classes

    /// <summary>
    /// Lists the missing or newer server entries in server order, and it is empty when nothing
    /// needs updating.
    /// </summary>
    public class IPBUpdateCheckSuccessEventArgs : EventArgs
    {
        private IPBModelInfo[] updateableModels;

        public IPBUpdateCheckSuccessEventArgs(IPBModelInfo[] updates)
        {
            updateableModels = updates;
        }

        public IPBModelInfo[] AvailableUpdates
        {
            get { return updateableModels; }
        }
    }

    public class IPBUpdateCheckFailureEventArgs : EventArgs
    {
        private Exception m_failure;

        public IPBUpdateCheckFailureEventArgs(Exception error)
        {
            m_failure = error;
        }

        public Exception Error
        {
            get { return m_failure; }
        }
    }

    public class IPBDownloadEventArgs : EventArgs
    {
        private String m_downloadID;
        
        public IPBDownloadEventArgs(String downloadID)
        {
            m_downloadID = downloadID;
        }

        public String DownloadID
        {
            get { return m_downloadID; }
        }
    }

    /// <summary>
    /// Pairs the download ID with the error that WebClient reported.
    /// </summary>
    public class IPBDownloadFailureEventArgs : IPBDownloadEventArgs
    {
        private Exception m_failure;

        public IPBDownloadFailureEventArgs(String downloadID, Exception error)
            : base(downloadID)
        {
            m_failure = error;
        }

        public Exception Error
        {
            get { return m_failure; }
        }
    }

    /// <summary>
    /// Progress is WebClient's percentage for the running file.
    /// </summary>
    public class IPBDownloadProgressEventArgs : IPBDownloadEventArgs
    {
        private Int32 m_progress;

        public IPBDownloadProgressEventArgs(String downloadID, Int32 progress)
            : base(downloadID)
        {
            m_progress = progress;
        }

        public Int32 Progress
        {
            get { return m_progress; }
        }
    }

    /// <summary>
    /// One queued download. DestinationPath is already joined to the base folder, and the ID
    /// travels as WebClient user state to come back in each event.
    /// </summary>
    public struct IPBDownloadTask
    {
        private Uri m_serverPath;
        private String m_destPath;
        private String m_uniqueID;

        public IPBDownloadTask(Uri ipbModelServerPath, String destinationPath, String uniqueDownloadID)
        {
            m_serverPath = ipbModelServerPath;
            m_destPath = destinationPath;
            m_uniqueID = uniqueDownloadID;
        }

        public Uri IPBModelServerPath
        {
            get { return m_serverPath; }
        }

        public String DestinationPath
        {
            get { return m_destPath; }
        }

        public String DownloadID
        {
            get { return m_uniqueID; }
        }
    }
    #endregion
}
