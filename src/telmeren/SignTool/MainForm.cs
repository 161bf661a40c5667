using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace telmeren.SignTool
{
    /// <summary>
    /// The sign tool's window: lists the files to sign and signs them with <see cref="Signer"/>.
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        public string? CertifactePassword { get; set; }
        public string? PathCerticate { get; set; }
        public string? PathTimeStampServer { get; set; }

        /// <summary>Raised, off the UI thread, when every listed file has been through the sign tool.</summary>
        public event EventHandler? SignedFinished;

        public void AddFile(string file) => lstFiles.Items.Add(file);

        private void BtnAdd_Click(object? sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                AddFile(openFileDialog1.FileName);
            }
        }

        private void BtnSign_Click(object? sender, EventArgs e)
        {
            btnSign.Enabled = false;
            string[] files = lstFiles.Items.Cast<string>().ToArray();
            // Read when signing starts, since the caller sets them after Show.
            Signer signer = new(PathCerticate, CertifactePassword, PathTimeStampServer);
            AutoResetEvent exited = new(false);
            signer.OnSignToolOutput += ShowOutput;
            signer.OnSignToolExited += message =>
            {
                ShowOutput(message);
                exited.Set();
            };
            Task.Run(() =>
            {
                foreach (string file in files)
                {
                    signer.Sign(file);
                    exited.WaitOne();
                }
                exited.Dispose();
                BeginInvoke(new Action(() => btnSign.Enabled = true));
                SignedFinished?.Invoke(this, EventArgs.Empty);
            });
        }

        private void ShowOutput(string? message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                BeginInvoke(new Action(() => txtOutput.AppendText(message + Environment.NewLine)));
            }
        }
    }
}
