using Garletor.Desktop.Platform.CommandBars;
using Xunit;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The main window makes the ribbon tabs and groups the plug-in registry lists, filled by their plug-ins, with
    /// their actions; the views add their groups to them.
    /// </summary>
    public class RibbonTabsTests : System.IDisposable
    {
        private readonly EditorProgram _program = new EditorProgram();

        public void Dispose()
        {
            _program.Dispose();
        }

        [Fact]
        public void TheMainWindowsRibbonHasThePlugInsTabsWithTheFilesViewsGroups()
        {
            _program.Run(null, (container, window) =>
            {
                var ribbon = window.CommandBars.Ribbon;
                // 318's home tab, with the configuration group it makes, and the platform's add-ins tab (its group's store
                // action shows WPF pages, which Mono lacks, so the group is left out).
                var home = ribbon.FindRibbonTabByPath("TranslationStudio.HomeRibbon");
                Assert.NotNull(home.FindRibbonGroupByPath("configurationRibbonGroup"));
                Assert.NotNull(ribbon.FindRibbonTabByPath("AddinsRibbonTab"));

                // The files view's groups join the home tab while the view is active.
                var filesView = window.Views["FilesView"].CommandBars.Ribbon;
                Assert.NotNull(filesView.FindByPath("TranslationStudio.HomeRibbon/TranslationStudio.HomeRibbonTab.FilesView.File.FileActions"));
                Assert.NotNull(filesView.FindRibbonGroupByPath("TranslationStudio.HomeRibbon/configurationRibbonGroup")["ProjectSettingsAction"]);
                // The bookmarks plug-in's group for the files view joins the view's own, once.
                Assert.Single(home.Items, item => item.Id == "Plugin.BookmarksFilesRibbonGroup");
            });
        }
    }
}
