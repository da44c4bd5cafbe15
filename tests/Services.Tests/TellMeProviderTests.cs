using System;
using System.IO;
using System.Reflection;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.DI;
using Garletor.TellMe.ProviderApi;
using Garletor.TellMe.Search.Implementation;
using Garletor.Tests;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.TellMeProvider.Implementation;
using Moq;
using Xunit;

namespace Garletor.Services.Tests
{
    /// <summary>
    /// The TellMe providers (081) as the TellMe search finds them: plug-in extensions in the program's plug-in
    /// registry, made through its container, offering the actions their data files (TellMe/PREFIX.CULTURE.json
    /// beside the assembly; here the small file beside this test) list.
    /// </summary>
    public class TellMeProviderTests
    {
        [Fact]
        public void TheTellMeSearchFindsACommandOfTheCommandsProvider()
        {
            var window = new Mock<IStudioWindow>();
            window.Setup(w => w.ActionService).Returns(Mock.Of<IActionService>());
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            container.Register(() => Mock.Of<IStudio>(s => s.ActiveWindow == window.Object), Lifestyle.Singleton);
            container.Register(() => Mock.Of<IProjectsViewService>(), Lifestyle.Singleton);
            // The registry an API host builds, over the plug-ins in the checkout's bin/.
            typeof(StudioPluginManager).GetProperty("InstallPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Programs.Bin);
            StudioPluginManager.SetPluginRegistryAtAPI(container);

            var search = new TrieSearchEngine(new SearchService(new Trie<AbstractTellMeAction>(new Node<AbstractTellMeAction>())), StudioPluginManager.PluginRegistry);
            search.PopulateTrieSearchEngineData();

            var action = Assert.Single(search.SearchForSuggestion("Batch tas"));
            Assert.Equal("Batch Tasks", action.Name);
            Assert.Equal("Commands", action.Category);
            Assert.Empty(search.SearchForSuggestion("options"));
        }

        [Fact]
        public void TheJsonWriterMakesTheFolderItWritesInBesideTheAssemblyFromAnyWorkingFolder()
        {
            var folder = Path.Combine("TellMeWritten", "Data");
            var installed = new FileServiceWrapper().GetExecutingAssemblyLocation();
            var working = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetTempPath();
            try
            {
                new TellMeJsonWriter<string>(new FileServiceWrapper(), "en-US").Write(folder, "Commands", new[] { "Batch Tasks" });
                Assert.True(Directory.Exists(Path.Combine(installed, folder)));
                Directory.Delete(Path.Combine(installed, "TellMeWritten"), true);
            }
            finally
            {
                Environment.CurrentDirectory = working;
            }
        }
    }
}
