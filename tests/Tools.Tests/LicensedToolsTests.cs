/*
 * Runs two licensed tools' entry points inside the test process and checks that each shows its
 * licence message and then ends. It also checks that the convertor's update settings panel copies
 * its chosen statuses into another settings object. The helper starts the program's Main on a
 * thread of its own and polls the open forms for the message box. It then reads the box's caption,
 * closes the box on the box's own thread, and waits for the program's thread to finish.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Tests;
using Garletor.Utilities.SDLXLIFFConvertor.WinUI;
using Xunit;

namespace Garletor.Tools.Tests
{
    /// <summary>
    /// The bilingual file convertor and TeeTeeXit check the studio's licence before they open a window: with no licence
    /// they show their licence message and end. The program's Main runs in the test process, which closes the message.
    /// </summary>
    public class LicensedToolsTests
    {
        /// <summary>
        /// Returns the caption of the first message box seen. It returns null if no box appeared
        /// within about thirty seconds (300 polls of 100 ms) or if the program's thread ended
        /// first. It fails the test if the program is still running 30 seconds after the loop.
        /// </summary>
        static string ShowsTheLicenceMessageAndEnds(string exe)
        {
            string caption = null;
            var main = Assembly.LoadFrom(Path.Combine(Programs.Bin, exe)).EntryPoint;
            var program = new Thread(() => main.Invoke(null, null));
            // Windows Forms windows and message boxes need a single-threaded apartment thread.
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            for (var i = 0; i < 300 && caption == null && program.IsAlive; i++)
            {
                Thread.Sleep(100);
                // Application.OpenForms holds every open form of the process, so the message box
                // is picked out by its form class name.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null)
                    continue;
                caption = box.Text;
                // Close runs on the box's own UI thread through Invoke, and closing the box lets
                // Main go on and end.
                box.Invoke(new Action(box.Close));
            }
            Assert.True(program.Join(30000), exe + " went on after its licence message");
            return caption;
        }

        [Fact]
        public void TheBilingualFileConvertorNeedsALicence()
        {
            Assert.Equal("Prerequisites problem title", ShowsTheLicenceMessageAndEnds("Garletor.Utilities.SDLXLIFFConvertor.WinUI.exe"));
        }

        [Fact]
        public void TheConvertorsUpdateSettingsShowAndKeepTheChosenStatuses()
        {
            var settings = new GeneratorSettings
            {
                ImportUpdateSegmentMode = GeneratorSettings.UpdateSegmentMode.ImportUpdateAllSegments,
                UpdateSegmentStatusTracked = true,
                NewSegmentStatusAll = ConfirmationLevel.Translated,
                NewSegmentStatusTrackedChanges = ConfirmationLevel.ApprovedSignOff
            };
            var copy = new GeneratorSettings();

            // UpdateSettings writes the panel's choices, taken from the first settings object,
            // into the second. The copy starts from defaults, so each assertion below shows a
            // value carried across.
            new UpdateSegmentUI(settings).UpdateSettings(copy);

            Assert.Equal(GeneratorSettings.UpdateSegmentMode.ImportUpdateAllSegments, copy.ImportUpdateSegmentMode);
            Assert.True(copy.UpdateSegmentStatusTracked);
            // With the tracked option chosen, the untracked option is expected to come out false.
            Assert.False(copy.UpdateSegmentStatusNoTracked);
            Assert.Equal(ConfirmationLevel.Translated, copy.NewSegmentStatusAll);
            Assert.Equal(ConfirmationLevel.ApprovedSignOff, copy.NewSegmentStatusTrackedChanges);
        }

        [Fact]
        public void TeeTeeXitNeedsALicence()
        {
            Assert.Equal("Prerequisites problem title", ShowsTheLicenceMessageAndEnds("Garletor.Ttxr.TeeTeeXit.exe"));
        }
    }
}
