/*
 * Checks parts of the upload tool that need no server: path shortening, version parsing and
 * ordering, the entry edit dialog, and XML round trips of PackageEntry. Only the dialog test shows
 * a window; the others call the methods directly.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using telmeren.Tools;

using Xunit;

using static UpLoadTool.Tests.Harness;

using Version = telmeren.Tools.Diagnostic.Version;

namespace UpLoadTool.Tests
{
    public sealed class PartsTests
    {
        [Fact]
        public void ShrinkPathKeepsStartAndFileNameAroundDots()
        {
            // A path no longer than the limit is kept; a longer one keeps the file name and as
            // much of the start as fits, joined by ...: at 17 that is /upd.../setup.exe, and at 12
            // only ...setup.exe remains.
            Assert.Equal("/updates/tool/", Text.ShrinkPath("/updates/tool/", 14));
            Assert.Equal("/upd.../setup.exe", Text.ShrinkPath("/updates/tool/setup.exe", 17));
            Assert.Equal("...setup.exe", Text.ShrinkPath("/updates/tool/setup.exe", 12));
        }

        [Fact]
        public void VersionParsesWithAndWithoutMetadataAndOrdersByNumbers()
        {
            Assert.Equal("1.2.3+ab12", Version.Parse("1.2.3+ab12").ToString());
            Assert.Equal("1.2", Version.Parse("1.2").ToString());
            // Parts compare as numbers, so 1.10 is after 1.9; a missing part counts as 0 and
            // metadata after + is ignored, so 1.2 is below 1.2.1 and 1.2.0+a equals 1.2+b.
            Assert.True(Version.Parse("1.10").CompareTo(Version.Parse("1.9")) > 0);
            Assert.True(Version.Parse("1.2").CompareTo(Version.Parse("1.2.1")) < 0);
            Assert.Equal(0, Version.Parse("1.2.0+a").CompareTo(Version.Parse("1.2+b")));
        }

        [Fact]
        public void EntryEditFormWritesTheEntryBackOnOkOnly()
        {
            PackageEntry entry = new();
            entry.SetName("tool");
            entry.SetUrl("ftp://localhost/updates/tool/");
            entry.SetPath("/updates/tool");
            entry.SetNotes("first release");
            // The loop runs Cancel first, then OK, each on a fresh form over the same entry; each
            // time, the boxes are read, overwritten with their own control names, and then the
            // button is clicked.
            string[] boxes = ["textBoxAppName", "textBoxUrl", "textBoxPath", "textBoxNotes"];
            foreach (string button in new[] { "buttonCancel", "buttonOk" })
            {
                using EntryEditForm form = new(entry);
                string[] shown = [];
                WhileOpen(() => form.ShowDialog(), dialog =>
                {
                    shown = boxes.Select(box => Get<TextBox>(form, box).Text).ToArray();
                    foreach (string box in boxes)
                    {
                        Get<TextBox>(form, box).Text = box;
                    }
                    Get<Button>(form, button).PerformClick();
                    return true;
                });
                // Cancel leaves the entry, so the second dialog shows it unchanged.
                Assert.Equal(["tool", "ftp://localhost/updates/tool/", "/updates/tool", "first release"], shown);
            }
            // Only OK copies the boxes back, so each field of the entry ends up holding its box's
            // name.
            Assert.Equal(("textBoxAppName", "textBoxUrl", "textBoxPath", "textBoxNotes"), (entry.GetName(), entry.GetUrl(), entry.GetPath(), entry.GetNotes()));
        }

        [Fact]
        public void PackageEntryXmlWritesAndReadsOptionalValuesOnlyWhenSet()
        {
            PackageEntry full = new();
            full.SetName("tool");
            full.SetPath("/updates/tool");
            full.SetUrl("ftp://localhost/");
            full.SetNotes("notes");
            full.SetTag("beta");
            PackageEntry read = PackageEntry.FromXml(XElement.Parse(full.ToXml().ToString()));
            Assert.Equal(("tool", "/updates/tool", "ftp://localhost/", "notes", "beta"), (read.GetName(), read.GetPath(), read.GetUrl(), read.GetNotes(), read.GetTag()));

            PackageEntry bare = new();
            bare.SetName("tool");
            bare.SetPath("/updates/tool");
            XElement xml = bare.ToXml();
            // Unset url, notes and tag write no attributes, leaving only the two for name and
            // path, and they read back as null.
            Assert.Equal(2, xml.Attributes().Count());
            read = PackageEntry.FromXml(xml);
            Assert.Equal(("tool", "/updates/tool", null, null, null), (read.GetName(), read.GetPath(), read.GetUrl(), read.GetNotes(), read.GetTag()));
        }
    }
}
