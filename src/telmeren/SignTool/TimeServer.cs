/*
 * Holds the address of a public timestamp server for code signing.
 */
namespace telmeren.SignTool
{
    public static class TimeServer
    {
        public const string DigiCert = "http://timestamp.digicert.com";
    }
}
