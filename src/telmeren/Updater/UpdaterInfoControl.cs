/*
 * Fills the designer's value labels from an updater's state, so the control shows only what the
 * updater knew when the control was built.
 */
using System.Windows.Forms;

namespace telmeren.Updater
{
    /// <summary>
    /// Shows what an <see cref="AutoUpdater"/> knows about its application.
    /// </summary>
    public partial class UpdaterInfoControl : UserControl
    {
        public UpdaterInfoControl(AutoUpdater? updater)
        {
            InitializeComponent();
            if (updater == null)
            {
                return;
            }
            lblApplication.Text = updater.ApplicationName;
            lblRunningVersion.Text = updater.RunningVersion.ToString();
            lblPublishedVersion.Text = updater.PublishedVersion?.ToString() ?? "-";
            // LastCheck is set only after a check succeeds, so "never" also shows after checks
            // that failed.
            lblLastCheck.Text = updater.LastCheck?.ToString() ?? "never";
            lblUpdateAvailable.Text = updater.UpdateAvailable ? "yes" : "no";
        }
    }
}
