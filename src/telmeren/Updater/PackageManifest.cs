using System;

namespace telmeren.Updater
{
    /// <summary>
    /// A package's manifest, stored as JSON beside the package and uploaded with it.
    /// </summary>
    public sealed class PackageManifest
    {
        public string? Name { get; set; }
        public string? Version { get; set; }
        public string? Sha { get; set; }
        public DateTime BuildDate { get; set; }
        public bool Mandatory { get; set; }
    }
}
