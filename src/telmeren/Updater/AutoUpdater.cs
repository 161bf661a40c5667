using System;
using System.Configuration;
using System.Reflection;
using System.Text;

using FluentFTP;

using Newtonsoft.Json;

using NLog;

using Version = telmeren.Tools.Diagnostic.Version;

namespace telmeren.Updater
{
    /// <summary>
    /// Tells whether a newer version of an application has been published on the update server.
    /// It only checks: it downloads and installs nothing.
    /// </summary>
    public sealed class AutoUpdater
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <param name="application">The application to check; null stands for this program.</param>
        public AutoUpdater(Assembly? application)
        {
            application ??= typeof(AutoUpdater).Assembly;
            ApplicationName = (application.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? application.GetName().Name).ToLower();
            RunningVersion = Version.Parse(application.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
                ?? application.GetName().Version.ToString());
        }

        /// <summary>The application's folder name on the update server.</summary>
        public string ApplicationName { get; }
        public Version RunningVersion { get; }
        public Version? PublishedVersion { get; private set; }
        public DateTime? LastCheck { get; private set; }
        public bool UpdateAvailable { get; private set; }

        /// <summary>
        /// Reads the manifests published in the application's folder and records the newest
        /// version; a failure is logged.
        /// </summary>
        public void CheckForUpdates()
        {
            try
            {
                using FtpClient client = new(ConfigurationManager.AppSettings["ServerURL"]);
                client.AutoConnect();
                Version? newest = null;
                foreach (FtpListItem item in client.GetListing("/updates/" + ApplicationName))
                {
                    if (item.Type != FtpFileSystemObjectType.File || item.Name.EndsWith(Constants.PackageInternalSuffix))
                    {
                        continue;
                    }
                    client.Download(out byte[] data, item.FullName);
                    Version version = Version.Parse(JsonConvert.DeserializeObject<PackageManifest>(Encoding.UTF8.GetString(data)).Version);
                    if (version.CompareTo(newest) > 0)
                    {
                        newest = version;
                    }
                }
                PublishedVersion = newest;
                LastCheck = DateTime.Now;
                UpdateAvailable = RunningVersion.CompareTo(newest) < 0;
                logger.Info("Update check for {0} {1}: newest published {2}, update available: {3}",
                    ApplicationName, RunningVersion, newest?.ToString() ?? "none", UpdateAvailable);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "CheckForUpdates");
            }
        }
    }
}
