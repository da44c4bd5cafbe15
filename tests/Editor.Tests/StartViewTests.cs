using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Services;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The program's window starts on the view active when the program last closed.
    /// </summary>
    public class StartViewTests : System.IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        /// <summary>
        /// Started on the files view, the window shows its folder tree (which listens to the server project service's
        /// commute server manager, set up when the projects open).
        /// </summary>
        [Fact]
        public void TheWindowStartedOnTheFilesViewShowsItsFolderTree()
        {
            var platform = new SimpleInjectorContainerWrapper();
            new Garletor.Desktop.Platform.PlatformModule().MinimumAPIFunctionality(platform);
            var settings = platform.GetInstance<IUserSettingsService>();
            settings.UserSettings.GetSettingsGroup("StudioWindow").GetSetting<string>("ActiveViewId").Value = "FilesView";
            settings.FlushUserSettings();

            _program.Run(null, (container, window) =>
            {
                IEnumerable<System.Windows.Forms.Control> Shown(System.Windows.Forms.Control control) => control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(child => new[] { child }.Concat(Shown(child)));
                Assert.Equal("FilesView", window.ActiveView.Id);
                Assert.Contains(System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().SelectMany(Shown), control => control.GetType().Name == "FolderTreeViewPartControl" && control.Visible);
            });
        }
    }
}
