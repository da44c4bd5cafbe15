using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationResourcesApi.TM;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoriesSettings;
using Microsoft.Extensions.Logging;
using Moq;
using Xunit;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The translation memories page of all language pairs (its view model, as its WPF view binds it): the memory
		/// file the user picks through the page's use command joins the project's cascade, the user disables it, and the
		/// page's save keeps it (disabled) in the project's settings once the project is saved.
		/// </summary>
		[Fact]
		public void TheTranslationMemoriesPageAddsAFileBasedMemoryToTheProjectsCascade()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			Directory.CreateDirectory(Path.Combine(_folder, "tm"));
			var memory = new FileBasedTranslationMemory(Path.Combine(_folder, "tm", "Books.sdltm"), "", CultureInfo.GetCultureInfo("en-US"),
				CultureInfo.GetCultureInfo("de-DE"), FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			var window = _container.GetInstance<IStudioWindow>();
			StudioPlatform.Studio = Mock.Of<IStudio>(studio => studio.ActiveWindow == window);
			var providers = new ProjectProvidersObject
			{
				ProjectConfiguration = project,
				EventAggregator = _container.GetInstance<IEventAggregator>(),
				TranslationProviderService = _container.GetInstance<ITranslationProviderService>(),
				TranslationProviderCache = new Garletor.ProjectApi.Implementation.TranslationProviderCache(),
				MultiLanguage = true
			};
			var messages = new Mock<IMessageService>();
			messages.Setup(m => m.AskYesNoQuestion(It.IsAny<string>())).Returns(Buttons.Yes);
			project.CascadeItem.BeginEdit();
			using (var page = new TranslationMemorySettingsViewModel(providers, messages.Object, providers.TranslationProviderService,
				Mock.Of<IProjectServerCommuteClientFactory>(), window, _container.GetInstance<ILoggerFactory>(), Enumerable.Empty<IMultiTmLanguageDirectionFactory>()))
			{
				// The file-based memory's use command, the file dialog answered with the memory's file.
				var use = page.TmTasksViewModel.AllUseCommands.First();
				var picker = new Mock<ITranslationProviderWinFormsUI>();
				picker.Setup(ui => ui.Browse(It.IsAny<IWin32Window>(), It.IsAny<LanguagePair[]>(), It.IsAny<ITranslationProviderCredentialStore>()))
					.Returns(new ITranslationProvider[] { memory });
				use.FactoryUI = picker.Object;
				use.Command.Execute(null);

				var row = page.ProvidersListViewModel.ProvidersListModels.Single();
				Assert.Equal("Books", row.ProviderName);
				Assert.True(row.ProviderEnabled);
				row.ProviderEnabled = false;
				page.ProvidersListViewModel.Save();
			}
			project.Save();

			var entry = OtherProviderOf(provider).GetProject(project.Guid).CascadeItem.CascadeEntryItems.Single();
			Assert.Equal(memory.Uri, entry.MainTranslationProviderItem.Uri);
			Assert.False(entry.MainTranslationProviderItem.Enabled);
		}
	}
}
