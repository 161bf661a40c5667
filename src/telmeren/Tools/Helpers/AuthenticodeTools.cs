using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace telmeren.Tools.Helpers
{
    public static class AuthenticodeTools
    {
        /// <summary>
        /// True when the file carries an Authenticode signature whose certificate chains to a
        /// trusted root; false for an unsigned file, a missing file or null.
        /// </summary>
        public static bool IsTrusted(string? fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return false;
            }
            try
            {
                X509Certificate2 certificate = new(X509Certificate.CreateFromSignedFile(fileName));
                using X509Chain chain = new();
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                return chain.Build(certificate);
            }
            catch (CryptographicException)
            {
                return false;
            }
        }
    }
}
