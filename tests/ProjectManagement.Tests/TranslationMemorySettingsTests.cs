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
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.Common.Jobs;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.PerfectMatch;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.Preparation;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.TranslationResources;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.Termbases;
using Garletor.TranslationStudio.ProjectManagement.Terminology;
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

		/// <summary>
		/// The translation memories page of a language pair that overrides the project's memories but has none of its own
		/// yet: the page shows the override unchecked, and viewing the pair leaves its override as the project keeps it.
		/// </summary>
		[Fact]
		public void TheTranslationMemoriesPageOfAPairThatOverridesWithNoMemoriesKeepsItsOverride()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var pair = project.LanguageDirections.Single();
			pair.CascadeItem.OverrideParent = true;
			project.Save();
			var window = _container.GetInstance<IStudioWindow>();
			StudioPlatform.Studio = Mock.Of<IStudio>(studio => studio.ActiveWindow == window);
			var providers = new ProjectProvidersObject
			{
				ProjectConfiguration = project,
				LanguageDirection = pair,
				EventAggregator = _container.GetInstance<IEventAggregator>(),
				TranslationProviderService = _container.GetInstance<ITranslationProviderService>(),
				TranslationProviderCache = new Garletor.ProjectApi.Implementation.TranslationProviderCache()
			};
			using (var page = new TranslationMemorySettingsViewModel(providers, Mock.Of<IMessageService>(), providers.TranslationProviderService,
				Mock.Of<IProjectServerCommuteClientFactory>(), window, _container.GetInstance<ILoggerFactory>(), Enumerable.Empty<IMultiTmLanguageDirectionFactory>()))
			{
				page.IsSpecificLanguagePairControl = true;
				page.LanguageDirection = pair;
				Assert.False(page.IsOverrideChecked);
			}
			project.Save();

			Assert.True(OtherProviderOf(provider).GetProject(project.Guid).LanguageDirections.Single().CascadeItem.OverrideParent);
		}

		/// <summary>
		/// The new project wizard's translation memories page, after the one-step page made the project from the wizard's
		/// data: the memories the user picks go into the project's cascade, the second moved above the first with the
		/// page's up button; the project the wizard prepares keeps them in that order.
		/// </summary>
		[Fact]
		public void TheNewProjectWizardsTranslationMemoriesPageGivesTheProjectThePickedMemoriesInTheirOrder()
		{
			StartPluginRegistry();
			var site = ProjectMadeOnTheFirstPage("Manual", ImportedTemplate());
			var data = site.Data;

			Directory.CreateDirectory(Path.Combine(_folder, "tm"));
			var memories = new[] { "Manuals", "Leaflets" }.Select(name => new FileBasedTranslationMemory(Path.Combine(_folder, "tm", name + ".sdltm"), "",
				CultureInfo.GetCultureInfo("en-US"), CultureInfo.GetCultureInfo("de-DE"), FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll)).ToArray();
			using (var page = new TranslationSourcesWizardPage())
			{
				page.Init(site);
				page.OnShow(true, false);
				var control = (TranslationMemoriesControl)page.GetControl();
				control.AddTranslationProviders(memories);
				control.SelectTranslationMemoryGrid.ActiveRow = control.SelectTranslationMemoryGrid.Rows[1];
				Assert.True(control.UpToolStripButton.Enabled);
				control.UpToolStripButton.PerformClick();
				Assert.True(page.OnNext());
			}
			WaitFor(PrepareProjectJobWizardPage.StartPreparation(data, GlobalServices.JobService));

			var project = OtherProviderOf(_projectManagement.ProjectsProvider).GetProject(data.Project.Guid);
			Assert.Equal(new[] { memories[1].Uri, memories[0].Uri }, project.CascadeItem.CascadeEntryItems.Select(entry => entry.MainTranslationProviderItem.Uri));
		}

		/// <summary>
		/// The translation memories control tells the translate task's settings (325's page, which then applies automated
		/// translation) when the first machine translation provider joins the cascade: once, however many follow. The
		/// providers are the language cloud's engines, which the container's factory names machine translation.
		/// </summary>
		[Fact]
		public void TheTranslationMemoriesControlTellsWhenTheFirstMachineTranslationProviderIsAdded()
		{
			StartPluginRegistry();
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Web", "Web.sdlproj"), English, German, (IProjectTemplate)null);
			var events = _container.GetInstance<IEventAggregator>();
			var told = 0;
			System.ObservableExtensions.Subscribe(events.GetEvent<Garletor.TranslationStudio.Common.TranslationMemory.Events.FirstMachineTranslationProviderAddedEvent>(), e => told++);
			var cache = new Garletor.ProjectApi.Implementation.TranslationProviderCache();
			var engines = new[] { "first", "second" }.Select(name =>
			{
				var engine = Mock.Of<ITranslationProvider>(p => p.Uri == new System.Uri("languagecloud.translation://" + name) && p.Name == name);
				cache.AddTranslationProvider(engine);
				return engine;
			}).ToArray();
			project.CascadeItem.BeginEdit();
			using (var control = new TranslationMemoriesControl())
			{
				control.ProjectProvidersObject = new ProjectProvidersObject
				{
					ProjectConfiguration = project,
					EventAggregator = events,
					TranslationProviderService = _container.GetInstance<ITranslationProviderService>(),
					TranslationProviderCache = cache,
					MultiLanguage = true
				};
				control.AddTranslationProviders(new[] { engines[0] });
				Assert.Equal(1, told);
				control.AddTranslationProviders(new[] { engines[1] });
				Assert.Equal(1, told);
				Assert.Equal(2, control.GetEntries().Count(entry => entry.MainTranslationProviderItem.IsMachineTranslation()));
			}
		}

		IProjectTemplate ImportedTemplate()
		{
			return _projectManagement.ProjectsProvider.ImportProjectTemplate(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Prepare.sdltpl"));
		}

		/// <summary>
		/// The new project wizard's data as the program makes it, its project made by the one-step page from the test
		/// template with one file; the site the wizard gives its pages.
		/// </summary>
		IWizardPageSite<IProjectWizardData> ProjectMadeOnTheFirstPage(string name, IProjectTemplate template)
		{
			var data = _projectManagement.CreateNewProjectWizardData();
			data.ProjectName = name;
			data.SelectedProjectTemplate = template.FilePath;
			var window = _container.GetInstance<IStudioWindow>();
			Assert.NotEqual(System.IntPtr.Zero, window.NativeWindow.Handle);
			// As the program starts its modules' services (the bootstrapper stops before them under Mono): the wizard's
			// interactive provider cache asks for the server connection service.
			new Garletor.Desktop.Platform.ServerConnectionPlugin.ServerConnectionPluginModule().StartServices(_container);
			StudioPlatform.Studio = Mock.Of<IStudio>(studio => studio.ActiveWindow == window);
			var wizard = new Mock<IWizard<IProjectWizardData>>();
			wizard.Setup(w => w.MessageService).Returns(Mock.Of<IMessageService>());
			var site = new Mock<IWizardPageSite<IProjectWizardData>>();
			site.Setup(s => s.Data).Returns(data);
			site.Setup(s => s.Wizard).Returns(wizard.Object);
			var (first, files) = new OneStepViewModelBuilder().Build(site.Object, new ProjectReferenceProvider(_projectManagement));
			first.Load();
			files.FileDataController.OnLoaded();
			WaitFor(GlobalServices.JobService.ScheduleJob(new AddFileJobRequest(files.FileDataController.FileData,
				files.FileDataController.SelectedFolder, new[] { WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n") })));
			first.Location = Path.Combine(_folder, name);
			Assert.True(first.Validate());
			first.Save();
			return site.Object;
		}

		/// <summary>
		/// The new project wizard's termbases page, after the one-step page made the project: the two file termbases the
		/// user picks are listed in the order picked, the second disabled with its check box; the project the wizard
		/// prepares keeps them so, each by its file.
		/// </summary>
		[Fact]
		public void TheNewProjectWizardsTermbasesPageKeepsTheTermbasesPicked()
		{
			StartPluginRegistry();
			var site = ProjectMadeOnTheFirstPage("Manual", ImportedTemplate());
			var files = new[] { "Printers", "Scanners" }.Select(name => Path.Combine(_folder, "tb", name + ".sdltb")).ToArray();
			var termbases = files.Select(file => Mock.Of<Garletor.TranslationResourcesApi.TB.ITerminologyProvider>(provider =>
				provider.Name == Path.GetFileNameWithoutExtension(file) && provider.Uri == new MultiTerm.Core.Settings.TermbaseSettings { Path = file, Local = true }.GetProviderUri()));

			using (var page = new ProjectTermbasesWizardPage())
			{
				page.Init(site);
				page.OnShow(true, false);
				var control = (ProjectTermbasesControl)page.GetControl();
				control.AddTermbases(termbases);
				control.Controls.OfType<ListView>().Single().Items[1].Checked = false;
				Assert.True(page.OnNext());
			}
			WaitFor(PrepareProjectJobWizardPage.StartPreparation(site.Data, GlobalServices.JobService));

			var kept = OtherProviderOf(_projectManagement.ProjectsProvider).GetProject(site.Data.Project.Guid).TermbaseConfiguration.Termbases;
			Assert.Equal(new[] { "Printers", "Scanners" }, kept.Select(termbase => termbase.Name));
			Assert.Equal(files, kept.Select(termbase => MultiTerm.Core.Settings.TermbaseSettings.FromXml(termbase.SettingsXml).Path));
			Assert.Equal(new[] { true, false }, kept.Select(termbase => termbase.Enabled));
		}

		/// <summary>
		/// The new project wizard's bilingual files page: the bilingual file of an earlier translation the user adds for
		/// German is matched to the project's source file of the same name, and the project the wizard prepares keeps it
		/// as that file's German bilingual reference file.
		/// </summary>
		[Fact]
		public void TheNewProjectWizardsBilingualFilesPageGivesTheProjectsFileItsBilingualReferenceFile()
		{
			StartPluginRegistry();
			var site = ProjectMadeOnTheFirstPage("Manual", ImportedTemplate());
			var bilingualFile = WriteFile(Path.Combine("earlier", "intro.po.sdlxliff"), "<xliff xmlns=\"urn:oasis:names:tc:xliff:document:1.2\" "
				+ "xmlns:sdl=\"http://garletor.com/FileTypes/GarletorXliff/1.0\" version=\"1.2\"><file original=\"intro.po\" source-language=\"en-US\" "
				+ "target-language=\"de-DE\"><body /></file></xliff>");

			using (var page = new ProjectBilingualFilesWizardPage())
			{
				page.Init(site);
				page.OnShow(true, false);
				var control = (ProjectBilingualFilesControl)page.GetControl();
				control.TargetLanguage = German;
				control.AddBilingualFiles(new[] { bilingualFile });
				Assert.True(page.OnNext());
			}
			WaitFor(PrepareProjectJobWizardPage.StartPreparation(site.Data, GlobalServices.JobService));

			var project = OtherProviderOf(_projectManagement.ProjectsProvider).GetProject(site.Data.Project.Guid);
			Assert.NotNull(project.GetTranslatableFiles(project.SourceLanguage).Single().GetBilingualReferenceFile(German));
		}
	}
}
