/*
 * Tests assorted desktop controls and helpers: the XML settings file, the button bar, the currency
 * box, account initials, the task combo box, the web file loader and the optional question dialog.
 * xUnit makes a new instance for each test, so each test gets its own temporary folder from the
 * constructor, and Dispose removes it. The settings tests write real files there, and the loader
 * test copies from a file URI in that folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Garletor.Desktop.Common;
using Garletor.Desktop.Common.AccountIcon;
using Xunit;

namespace Garletor.DesktopEditor.Tests.DesktopCommon
{
    public class DesktopCommonTests : IDisposable
    {
        /// <summary>
        /// The Guid in the name keeps the folders of separate instances and test runs apart.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "DesktopCommonTests-" + Guid.NewGuid().ToString("N"));

        public DesktopCommonTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // Recursive, so files and subfolders left by a test are removed too.
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void SettingsFileKeepsValuesWithTheirTypesAcrossSaveAndLoad()
        {
            // The "sub" folder does not exist yet; the later reread finds the values, so Save must
            // create it.
            var path = Path.Combine(_folder, "sub", "settings.xml");
            var file = new XmlSettingsFile(path);
            var changed = 0;
            // Counts change notifications; with five setter calls the expected count is 4.
            file.SettingChanged += key => changed++;
            file.Set("flag", true);
            file.Set("answer", DialogResult.Yes);
            file.Set("size", new Size(3, 4));
            // Setting "flag" to the value it already holds raises no notification, which is why
            // the count stays at 4 (flag, answer, size, grid).
            file.Set("flag", true);
            var element = new XmlDocument().CreateElement("layout");
            element.SetAttribute("columns", "2");
            file.SetXml("grid", element);
            file.Save();

            var reread = new XmlSettingsFile(path);

            Assert.Equal(4, changed);
            // Each value comes back with its own type (bool, enum, Size), not as a string.
            Assert.Equal(true, reread.Get("flag"));
            Assert.Equal(DialogResult.Yes, reread.Get("answer"));
            Assert.Equal(new Size(3, 4), reread.Get("size"));
            Assert.Equal("2", reread.GetXml("grid").GetAttribute("columns"));
            Assert.Null(reread.Get("missing"));
            // A key written with SetXml is not readable through Get: XML settings and plain values
            // are kept apart.
            Assert.Null(reread.Get("grid"));
        }

        [Fact]
        public void SettingsFileThatCannotBeReadStartsEmptyAndCleanupDeletesIt()
        {
            var path = Path.Combine(_folder, "broken.xml");
            // Truncated XML that cannot be parsed.
            File.WriteAllText(path, "<settings><setting key=");
            // Construction does not throw on the broken file; the settings simply start empty.
            var file = new XmlSettingsFile(path);
            Assert.Null(file.Get("anything"));

            file.Set("kept", 5);
            file.Save();
            // Remove takes effect at once, even for a value that was already saved.
            file.Remove("kept");
            Assert.Null(file.Get("kept"));
            // Cleanup deletes the file from disk, although Save wrote it moments before.
            file.Cleanup();

            Assert.False(File.Exists(path));
        }

        [Fact]
        public void ButtonBarGroupsShowTheirChosenItemAndFindItemsByTag()
        {
            var bar = new ButtonBar();
            var first = new ButtonBarItem("First", SystemIcons.Information, "tip", "status", "a");
            var second = new ButtonBarItem("Second", SystemIcons.Warning, "tip", "status", "b");
            // The collection initializer adds both items to the group; the first one added becomes
            // the active item.
            var group = new ButtonBarItemGroup("Group", SystemIcons.Information) { first, second };
            bar.Groups.Add(group);

            Assert.Same(first, group.ActiveItem);
            group.ActiveItem = second;
            // Removing the active item makes the group fall back to its first remaining item, and
            // the removed item no longer belongs to any group.
            group.Remove(second);
            Assert.Same(first, group.ActiveItem);
            Assert.Null(second.Group);

            // FindByTag returns the matching group and item through out parameters.
            bar.FindByTag("a", out var foundGroup, out var foundItem);
            Assert.Same(group, foundGroup);
            Assert.Same(first, foundItem);
        }

        [Fact]
        public void CurrencyBoxTakesAChosenCurrencyAndAmount()
        {
            using (var box = new CurrencyTextBox())
            {
                box.Currency = "EUR";
                box.Value = 12.5m;
                Assert.Equal("EUR", box.Currency);
                Assert.Equal(12.5m, box.Value);
            }
        }

        [Fact]
        public void AccountInitialsComeFromTheFirstAndLastWords()
        {
            // The letters come out upper case even when the name is lower case.
            Assert.Equal("JS", Initials.ExtractInitialsFromName("john smith"));
            // The expected "MB" shows that the trailing "Jr" does not supply the second letter.
            Assert.Equal("MB", Initials.ExtractInitialsFromName("Mary Anne Brown Jr"));
            // A single word gives a single letter.
            Assert.Equal("A", Initials.ExtractInitialsFromName("Anna"));
        }

        [Fact]
        public void TaskComboBoxNamesTheLanguageOfEachTaskAndSortsThem()
        {
            // ValueMember names the Lcid property of the Task class below.
            using (var combo = new TaskAndFlagsComboBox { ValueMember = "Lcid" })
            {
                // 1031 and 1033 are the Windows locale IDs of German (Germany) and English (United
                // States); -1 stands for no language.
                combo.SetLanguages(new[] { new Task("Translate", 1031), new Task("Review", 1033), new Task("Prepare", -1) });

                // The item text adds the language name in brackets, and the items come out in
                // alphabetical order of that text.
                Assert.Equal(new[] { "Prepare", "Review [English (United States)]", "Translate [German (Germany)]" },
                             new[] { combo.Items[0].ToString(), combo.Items[1].ToString(), combo.Items[2].ToString() });
                // The task without a language gets no flag image; a task with a language does.
                Assert.Null(((FlagsComboBoxItem)combo.Items[0]).Flag);
                Assert.NotNull(((FlagsComboBoxItem)combo.Items[1]).Flag);
            }
        }

        /// <summary>
        /// A small task type with the name and locale ID that the combo box reads.
        /// </summary>
        public class Task
        {
            public Task(string name, int lcid) { TaskTypeName = name; Lcid = lcid; }
            public string TaskTypeName { get; }
            public int Lcid { get; }
        }

        [Fact]
        public void WebFileLoaderFetchesANewerFileAndReportsProgress()
        {
            // The "remote" file is a local file reached through a file URI, so no network is
            // needed.
            var remote = Path.Combine(_folder, "remote.chm");
            var local = Path.Combine(_folder, "help", "local.chm");
            File.WriteAllText(remote, "help text");
            var loader = new WebFileLoader();
            var lastPercent = -1;
            loader.Progress += percent => lastPercent = percent;

            // The local copy does not exist yet, so an update is reported as available.
            Assert.True(loader.CheckForFileUpdate(new Uri(remote).AbsoluteUri, local));
            loader.UpdateFile(new Uri(remote).AbsoluteUri, local);

            Assert.Equal("help text", File.ReadAllText(local));
            // The last progress report is 100 once the copy is complete.
            Assert.Equal(100, lastPercent);
            // Once the local copy is current, no update is reported.
            Assert.False(loader.CheckForFileUpdate(new Uri(remote).AbsoluteUri, local));
            // A remote file that does not exist makes the check throw, rather than return false.
            Assert.ThrowsAny<Exception>(() => loader.CheckForFileUpdate(new Uri(Path.Combine(_folder, "none.chm")).AbsoluteUri, local));
        }

        [Fact]
        public void OptionalQuestionShowsTheQuestionAndReturnsTheButtonChosen()
        {
            // A fresh key for each run, so this question's key is never shared with another run.
            var key = "Tests.OptionalQuestion." + Guid.NewGuid().ToString("N");
            string title = null, question = null;
            DialogResult answer = DialogResult.None;
            // The dialog's modal loop runs on the test's thread, which made the timer: a second UI thread beside the
            // harness's forms made Mono's Windows Forms lose the dialog now and then.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            // Polls every 300 ms. Once the dialog is visible, the tick stops the timer, records
            // the dialog's title and question, and clicks Yes, which ends the modal loop.
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<QuestionDialog>().FirstOrDefault();
                // The first ticks may come before the dialog exists or is shown.
                if (dialog == null || !dialog.Visible) return;
                timer.Stop();
                title = dialog.Text;
                question = dialog.Question;
                dialog.ButtonPanel.GetButton(Buttons.Yes).PerformClick();
            };
            timer.Start();
            // Blocks in the dialog's modal loop; the timer's ticks run inside that loop on this
            // thread.
            answer = MessageHelper.AskOptionalQuestion(null, "Replace the existing file?", key, Buttons.YesNo);
            timer.Dispose();

            Assert.Equal(DialogResult.Yes, answer);
            // With no owner window given, the dialog shows the title "Question".
            Assert.Equal("Question", title);
            Assert.Equal("Replace the existing file?", question);
        }
    }
}
