using System.Linq;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.DI;
using Xunit;
using PlatformModule = Garletor.Desktop.Platform.PlatformModule;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
    /// <summary>
    /// The language cloud actions' separator, after which the language cloud module's actions in the projects list's
    /// context menu insert, is one of the project management module's separators.
    /// </summary>
    public class LanguageCloudSeparatorTests
    {
        [Fact]
        public void TheModuleRegistersTheLanguageCloudActionsSeparatorInTheProjectsListContextMenu()
        {
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().Initialize(container);
            new ProjectManagementModule().Initialize(container);
            var separator = Assert.Single(container.GetAllInstancesFor<IPluginSeparator>(), s => s.Id == "LanguageCloudActionsSeparator");
            Assert.Equal("ProjectsView_ProjectsListViewPart_ContextMenu", separator.ContextMenuId);
            Assert.Equal("ProjectServer.DeleteProjectAction", separator.InsertAfter);
        }
    }
}
