namespace telmeren.Updater
{
    public static class Constants
    {
        /// <summary>
        /// Packages are signed executables; a package's manifest lies beside it under the same
        /// path without this suffix.
        /// </summary>
        public const string PackageInternalSuffix = ".exe";
    }
}
