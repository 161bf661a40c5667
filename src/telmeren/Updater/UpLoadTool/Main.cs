/*
 * Uploads an update package and its JSON manifest over FTP into one folder per package under a
 * fixed root. Load sets up NLog logging into a file (when nothing is configured) and into the
 * rich-text box, and Shown connects to the server and fills the package combo box with the root's
 * folders. A package file chosen by dialog, by drag-and-drop or through PackageFile is loaded into
 * Package, with a manifest read from disk or built from the file name. Upload signs the package
 * when it is not yet trusted, waiting on autoEvent for the signer's exit callback, then sends the
 * manifest and the package into RemoteFolder, which follows the combo box text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using telmeren.SignTool;
using telmeren.Tools;
using telmeren.Tools.Helpers;
using telmeren.Updater;

using FluentFTP;

using Newtonsoft.Json;

using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;

namespace telmeren.Updater.UpLoadTool
{
    public partial class Main : Form
    {
        private FtpClient? FtpClient = default;
        private AutoUpdater? AutoUpdater = default;
        private string? RemotePath;
        /// <summary>
        /// Folder names under the server root, bound to cmbPackages; names added here are
        /// lowercased, so lookups use lowercase names.
        /// </summary>
        private BindingList<string> PackageFolders = [];
        private static Logger? logger;
        /// <summary>
        /// Starts unsignaled and resets itself after releasing one wait, so each signing run needs
        /// its own Set from Signer_OnSignToolExited.
        /// </summary>
        private readonly AutoResetEvent autoEvent = new(false);
        /// <summary>
        /// Written by the signer's exit callback and read by UploadPackageAsync once the wait on
        /// autoEvent ends.
        /// </summary>
        private bool SignSucces;
        /// <summary>
        /// Holds the package path, manifest path, manifest and package name of the file currently
        /// loaded.
        /// </summary>
        private UploadOptions? Package;
        private MainForm? frm;
        public string? PackageName { get; set; }
        /// <summary>
        /// A default token cannot be canceled, so uploads passed this token run to completion.
        /// </summary>
        private CancellationToken token = default;
        public Main()
        {
            InitializeComponent();
            // ExitOnSucces reads and writes chkExitOnSucces, so it can only be set after
            // InitializeComponent has created the checkbox.
            ExitOnSucces = false;
        }

        /// <summary>
        /// Resolved against the application's startup folder: Cert\SigningCert.pfx beside the
        /// executable.
        /// </summary>
        private string? CertPath => Path.Combine(Application.StartupPath, "Cert", "SigningCert.pfx");
        private string? CertPassword => "<cert-password>";
        private string CertTimeServerURL => "http://timestamp.digicert.com";
        /// <summary>
        /// Read from the ServerURL app setting, with a built-in host used when that setting is
        /// absent.
        /// </summary>
        private string ServerURL => System.Configuration.ConfigurationManager.AppSettings["ServerURL"] ?? "ftp.updates.example";
        private string ServerRootPath => "/updates/";
        private string ServerLogin => "upload";
        private string ServerPassword => "<server-password>";
        /// <summary>
        /// Backed by the checkbox, so code and user share one value.
        /// </summary>
        public bool ExitOnSucces { get => chkExitOnSucces.Checked; set => chkExitOnSucces.Checked = value; }
        /// <summary>
        /// With cmbPackages.Text "tool" this gives "/updates/tool/".
        /// </summary>
        private string RemoteFolder => ServerRootPath + $"{cmbPackages.Text}/";
        public string? PackageFile { get; set; }
        public string? ManifestFile { get; set; }

        private void Main_Shown(object? sender, EventArgs e)
        {
            // Load has already run, so logger is set by the time this handler logs.
            FtpClient = new(ServerURL, ServerLogin, ServerPassword);
            try
            {
                // AutoConnect returns no profile, rather than throwing, when it could not connect.
                _ = FtpClient.AutoConnect() ?? throw new FtpException("Could not connect to " + ServerURL);
            }
            catch (Exception ex)
            {
                // When connecting fails, the handler stops here: no folders are listed and no
                // update check runs.
                logger?.Error(ex);
                return;
            }

            // get folders in root
            foreach (FtpListItem folder in FtpClient.GetListing(ServerRootPath))
            {
                PackageFolders.Add(folder.Name);
            }
            // Replaces the list with a sorted copy; the bound list is the one that later additions
            // go into.
            PackageFolders = new(PackageFolders.OrderBy(x => x).ToList());
            // Binding selects an entry, which runs CmbPackages_SelectedIndexChanged and sets the
            // remote path label.
            cmbPackages.DataSource = PackageFolders;
            logger?.Info("Cert location: {0}", CertPath);

            if (!string.IsNullOrEmpty(PackageName))
            {
                CheckForExistingPackageRemote(PackageName);
            }

            if (!string.IsNullOrEmpty(PackageFile))
            {
                GetPackageInfoFromFile(PackageFile);
            }

            AutoUpdater?.CheckForUpdates();

            Text += string.Format(" - Server: {0} {1}", ServerURL, ServerRootPath);
        }

        private void CheckForExistingPackageRemote(string packageName)
        {
            if (string.IsNullOrEmpty(packageName))
            {
                return;
            }

            logger?.Info("Check for package remote: {0}", packageName);

            // Matching is done on the lowercased name, so a remote folder containing capitals will
            // not match.
            if (PackageFolders.Contains(packageName.ToLower()))
            {
                cmbPackages.SelectedItem = packageName.ToLower();
                return;
            }

            if (MessageBox.Show($"{packageName} don't exist on server, do you want to add it?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
            {
                return;
            }

            // Creates the folder lowercased and adds it to the list, so the following selection
            // finds it.
            CreateNewPackageRemoteFolder(packageName);
            cmbPackages.SelectedItem = packageName.ToLower();
        }

        private void BtnSelectPackage_Click(object? sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                GetPackageInfoFromFile(openFileDialog1.FileName);
            }
        }

        private void GetPackageInfoFromFile(string file)
        {
            Package = new();
            Package.SetPackageFile(file);
            // The manifest path is the package path with the internal suffix removed; Replace
            // returns the same string when the suffix is absent.
            string? filePkgManifest = file.Replace(Constants.PackageInternalSuffix, "");
            if (filePkgManifest == file)
            {
                // Without the suffix the manifest would be written over the package itself.
                _ = MessageBox.Show($"{file} has no {Constants.PackageInternalSuffix} suffix, so it has no manifest path of its own.", "Manifest");
                return;
            }
            Package.SetManifestFile(filePkgManifest);
            if (File.Exists(filePkgManifest))
            {
                Package.SetManifestFile(filePkgManifest);
                try
                {
                    // A parse failure is logged and the manifest cleared, so the user is then
                    // offered a new one.
                    Package.SetManifest(JsonConvert.DeserializeObject<PackageManifest>(File.ReadAllText(filePkgManifest)));
                    Package.SetPackageName(Package.GetManifest().Name);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "GetPackageInfoFromFile");
                    Package.SetManifest(null);
                }
            }
            if (Package.GetManifest() == null)
            {
                DialogResult dr = MessageBox.Show("Do you want to add manifest to the file?", "Manifest don't exist", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    // Builds the manifest from the file name and writes it at once to the manifest
                    // path beside the package.
                    Package.SetManifest(CreateManifestFromFileName(Path.GetFileName(file)));
                    Package.SetPackageName(Package.GetManifest().Name);
                    using StreamWriter sw = new(Package.GetManifestFile());
                    sw.Write(JsonConvert.SerializeObject(Package.GetManifest()));
                }
                else
                {
                    // Declining leaves the labels and Upload button as they were, although Package
                    // now holds the new file without a manifest.
                    return;
                }
            }
            lblPackage.Text = telmeren.Tools.Text.ShrinkPath(Package.GetPackageName(), 68);
            textBox1.Text = Package.GetManifest().Version.ToString();
            // This checkbox decides later whether UploadPackageAsync signs the file before
            // sending.
            chkSigned.Checked = AuthenticodeTools.IsTrusted(file);
            PackageFile = file;
            btnUpload.Enabled = true;
            progressBar1.Value = 0;
            progressBarAll.Value = 0;
        }

        private void SavePackageManifestInfo(UploadOptions package)
        {
            using StreamWriter sw = new(package.GetManifestFile());
            sw.Write(JsonConvert.SerializeObject(package.GetManifest()));
        }

        private PackageManifest CreateManifestFromFileName(string fileName)
        {
            // Splits on '_': "tool_1.2.0+ab12_win" gives Name "tool", Version "1.2.0+ab12" and Sha
            // "ab12"; a name with no '_' has no second element and the indexing throws.
            PackageManifest packageManifest = new();
            string[] arr = fileName.Split('_');
            string? version = arr[1];
            packageManifest.Name = arr[0];
            packageManifest.Version = version;
            if (version.Contains("+"))
            {
                packageManifest.Sha = version.Split('+')[1];
            }
            // Reads Package's package file, so SetPackageFile must have been called on Package
            // before this runs.
            packageManifest.BuildDate = File.GetLastWriteTime(Package.GetPackageFile());
            return packageManifest;
        }

        private async void BtnUpload_Click(object? sender, EventArgs e)
        {
            try
            {
                await UploadPackageAsync(Package);
            }
            catch (Exception ex)
            {
                // The exception text goes in as the second argument, the dialog caption; the body
                // reads "Error number: 0".
                _ = MessageBox.Show(string.Format("Error number: {0}", 0), ex.ToString());
            }
        }

        private async Task UploadPackageAsync(UploadOptions package)
        {
            if (package == null)
            {
                MessageBox.Show("Updater does know publish Null packages.");
                return;
            }
            progressBarAll.Value = 0;

            // The throw below ends the upload and is shown by BtnUpload_Click.
            if (!FtpClient.DirectoryExists(RemoteFolder))
            {
                logger?.Info("{0} don't exist", RemoteFolder);
                throw new Exception("Update server don't the package folder");
            }
            if (!chkSigned.Checked)
            {
                // Signing runs only when the file is not already trusted; output and exit messages
                // arrive through the two handlers.
                Signer signTool = new(CertPath, CertPassword, TimeServer.DigiCert);
                signTool.OnSignToolOutput += Signer_OnSignToolOutput;
                signTool.OnSignToolExited += Signer_OnSignToolExited;
                SignSucces = false;
                signTool.Sign(package.GetPackageFile());

                // Waits up to 5000 ms for Signer_OnSignToolExited to set the event. After a
                // timeout, SignSucces stays false.
                _ = autoEvent.WaitOne(5000);
                // The checkbox mirrors the result, so a failed attempt is retried on the next
                // upload.
                chkSigned.Checked = SignSucces;
                if (!SignSucces)
                {
                    if (MessageBox.Show("Could not sign package, do you want to continue?", "Warning",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            // Progress is created on the UI thread, so reports are posted back to it and may touch
            // controls; a negative value means unknown length and switches to marquee style.
            Progress<FtpProgress> progress = new(x =>
            {
                if (x.Progress < 0)
                {
                    progressBar1.Style = ProgressBarStyle.Marquee;
                }
                else
                {
                    progressBar1.Style = ProgressBarStyle.Blocks;
                    progressBar1.Value = (int)x.Progress;
                    progressBar1.Refresh();
                    Application.DoEvents();
                }
            });

            // One step for the manifest and one for the package.
            progressBarAll.Maximum = 2;
            string fileName = Path.GetFileName(package.GetManifestFile());
            RemotePath = RemoteFolder + fileName;

            logger?.Info("Sending file to :" + RemotePath);
            progressBar1.Value = 0;
            Application.DoEvents();
            // The manifest is verified with retry; a failure is only reported and the package is
            // still sent.
            if (await FtpClient.UploadFileAsync(package.GetManifestFile(), RemotePath, FtpRemoteExists.Overwrite,
                false, FtpVerify.Retry, progress, token) != FtpStatus.Success)
            {
                _ = MessageBox.Show("Could not upload manifest file.");
            }
            progressBarAll.Value++;

            fileName = Path.GetFileName(package.GetPackageFile());
            RemotePath = RemoteFolder + fileName;
            // Set after the manifest upload, so it applies from the package upload onward.
            FtpClient.RetryAttempts = 3;
            logger?.Info("{0} -> {1}", package.GetPackageFile(), RemotePath);
            progressBar1.Value = 0;
            Application.DoEvents();
            FtpStatus reply = await FtpClient.UploadFileAsync(package.GetPackageFile(), RemotePath, FtpRemoteExists.Overwrite,
                false, FtpVerify.None, progress, token);
            if (reply != FtpStatus.Success)
            {
                _ = MessageBox.Show("Could not upload file.");
            }
            progressBarAll.Value++;
            // Only the package upload result decides whether the process exits; Environment.Exit
            // ends it without returning to the form.
            if (reply == FtpStatus.Success)
            {
                if (ExitOnSucces)
                {
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// An empty message counts as failure; otherwise success needs "Succeeded" in the text.
        /// Every path sets autoEvent so the waiting upload resumes.
        /// </summary>
        private void Signer_OnSignToolExited(string? message)
        {
            if (string.IsNullOrEmpty(message))
            {
                SignSucces = false;
                autoEvent.Set();
                return;
            }
            if (message.Contains("Succeeded"))
            {
                SignSucces = true;
            }
            logger?.Info(message);
            autoEvent.Set();
        }

        private void Signer_OnSignToolOutput(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            logger?.Info(message);
        }

        /// <summary>
        /// Runs both on user choice and when the combo box is bound.
        /// </summary>
        private void CmbPackages_SelectedIndexChanged(object? sender, EventArgs e) => ParseRemoteFolder(cmbPackages.Text);

        private void ParseRemoteFolder(string folder)
        {
            // Guards against selection changes raised before Shown has created the client.
            if (FtpClient == null)
            {
                return;
            }
            // Selecting a folder that is missing on the server creates it, including parent
            // folders.
            if (!FtpClient.DirectoryExists(RemoteFolder))
            {
                logger?.Info("{0} don't exist", RemoteFolder);
                FtpClient.CreateDirectory(RemoteFolder, true);
            }
            lblRemoteLocation.Text = "Remote path: " + telmeren.Tools.Text.ShrinkPath(RemoteFolder, 80);
        }

        /// <summary>
        /// Closes the FTP session when the window closes; the ?. covers a client never created.
        /// </summary>
        private void Main_FormClosing(object? sender, FormClosingEventArgs e) => FtpClient?.Disconnect();

        private void RtMessage_TextChanged(object? sender, EventArgs e)
        {
            // Moves the caret to the end so the log box keeps showing the newest line.
            rtMessage.SelectionStart = rtMessage.TextLength;
            rtMessage.ScrollToCaret();
        }

        private void Main_Load(object? sender, EventArgs e)
        {
            // Log lines go into rtMessage, located by the form and control names, with a
            // timestamp, an uppercase level of at most 8 characters, the message and any
            // exception.
            NLog.Windows.Forms.RichTextBoxTarget target =
                new()
                {
                    FormName = Name,
                    ControlName = rtMessage.Name,
                    Layout = "[${date:format=yyyy-MM-dd HH\\:mm\\:ss.fff}]: ${level:truncate=8:toUpper=true}: ${message} ${exception}",
                };
            target.RowColoringRules.Add(new NLog.Windows.Forms.RichTextBoxRowColoringRule("level == LogLevel.Debug", "DarkGray", "White"));
            target.RowColoringRules.Add(new NLog.Windows.Forms.RichTextBoxRowColoringRule("level == LogLevel.Error", "DarkGray", "White"));

            // A file target is added only when no NLog configuration exists yet; the log goes to
            // Documents\Company\Product\Logs with one file per day named yyyy-MM-dd.log.
            if (NLog.LogManager.Configuration == null)
            {
                string logFile = Path.Combine(new string[] {Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),  Application.CompanyName,
                    Application.ProductName, "Logs", $"{DateTime.Now:yyyy-MM-dd}.log" });
                FileTarget fileTarget = new()
                {
                    FileName = logFile,
                    Name = "logfile",
                    Layout = "${longdate} ${level:uppercase=true} ${message} ${exception}",
                };
                LoggingConfiguration fileConfig = new();
                fileConfig.AddTarget("logfile", fileTarget);
                fileConfig.LoggingRules.Add(new LoggingRule("*", LogLevel.Trace, fileTarget));
                NLog.LogManager.Configuration = fileConfig;
                NLog.LogManager.GetCurrentClassLogger().Info(Application.ProductName + " " + Application.ProductVersion);
            }

            // Assigning the configuration back makes NLog apply the added target and rule.
            LoggingConfiguration config = NLog.LogManager.Configuration;
            config.AddTarget("console", target);
            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Trace, target));
            NLog.LogManager.Configuration = config;
            // The static logger is set here, so handlers that run before Load would see null.
            logger = NLog.LogManager.GetCurrentClassLogger();

            telmeren.Tools.Diagnostic.Version v = telmeren.Tools.Diagnostic.Version.Parse(Application.ProductVersion);
            Text = string.Format("{0} {1}", Application.ProductName, v.ToString());

            // Created here and checked for updates in Main_Shown once the FTP connection succeeds.
            AutoUpdater = new AutoUpdater(null);
        }

        private void MainDragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is loaded, then its package name is checked against the
            // server folders.
            string[]? files = (string[]?)e.Data.GetData(DataFormats.FileDrop);
            GetPackageInfoFromFile(files[0]);
            CheckForExistingPackageRemote(Package.GetPackageName());
        }

        private void MainDragEnter(object sender, DragEventArgs e)
        {
            // Accepting a drag only when it carries files allows the drop that MainDragDrop
            // handles.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click opens the updater's info control in a modal window sized to the
            // control plus a margin.
            if (e.Button == MouseButtons.Right)
            {
                UpdaterInfoControl updaterUC = new(AutoUpdater);
                updaterUC.Dock = DockStyle.Fill;
                using Form frm = new()
                {
                    Controls = { updaterUC },
                    AutoSize = true,
                    AutoSizeMode = AutoSizeMode.GrowOnly,
                    Size = new Size(updaterUC.Size.Width + 10, updaterUC.Size.Height + 40),
                    Text = "Updater info.",
                };
                frm.ShowDialog(this);
            }
        }

        private void BtnNewPackage_Click(object sender, EventArgs e) => CreateNewPackageRemoteFolder(cmbPackages.Text);

        private void CreateNewPackageRemoteFolder(string name)
        {
            // Names are lowercased, so "Tool" and "tool" refer to the same remote folder.
            if (FtpClient.DirectoryExists(ServerRootPath + name.ToLower()))
            {
                _ = MessageBox.Show("The package already exits.");
                return;
            }
            try
            {
                _ = FtpClient.CreateDirectory(ServerRootPath + name.ToLower(), true);
                PackageFolders.Add(name.ToLower());
                // Reassigning the same list to DataSource and refreshing the control makes the
                // combo box show the added entry.
                cmbPackages.DataSource = PackageFolders;
                cmbPackages.Refresh();
            }
            catch (Exception ex)
            {
                _ = MessageBox.Show("Problem when creating a remote folder." + ex.Message, "Problem",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void Frm_SignedFinished(object? sender, EventArgs eventArgs)
        {
            // The signing window may raise this event off the UI thread, so the checkbox update is
            // marshalled with BeginInvoke.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    chkSigned.Checked = AuthenticodeTools.IsTrusted(PackageFile);
                }));
            }
            else
            {
                chkSigned.Checked = AuthenticodeTools.IsTrusted(PackageFile);
            }
        }

        private void PSignFile_MouseClick(object? sender, MouseEventArgs e)
        {
            // Opens the signing window without blocking, hands it the certificate path, password
            // and time server, and queues the current package file; its SignedFinished event
            // rechecks the signature.
            frm = new MainForm();
            frm.SignedFinished += Frm_SignedFinished;
            frm.Show();
            frm.CertifactePassword = CertPassword;
            frm.PathCerticate = CertPath;
            frm.PathTimeStampServer = TimeServer.DigiCert;
            if (!string.IsNullOrEmpty(PackageFile))
            {
                frm.AddFile(PackageFile);
            }
        }

        private void ChkMandatory_CheckedChanged(object sender, EventArgs e)
        {
            if (Package != null && Package.GetManifest() != null)
            {
                // The flag is written into the manifest in memory and saved to the manifest file
                // at once, before any upload.
                Package.GetManifest().Mandatory = chkMandatory.Checked;
                SavePackageManifestInfo(Package);
            }
        }
    }
}
