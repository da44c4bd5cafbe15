using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Application.DI;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.BatchProcessing.New;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard;
using Garletor.TranslationStudio.Packaging.PackageImport;
using Garletor.TranslationStudio.Packaging.ReturnPackageCreation;
using Garletor.TranslationStudio.Api.Packaging.Convertors;
using Garletor.TranslationStudio.ProjectManagement.Commands;
using Garletor.TranslationStudio.ProjectManagement.ProjectsView;
using Garletor.TranslationStudio.ProjectManagement.Services;
using Garletor.TranslationStudio.Common.Jobs;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.Preparation;
using Garletor.TranslationStudio.ProjectManagement.TaskSequences;
using Garletor.TranslationStudio.ProjectManagement.Users;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectGeneral;
using Garletor.TranslationStudio.ProjectManagement.Settings.ProjectDetails;
using Garletor.ProjectApi.Settings;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.TranslationStudio.UI;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Versioning;
using Moq;
using Xunit;
using IContainer = Garletor.Platform.Interfaces.DI.IContainer;
using PlatformModule = Garletor.Desktop.Platform.PlatformModule;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	/// <summary>
	/// The project management service as the program's bootstrapper joins it: the projects provider the project API's
	/// settings of the user name (a folder of the test's own), with the program's project operations. The user's
	/// dialogs (the open file dialog, message boxes) and the projects view, which is in no part, are the test's.
	/// </summary>
	public partial class ProjectManagementServiceTests : IDisposable
	{
		static readonly Language English = new Language("en-US");
		static readonly Language German = new Language("de-DE");

		readonly string _folder = Path.Combine(Path.GetTempPath(), "ProjectManagementTests", Guid.NewGuid().ToString("N"));
		readonly string _userConfiguration = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
		readonly SplashScreen _splash = new SplashScreen();
		readonly IContainer _container;
		readonly IProjectManagementService _projectManagement;

		public ProjectManagementServiceTests()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_folder, "config"));
			var platform = new SimpleInjectorContainerWrapper();
			new PlatformModule().MinimumAPIFunctionality(platform);
			var userSettings = platform.GetInstance<IUserSettingsService>();
			userSettings.UserSettings.GetSettingsGroup<TelemetrySettings>().EnableTelemetrics = false;
			userSettings.FlushUserSettings();
			var repository = new ApplicationRepository(null, Path.Combine(VersionedPaths.UserAppDataPath, "ProjectApi.xml"));
			repository.AddProjectsProvider(new ProjectsProviderInfo { LocalDataFolder = Path.Combine(_folder, "Projects"), UserId = "translator" });
			repository.Save();

			_container = StartProgram(_splash);
			_projectManagement = _container.GetInstance<IProjectManagementService>();
		}

		/// <summary>The program's container, as its bootstrapper builds it when the program starts.</summary>
		static IContainer StartProgram(SplashScreen splash)
		{
			// Mono has no WPF: the modules' services stop at the platform's theme manager, when the container is built.
			try
			{
				return new Bootstrapper().RegisterTypes(splash);
			}
			catch (Exception e) when (e.GetBaseException() is FileNotFoundException missing && missing.FileName.StartsWith("PresentationFramework"))
			{
				return StudioPluginManager.Resolve<IContainer>();
			}
		}

		public void Dispose()
		{
			StudioPlatform.Studio = null;
			_splash.Dispose();
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _userConfiguration);
			try { Directory.Delete(_folder, true); } catch (IOException) { }
		}

		string WriteFile(string name, string text)
		{
			var path = Path.Combine(_folder, "in", name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		/// <summary>Another translator's projects provider.</summary>
		IProjectsProvider OtherProvider(string name)
		{
			var application = (IApplication)Activator.CreateInstance(typeof(Garletor.ProjectApi.Implementation.Application), BindingFlags.Instance | BindingFlags.NonPublic, null,
				new object[] { new ApplicationRepository(null, Path.Combine(_folder, name, "ProjectApi.xml")) }, null);
			return application.GetProjectsProvider(new ProjectsProviderInfo { LocalDataFolder = Path.Combine(_folder, name, "Projects"), UserId = name });
		}

		/// <summary>
		/// What the manager's open command runs (<see cref="OpenProjectCommand"/> asks its open project services to open a
		/// project; the command itself can't load under Mono, as its base keeps a WPF icon), over the open file dialog the
		/// user picks the file in.
		/// </summary>
		IOpenProjectServices OpenProjectServices(string projectFilePath, IProjectsViewService projectsView, IViewSwitcher viewSwitcher)
		{
			var dialog = new Mock<IFileOpener>();
			dialog.Setup(d => d.OpenProject(It.IsAny<IWin32Window>())).Returns(new FileOpenerResponse { FilePath = projectFilePath });
			return new OpenProjectServices(dialog.Object, Mock.Of<IMessageService>(), _container.GetInstance<IFilePathValidator>(),
				_container.GetInstance<IStudioWindow>(), viewSwitcher, projectsView, _container.GetInstance<IEventAggregator>());
		}

		/// <summary>
		/// The plug-in registry the studio sets up when it starts (the program's plug-ins and the user's, none here), so
		/// that the projects provider's workflow offers the automatic tasks of the program's container.
		/// </summary>
		void StartPluginRegistry()
		{
			Directory.CreateDirectory(Path.Combine(VersionedPaths.UserAppDataPath, "Plugins"));
			PluginManifests.Copy();
			StudioPluginManager.SetPluginRegistryAtAPI(_container);
		}

		static IJob WaitFor(IJob job)
		{
			for (int i = 0; i < 1200 && !job.IsFinished; i++)
			{
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
			Assert.True(job.IsFinished);
			Assert.Null(job.Exception);
			return job;
		}

		/// <summary>
		/// The new project wizard as the program shows it (its window is WPF, so the test is the wizard the pages sit
		/// in): the data the program makes names the template and the project; the one-step page makes the project
		/// from them, its files part takes the files the add files job adds, and leaving the page puts the project in
		/// the folder the page holds; the last page prepares it with the template's task sequence; finishing makes it
		/// the studio's current project.
		/// </summary>
		[Fact]
		public void TheNewProjectWizardMakesTheProjectItsDataNamesInTheFolderItsFirstPageHoldsAndPreparesIt()
		{
			// The automatic tasks the program's plug-in registry (set when the studio starts) and its container offer.
			StartPluginRegistry();
			var template = _projectManagement.ProjectsProvider.ImportProjectTemplate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Prepare.sdltpl"));
			var data = _projectManagement.CreateNewProjectWizardData();
			data.ProjectName = "Manual";
			data.SelectedProjectTemplate = template.FilePath;
			// The program's window, active as the program shows it once its licence check passes.
			var window = _container.GetInstance<IStudioWindow>();
			Assert.NotEqual(IntPtr.Zero, window.NativeWindow.Handle);
			StudioPlatform.Studio = Mock.Of<IStudio>(studio => studio.ActiveWindow == window);
			var wizard = new Mock<IWizard<IProjectWizardData>>();
			wizard.Setup(w => w.MessageService).Returns(Mock.Of<IMessageService>());
			var site = new Mock<IWizardPageSite<IProjectWizardData>>();
			site.Setup(s => s.Data).Returns(data);
			site.Setup(s => s.Wizard).Returns(wizard.Object);

			var (page, files) = new OneStepViewModelBuilder().Build(site.Object, new ProjectReferenceProvider(_projectManagement));
			page.Load();
			files.FileDataController.OnLoaded();
			WaitFor(GlobalServices.JobService.ScheduleJob(new AddFileJobRequest(files.FileDataController.FileData,
				files.FileDataController.SelectedFolder, new[] { WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n") })));
			page.Location = Path.Combine(_folder, "Manual");
			Assert.True(page.Validate());
			page.Save();
			WaitFor(PrepareProjectJobWizardPage.StartPreparation(data, GlobalServices.JobService));
			data.OnFinish();

			var project = _projectManagement.CurrentProject;
			project.ForceReload();
			Assert.Equal(Path.Combine(_folder, "Manual", "Manual.sdlproj"), project.ProjectFilePath);
			Assert.Equal(template.Guid, project.ProjectTemplate.Guid);
			Assert.Contains(project, _projectManagement.Projects);
			Assert.All(new[] { German, new Language("fr-FR") }, language =>
				Assert.EndsWith(".sdlxliff", project.GetTranslatableFiles(language).Single().LocalFilePath));
		}

		/// <summary>
		/// A task sequence the user makes in the task sequences dialog (of the workflow's scan, conversion and split
		/// tasks) is kept by the projects provider, and runs on a project's files as the program runs a sequence.
		/// </summary>
		[Fact]
		public void ATaskSequenceMadeInTheTaskSequencesDialogIsKeptAndPreparesAProjectsFiles()
		{
			StartPluginRegistry();
			var dialog = new ManageTaskSequencesViewModel(_projectManagement.ProjectsProvider);
			var tasks = new[] { "Scan", "Conversion", "Split" }.Select(task =>
				dialog.AvailableTasks.Single(t => t.Id == "Garletor.ProjectApi.AutomaticTasks." + task)).ToArray();
			var sequence = dialog.AddTaskSequence("Convert to bilingual", string.Empty, tasks.Take(2).ToArray());
			dialog.AddTask(tasks[2]);
			Assert.DoesNotContain(_projectManagement.ProjectsProvider.Workflow.ComplexTaskTemplates, t => t.Id == sequence.Id);
			dialog.Save();

			var kept = OtherProviderOf(_projectManagement.ProjectsProvider).Workflow.ComplexTaskTemplates.Single(t => t.Id == sequence.Id);
			Assert.Equal(tasks.Select(t => t.Id), kept.SubTaskTemplates.Select(t => t.Id));
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n"), "");
			var task = project.CreateNewAutomaticTask(sequence, project.GetTranslatableFiles(English));
			using (var request = new ExecuteTasksJobRequest(task))
			{
				WaitFor(GlobalServices.JobService.ScheduleCompoundJob(task.Name, new IJobRequest[] { request }));
			}
			project.ForceReload();
			Assert.EndsWith(".sdlxliff", project.GetTranslatableFiles(German).Single().LocalFilePath);
		}

		/// <summary>
		/// The batch processing wizard over a local project, as the project settings dialog and the add files operation
		/// start it: the common layer's data builder makes its data for the task sequence the user picked (the files the
		/// sequence takes are selected), and its job request factory's jobs run the sequence on them.
		/// </summary>
		[Fact]
		public void ABatchOfTasksRunsFromTheBatchProcessingWizardsDataOnTheFilesItSelects()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var sequence = provider.Workflow.CreateComplexTaskTemplate("Convert to bilingual", string.Empty,
				new[] { "Scan", "Conversion", "Split" }.Select(task => provider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks." + task)).ToArray());
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n"), "");

			// The program's server project service (326) waits there; a local project's data never asks it.
			var builder = new BatchProcessingWizardDataBuilder(_container.GetInstance<IMessageService>(), GlobalServices.JobService,
				Mock.Of<IServerProjectService>(), _container.GetInstance<Garletor.BestMatchServiceStudioIntegration.Common.IApiClientBuilder>(),
				_container.GetInstance<Garletor.BestMatchServiceStudioIntegration.Common.IApiContext>());
			var data = builder.TryCreateBatchProcessingWizardData(project, sequence);
			Assert.Equal(new[] { "intro.po" }, data.SelectedTranslatableFiles.Select(file => file.Filename));
			var (name, requests) = _container.GetInstance<Garletor.Desktop.Platform.Wizard.Framework.IJobRequestFactory<IBatchProcessingSharedData>>().CreateJob(data);
			// The final page's work items: one for each task template of the request's task.
			var task = ((ExecuteTasksJobRequest)requests.Single()).Task;
			var items = task.TaskTemplates.Select((template, index) => new TaskWorkItem(task, index)).ToArray();
			var job = WaitFor(GlobalServices.JobService.ScheduleCompoundJob(name, requests));

			Assert.Null(job.Exception);
			Assert.Equal(TaskStatus.Completed, task.Status);
			Assert.Equal(new[] { "Scan", "Conversion", "Split" }.Select(t => provider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks." + t).Name), items.Select(item => item.Name));
			Assert.All(items, item => Assert.True(item.IsFinished));
			project.ForceReload();
			Assert.EndsWith(".sdlxliff", project.GetTranslatableFiles(German).Single().LocalFilePath);
		}

		/// <summary>
		/// Which task sequences the batch processing wizard's task template page (WPF: its page model names a WPF image,
		/// so it doesn't load under Mono) and the projects view's batch commands enable: those of the workflow on a
		/// project, none on a disabled project.
		/// </summary>
		[Fact]
		public void BatchTasksAreAvailableOnAProjectButNotOnADisabledOne()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var sequence = provider.Workflow.CreateComplexTaskTemplate("Convert to bilingual", string.Empty,
				new[] { "Scan", "Conversion", "Split" }.Select(task => provider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks." + task)).ToArray());
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			Assert.True(BatchProcessingAvailabilityCondition.IsAllowed(project, sequence));
			Assert.True(BatchProcessingAvailabilityCondition.IsAllowed(new[] { project }));

			project.IsProjectDisabled = true;
			Assert.False(BatchProcessingAvailabilityCondition.IsAllowed(project, sequence));
			Assert.False(BatchProcessingAvailabilityCondition.IsAllowed(new[] { project }));
		}

		/// <summary>
		/// The change file type job the common layer's service runs (the files view's change file usage): a file made a
		/// reference file, and made translatable again, gets the file type of the project's file types that takes it.
		/// </summary>
		[Fact]
		public void AFilesTypeIsChangedToReferenceAndBackToTranslatableWithTheFileTypeThatTakesIt()
		{
			StartPluginRegistry();
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var file = project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n"), "");

			var toReference = new ChangeFileTypeJobRequest(new IProjectFile[] { file }, FileRole.Reference);
			Assert.Null(WaitFor(GlobalServices.JobService.ScheduleJob(toReference)).Exception);
			Assert.Equal(FileRole.Reference, file.FileRole);
			var toTranslatable = new ChangeFileTypeJobRequest(new IProjectFile[] { file }, FileRole.Translatable);
			Assert.Null(WaitFor(GlobalServices.JobService.ScheduleJob(toTranslatable)).Exception);

			Assert.Empty(toTranslatable.TranslatableFilesWithNoFileType);
			Assert.Equal(FileRole.Translatable, file.FileRole);
			Assert.Contains("PO", file.FilterDefinition.FileTypeInformation.FileTypeDefinitionId.Id);
		}

		/// <summary>
		/// The files view's change file usage action runs the change project file usage operation among the project
		/// operations the program gives the provider: it is allowed on a local project and takes the selected files and
		/// whether the localizable usage is offered. The usage is picked in the change file type dialog, whose model keeps
		/// a WPF window (so not under Mono); the common layer's job it then runs is the test above.
		/// </summary>
		[Fact]
		public void TheChangeFileUsageOperationIsAmongTheProgramsProjectOperationsAndTakesTheSelectedFiles()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var file = project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");

			Assert.True(project.AllowsOperation("ChangeProjectFileUsageOperation"));
			Assert.Throws<ArgumentException>(() => project.ExecuteOperation("ChangeProjectFileUsageOperation", new object[] { new IProjectFile[] { file } }));
			Assert.Throws<ArgumentException>(() => project.ExecuteOperation("ChangeProjectFileUsageOperation", new object[] { new IProjectFile[0], true }));
		}

		/// <summary>
		/// The batch processing wizard's openers are among the project operations the program gives the provider: adding
		/// files (from the dialog, dropped, as reference files) on a local project, which check what they are given before
		/// any file is added.
		/// </summary>
		[Fact]
		public void TheBatchWizardsOpenersAreAmongTheProgramsOperationsAndCheckWhatTheyAreGiven()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");

			Assert.True(project.AllowsOperation("AddFilesOperation"));
			Assert.True(project.AllowsOperation("QuickAddFilesOperation"));
			Assert.True(project.AllowsOperation("AddReferenceFilesOperation"));
			Assert.NotNull(_container.GetInstance<IProjectSettingsDialogHelper>());
			Assert.Throws<ArgumentException>(() => project.ExecuteOperation("QuickAddFilesOperation", new object[] { project, null, null, new string[0] }));
			Assert.Throws<ArgumentException>(() => project.ExecuteOperation("AddReferenceFilesOperation", new object[] { "files" }));
		}

		/// <summary>
		/// The project settings dialog the project management service makes holds the project category (its details page
		/// keeps a WPF view, so the page doesn't load under Mono); the page's model renames the project and sets its
		/// description, due date and customer, which are kept when the project is saved.
		/// </summary>
		[Fact]
		public void TheProjectSettingsDialogsDetailsPageRenamesTheProjectAndSetsItsDetailsWhichAreSaved()
		{
			var provider = _projectManagement.ProjectsProvider;
			var customer = provider.CustomerProvider.AddCustomer("Acme", "office@acme.example");
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			using (var dialog = _projectManagement.CreateProjectSettingsDialog(project))
			{
				Assert.Contains(dialog.SettingsPageCategories, category => category.Id == "ProjectSettingsCategory");
			}

			var details = new ProjectDetailsSettingsViewModel(project, Mock.Of<IMessageService>(), new CustomersProvider(provider.CustomerProvider),
				new ValidationService(project, Mock.Of<IMessageService>(), new DirectoryWrapper()), Mock.Of<Garletor.Desktop.Platform.Interfaces.FileSelection.ISinglePathSelector>(),
				project.Settings.GetSettingsGroup<SourceContentSettings>(), project.Settings.GetSettingsGroup<ReturningPackageSettings>())
			{
				ProjectName = "Manual",
				ProjectDescription = "The printer's manual",
				DueDateDate = DateTime.Today.AddDays(7)
			};
			details.SelectedCustomer = details.Customers.Single(item => item.Customer?.Guid == customer.Guid);
			details.UpdateProject();
			_projectManagement.SaveChanges();
			project.Save();

			var saved = OtherProviderOf(provider).GetProject(project.Guid);
			Assert.Equal("Manual", saved.Name);
			Assert.Equal(Path.Combine(_folder, "Book", "Manual.sdlproj"), saved.ProjectFilePath);
			Assert.Equal("The printer's manual", saved.Description);
			Assert.Equal(DateTime.Today.AddDays(7).AddHours(18), saved.DueDate.ToLocalTime());
			Assert.Equal("Acme", saved.Customer.Name);
		}

		/// <summary>
		/// The source language selection's validation service is attached to an element through the attached property's
		/// accessors, as markup sets it, and the accessor gives the same service back.
		/// </summary>
		[Fact]
		public void TheSourceLanguageSelectionsValidationServiceIsAttachedThroughItsAccessors()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var validationService = new ValidationService(project, Mock.Of<IMessageService>(), new DirectoryWrapper());
			var element = new System.Windows.DependencyObject();

			SourceLanguageSelectionValidationService.SetOneStepValidationService(element, validationService);

			Assert.Same(validationService, SourceLanguageSelectionValidationService.GetOneStepValidationService(element));
		}

		/// <summary>
		/// The project settings operation (among the program's project operations: allowed on a local project that is not
		/// disabled) opens the settings dialog through the project settings dialog helper on the category its arguments name;
		/// what is changed in the dialog is saved when the dialog is saved, and its closing is published with the project's id.
		/// The dialog is the test's (the real one is modal).
		/// </summary>
		[Fact]
		public void TheProjectSettingsOperationOpensTheDialogOnItsCategoryAndSavesTheProjectWhenTheDialogIsSaved()
		{
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			Assert.True(project.AllowsOperation("OpenSettingsOperation"));
			project.IsProjectDisabled = true;
			Assert.False(project.AllowsOperation("OpenSettingsOperation"));
			project.IsProjectDisabled = false;

			var dialog = new Mock<Garletor.Desktop.Platform.Settings.ISettingsDialog>();
			dialog.Setup(d => d.ShowDialog(It.IsAny<IWin32Window>())).Callback(() =>
			{
				project.Description = "The printer's manual";
				dialog.Raise(d => d.Saved += null, EventArgs.Empty);
			}).Returns(true);
			var builder = new Mock<IProjectSettingsDialogBuilder>();
			builder.Setup(b => b.CreateProjectSettingsDialog(project, null)).Returns(dialog.Object);
			var events = _container.GetInstance<IEventAggregator>();
			var closed = Guid.Empty;
			events.GetEvent<Events.ProjectSettingsClosedEvent>().Subscribe(e => closed = e.ProjectId);
			var helper = new Actions.ProjectSettingsDialogHelper(Mock.Of<IJobService>(), Mock.Of<IExceptionHandlingService>(), Mock.Of<IMessageService>(),
				builder.Object, Mock.Of<IBatchProcessingWizardDataBuilder>(), Mock.Of<Garletor.Platform.UI.Wizard.Framework.IWizardBuilderFactory>(),
				Mock.Of<IStudio>(), events, Mock.Of<Garletor.Desktop.Platform.ServerConnectionPlugin.IServerConnectionService>());
			var operation = new ProjectOperations.ProjectSettingsOperation(Mock.Of<IProjectOperationSpecification>(), helper, Mock.Of<IServerProjectService>());

			operation.Execute(project, "OpenSettingsOperation", new object[] { _projectManagement, new[] { "ProjectSettingsCategory" } });

			dialog.Verify(d => d.ActivateSettingsPage("ProjectSettingsCategory"));
			Assert.Equal(project.Guid, closed);
			Assert.Equal("The printer's manual", OtherProviderOf(provider).GetProject(project.Guid).Description);
		}

		/// <summary>
		/// Closing the project settings dialog tells what it changed: the target languages added (for the target language
		/// pickers, 318's CustomLanguagesViewModel) and the file type settings (for the editor's quick tags, 319's
		/// ActiveQuickTagsHandler); a dialog that changed neither tells neither.
		/// </summary>
		[Fact]
		public void ClosingTheProjectSettingsDialogTellsTheTargetLanguagesAddedAndTheFileTypeSettingsChanged()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var french = new Language("fr-FR");
			Action edit = () => { };
			var dialog = new Mock<Garletor.Desktop.Platform.Settings.ISettingsDialog>();
			dialog.Setup(d => d.ShowDialog(It.IsAny<IWin32Window>())).Callback(() => edit()).Returns(true);
			var events = _container.GetInstance<IEventAggregator>();
			var added = new System.Collections.Generic.List<Language>();
			var fileTypeChanges = 0;
			events.GetEvent<Garletor.TranslationStudio.Common.AddFilesControl.Events.UpdatedProjectTargetLanguagesEvent>().Subscribe(e => added.AddRange(e.AddedTargetLanguages));
			events.GetEvent<Garletor.ProjectApi.Events.ProjectFilterSettingsChangedEvent>().Subscribe(e => fileTypeChanges++);
			var helper = new Actions.ProjectSettingsDialogHelper(Mock.Of<IJobService>(), Mock.Of<IExceptionHandlingService>(), Mock.Of<IMessageService>(),
				Mock.Of<IProjectSettingsDialogBuilder>(b => b.CreateProjectSettingsDialog(project, null) == dialog.Object), Mock.Of<IBatchProcessingWizardDataBuilder>(),
				Mock.Of<Garletor.Platform.UI.Wizard.Framework.IWizardBuilderFactory>(), Mock.Of<IStudio>(), events, Mock.Of<Garletor.Desktop.Platform.ServerConnectionPlugin.IServerConnectionService>());

			helper.Show(project, _projectManagement, Mock.Of<IServerProjectService>(), null);
			Assert.Empty(added);
			Assert.Equal(0, fileTypeChanges);

			edit = () =>
			{
				project.AddLanguageDirection(English, french);
				// The user unticks a file type.
				project.FileTypeConfiguration.FileTypeManagerConfiguration.Add(new FileTypeManagerConfigurationItem { FileTypeDefinitionId = "Json v 1.0.0.0", Enabled = false });
				project.FileTypeConfiguration.Save(project.Settings);
				dialog.Raise(d => d.Saved += null, EventArgs.Empty);
			};
			helper.Show(project, _projectManagement, Mock.Of<IServerProjectService>(), null);
			Assert.Equal(new[] { french }, added);
			Assert.Equal(1, fileTypeChanges);
		}

		/// <summary>
		/// The create project template operation is among the program's project operations (its action's metadata the
		/// module's scan finds); past the file the user picks, it makes the template of the project's settings and
		/// language directions through the projects provider, named after the file, and the provider keeps it.
		/// </summary>
		[Fact]
		public void AProjectIsSavedAsATemplateOfItsLanguageDirectionsNamedAfterItsFile()
		{
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			Assert.True(project.AllowsOperation("CreateProjectTemplateOperation"));
			Assert.Throws<ArgumentException>(() => project.ExecuteOperation("CreateProjectTemplateOperation", new object[] { _projectManagement }));
			var metaData = _container.GetAllInstancesFor<Garletor.Platform.Interfaces.CommandBars.IActionMetaData>().ToList();
			Assert.Equal(typeof(Actions.CreateProjectTemplateAction), metaData.Single(m => m.Id == "CreateProjectTemplateAction").ActionType);
			Directory.CreateDirectory(Path.Combine(_folder, "Templates"));

			var template = provider.CreateNewProjectTemplate(string.Empty, Path.Combine(_folder, "Templates", "Books.sdltpl"), project);

			Assert.Equal("Books", template.Name);
			Assert.Equal(German, template.LanguageDirections.Single().TargetLanguage);
			Assert.Contains(OtherProviderOf(provider).ProjectTemplates, kept => kept.Guid == template.Guid);
		}

		/// <summary>
		/// The batch processing wizard's settings page (WPF) adds the project's root categories to the platform's settings
		/// control, opens a category by its path of ids (showing its first page), then its second page; a page id that
		/// isn't there opens nothing.
		/// </summary>
		[Fact]
		public void TheBatchWizardsSettingsControlOpensAProjectCategoryAndItsPageByTheirPaths()
		{
			StartPluginRegistry();
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var control = _container.GetInstance<Garletor.Desktop.Platform.ISettingsDialogFactory>().CreateSettingsControl(project.Settings, null, null, null);
			control.AddSettingPageCategoryExtensions(new[] { new Garletor.TranslationStudio.Common.Settings.ProjectConfigurationSettingsPageCategoryReference(new BatchCategoryMetadata(), project) });

			var category = control.ActivateSettingsPageCategory("BatchProcessingSettingsCategory");
			var pages = category.SettingsPageCategory.SettingsPages;

			Assert.Equal("BatchProcessingSettingsCategory", control.ActiveSettingsPageCategoryId);
			Assert.Equal(2, pages.Count);
			Assert.Same(pages[0], control.ActiveSettingsPage);
			Assert.Same(pages[1], control.ActivateSettingsPage("BatchProcessingSettingsCategory", pages[1].UniqueId));
			Assert.Same(pages[1], control.ActiveSettingsPage);
			Assert.Null(control.ActivateSettingsPage("BatchProcessingSettingsCategory", "NoSuchPage"));
		}

		private class BatchCategoryMetadata : Garletor.Platform.Interfaces.Settings.IProjectSettingsPageCategoryMetadata
		{
			public string Id => "BatchProcessingSettingsCategory";
			public string Name { get; set; } = "Batch Processing";
			public string Description { get; set; }
			public System.Drawing.Icon Icon { get; set; }
			public string ParentSettingsPageCategoryId => string.Empty;
			public string HelpTopic => string.Empty;
			public string InsertBefore => null;
			public string InsertAfter => null;
			public Type SettingsPageCategoryType => typeof(BatchCategory);
			public bool IsRoot => true;
			public Garletor.Platform.Interfaces.Settings.ProjectConfigurationMode Mode => Garletor.Desktop.Platform.Settings.SettingsPageMode.ProjectSettings;
		}

		public class BatchCategory : Garletor.Desktop.Platform.Settings.AbstractSettingsPageCategory
		{
			protected override void OnInit(Garletor.Desktop.Platform.Settings.ISettingsPageCategorySite site)
			{
				base.OnInit(site);
				AddSettingsPage(new Garletor.Desktop.Platform.Settings.SettingsPageReference(new BatchPage(), "BatchGeneral", "General", string.Empty));
				AddSettingsPage(new Garletor.Desktop.Platform.Settings.SettingsPageReference(new BatchPage(), "BatchOptions", "Options", string.Empty));
			}
		}

		private class BatchPage : Garletor.Core.Settings.AbstractSettingsPage
		{
			public override object GetControl() => new System.Windows.Forms.Panel();
		}

		/// <summary>
		/// The users dialog's changes, as the project management service applies them when the user clicks OK: a user
		/// named in the new user row is added (its id made from its name) and comes back, a removed one is deleted, and
		/// the provider keeps both changes.
		/// </summary>
		[Fact]
		public void TheUsersDialogAddsAndRemovesUsersWhichTheProviderKeeps()
		{
			var provider = _projectManagement.ProjectsProvider;
			provider.CreateUser("bob", "Bob");
			var viewModel = new UsersDialogViewModel(provider.UserProvider, _container.GetInstance<IUserSettingsService>(), Mock.Of<IOutlookHelper>(),
				null, null, null, Mock.Of<IMessageService>(), Mock.Of<Microsoft.Extensions.Logging.ILogger<UsersDialogViewModel>>());
			var newUser = (UserRecord)viewModel.PlaceholderFactory();
			newUser.FullName = "Anna Lee";
			viewModel.AddCommand.Execute(newUser);
			viewModel.DeleteCommand.Execute(viewModel.Users.Single(record => record.FullName == "Bob"));

			var added = ((ProjectManagementService)_projectManagement).ApplyUserChanges(viewModel);

			Assert.Equal("Anna_Lee", added.UserId);
			var users = OtherProviderOf(provider).UserProvider.Users;
			Assert.Contains(users, user => user.UserId == "Anna_Lee" && user.FullName == "Anna Lee");
			Assert.DoesNotContain(users, user => user.UserId == "bob");
		}

		/// <summary>The studio's projects provider as another program opening its folder reads it.</summary>
		IProjectsProvider OtherProviderOf(IProjectsProvider provider)
		{
			var application = (IApplication)Activator.CreateInstance(typeof(Garletor.ProjectApi.Implementation.Application), BindingFlags.Instance | BindingFlags.NonPublic, null,
				new object[] { new ApplicationRepository(null, Path.Combine(_folder, "reader", "ProjectApi.xml")) }, null);
			return application.GetProjectsProvider(new ProjectsProviderInfo { LocalDataFolder = Path.Combine(_folder, "Projects"), UserId = "translator" });
		}

		[Fact]
		public void TheProjectPackageJobMakesThePackageThroughTheOperationTheProgramResolves()
		{
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var source = project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");
			var packageData = new ProjectPackageData("Book_de")
			{
				DueDate = DateTime.MaxValue,
				AssignToUser = provider.CreateUser("anna", "Anna"),
				ManualTaskTemplate = provider.Workflow.AddManualTaskTemplate("Translate", "Translate", null)
			};
			packageData.AddProjectFile(project.SplitIntoTargetLanguage(new IProjectFile[] { source }, German).Single());
			packageData.TaskFiles.Single().FilePurpose = FilePurpose.WorkFile;
			var wizardData = new Mock<ICreateProjectPackageWizardData>();
			wizardData.Setup(d => d.Project).Returns(project);
			wizardData.Setup(d => d.TargetFolder).Returns(_folder);

			new CreateProjectPackageJobRequest(wizardData.Object, packageData).Execute(Mock.Of<IJobExecutionContext>());

			var package = ((ILocalProjectServer)OtherProvider("anna")).OpenPackageProject(Path.Combine(_folder, "Book_de" + FileTypes.ProjectPackageFileExtension));
			Assert.Equal("Hello", File.ReadAllText(package.GetTranslatableFiles(German).Single().LocalFilePath));
		}

		/// <summary>
		/// The project package wizard as 325's create project package operation opens it (its WPF pages don't run under
		/// Mono): the data its builder makes splits the project's files into a package for each target language, and the
		/// jobs of its final page make each package, which the translator it is sent to opens.
		/// </summary>
		[Fact]
		public void TheProjectPackageWizardsDataAndJobsMakeAPackageForEachTargetLanguage()
		{
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var source = project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");
			project.SplitIntoTargetLanguage(new IProjectFile[] { source }, German);
			var data = _container.GetInstance<ICreateProjectPackageWizardDataBuilder>().Build(project);
			data.TargetFolder = _folder;
			data.SplitOptions = ProjectPackageSplitOptions.SplitToOnePackage;
			data.MaxWordsEnabled = data.MaxUntranslatedWordsEnabled = data.MaxUnreviewedWordsEnabled = false;

			data.SplitIntoPackages();
			var package = data.Packages.Single();
			package.AssignToUser = provider.CreateUser("anna", "Anna");
			package.ManualTaskTemplate = provider.Workflow.AddManualTaskTemplate("Translate", "Translate", null);
			foreach (var job in _container.GetInstance<Garletor.Desktop.Platform.Wizard.Framework.IJobRequestFactory<ICreateProjectPackageWizardData>>().CreateJob(data).Item2)
			{
				job.Execute(Mock.Of<IJobExecutionContext>());
			}

			Assert.Equal("Book_de-DE", package.Name);
			var received = ((ILocalProjectServer)OtherProvider("anna")).OpenPackageProject(Path.Combine(_folder, "Book_de-DE" + FileTypes.ProjectPackageFileExtension));
			Assert.Equal("Hello", File.ReadAllText(received.GetTranslatableFiles(German).Single().LocalFilePath));
		}

		/// <summary>
		/// The create project package operation is among the program's operations, over the validator and the wizard's
		/// presenter the packaging module registers; without a licence that allows packages it is not offered, and the
		/// validator refuses a project whose target files are not bilingual yet.
		/// </summary>
		[Fact]
		public void TheProjectPackageOperationNeedsTheLicenceAndBilingualTargetFiles()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var source = project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");
			project.SplitIntoTargetLanguage(new IProjectFile[] { source }, German);
			var messages = new Mock<IMessageService>();
			var validator = new Garletor.TranslationStudio.Packaging.ProjectPackageCreation.ProjectPackageValidator(messages.Object, GlobalServices.JobService,
				Mock.Of<IExceptionHandlingService>(), _container.GetInstance<Garletor.TranslationStudio.Api.Editor.IEditorService>(), _container.GetInstance<IServerProjectService>());

			Assert.False(project.AllowsOperation("CreateProjectPackageWizardOperation"));
			Assert.False(_container.GetInstance<Garletor.TranslationStudio.Packaging.Helpers.ICreateProjectPackageHelper>().CanCreateProjectPackage(new[] { project }));
			Assert.IsType<Garletor.TranslationStudio.Packaging.ProjectPackageCreation.ProjectPackageValidator>(_container.GetInstance<IProjectPackageValidator>());
			Assert.False(validator.ValidateProject(project));
			messages.Verify(m => m.ShowWarning(It.Is<string>(text => text.Length > 0)));
		}

		[Fact]
		public void AReceivedProjectOpensAsTheManagersOpenCommandOpensItAndIsSelectedInTheProjectsView()
		{
			var sender = (ILocalProjectServer)OtherProvider("sender");
			var packageProject = sender.CreatePackageProject("Book", PackageType.ProjectPackage, English, Path.Combine(_folder, "package"), Guid.NewGuid());
			packageProject.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "", English, Guid.NewGuid(), null, null, null);
			var package = Path.Combine(_folder, "Book" + FileTypes.ProjectPackageFileExtension);
			packageProject.CreatePackage(package);
			var received = OtherProvider("receiver").ImportProjectPackage(package);
			received.Start();
			var projectsView = _container.GetInstance<IProjectsViewService>();
			var viewSwitcher = new Mock<IViewSwitcher>();

			OpenProjectServices(received.Project.ProjectFilePath, projectsView, viewSwitcher.Object).OpenProject();

			var opened = _projectManagement.Projects.Single();
			Assert.Equal(received.Project.Guid, opened.Guid);
			Assert.Equal(new[] { opened }, projectsView.SelectedProjects);
			viewSwitcher.Verify(switcher => switcher.TrySwitchToProjectsView());
		}

		/// <summary>
		/// The open project and project settings actions (their metadata the module's scan finds): the first opens the project
		/// file the user picks through the open project services, the second hands the project selected in the projects view
		/// to the open project settings executer.
		/// </summary>
		[Fact]
		public void TheOpenProjectActionOpensAProjectAndTheProjectSettingsActionTakesTheSelectedOne()
		{
			var metaData = _container.GetAllInstancesFor<Garletor.Platform.Interfaces.CommandBars.IActionMetaData>().ToList();
			Assert.Equal(typeof(Actions.OpenProjectAction), metaData.Single(m => m.Id == "OpenProjectAction").ActionType);
			Assert.Equal(typeof(Actions.ProjectSettingsAction), metaData.Single(m => m.Id == "ProjectSettingsAction").ActionType);
			var sender = (ILocalProjectServer)OtherProvider("sender");
			var packageProject = sender.CreatePackageProject("Book", PackageType.ProjectPackage, English, Path.Combine(_folder, "package"), Guid.NewGuid());
			packageProject.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "", English, Guid.NewGuid(), null, null, null);
			var package = Path.Combine(_folder, "Book" + FileTypes.ProjectPackageFileExtension);
			packageProject.CreatePackage(package);
			var received = OtherProvider("receiver").ImportProjectPackage(package);
			received.Start();
			var projectsView = _container.GetInstance<IProjectsViewService>();

			new Actions.OpenProjectAction(OpenProjectServices(received.Project.ProjectFilePath, projectsView, Mock.Of<IViewSwitcher>())).Execute();
			var opened = _projectManagement.Projects.Single();
			Assert.Equal(received.Project.Guid, opened.Guid);

			var executer = new Mock<Helpers.Interfaces.IOpenProjectSettingsExecuter>();
			new Actions.ProjectSettingsAction(_container.GetInstance<IStudioWindow>(), _projectManagement, projectsView, executer.Object).Execute();
			executer.Verify(e => e.OpenProjectSettings(new[] { opened }));
		}

		[Fact]
		public void ALocalProjectIsNotOpenedWhereTheLicenceDoesNotAllowLocalProjects()
		{
			var project = OtherProvider("colleague").CreateNewProject(Path.Combine(_folder, "Local", "Local.sdlproj"), English, German, (IProjectTemplate)null);
			var messages = new Mock<IMessageService>();
			var projectsView = ProjectsViewService(_container, messages.Object);

			OpenProjectServices(project.ProjectFilePath, projectsView, Mock.Of<IViewSwitcher>()).OpenProject();

			Assert.Empty(_projectManagement.Projects);
			messages.Verify(m => m.ShowError(It.Is<string>(text => text.Length > 0)));
		}

		/// <summary>
		/// The open package wizard's data as its builder makes it for the package file (the builder's window settings keep
		/// a WPF image, so it doesn't run under Mono): a project package needs the package's own licence grant where the
		/// program's licence does not let packages be opened.
		/// </summary>
		IOpenPackageWizardData OpenPackageWizardData(string packageFilePath)
		{
			return new OpenPackageWizardData(_projectManagement, packageFilePath)
			{
				PackageConvertorDescriptor = _container.GetInstance<IPackageConvertorManager>().GetPackageConvertorForFile(packageFilePath),
				LicenseOverrideRequired = !Garletor.TranslationStudio.Common.Licensing.LicenseUtils.AllowOpenStudioPackage
					&& Path.GetExtension(packageFilePath) == FileTypes.ProjectPackageFileExtension
			};
		}

		/// <summary>A package of a project's German file, made by the project package job, as Anna receives it.</summary>
		IProject ReceivedProject(IProject project)
		{
			project.SplitIntoTargetLanguage(new IProjectFile[] { project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "") }, German);
			var import = OtherProvider("anna").ImportProjectPackage(ProjectPackage(project));
			import.Start();
			return import.Project;
		}

		/// <summary>The package of a project's German file for Anna, made by the project package job.</summary>
		string ProjectPackage(IProject project)
		{
			var provider = project.ProjectsProvider;
			var packageData = new ProjectPackageData("Book_de")
			{
				DueDate = DateTime.MaxValue,
				AssignToUser = provider.CreateUser("anna", "Anna"),
				ManualTaskTemplate = provider.Workflow.AddManualTaskTemplate("Translate", "Translate", null)
			};
			packageData.AddProjectFile(project.GetTranslatableFiles(German).Single());
			packageData.TaskFiles.Single().FilePurpose = FilePurpose.WorkFile;
			var wizardData = new Mock<ICreateProjectPackageWizardData>();
			wizardData.Setup(d => d.Project).Returns(project);
			wizardData.Setup(d => d.TargetFolder).Returns(_folder);
			new CreateProjectPackageJobRequest(wizardData.Object, packageData).Execute(Mock.Of<IJobExecutionContext>());
			return Path.Combine(_folder, "Book_de" + FileTypes.ProjectPackageFileExtension);
		}

		static IWizardPageSite<TData> PageSite<TData>(TData data, IMessageService messages) where TData : IWizardData
		{
			var wizard = new Mock<IWizard<TData>>();
			wizard.Setup(w => w.MessageService).Returns(messages);
			var site = new Mock<IWizardPageSite<TData>>();
			site.Setup(s => s.Data).Returns(data);
			site.Setup(s => s.Wizard).Returns(wizard.Object);
			return site.Object;
		}

		/// <summary>
		/// A return package a translator made of a project's package, opened by the open package wizard: its preview
		/// page shows the package, its importing job brings the translation back into the project, and finishing makes
		/// the project the current one.
		/// </summary>
		[Fact]
		public void TheOpenPackageWizardBringsAReturnPackageBackIntoItsProject()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var received = ReceivedProject(project);
			var receivedTarget = (ITranslatableFile)received.GetProjectFiles(German).Single();
			File.WriteAllText(receivedTarget.LocalFilePath, "Hallo");
			var returnProject = ((ILocalProjectServer)received.ProjectsProvider).CreatePackageProject(received.Name, PackageType.ReturnPackage,
				English, Path.Combine(_folder, "return"), received.Guid);
			returnProject.AddTranslatableFile(receivedTarget.LocalFilePath, receivedTarget.FolderInProject, German, receivedTarget.Guid,
				receivedTarget.FileTypeDefinitionId, null, null);
			returnProject.AddManualTask(received.ManualTasks.Single(), received.ManualTasks.Single().Files, null);
			var returnPackage = Path.Combine(_folder, "Book_de" + FileTypes.ReturnPackageFileExtension);
			returnProject.CreatePackage(returnPackage);

			var data = OpenPackageWizardData(returnPackage);
			var preview = new OpenPackagePreviewWizardPage();
			preview.Init(PageSite(data, Mock.Of<IMessageService>()));
			preview.OnShow(true, false);
			Assert.True(preview.CanNext);
			var importing = new ImportingPackageWizardPage();
			importing.Init(PageSite(data, Mock.Of<IMessageService>()));
			WaitFor(importing.Start(GlobalServices.JobService));
			data.OnFinish();

			Assert.Same(project, _projectManagement.CurrentProject);
			Assert.Equal("Hallo", File.ReadAllText(project.GetProjectFiles(German).Single().LocalFilePath));
		}

		/// <summary>
		/// A project package of a prepared project's German file, made by the project package job and opened by the open
		/// package wizard. The licence stand-in lets no project package past the preview page (the test below); from
		/// there the wizard's path is the return package's but for its job's branch, which imports a project package into
		/// the projects provider in the folder the wizard proposes: finishing makes it a project of the program's list,
		/// the current one, with its German bilingual file.
		/// </summary>
		[Fact]
		public void TheOpenPackageWizardsJobBranchOpensAProjectPackageAsAReceivedProjectWithItsBilingualFile()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n"), "");
			var task = project.CreateNewAutomaticTask(provider.Workflow.CreateComplexTaskTemplate("Prepare", string.Empty, new[] { "Scan", "Conversion", "Split" }
				.Select(t => provider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks." + t)).ToArray()), project.GetTranslatableFiles(English));
			using (var request = new ExecuteTasksJobRequest(task))
			{
				WaitFor(GlobalServices.JobService.ScheduleCompoundJob(task.Name, new IJobRequest[] { request }));
			}
			project.ForceReload();
			var data = OpenPackageWizardData(ProjectPackage(project));
			// The sender's project is on the sender's computer, not on the one the package is opened on.
			project.Delete();

			data.PackageImport = provider.ImportProjectPackage(data.PackageFilePath, data.ProposedProjectFolder);
			data.PackageImport.Start();
			data.OnFinish();

			var received = _projectManagement.CurrentProject;
			Assert.Contains(received, _projectManagement.Projects);
			Assert.Equal("intro.po.sdlxliff", Path.GetFileName(received.GetTranslatableFiles(German).Single().LocalFilePath));
		}

		/// <summary>
		/// Where the licence does not let project packages be opened, the open package wizard opens only a package that
		/// grants its own licence: one that grants none is refused on the preview page.
		/// </summary>
		[Fact]
		public void TheOpenPackageWizardRefusesAProjectPackageThatGrantsNoLicenceWhereTheLicenceNeedsIt()
		{
			var sender = (ILocalProjectServer)OtherProvider("sender");
			var packageProject = sender.CreatePackageProject("Book", PackageType.ProjectPackage, English, Path.Combine(_folder, "package"), Guid.NewGuid());
			packageProject.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "", English, Guid.NewGuid(), null, null, null);
			var package = Path.Combine(_folder, "Book" + FileTypes.ProjectPackageFileExtension);
			packageProject.CreatePackage(package);
			var messages = new Mock<IMessageService>();

			var preview = new OpenPackagePreviewWizardPage();
			preview.Init(PageSite(OpenPackageWizardData(package), messages.Object));
			preview.OnShow(true, false);

			Assert.False(preview.CanNext);
			messages.Verify(m => m.ShowError(It.Is<string>(text => text.Length > 0)));
			Assert.Empty(_projectManagement.Projects);
		}

		/// <summary>
		/// The return package operation is among the program's project operations (its wizard's presenter takes 326's
		/// server project service): it is allowed on a project opened from a package, not on a project of the user's own.
		/// Its wizard keeps a WPF icon, so it isn't shown under Mono.
		/// </summary>
		[Fact]
		public void TheReturnPackageOperationIsAllowedOnAReceivedProjectOnly()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var sender = (ILocalProjectServer)OtherProvider("sender");
			var packageProject = sender.CreatePackageProject("Manual", PackageType.ProjectPackage, English, Path.Combine(_folder, "package"), Guid.NewGuid());
			packageProject.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "", English, Guid.NewGuid(), null, null, null);
			var package = Path.Combine(_folder, "Manual" + FileTypes.ProjectPackageFileExtension);
			packageProject.CreatePackage(package);
			var import = _projectManagement.ProjectsProvider.ImportProjectPackage(package);
			import.Start();
			var received = import.Project;

			Assert.True(received.AllowsOperation("CreateReturnPackageOperation"));
			Assert.False(project.AllowsOperation("CreateReturnPackageOperation"));
			Assert.IsType<ReturnPackageWizardPresenter>(_container.GetInstance<IReturnPackageWizardPresenter>());
		}

		/// <summary>
		/// The return package actions of the projects and files views (the packaging module adds them and their metadata)
		/// run the return package helper the module registers, which allows one project received in a package only.
		/// </summary>
		[Fact]
		public void TheReturnPackageHelperAllowsOneReceivedProjectOnly()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var sender = (ILocalProjectServer)OtherProvider("sender");
			var packageProject = sender.CreatePackageProject("Manual", PackageType.ProjectPackage, English, Path.Combine(_folder, "package"), Guid.NewGuid());
			packageProject.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "", English, Guid.NewGuid(), null, null, null);
			var package = Path.Combine(_folder, "Manual" + FileTypes.ProjectPackageFileExtension);
			packageProject.CreatePackage(package);
			var import = _projectManagement.ProjectsProvider.ImportProjectPackage(package);
			import.Start();
			var received = import.Project;
			var helper = _container.GetInstance<Garletor.TranslationStudio.Packaging.Helpers.IReturnPackageHelper>();

			Assert.True(helper.CanCreateReturnPackage(new[] { received }));
			Assert.False(helper.CanCreateReturnPackage(new[] { project }));
			Assert.False(helper.CanCreateReturnPackage(new[] { received, received }));
			var metaData = _container.GetAllInstancesFor<Garletor.Platform.Interfaces.CommandBars.IActionMetaData>().ToList();
			Assert.Equal("CreateReturnPackageFromProjectAction", metaData.Single(m => m.Id == "CreateReturnPackageFromProjectAction").ActionType.Name);
			Assert.Equal("CreateReturnPackageFromFilesAction", metaData.Single(m => m.Id == "CreateReturnPackageFromFilesAction").ActionType.Name);
		}

		/// <summary>
		/// The manager's open package and create return package commands (over the package opener and the return package
		/// helper the tests above run) join the manager commands the packaging module registers from its assembly. Their
		/// base keeps a WPF icon, so they don't load under Mono.
		/// </summary>
		[Fact]
		public void ThePackagingModuleRegistersItsManagerCommands()
		{
			var container = new Mock<IContainer>();

			new Packaging.PackagingModule().Initialize(container.Object);

			container.Verify(c => c.RegisterAll<Api.Common.IManagerCommand>(typeof(Packaging.PackagingModule).Assembly, Lifestyle.Transient));
		}

		/// <summary>
		/// The manual task templates action (the packaging module adds it to the window's actions) opens its dialog over
		/// the program's projects provider: a task added there is kept by the provider, one of the user's removed, and a
		/// name already listed refused.
		/// </summary>
		[Fact]
		public void TheManualTaskTemplatesDialogAddsAndRemovesTheTasksPackagesAreSentFor()
		{
			var provider = _projectManagement.ProjectsProvider;
			provider.Workflow.AddManualTaskTemplate("Old", "Proofread", null);
			Assert.Contains(_container.GetAllInstancesFor<Garletor.Platform.Interfaces.CommandBars.IActionMetaData>(),
				metaData => metaData.Id == "ManageManualTaskTemplatesAction" && metaData.ActionType.Name == "ManageManualTaskTemplatesAction");

			using (var dialog = new Packaging.ManualTaskTemplates.ManageManualTaskTemplatesDialog(provider))
			{
				Assert.True(dialog.Add("Desktop publishing", "Lay out the translated pages"));
				Assert.False(dialog.Add("Proofread", null));
				Assert.True(dialog.Remove("Proofread"));
				dialog.Save();
			}

			var names = provider.Workflow.ManualTaskTemplates.Select(template => template.Name).ToList();
			Assert.Contains("Desktop publishing", names);
			Assert.DoesNotContain("Proofread", names);
		}

		/// <summary>
		/// The return package wizard (over the data the program's data builder makes of the received project's tasks): its files page keeps the checked file, its options page proposes the package file, and its
		/// last page's job makes the return package, which brings the translation back into the sender's project.
		/// </summary>
		[Fact]
		public void TheReturnPackageWizardMakesAReturnPackageOfTheReceivedTasksFiles()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var received = ReceivedProject(project);
			File.WriteAllText(received.GetProjectFiles(German).Single().LocalFilePath, "Hallo");
			var data = _container.GetInstance<ICreateReturnPackageWizardDataBuilder>().Build(received);
			var messages = Mock.Of<IMessageService>();

			var files = new FilesWizardPage();
			files.Init(PageSite(data, messages));
			files.OnShow(true, false);
			Assert.True(files.OnNext());
			var options = new OptionsWizardPage();
			options.Init(PageSite(data, messages));
			options.OnShow(true, false);
			Assert.True(options.OnNext());
			var processing = new ProcessingWizardPage();
			processing.Init(PageSite(data, messages));
			WaitFor(processing.Start(GlobalServices.JobService));

			Assert.Equal(Path.Combine(Path.GetDirectoryName(received.ProjectFilePath), "Returned Packages", "Book" + FileTypes.ReturnPackageFileExtension),
				data.PackageTargetFilePath);
			var returned = _projectManagement.ProjectsProvider.ImportReturnPackage(data.PackageTargetFilePath);
			returned.Start();
			Assert.Equal(PackageStatus.Completed, returned.Status);
			Assert.Equal("Hallo", File.ReadAllText(project.GetProjectFiles(German).Single().LocalFilePath));
		}

		/// <summary>
		/// The return package files page asks its file selection strategy, which follows the wizard data: a task file not on
		/// this computer can't be selected until it is there.
		/// </summary>
		[Fact]
		public void TheReturnPackageFileSelectionStrategyAllowsOnlyFilesOnThisComputer()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var received = ReceivedProject(project);
			var file = received.GetProjectFiles(German).Single();
			File.Delete(file.LocalFilePath);
			var strategy = new CreateReturnPackageFileSelectionStrategy(_container.GetInstance<ICreateReturnPackageWizardDataBuilder>().Build(received));

			Assert.False(strategy.CanSelectFile(file));
			File.WriteAllText(file.LocalFilePath, "Hallo");
			Assert.True(strategy.CanSelectFile(file));
		}

		/// <summary>
		/// The revert to XLIFF worker the module registers (over 326's server project service) reverts translatable files
		/// only: another file (here a reference file) is refused with a message, and the files view is not told to refresh.
		/// </summary>
		[Fact]
		public void TheRevertToXliffWorkerRefusesAFileThatIsNotTranslatableWithAMessage()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var reference = Mock.Of<IProjectFile>();
			var messages = new Mock<IMessageService>();
			var refreshed = false;
			var events = _container.GetInstance<IEventAggregator>();
			events.GetEvent<Garletor.TranslationStudio.Api.Common.RefreshFilesViewServiceEvent>().Subscribe(e => refreshed = true);
			Assert.IsType<FilesView.Workers.RevertToXliffWorker>(_container.GetInstance<FilesView.Workers.IRevertToXliffWorker>());
			var worker = new FilesView.Workers.RevertToXliffWorker(events, messages.Object, _container.GetInstance<IServerProjectService>(),
				_container.GetInstance<IJobService>(), _container.GetInstance<IExceptionHandlingService>());

			worker.Revert(project, new IProjectFile[] { reference });

			messages.Verify(m => m.ShowError(It.IsAny<string>()), Times.Once);
			Assert.False(refreshed);
		}

		/// <summary>
		/// The manager's complete command runs the complete project operation the program gives the provider: a project in
		/// progress is completed (its documents closed, none here) and stays so when read again; the revert to in
		/// progress operation, allowed on a completed project only, takes it back. A disabled project is not completed.
		/// </summary>
		[Fact]
		public void AProjectIsCompletedAndRevertedToInProgressThroughTheProgramsProjectOperations()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.Start();
			var completer = _container.GetInstance<Helpers.Interfaces.ICompleteProjectExecuter>();
			Assert.False(project.AllowsOperation("RevertToInProgressProjectOperation"));
			project.IsProjectDisabled = true;
			Assert.False(completer.CanCompleteProject(new[] { project }));
			project.IsProjectDisabled = false;

			completer.CompleteProject(new[] { project });

			Assert.Equal(ProjectStatus.Completed, project.Status);
			Assert.True(project.CompletedAt > DateTime.Now.AddMinutes(-1));
			Assert.DoesNotContain(_projectManagement.ProjectsProvider.GetActiveProjects(), p => p.Guid == project.Guid);
			Assert.False(project.AllowsOperation("CompleteProjectOperation"));

			Assert.True(project.ExecuteOperation("RevertToInProgressProjectOperation", new object[] { _projectManagement }).IsSuccesful);
			Assert.Equal(ProjectStatus.InProgress, project.Status);
			Assert.Equal(DateTime.MinValue, project.CompletedAt);
		}

		/// <summary>
		/// The complete project action the module adds to the window's actions (by its metadata) completes the project selected in the
		/// projects view; the reactivate action takes it back into progress once the user says yes (not on no).
		/// </summary>
		[Fact]
		public void TheCompleteAndReactivateActionsActOnTheProjectSelectedInTheProjectsView()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.Start();
			var projectsView = _container.GetInstance<IProjectsViewService>();
			projectsView.SelectedProjects = new[] { project };
			var metaData = _container.GetAllInstancesFor<Garletor.Platform.Interfaces.CommandBars.IActionMetaData>().ToList();
			Assert.Equal(typeof(Actions.CompleteProjectAction), metaData.Single(m => m.Id == "CompleteProjectAction").ActionType);
			Assert.Equal(typeof(Actions.ReactivateProjectAction), metaData.Single(m => m.Id == "ReactivateProjectAction").ActionType);
			// Other actions of the window keep WPF icons, so the window's action collection isn't made under Mono.
			var complete = new Actions.CompleteProjectAction(_container.GetInstance<IStudioWindow>(), _projectManagement, projectsView,
				_container.GetInstance<Helpers.Interfaces.ICompleteProjectExecuter>());

			complete.Execute();
			Assert.Equal(ProjectStatus.Completed, project.Status);

			var messages = new Mock<IMessageService>();
			var reactivate = new Actions.ReactivateProjectAction(_container.GetInstance<IStudioWindow>(), _projectManagement, projectsView, messages.Object, _container.GetInstance<IEventAggregator>());
			messages.Setup(m => m.AskYesNoQuestion(It.IsAny<string>())).Returns(Garletor.Platform.Interfaces.UI.Buttons.No);
			reactivate.Execute();
			Assert.Equal(ProjectStatus.Completed, project.Status);
			messages.Setup(m => m.AskYesNoQuestion(It.IsAny<string>())).Returns(Garletor.Platform.Interfaces.UI.Buttons.Yes);
			reactivate.Execute();
			Assert.Equal(ProjectStatus.InProgress, project.Status);
		}

		/// <summary>
		/// The native target file condition the module registers is false until files are selected in the files view,
		/// and then true for a file saved as its native target only.
		/// </summary>
		[Fact]
		public void TheNativeTargetConditionTakesOnlyNativeTargetFilesOfTheFilesViewsSelection()
		{
			var condition = _container.GetInstance<Conditions.Interfaces.ISelectedNativeTargetTranslatableFileCondition>();
			var events = _container.GetInstance<IEventAggregator>();
			events.Publish(new Garletor.Desktop.Platform.Events.ViewActivatedEvent("FilesView"));
			var bilingual = new Mock<ITranslatableFile>();
			bilingual.Setup(f => f.TaskFileType).Returns(TaskFileType.BilingualTarget);
			var native = new Mock<ITranslatableFile>();
			native.Setup(f => f.TaskFileType).Returns(TaskFileType.NativeTarget);
			Assert.False(condition.Value);

			events.Publish(new Garletor.TranslationStudio.Api.ProjectManagement.Events.FilesListSelectedFilesChangedEvent(new IProjectFile[] { bilingual.Object }));
			Assert.False(condition.Value);
			events.Publish(new Garletor.TranslationStudio.Api.ProjectManagement.Events.FilesListSelectedFilesChangedEvent(new IProjectFile[] { native.Object }));
			Assert.True(condition.Value);
		}

		/// <summary>
		/// The files view's phase entries come from the file action builders the module registers over 326's phases and
		/// assignment services: an entry is named after its phase, and each builder is made once.
		/// </summary>
		[Fact]
		public void TheFileActionBuildersNameTheirEntriesAfterThePhase()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var builders = _container.GetInstance<FilesView.IFileActionsBuildersRepository>();

			var entry = builders.GetChangePhaseActionBuilder().Build("Translation", project, new IProjectFile[0]);

			Assert.Equal(FilesView.PhaseMenu.GetLocalizedPhaseString("Translation"), entry.Text);
			Assert.Same(builders.GetAssignFileActionBuilder(), builders.GetAssignFileActionBuilder());
		}

		/// <summary>
		/// The public projects registry the module gives plug-ins lists the program's projects with their information
		/// (languages as culture names, no due date as none) and their language files.
		/// </summary>
		[Fact]
		public void ThePublicProjectsRegistryListsTheProgramsProjectsWithTheirInformationAndFiles()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");

			var listed = _container.GetInstance<MideLix.API.ProjectManagement.IProjectsRegistry>().GetProjects().Single(p => p.ProjectInfo.Id == project.Guid);

			Assert.Equal(project.Name, listed.ProjectInfo.Name);
			Assert.Equal("en-US", listed.ProjectInfo.SourceLanguage);
			Assert.Equal(new[] { "de-DE" }, listed.ProjectInfo.TargetLanguages);
			Assert.Null(listed.ProjectInfo.DueDate);
			Assert.False(listed.ProjectInfo.IsCompleted);
			var file = listed.Files.Single(f => f.Name == "intro.txt");
			Assert.True(file.IsSource);
			Assert.Equal("en-US", file.Language);
			Assert.Equal(project.Guid, file.ProjectId);
		}

		/// <summary>
		/// Importing users from the mail client's contacts (the users dialog's import command): where no mail client can be
		/// reached (as here), the import dialog says so and closes, and the dialog's users stay as they were.
		/// </summary>
		[Fact]
		public void ImportingUsersWithoutAMailClientTellsTheUserAndAddsNoOne()
		{
			var messages = new Mock<IMessageService>();
			var viewModel = new UsersDialogViewModel(_projectManagement.ProjectsProvider.UserProvider, _container.GetInstance<IUserSettingsService>(), Mock.Of<IOutlookHelper>(),
				null, null, null, messages.Object, Mock.Of<Microsoft.Extensions.Logging.ILogger<UsersDialogViewModel>>());
			var users = viewModel.Users.Count;

			viewModel.Import();

			messages.Verify(m => m.ShowError(It.IsAny<string>()), Times.Once);
			Assert.Equal(users, viewModel.Users.Count);
		}

		/// <summary>
		/// The import dialog offers the contacts checked that are no user yet; a contact named like a user starts unchecked
		/// (importing it would only update that user), and only the checked ones come back.
		/// </summary>
		[Fact]
		public void TheImportUsersDialogReturnsTheCheckedContactsAndLeavesExistingUsersUnchecked()
		{
			using (var dialog = new ImportUsersDialog(Mock.Of<IMessageService>()))
			{
				dialog.AllUserRecords = new[] { new UserRecord { FullName = "Anna Lee" } };
				dialog.ShowContacts(new[] { new UserRecord { FullName = "Carl Berg", Email = "carl@example.com" }, new UserRecord { FullName = "Anna Lee" } });

				Assert.Equal(new[] { "Carl Berg" }, dialog.UserRecords.Select(record => record.FullName));
				dialog.SetChecked(0, true);
				Assert.Equal(new[] { "Anna Lee", "Carl Berg" }, dialog.UserRecords.Select(record => record.FullName));
			}
		}

		/// <summary>
		/// The open project in normal and secure mode operations, which 050's actions run, are among the program's project
		/// operations: a project that is not secure opens in normal mode, a secure one in secure mode; each asks the platform
		/// to restart with the arguments that open the project in that mode.
		/// </summary>
		[Fact]
		public void TheOpenInNormalAndSecureModeOperationsRestartTheProgramOnTheProject()
		{
			var studio = new Mock<IStudio>();
			StudioPlatform.Studio = studio.Object;
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var open = "/openproject \"" + project.ProjectFilePath + "\"";
			Assert.False(project.AllowsOperation("OpenProjectInSecureMode"));
			project.ExecuteOperation("OpenProjectInNormalMode");
			studio.Verify(s => s.Restart(It.Is<string[]>(a => a.SequenceEqual(new[] { open }))));

			project.Save();
			var xml = System.Xml.Linq.XDocument.Load(project.ProjectFilePath);
			xml.Descendants().Single(e => e.Name.LocalName == "GeneralProjectInfo").SetAttributeValue("IsSecure", "true");
			xml.Save(project.ProjectFilePath);
			project.ForceReload();
			Assert.False(project.AllowsOperation("OpenProjectInNormalMode"));
			project.ExecuteOperation("OpenProjectInSecureMode");
			studio.Verify(s => s.Restart(It.Is<string[]>(a => a.SequenceEqual(new[] { "/secure", open }))));
		}

		/// <summary>
		/// The program started on a project (the argument those operations restart it with) opens that project: the
		/// platform's command line parsing hands the path to 318's open project processor (a received project, which the
		/// licence lets be opened).
		/// </summary>
		[Fact]
		public void StartingWithOpenProjectOpensTheSavedProject()
		{
			var projectFile = ReceivedProjectFile("Saved Book");
			var commandLine = _container.GetInstance<Garletor.Desktop.Platform.Implementation.ICommandLineParsingService>();
			Assert.True(commandLine.ParseCommandLine(null, "Studio.exe /secure /openproject \"" + projectFile + "\"", out var arguments, out _));
			Assert.True(commandLine.ProcessGeneralCommandLineProcessors(arguments));
			Assert.Equal(projectFile, _projectManagement.CurrentProject.ProjectFilePath);
		}
	}
}
