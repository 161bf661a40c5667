using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace telmeren.SignTool
{
    /// <summary>
    /// Signs files with Authenticode by running the sign tool ("signtool" on PATH).
    /// </summary>
    public sealed class Signer
    {
        private readonly string certificatePath;
        private readonly string password;
        private readonly string timeServer;

        public Signer(string certificatePath, string password, string timeServer)
        {
            this.certificatePath = certificatePath;
            this.password = password;
            this.timeServer = timeServer;
        }

        /// <summary>Each line that the sign tool writes.</summary>
        public event Action<string>? OnSignToolOutput;

        /// <summary>
        /// Raised off the UI thread when the tool has ended: the message contains "Succeeded" when
        /// it exited with 0, says what failed otherwise, and is empty when it could not be started.
        /// </summary>
        public event Action<string?>? OnSignToolExited;

        public void Sign(string file)
        {
            ProcessStartInfo startInfo = new("signtool", $"sign /f \"{certificatePath}\" /p \"{password}\" /t \"{timeServer}\" /fd SHA256 \"{file}\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            Task.Run(() =>
            {
                using Process process = new() { StartInfo = startInfo };
                process.OutputDataReceived += (sender, e) => OnSignToolOutput?.Invoke(e.Data);
                process.ErrorDataReceived += (sender, e) => OnSignToolOutput?.Invoke(e.Data);
                try
                {
                    process.Start();
                }
                catch (Exception ex)
                {
                    OnSignToolOutput?.Invoke(ex.Message);
                    OnSignToolExited?.Invoke(string.Empty);
                    return;
                }
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                process.WaitForExit();
                OnSignToolExited?.Invoke(process.ExitCode == 0
                    ? $"Succeeded: {file}"
                    : $"Failed to sign {file}: the sign tool exited with {process.ExitCode}");
            });
        }
    }
}
