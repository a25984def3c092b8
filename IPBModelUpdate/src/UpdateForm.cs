/*
 * Update dialog that starts an IPBUpdateChecker check when shown and blocks on a modal progress
 * form until the checker's success or failure event closes it. On success it fills a flow panel
 * with one IPBModelUpdateControl per available model, all ticked. Install, after the EULA is
 * accepted, starts one download per ticked model. Download events are routed back to the matching
 * row by comparing their DownloadID with the row's ModelInfo.ID. A second path copies a file the
 * user picks straight into the base directory. Closing while the checker is busy needs
 * confirmation.
 */
namespace Agilent.Analytical.Instrument.IPBModel
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.IO;
  using System.Resources;
  using System.Windows.Forms;

  public class UpdateForm : Form
  {
    /// <summary>
    /// Created in the constructor and shared by every handler below; all five of its events are
    /// subscribed there.
    /// </summary>
    private IPBUpdateChecker m_updateChecker;

    private string m_baseIPBDir;

    private string m_latestIPBXmlUrl;

    /// <summary>
    /// CheckForUpdates replaces this instance before showing it, and the check handlers hide and
    /// close whichever instance is current.
    /// </summary>
    private ProgressForm pf = new ProgressForm();

    /// <summary>
    /// Supplies the localized message, status and filter strings by key.
    /// </summary>
    private ResourceManager m_resourceMgr = new ResourceManager(typeof(UpdateResources));
    private IContainer components;
    private Label label1;
    private FlowLayoutPanel flowLayoutPanel1;
    private Button btnClearSelections;
    private Button btnOK;
    private Button btnInstall;
    private Label lblAllUpToDate;
    private Button btnManualInstallBrowse;
    private Label lbldiv;
    private Label label2;
    private Label label3;
    private Label lblManualStatus;

    public UpdateForm(string latestIPBXmlUrl, string baseIPBdir)
    {
      this.InitializeComponent();

      this.m_baseIPBDir = baseIPBdir;
      this.m_latestIPBXmlUrl = latestIPBXmlUrl;
      this.m_updateChecker = new IPBUpdateChecker(this.m_latestIPBXmlUrl, this.m_baseIPBDir);

      // The handlers change form controls directly, so each event updates the row or label it
      // concerns.
      this.m_updateChecker.IPBUpdateCheckSuccess += new IPBUpdateChecker.IPBUpdateCheckSuccessEventHandler(this.m_updateChecker_IPBUpdateCheckSuccess);
      this.m_updateChecker.IPBUpdateCheckFailure += new IPBUpdateChecker.IPBUpdateCheckFailureEventHandler(this.m_updateChecker_IPBUpdateCheckFailure);
      this.m_updateChecker.IPBDownloadFailure += new IPBUpdateChecker.IPBDownloadFailureEventHandler(this.m_updateChecker_IPBDownloadFailure);
      this.m_updateChecker.IPBDownloadSuccess += new IPBUpdateChecker.IPBDownloadSuccessEventHandler(this.m_updateChecker_IPBDownloadSuccess);
      this.m_updateChecker.IPBDownloadProgress += new IPBUpdateChecker.IPBDownloadProgressEventHandler(this.m_updateChecker_IPBDownloadProgress);
    }

    /// <summary>
    /// Raises the System.Windows.Forms.Form.Shown event.
    /// </summary>
    /// <param name="e">The event data.</param>
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      // Runs on every Shown event, and this call does not return until the progress dialog is
      // closed.
      this.CheckForUpdates();
    }

    /// <summary>
    /// Raises the System.Windows.Forms.Form.FormClosing event.
    /// </summary>
    /// <param name="e">Provides data for the event</param>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // Yes cancels both the download and the check and lets the form close; No or Cancel sets
      // e.Cancel and keeps it open.
      if (this.m_updateChecker.IsBusy)
      {
        if (MessageBox.Show(this.m_resourceMgr.GetString("strUpdateInProgress"), this.m_resourceMgr.GetString("strCancelUpdate"), MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
        {
          this.m_updateChecker.CancelIPBModelDownload();
          this.m_updateChecker.CancelUpdateCheck();
        }
        else
        {
          e.Cancel = true;
        }
      }
    }

    public void CheckForUpdates()
    {
      // The check is started before the dialog because ShowDialog blocks until a check handler
      // closes it.
      this.m_updateChecker.CheckForUpdates();
      this.pf = new ProgressForm();
      this.pf.ProgressText = this.m_resourceMgr.GetString("strCheckingForUpdates");
      this.pf.ShowDialog();
    }



    /// <summary>
    /// Sets the available updates to display.
    /// </summary>
    /// <param name="value">The available updates.</param>
    protected void SetAvailableUpdates(IPBModelInfo[] value)
    {
      // A null array leaves only the "up to date" label showing. For example, three models produce
      // three ticked rows and hide the label, while an empty array shows the label with no rows.
      this.flowLayoutPanel1.Controls.Clear();
      this.lblAllUpToDate.Visible = true;
      if (value != null)
      {
        this.lblAllUpToDate.Visible = value.Length == 0;

        foreach (IPBModelInfo item in value)
        {
          IPBModelUpdateControl control = new IPBModelUpdateControl();
          control.ModelName = item.Name;
          control.ModelVersion = item.Version;
          control.ModelInfo = item;
          control.ToBeUpdated = true;
          this.flowLayoutPanel1.Controls.Add(control);
        }
      }
    }

    protected IPBModelInfo[] GetSelectedUpdates()
    {
      List<IPBModelInfo> selectedUpdates = new List<IPBModelInfo>();
      // The foreach casts each panel child to IPBModelUpdateControl, which holds because
      // SetAvailableUpdates adds only those.
      foreach (IPBModelUpdateControl control in this.flowLayoutPanel1.Controls)
      {
        if (control.ToBeUpdated)
        {
          selectedUpdates.Add(control.ModelInfo);
        }
      }

      // Returns an empty array rather than null when nothing is ticked.
      return selectedUpdates.ToArray();
    }

    private void btnClearSelections_Click(object sender, EventArgs e)
    {
      foreach (IPBModelUpdateControl control in this.flowLayoutPanel1.Controls)
      {
        control.ToBeUpdated = false;
      }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    private void btnInstall_Click(object sender, EventArgs e)
    {
      IPBModelInfo[] ipbModelArray = this.GetSelectedUpdates();

      // Nothing happens when no rows are ticked or the EULA is not answered Yes.
      if (ipbModelArray != null && ipbModelArray.Length != 0)
      {
        using EULAForm eulaForm = new EULAForm();
        eulaForm.StartPosition = FormStartPosition.CenterParent;
        if (eulaForm.ShowDialog() == DialogResult.Yes)
        {
          foreach (IPBModelInfo info in ipbModelArray)
          {
            // info.ID is passed in both trailing positions; the download handlers find the row by
            // matching e.DownloadID against ModelInfo.ID.
            this.m_updateChecker.BeginIPBModelDownload(info.Link, info.ID, info.ID);
          }
        }
      }
    }

    private void m_updateChecker_IPBUpdateCheckFailure(object sender, IPBUpdateCheckFailureEventArgs e)
    {
      // Closing the progress form ends the ShowDialog call in CheckForUpdates; the label then
      // shows the failure text instead of its default.
      this.pf.Visible = false;
      this.pf.Refresh();
      this.pf.Close();
      this.lblAllUpToDate.Text = this.m_resourceMgr.GetString("strUnableToCheck");
      this.lblAllUpToDate.Visible = true;
    }

    /// <summary>
    /// Updates the progress text on the model installation control associated with the specified DownloadID
    /// </summary>
    private void m_updateChecker_IPBDownloadSuccess(object sender, IPBDownloadEventArgs e)
    {
      // Only the first row with a matching ID is updated, and an ID with no row is ignored.
      foreach (IPBModelUpdateControl control in this.flowLayoutPanel1.Controls)
      {
        if (control.ModelInfo.ID == e.DownloadID)
        {
          control.SetProgressText(this.m_resourceMgr.GetString("strInstalled"));
          break;
        }
      }
    }

    private void m_updateChecker_IPBDownloadFailure(object sender, IPBDownloadFailureEventArgs e)
    {
      foreach (IPBModelUpdateControl control in this.flowLayoutPanel1.Controls)
      {
        if (control.ModelInfo.ID == e.DownloadID)
        {
          control.SetProgressText(this.m_resourceMgr.GetString("strUnableToDownload"));
          break;
        }
      }
    }

    private void m_updateChecker_IPBDownloadProgress(object sender, IPBDownloadProgressEventArgs e)
    {
      foreach (IPBModelUpdateControl control in this.flowLayoutPanel1.Controls)
      {
        if (control.ModelInfo.ID == e.DownloadID)
        {
          // The event's Progress value is passed through unchanged.
          control.SetProgress(e.Progress);
          break;
        }
      }
    }

    private void m_updateChecker_IPBUpdateCheckSuccess(object sender, IPBUpdateCheckSuccessEventArgs e)
    {
      this.pf.Visible = false;
      this.pf.Refresh();
      this.pf.Close();
      // Rebuilds the row list only after the progress form has been closed.
      this.SetAvailableUpdates(e.AvailableUpdates);
    }

    private void btnManualInstallBrowse_Click(object sender, EventArgs e)
    {
      // Cleared on every browse, so a cancelled dialog or a declined EULA leaves the status empty.
      lblManualStatus.Text = "";

      using OpenFileDialog ofd = new OpenFileDialog();
      ofd.Filter = this.m_resourceMgr.GetString("strOpenFileMask");
      ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
      if (ofd.ShowDialog() == DialogResult.OK)
      {
        // The file keeps its name inside the base directory, and a file there with the same name
        // is overwritten.
        string dstPath = Path.Combine(this.m_baseIPBDir, Path.GetFileName(ofd.FileName));
        try
        {
          // Copy the file only if it exists
          if (File.Exists(ofd.FileName))
          {
            // Remove Read Only attribute from source file
            FileInfo sfi = new FileInfo(ofd.FileName);
            // The read-only flag is cleared on the source file and on any existing destination,
            // because File.Copy with overwrite cannot replace a read-only target.
            sfi.IsReadOnly = false;

            // Remove Read Only attribute from destination if it exists
            if (File.Exists(dstPath))
            {
              FileInfo dfi = new FileInfo(dstPath);
              dfi.IsReadOnly = false;
            }

            using EULAForm eulaForm = new EULAForm();
            eulaForm.StartPosition = FormStartPosition.CenterParent;
            // Nothing is copied unless the EULA is answered Yes.
            if (eulaForm.ShowDialog() == DialogResult.Yes)
            {
              File.Copy(ofd.FileName, dstPath, true);
              lblManualStatus.Text = String.Format(this.m_resourceMgr.GetString("strInstalledPattern"), Path.GetFileName(ofd.FileName));
              lblManualStatus.ForeColor = Color.Green;
            }
          }
        }
        catch
        {
          // Any exception from the attribute changes, the EULA or the copy lands here and shows
          // the failure text in red with the file name.
          lblManualStatus.Text = String.Format(this.m_resourceMgr.GetString("strUnableToInstallPattern"), Path.GetFileName(ofd.FileName));
          lblManualStatus.ForeColor = Color.Firebrick;
        }
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The designer's components container is disposed only on an explicit dispose, not during
      // finalization.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateForm));
      this.label1 = new System.Windows.Forms.Label();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.btnClearSelections = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnInstall = new System.Windows.Forms.Button();
      this.lblAllUpToDate = new System.Windows.Forms.Label();
      this.btnManualInstallBrowse = new System.Windows.Forms.Button();
      this.lbldiv = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.lblManualStatus = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // flowLayoutPanel1
      // 
      resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
      this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
      this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      // 
      // btnClearSelections
      // 
      resources.ApplyResources(this.btnClearSelections, "btnClearSelections");
      this.btnClearSelections.Name = "btnClearSelections";
      this.btnClearSelections.UseVisualStyleBackColor = true;
      this.btnClearSelections.Click += new System.EventHandler(this.btnClearSelections_Click);
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnOK.Name = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnInstall
      // 
      resources.ApplyResources(this.btnInstall, "btnInstall");
      this.btnInstall.Name = "btnInstall";
      this.btnInstall.UseVisualStyleBackColor = true;
      this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
      // 
      // lblAllUpToDate
      // 
      resources.ApplyResources(this.lblAllUpToDate, "lblAllUpToDate");
      this.lblAllUpToDate.BackColor = System.Drawing.SystemColors.Window;
      this.lblAllUpToDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblAllUpToDate.Name = "lblAllUpToDate";
      // 
      // btnManualInstallBrowse
      // 
      resources.ApplyResources(this.btnManualInstallBrowse, "btnManualInstallBrowse");
      this.btnManualInstallBrowse.Name = "btnManualInstallBrowse";
      this.btnManualInstallBrowse.UseVisualStyleBackColor = true;
      this.btnManualInstallBrowse.Click += new System.EventHandler(this.btnManualInstallBrowse_Click);
      // 
      // lbldiv
      // 
      resources.ApplyResources(this.lbldiv, "lbldiv");
      this.lbldiv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lbldiv.Name = "lbldiv";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.label3.Name = "label3";
      // 
      // lblManualStatus
      // 
      resources.ApplyResources(this.lblManualStatus, "lblManualStatus");
      this.lblManualStatus.Name = "lblManualStatus";
      // 
      // UpdateForm
      // 
      this.AcceptButton = this.btnInstall;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.CancelButton = this.btnOK;
      this.Controls.Add(this.lblManualStatus);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.lbldiv);
      this.Controls.Add(this.btnManualInstallBrowse);
      this.Controls.Add(this.btnInstall);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnClearSelections);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.lblAllUpToDate);
      this.Controls.Add(this.flowLayoutPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "UpdateForm";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

  }
}
