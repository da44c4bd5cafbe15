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
            StartOn("FilesView");
            _program.Run(null, (container, window) =>
            {
                IEnumerable<System.Windows.Forms.Control> Shown(System.Windows.Forms.Control control) => control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(child => new[] { child }.Concat(Shown(child)));
                Assert.Equal("FilesView", window.ActiveView.Id);
                Assert.Contains(System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().SelectMany(Shown), control => control.GetType().Name == "FolderTreeViewPartControl" && control.Visible);
            });
        }

        /// <summary>
        /// The files view's folder tree has the folder menu of the view's command bars: the add files menu and the
        /// folder actions.
        /// </summary>
        [Fact]
        public void TheFilesViewsFolderTreeHasItsFolderMenu()
        {
            StartOn("FilesView");
            _program.Run(null, (container, window) =>
            {
                var tree = ((Garletor.Desktop.Platform.IViewWithParts)window.ActiveView).ViewParts.Cast<Garletor.Desktop.Platform.IViewPartReference>()
                    .Single(part => part.Id == "FilesView_FolderTreeViewPart").ViewPart.GetControl();
                var menu = (Garletor.Desktop.Platform.CommandBars.IContextMenu)tree.GetType().GetField("_folderContextMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(tree);
                Assert.Equal(new[] { "FilesView_FileListViewPart_QuickAddFileAction", "FilesView_FileListViewPart_AddFolderAction", "FilesView_FileListViewPart_AddNewFolderAction", "FilesView_FileListViewPart_RemoveFolderAction" },
                    menu.Items.Cast<Garletor.Desktop.Platform.CommandBars.ICommandBarItem>().Select(item => item.Id));
            });
        }

        /// <summary>
        /// The window starts on the view given, as when it was the active one when the program last closed.
        /// </summary>
        private static void StartOn(string viewId)
        {
            var platform = new SimpleInjectorContainerWrapper();
            new Garletor.Desktop.Platform.PlatformModule().MinimumAPIFunctionality(platform);
            var settings = platform.GetInstance<IUserSettingsService>();
            settings.UserSettings.GetSettingsGroup("StudioWindow").GetSetting<string>("ActiveViewId").Value = viewId;
            settings.FlushUserSettings();
        }
    }
}
