/*
 * Drives the upload tool's Main window end to end against the update server that xUnit injects for
 * the "update server" collection. Each test opens the window, reaches its private controls and
 * handlers by name, answers any message boxes it raises, and then checks the files left on disk
 * and on the server. Where a test needs a package, it creates one and usually writes a manifest
 * beside it before loading, because loading a package reads that manifest. Folders created or
 * deleted on the server stay that way for later tests in the collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Newtonsoft.Json;

using NLog;

using telmeren.SignTool;
using telmeren.Tools.Helpers;
using telmeren.Updater;
using telmeren.Updater.UpLoadTool;

using Xunit;

using static UpLoadTool.Tests.Harness;

namespace UpLoadTool.Tests
{
    [Collection("update server")]
    public sealed class MainJobsTests(UpdateServer server)
    {
        /// <summary>
        /// The manifest path is the package path with Constants.PackageInternalSuffix removed, so
        /// the manifest sits beside the package; later checks reach the same file with
        /// Replace(".exe", ""), e.g. up_3.1_setup.exe gives up_3.1_setup.
        /// </summary>
        private static string WriteManifest(string package, string name, string version)
        {
            string manifest = package.Replace(Constants.PackageInternalSuffix, "");
            File.WriteAllText(manifest, JsonConvert.SerializeObject(new PackageManifest { Name = name, Version = version }));
            return manifest;
        }

        private static PackageManifest ReadManifest(string file) => JsonConvert.DeserializeObject<PackageManifest>(File.ReadAllText(file));

        [Fact]
        public void StartListsTheServerFoldersSortedAndLogs()
        {
            // Values are copied out inside the callback and asserted after RunProgram returns; the
            // empty title and false pictures defaults make the test fail if the callback never
            // runs.
            string[] listed = [];
            string title = "", log = "";
            bool pictures = false;
            RunProgram([], main =>
            {
                listed = Get<ComboBox>(main, "cmbPackages").Items.Cast<string>().ToArray();
                title = main.Text;
                log = Get<RichTextBox>(main, "rtMessage").Text;
                pictures = main.Icon != null && Get<PictureBox>(main, "pictureBox1").Image != null && Get<PictureBox>(main, "pSignFile").Image != null;
            });
            // Comparing the list with its own sorted copy checks the order without fixing which
            // folders exist, since other tests in the collection add folders such as gamma and
            // newpkg to the shared server.
            Assert.Equal(listed.OrderBy(x => x), listed);
            Assert.Subset(new HashSet<string>(listed), new HashSet<string> { "alpha", "beta" });
            Assert.EndsWith(" - Server: localhost /updates/", title);
            Assert.Contains("INFO: Cert location: " + Path.Combine(Application.StartupPath, "Cert", "SigningCert.pfx"), log);
            Assert.True(pictures);
        }

        [Fact]
        public void StartWithoutServerLogsTheErrorAndStaysOpen()
        {
            // The server is restarted in finally even if an assertion fails, because the other
            // tests in the collection need it; xUnit runs tests of one collection one after
            // another, so none sees it stopped.
            server.Stop();
            try
            {
                using Main main = new();
                main.Show();
                // An ERROR line in the log pane marks that the failed server listing has been
                // handled, after which the window must still be visible with an empty package
                // list.
                Pump(() => Get<RichTextBox>(main, "rtMessage").Text.Contains("ERROR"));
                Assert.True(main.Visible);
                Assert.Empty(Get<ComboBox>(main, "cmbPackages").Items);
            }
            finally
            {
                server.Start();
            }
        }

        [Fact]
        public void CommandLineOptionsSetUpTheWindowAndUsageEndsBeforeIt()
        {
            // The manifest is written before the window starts, so loading the package from the
            // command line can fill the label with its Name, cli.
            string package = NewPackage("cli_1.0_setup.exe");
            WriteManifest(package, "cli", "1.0");
            bool exitOnSucces = false, uploadEnabled = false;
            object? selected = null;
            string? manifestFile = null, packageLabel = null;
            // The window still opens with --unknown among the options; the argument carrying
            // NewPkg ends as the selected and newly created folder newpkg, the quoted package path
            // loads the package and enables Upload, and vgdmanifest.json sets ManifestFile to
            // manifest.json.
            RunProgram(["--unknown", "vgk", "vicNewPkg", $"vii\"{package}\"", "vgdmanifest.json"], main =>
            {
                exitOnSucces = main.ExitOnSucces;
                selected = Get<ComboBox>(main, "cmbPackages").SelectedItem;
                manifestFile = main.ManifestFile;
                packageLabel = Get<Label>(main, "lblPackage").Text;
                uploadEnabled = Get<Button>(main, "btnUpload").Enabled;
            });
            Assert.True(exitOnSucces);
            Assert.Equal("newpkg", selected);
            Assert.True(Directory.Exists(server.Updates("newpkg")));
            Assert.Equal("manifest.json", manifestFile);
            Assert.Equal("cli", packageLabel);
            Assert.True(uploadEnabled);

            // Console output is redirected to a StringWriter and restored in finally, so later
            // tests write to the real console even if RunProgram throws.
            TextWriter console = Console.Out;
            StringWriter written = new();
            bool opened = false;
            Console.SetOut(written);
            try
            {
                RunProgram(["vhg"], main => opened = true);
            }
            finally
            {
                Console.SetOut(console);
            }
            // The whole console output must equal the decoded expected text, and the callback must
            // never run, so vhg prints its text and returns before any window is shown.
            Assert.Equal(StringDecoder.GetString(-1154508326), written.ToString());
            Assert.False(opened);
        }

        [Fact]
        public void DroppedPackageGetsAManifestFromItsFileNameAndItsFolder()
        {
            // The manifest is built from the file name alone: the assertions expect drop as Name,
            // 1.2.3+ab12 as Version, ab12 (the text after +) as Sha, and the file's last write
            // time as BuildDate.
            string package = NewPackage("drop_1.2.3+ab12_setup.exe");
            using Main main = Open();
            List<string> captions = [];
            // The drop handler is called directly with one FileDrop path; answering Yes to the
            // missing-manifest question is what leads to the manifest being written and the window
            // filled.
            WhileOpen(() => Call(main, "MainDragDrop", main, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { package }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy)),
                Answer(DialogResult.Yes, captions));
            PackageManifest manifest = ReadManifest(package.Replace(".exe", ""));
            Assert.Equal(("drop", "1.2.3+ab12", "ab12"), (manifest.Name, manifest.Version, manifest.Sha));
            Assert.Equal(File.GetLastWriteTime(package), manifest.BuildDate);
            // Two dialogs come up in this order: the question about the missing manifest, then a
            // warning.
            Assert.Equal(["Manifest don't exist", "Warning"], captions);
            Assert.Equal("drop", Get<Label>(main, "lblPackage").Text);
            Assert.Equal("1.2.3+ab12", Get<TextBox>(main, "textBox1").Text);
            Assert.False(Get<CheckBox>(main, "chkSigned").Checked);
            Assert.True(Get<Button>(main, "btnUpload").Enabled);
            Assert.Equal("drop", Get<ComboBox>(main, "cmbPackages").SelectedItem);
            Assert.True(Directory.Exists(server.Updates("drop")));

            // JSON that can't be read asks again; declining leaves the window as it was.
            string broken = NewPackage("broken_1.0_setup.exe");
            File.WriteAllText(broken.Replace(".exe", ""), "{ not json");
            captions.Clear();
            // Only the missing-manifest question appears, so unreadable JSON is treated like an
            // absent manifest.
            WhileOpen(() => Call(main, "GetPackageInfoFromFile", broken), Answer(DialogResult.No, captions));
            Assert.Equal(["Manifest don't exist"], captions);
            Assert.Equal("drop", Get<Label>(main, "lblPackage").Text);

            // A file without the suffix has no manifest path of its own, so it is left as it is.
            string plain = Path.Combine(Path.GetDirectoryName(broken), "plain_1.0.zip");
            File.WriteAllText(plain, "zip");
            captions.Clear();
            WhileOpen(() => Call(main, "GetPackageInfoFromFile", plain), Answer(DialogResult.Yes, captions));
            Assert.Equal(["Manifest"], captions);
            // The file still holds zip, so answering Yes wrote nothing over it, and the only
            // dialog was captioned Manifest.
            Assert.Equal("zip", File.ReadAllText(plain));
        }

        [Fact]
        public void ChoosingAFolderMissingOnTheServerCreatesIt()
        {
            using Main main = Open();
            // Directory.Delete without recursion throws unless beta exists and is empty, so the
            // test needs the fixture's empty beta folder; selecting it afterwards must recreate
            // it.
            Directory.Delete(server.Updates("beta"));
            Get<ComboBox>(main, "cmbPackages").SelectedItem = "beta";
            Assert.True(Directory.Exists(server.Updates("beta")));
            Assert.Equal("Remote path: /updates/beta/", Get<Label>(main, "lblRemoteLocation").Text);
        }

        [Fact]
        public void NewFolderIsCreatedInLowerCaseOnce()
        {
            using Main main = Open();
            ComboBox combo = Get<ComboBox>(main, "cmbPackages");
            List<string> captions = [];
            // Mixed-case text goes in, and both the server folder and the list entry come out as
            // gamma without any dialog.
            combo.Text = "Gamma";
            WhileOpen(() => Call(main, "BtnNewPackage_Click", main, EventArgs.Empty), Answer(DialogResult.OK, captions));
            Assert.Empty(captions);
            Assert.True(Directory.Exists(server.Updates("gamma")));
            Assert.Contains("gamma", combo.Items.Cast<string>());

            // Repeating the name raises exactly one dialog and leaves a single gamma in the
            // PackageFolders binding list.
            combo.Text = "Gamma";
            WhileOpen(() => Call(main, "BtnNewPackage_Click", main, EventArgs.Empty), Answer(DialogResult.OK, captions));
            Assert.Single(captions);
            Assert.Single(Get<BindingList<string>>(main, "PackageFolders"), x => x == "gamma");
        }

        [Fact]
        public void MandatoryBoxWritesTheManifest()
        {
            string package = NewPackage("mand_2.0_setup.exe");
            string manifest = WriteManifest(package, "mand", "2.0");
            using Main main = Open();
            // The package is loaded before the box is ticked, because ticking writes into the
            // loaded package's manifest; reading back Version 2.0 shows the other fields are kept.
            Call(main, "GetPackageInfoFromFile", package);
            Get<CheckBox>(main, "chkMandatory").Checked = true;
            Assert.True(ReadManifest(manifest).Mandatory);
            Assert.Equal("2.0", ReadManifest(manifest).Version);
        }

        [Fact]
        public void UploadSignsThePackageThenPutsManifestAndPackageIntoTheFolder()
        {
            string package = NewPackage("up_3.1_setup.exe");
            string manifest = WriteManifest(package, "up", "3.1");
            Directory.CreateDirectory(server.Updates("up"));
            using Main main = Open();
            Get<ComboBox>(main, "cmbPackages").SelectedItem = "up";
            Call(main, "GetPackageInfoFromFile", package);
            // IsTrusted is false for the fresh unsigned file and also for a null path.
            Assert.False(AuthenticodeTools.IsTrusted(package));
            Assert.False(AuthenticodeTools.IsTrusted(null));
            List<string> captions = [];
            ProgressBar all = Get<ProgressBar>(main, "progressBarAll");
            WhileOpen(() =>
            {
                Get<Button>(main, "btnUpload").PerformClick();
                // Waits until progressBarAll reaches 2, matching the two files checked below; no
                // dialog may appear during the upload.
                Pump(() => all.Value == 2);
            }, Answer(DialogResult.OK, captions));
            Assert.Empty(captions);
            Assert.True(Get<CheckBox>(main, "chkSigned").Checked);
            Assert.True(AuthenticodeTools.IsTrusted(package));
            // The server copies must match byte for byte: the manifest under its suffix-less name,
            // and the package as read after signing.
            Assert.Equal(File.ReadAllBytes(manifest), File.ReadAllBytes(Path.Combine(server.Updates("up"), "up_3.1_setup")));
            Assert.Equal(File.ReadAllBytes(package), File.ReadAllBytes(Path.Combine(server.Updates("up"), "up_3.1_setup.exe")));

            // A later package whose signing fails is not taken for signed.
            string bad = NewPackage("up_3.2_setup.exe");
            File.WriteAllText(bad, "not an executable");
            WriteManifest(bad, "up", "3.2");
            Call(main, "GetPackageInfoFromFile", bad);
            // Signing the text file fails, the Warning is answered No, and chkSigned is cleared
            // even though the previous package left it checked.
            WhileOpen(() => Get<Button>(main, "btnUpload").PerformClick(), Answer(DialogResult.No, captions));
            Assert.Equal(["Warning"], captions);
            Assert.False(Get<CheckBox>(main, "chkSigned").Checked);
        }

        [Fact]
        public void UploadStopsWhenSigningFailsOrTheFolderIsMissing()
        {
            string package = NewPackage("bad_1.0_setup.exe");
            File.WriteAllText(package, "not an executable");
            WriteManifest(package, "bad", "1.0");
            Directory.CreateDirectory(server.Updates("bad"));
            using Main main = Open();
            Get<ComboBox>(main, "cmbPackages").SelectedItem = "bad";
            Call(main, "GetPackageInfoFromFile", package);
            List<string> captions = [];
            // Declining the signing warning stops the upload before anything reaches the server
            // folder.
            WhileOpen(() => Get<Button>(main, "btnUpload").PerformClick(), Answer(DialogResult.No, captions));
            Assert.Equal(["Warning"], captions);
            Assert.Empty(Directory.GetFiles(server.Updates("bad")));

            // With the folder deleted, another upload adds a second dialog whose text reports the
            // missing package folder; the earlier Warning stays at index 0 of captions.
            Directory.Delete(server.Updates("bad"));
            WhileOpen(() =>
            {
                Get<Button>(main, "btnUpload").PerformClick();
                Pump(() => captions.Count == 2);
            }, Answer(DialogResult.OK, captions));
            Assert.Contains("Update server don't the package folder", captions[1]);
        }

        [Fact]
        public void SignWindowSignsTheShownPackage()
        {
            string package = NewPackage("win_1.0_setup.exe");
            string? failed = null;
            // With the wrong certificate password, the message passed to OnSignToolExited must
            // lack Succeeded and the file stays unsigned; the handler is attached before Sign so
            // the message can't be missed.
            Signer wrongPassword = new(Path.Combine(Application.StartupPath, "Cert", "SigningCert.pfx"), "wrong", TimeServer.DigiCert);
            wrongPassword.OnSignToolExited += message => failed = message;
            wrongPassword.Sign(package);
            Pump(() => failed != null);
            Assert.DoesNotContain("Succeeded", failed);
            Assert.False(AuthenticodeTools.IsTrusted(package));

            WriteManifest(package, "win", "1.0");
            using Main main = Open();
            Call(main, "GetPackageInfoFromFile", package);
            // A left click on the sign picture opens the sign window held in the private field
            // frm; its Sign button signs the loaded package and ticks chkSigned on Main.
            Call(main, "PSignFile_MouseClick", main, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            using MainForm signWindow = Get<MainForm>(main, "frm");
            Get<Button>(signWindow, "btnSign").PerformClick();
            Pump(() => Get<CheckBox>(main, "chkSigned").Checked);
            Assert.True(AuthenticodeTools.IsTrusted(package));
        }

        [Fact]
        public void UpdaterWindowShowsANewerPublishedVersion()
        {
            string folder = server.Updates("uploadtool");
            Directory.CreateDirectory(folder);
            // The published manifest is the suffix-less file; the .exe beside it holds plain text,
            // so the version shown can only come from the manifest JSON.
            File.WriteAllText(Path.Combine(folder, "uploadtool_9.0.0_setup"), JsonConvert.SerializeObject(new PackageManifest { Name = "uploadtool", Version = "9.0.0" }));
            File.WriteAllText(Path.Combine(folder, "uploadtool_9.0.0_setup.exe"), "a package, not a manifest");
            using Main main = Open();
            Dictionary<string, string> shown = [];
            // The callback returns false for any form without an UpdaterInfoControl; for the
            // matching form it copies every label's text by name and closes it.
            WhileOpen(() => Call(main, "pictureBox1_MouseClick", main, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)), form =>
            {
                UpdaterInfoControl? info = form.Controls.OfType<UpdaterInfoControl>().SingleOrDefault();
                if (info == null)
                {
                    return false;
                }
                foreach (Label label in info.Controls.OfType<Label>())
                {
                    shown[label.Name] = label.Text;
                }
                form.Close();
                return true;
            });
            Assert.Equal("uploadtool", shown["lblApplication"]);
            // The running version starts with 1.0.0 and the published one is 9.0.0, so an update
            // shows as available.
            Assert.StartsWith("1.0.0", shown["lblRunningVersion"]);
            Assert.Equal("9.0.0", shown["lblPublishedVersion"]);
            Assert.Equal("yes", shown["lblUpdateAvailable"]);
        }

        [Fact]
        public void LogPaneShowsMessagesInTheTargetsLayoutAndColours()
        {
            using Main main = Open();
            RichTextBox pane = Get<RichTextBox>(main, "rtMessage");
            // A message from any NLog logger, here one named test, must show up in the pane in the
            // timestamped layout.
            LogManager.GetLogger("test").Error("boom");
            Pump(() => pane.Text.Contains("boom"));
            Assert.Matches(@"\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}\]: ERROR: boom", pane.Text);
            // After the message is appended, the caret sits at the end of the text.
            Assert.Equal(pane.TextLength, pane.SelectionStart);
            pane.Select(pane.Text.IndexOf("ERROR: boom"), 5);
            // The colours are compared through ToArgb because Color equality also compares the
            // colour's name, which the selection colour doesn't carry.
            Assert.Equal(Color.DarkGray.ToArgb(), pane.SelectionColor.ToArgb());
        }
    }
}
