/*
 * Helpers for xUnit tests that drive the upload tool's Windows Forms window on the test thread.
 * UpdateServer runs a Python FTP server script over a new temporary folder and is shared by the
 * tests of one collection. Harness pumps this thread's messages and runs timers that answer or
 * close the dialogs the program opens. It starts Program.Main or the Main window, and reaches
 * their non-public members by reflection. Test parallelization is off because every run uses port
 * 21 and the process-wide list of open forms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using telmeren.Updater.UpLoadTool;

using Xunit;

using Timer = System.Windows.Forms.Timer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UpLoadTool.Tests
{
    /// <summary>The stand-in update server (stubs/ftp-server) over a new folder.</summary>
    public sealed class UpdateServer : IDisposable
    {
        private Process? server;

        public UpdateServer()
        {
            // A new GUID-named folder per fixture keeps each run's files apart, and alpha and beta
            // exist as application folders before the server starts.
            Root = Path.Combine(Path.GetTempPath(), "uploadtool-ftp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Root, "updates", "alpha"));
            Directory.CreateDirectory(Path.Combine(Root, "updates", "beta"));
            Start();
        }

        public string Root { get; }

        public string Updates(string folder) => Path.Combine(Root, "updates", folder);

        public void Start()
        {
            string script = Path.Combine(Harness.RepoRoot, "stubs", "ftp-server");
            // The script's one argument is the root folder. Output is read asynchronously so that
            // full pipes never stall the server.
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{script}\" \"{Root}\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            // Polls until a TCP connect to port 21 succeeds. A server that has already exited
            // fails the test at once rather than after the 30-second timeout.
            Harness.Pump(() =>
            {
                Assert.False(server.HasExited, "the FTP server did not start (is port 21 taken?)");
                try
                {
                    using TcpClient client = new("127.0.0.1", 21);
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            });
        }

        public void Stop()
        {
            // Waiting after Kill means the process has ended before Stop returns.
            server?.Kill();
            server?.WaitForExit();
        }

        public void Dispose() => Stop();
    }

    /// <summary>
    /// Every test class in the "update server" collection shares one UpdateServer, which is built
    /// before the first test and disposed after the last.
    /// </summary>
    [CollectionDefinition("update server")]
    public sealed class UpdateServerCollection : ICollectionFixture<UpdateServer>
    {
    }

    internal static class Harness
    {
        /// <summary>
        /// Maps each modal form to the time the watchdog first saw it.
        /// </summary>
        private static readonly Dictionary<Form, DateTime> dialogsSeen = [];

        /// <summary>
        /// A dialog that a broken job leaves open (one that no test answers) is closed after a
        /// while, so that no test hangs on it.
        /// </summary>
        static Harness()
        {
            // A Windows Forms timer ticks only while this thread processes messages, for example
            // inside Pump or a modal loop.
            Timer watchdog = new() { Interval = 1000 };
            watchdog.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    if (!dialogsSeen.ContainsKey(form))
                    {
                        dialogsSeen[form] = DateTime.Now;
                    }
                    else if (DateTime.Now - dialogsSeen[form] > TimeSpan.FromSeconds(30))
                    {
                        // Setting DialogResult ends the modal loop. A dialog first seen at t = 0 s
                        // is cancelled on the first tick after t = 30 s.
                        form.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            watchdog.Start();
        }

        public static string RepoRoot { get; } = FindRepoRoot();

        private static string FindRepoRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder to the first folder that holds
            // stubs/ftp-server. If none has it, GetDirectoryName returns null at the drive root
            // and Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "stubs", "ftp-server")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }

        /// <summary>Processes this thread's window messages until done holds.</summary>
        public static void Pump(Func<bool> done, int seconds = 30)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            // A condition that already holds returns without pumping. Sleep(1) keeps the wait from
            // spinning a core.
            while (!done())
            {
                Assert.True(DateTime.Now < until, "timed out");
                Application.DoEvents();
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Runs action while a timer on this thread hands each open window to onWindow, until
        /// onWindow says it has dealt with it.
        /// </summary>
        public static void WhileOpen(Action action, Func<Form, bool> onWindow)
        {
            HashSet<Form> done = [];
            using Timer timer = new() { Interval = 50 };
            // Forms that onWindow has handled are skipped, and every other open form is offered
            // again every 50 ms.
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !done.Contains(f)).ToArray())
                {
                    if (onWindow(form))
                    {
                        done.Add(form);
                    }
                }
            };
            timer.Start();
            // The timer fires only while action pumps messages, for example through
            // Application.Run or ShowDialog, and the using disposes it when action returns.
            action();
        }

        /// <summary>Answers each modal window with answer and gathers their captions.</summary>
        public static Func<Form, bool> Answer(DialogResult answer, List<string>? captions = null) => form =>
        {
            // A non-modal form is not recorded as handled, so it is offered again on the next
            // tick.
            if (!form.Modal)
            {
                return false;
            }
            captions?.Add(form.Text);
            form.DialogResult = answer;
            return true;
        };

        /// <summary>Runs Program.Main(args) and hands its window, once it has connected, to whenShown before closing it.</summary>
        public static void RunProgram(string[] args, Action<Main> whenShown, DialogResult answer = DialogResult.Yes)
        {
            Func<Form, bool> answerBoxes = Answer(answer);
            DateTime until = DateTime.Now.AddSeconds(30);
            // Main is non-public and static, so reflection finds it and passes args as its single
            // parameter.
            WhileOpen(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, [args]), form =>
            {
                if (form is Main main)
                {
                    // Until the caption shows "Server:" the window is offered again on each tick.
                    // After 30 seconds it is closed without calling whenShown.
                    if (!main.Text.Contains("Server:"))
                    {
                        if (DateTime.Now > until)
                        {
                            main.Close();
                        }
                        return false;
                    }
                    whenShown(main);
                    main.Close();
                    return true;
                }
                // Any other window goes to answerBoxes, which answers only modal ones.
                return answerBoxes(form);
            });
        }

        /// <summary>Opens the main window as Program.Main does and waits until Main_Shown has run.</summary>
        public static Main Open()
        {
            Main main = new();
            main.Show();
            // Show returns before the Shown event runs, so messages are pumped until the caption
            // reports the server.
            Pump(() => main.Text.Contains("Server:"));
            return main;
        }

        /// <summary>
        /// Reads a non-public instance field by name. A wrong name makes GetField return null, and
        /// the call then throws.
        /// </summary>
        public static T Get<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        public static object Call(object target, string name, params object?[] args) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        /// <summary>A new unsigned package (a copy of a .NET assembly, which is an executable) named file in a new folder.</summary>
        public static string NewPackage(string file = "tool_1.2.3+ab12_setup.exe")
        {
            string dir = Path.Combine(Path.GetTempPath(), "uploadtool-pkg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string package = Path.Combine(dir, file);
            // Copying this test assembly gives an executable file under the given name. The new
            // folder per call keeps the default name from clashing.
            File.Copy(typeof(Harness).Assembly.Location, package);
            return package;
        }
    }
}
