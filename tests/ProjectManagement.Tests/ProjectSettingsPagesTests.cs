using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Settings;
using Garletor.Core.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.Settings;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.Settings.MatchRepairSettings;
using Garletor.TranslationStudio.ProjectManagement.Settings.NumberAndCurrency;
using Garletor.TranslationStudio.ProjectManagement.Settings.DatesAndTimes;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Moq;
using TB = Garletor.TranslationResourcesApi.TB;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The project settings dialog holds the language pairs: their general page, the category of all pairs and one
		/// for each pair (with its translation memory, AutoSuggest, fuzzy match repair and verification categories).
		/// The fuzzy match repair page of all pairs reads the project's settings and saves what the user changes into
		/// them, kept when the project is saved.
		/// </summary>
		[Fact]
		public void TheProjectSettingsDialogListsTheLanguagePairsWhosePagesSaveIntoTheProjectsSettings()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			using (var dialog = _projectManagement.CreateProjectSettingsDialog(project))
			{
				var languagePairs = dialog.GetInitializedCategory(dialog.SettingsPageCategories["LanguageDirections_Category"]);
				Assert.NotNull(languagePairs.SettingsPages["ProjectLanguageDirectionsGeneralSettingsPage"]);
				var pair = Initialized(dialog, languagePairs.SettingsPageCategories[project.LanguageDirections.Single().Guid.ToString()]);
				Assert.Equal(new[] { "TranslationMemorySettings_Category", "AutoSuggestionDictionariesSettings_Category", "FuzzyMatchRepairSettingsCategory", "VerificationLanguageDirectionSettingsCategory" },
					pair.SettingsPageCategories.Select(category => category.Id));

				var allPairs = Initialized(dialog, languagePairs.SettingsPageCategories["AllLanguages_Category"]);
				Assert.Contains(allPairs.SettingsPageCategories, category => category.Id == "BatchProcessingSettingsCategory");
				var repair = dialog.GetInitializedCategory(allPairs.SettingsPageCategories["FuzzyMatchRepairSettingsCategory"]);
				var page = (FuzzyMatchRepairSettingsPage)dialog.GetInitializedPage(repair.SettingsPages["FuzzyMatchRepairSettingsGeneral"]);
				var useTermbases = ((Control)page.GetControl()).Controls.OfType<CheckBox>().Last();
				Assert.True(useTermbases.Checked);
				useTermbases.Checked = false;
				page.Save();
			}
			project.Save();

			Assert.False(OtherProviderOf(provider).GetProject(project.Guid).Settings.GetSettingsGroup<FuzzyMatchRepairSettings>().UseTermbases.Value);
		}

		/// <summary>
		/// The options' verification category (over the default project template's settings) holds a category for each
		/// global verifier of the plug-ins and its general page, which lists them enabled; one turned off there is off in
		/// the template's settings once saved.
		/// </summary>
		[Fact]
		public void TheVerificationOptionsTurnAGlobalVerifierOffInTheDefaultTemplatesSettings()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			Directory.CreateDirectory(Path.Combine(_folder, "Templates"));
			var template = provider.CreateNewProjectTemplate(string.Empty, Path.Combine(_folder, "Templates", "Books.sdltpl"), project);
			_projectManagement.DefaultProjectTemplate = template;
			using (var dialog = _container.GetInstance<Garletor.Desktop.Platform.ISettingsDialogFactory>().CreateUserSettingsDialog())
			{
				var verification = dialog.GetInitializedCategory(dialog.SettingsPageCategories["VerificationSettingsCategory"]);
				var tagVerifier = verification.SettingsPageCategories.Single(category => category.Id.Contains("TagVerifier"));
				var page = dialog.GetInitializedPage(verification.SettingsPages["GeneralVerificationSettingsPage"]);
				var verifier = ((Control)page.GetControl()).Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Single(item => item.Text == tagVerifier.Name);
				Assert.True(verifier.Checked);
				verifier.Checked = false;
				page.Save();
			}

			Assert.False(template.Settings.GetSettingsGroup("SettingsTagVerifier").GetSetting<bool>("Enabled").Value);
		}

		/// <summary>
		/// The options' default task sequence page lists the workflow's task sequences with the default template's start
		/// sequence picked; the one the user picks becomes the template's start sequence, kept when the template is saved.
		/// </summary>
		[Fact]
		public void TheDefaultTaskSequenceOptionSetsTheDefaultTemplatesStartSequence()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			Directory.CreateDirectory(Path.Combine(_folder, "Templates"));
			var template = provider.CreateNewProjectTemplate(string.Empty, Path.Combine(_folder, "Templates", "Books.sdltpl"), project);
			_projectManagement.DefaultProjectTemplate = template;
			var sequence = provider.Workflow.CreateComplexTaskTemplate("Scan only", string.Empty,
				new ITaskTemplate[] { provider.Workflow.AutomaticTaskTemplates.Single(t => t.Id == "Garletor.ProjectApi.AutomaticTasks.Scan") });
			provider.Workflow.AddComplexTaskTemplate(sequence);
			using (var dialog = _container.GetInstance<Garletor.Desktop.Platform.ISettingsDialogFactory>().CreateUserSettingsDialog())
			{
				var category = dialog.GetInitializedCategory(dialog.SettingsPageCategories["ProjectTemplate_StartTaskTemplate_SettingsCategory"]);
				var page = dialog.GetInitializedPage(category.SettingsPages["ProjectTemplate_StartTaskTemplate_SettingsPage"]);
				var sequences = ((Control)page.GetControl()).Controls.OfType<ComboBox>().Single();
				Assert.Equal(template.StartTaskTemplate?.Id, (sequences.SelectedItem as ITaskTemplate)?.Id);
				sequences.SelectedItem = sequences.Items.Cast<ITaskTemplate>().Single(t => t.Id == sequence.Id);
				page.Save();
			}
			template.Save();

			Assert.Equal(sequence.Id, OtherProviderOf(provider).GetProjectTemplate(template.Guid).StartTaskTemplate.Id);
		}

		/// <summary>
		/// A template's settings dialog (not a project's) holds the project template category; its details page's model
		/// renames the template and sets its description and project folder (all kept when the template is saved), and takes
		/// neither a relative folder nor the name of another template.
		/// </summary>
		[Fact]
		public void TheTemplateSettingsDialogsDetailsPageRenamesTheTemplateAndSetsItsProjectFolder()
		{
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			Directory.CreateDirectory(Path.Combine(_folder, "Templates"));
			var template = provider.CreateNewProjectTemplate(string.Empty, Path.Combine(_folder, "Templates", "Books.sdltpl"), project);
			var other = provider.CreateNewProjectTemplate(string.Empty, Path.Combine(_folder, "Templates", "Leaflets.sdltpl"), project);
			var builder = _container.GetInstance<IProjectSettingsDialogBuilder>();
			using (var dialog = builder.CreateProjectTemplateSettingsDialog(template))
			{
				Assert.Contains(dialog.SettingsPageCategories, category => category.Id == "ProjectTemplateSettingsCategory");
			}
			using (var dialog = builder.CreateProjectSettingsDialog(project))
			{
				Assert.DoesNotContain(dialog.SettingsPageCategories, category => category.Id == "ProjectTemplateSettingsCategory");
			}

			var details = new Settings.ProjectTemplateDetailsSettings.ProjectTemplateDetailsSettingsViewModel(new Settings.ProjectTemplateDetailsSettings.BrowseCommand(), template)
			{
				ProjectTemplateName = other.Name
			};
			Assert.False(details.Validate());
			details.ProjectTemplateName = "Manuals";
			details.ProjectTemplateLocation = "Manuals";
			Assert.False(details.Validate());
			details.ProjectTemplateLocation = Path.Combine(_folder, "Manuals");
			details.ProjectTemplateDescription = "Printers' manuals";
			Assert.True(details.Validate());
			details.SaveProjectTemplate();
			template.Save();
			_projectManagement.SaveChanges();

			Assert.Equal("Manuals", template.Name);
			var kept = OtherProviderOf(provider).GetProjectTemplate(template.Guid);
			Assert.Equal("Manuals", kept.Name);
			Assert.Equal("Printers' manuals", kept.Description);
			Assert.Equal(Path.Combine(_folder, "Manuals"), kept.ProjectLocation);
		}

		/// <summary>
		/// The numbers and currency page of a language pair's translation memory category: a number separator pair stored
		/// in the pair's settings that no language resource recognizes is offered with a warning, picked; the user
		/// picks the target language's own pair, which is saved as no setting (the language's own), kept when the project
		/// is saved. The page and its category hold WPF views, which don't load under Mono, so its view model is given the pair's data as the page gives it.
		/// </summary>
		[Fact]
		public void TheNumbersAndCurrencyPageOfALanguagePairSavesThePickedSeparators()
		{
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var direction = project.LanguageDirections.Single();
			var settings = direction.Settings.GetSettingsGroup<TranslationMemorySettings>();
			settings.NumberGroupSeparator.Value = "'";
			settings.NumberDecimalSeparator.Value = ".";
			settings.BeginEdit();
			var culture = direction.TargetLanguage.CultureInfo;
			var cascade = Garletor.ProjectApi.Implementation.LanguageDirectionHelper.CreateCascade(direction, true).CascadeEntries;
			var model = new TranslationMemoryNumbersAndCurrencySettingsPageModel();
			model.SetData(settings, culture, new NumberRecognizersService(cascade, culture).GetNumberRecognizers(),
				new DefaultLanguageResourceProvider().GetDefaultNumberSeparators(culture), cascade.Count > 0);

			var stored = model.NumberSeparators.Single(item => item.IsSelected);
			Assert.Equal(ValidationType.Warning, stored.ValidationType);
			Assert.Equal("1'234'567.89", stored.ExampleValue);
			stored.IsSelected = false;
			model.NumberSeparators.Single(item => item.GroupSeparator == culture.NumberFormat.NumberGroupSeparator).IsSelected = true;
			model.Save();
			settings.EndEdit();
			project.Save();

			var saved = OtherProviderOf(provider).GetProject(project.Guid).LanguageDirections.Single().Settings.GetSettingsGroup<TranslationMemorySettings>();
			Assert.True(string.IsNullOrEmpty(saved.NumberGroupSeparator.Value));
			Assert.True(string.IsNullOrEmpty(saved.NumberDecimalSeparator.Value));
		}

		/// <summary>
		/// The dates and times page of a language pair's translation memory category offers the target language's long and
		/// short date and time patterns (the pair has no translation memory, so no other resource); the long date pattern
		/// picked is kept in the pair's settings when the project is saved, the others left to the language.
		/// </summary>
		[Fact]
		public void TheDatesAndTimesPageOfALanguagePairSavesThePickedPattern()
		{
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var direction = project.LanguageDirections.Single();
			var settings = direction.Settings.GetSettingsGroup<TranslationMemorySettings>();
			var culture = direction.TargetLanguage.CultureInfo;
			var cascade = Garletor.ProjectApi.Implementation.LanguageDirectionHelper.CreateCascade(direction, true).CascadeEntries;
			var model = new DatesAndTimesSettingsViewModel(new DateTimePatternComputerFacade());
			model.SetData(settings, culture, new DateTimeRecognizersService(new LanguageResourceBundle(culture), culture, cascade).GetTmRecognizers(), cascade.Count > 0);

			Assert.Contains(culture.DateTimeFormat.ShortDatePattern, model.ShortDatePatterns);
			Assert.Null(model.SelectedLongDatePattern);
			model.SelectedLongDatePattern = culture.DateTimeFormat.LongDatePattern;
			model.Save();
			project.Save();

			var saved = OtherProviderOf(provider).GetProject(project.Guid).LanguageDirections.Single().Settings.GetSettingsGroup<TranslationMemorySettings>();
			Assert.Equal(culture.DateTimeFormat.LongDatePattern, saved.LongDatePattern.Value);
			Assert.True(string.IsNullOrEmpty(saved.ShortDatePattern.Value));
		}

		/// <summary>
		/// The project settings dialog's termbases category: the termbase the user adds on its termbases page and the
		/// minimum match value set on its search settings page are saved into the project's termbase configuration (the
		/// repetition threshold into its term recognition settings) when the dialog's pages are saved, kept when the
		/// project is saved.
		/// </summary>
		[Fact]
		public void TheTermbasesCategoryOfTheProjectSettingsDialogSavesTheTermbasesAndTheirSearchSettings()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var file = Path.Combine(_folder, "tb", "Printers.sdltb");
			using (var dialog = _projectManagement.CreateProjectSettingsDialog(project))
			{
				var reference = dialog.SettingsPageCategories["ProjectTermbaseSettingsCategory"];
				var site = new Mock<ISettingsPageCategorySite>();
				site.SetupProperty(s => s.DataSource, project.Settings);
				site.Setup(s => s.Host).Returns(dialog);
				site.Setup(s => s.Reference).Returns(reference);
				reference.SettingsPageCategory.Init(site.Object);
				var termbases = dialog.GetInitializedPage(reference.SettingsPageCategory.SettingsPages["ProjectTermbaseSettingsPage"]);
				((Terminology.ProjectTermbasesControl)termbases.GetControl()).AddTermbases(new[] { Mock.Of<Garletor.TranslationResourcesApi.TB.ITerminologyProvider>(tb =>
					tb.Name == "Printers" && tb.Uri == new MultiTerm.Core.Settings.TermbaseSettings { Path = file, Local = true }.GetProviderUri()) });
				var search = dialog.GetInitializedPage(reference.SettingsPageCategory.SettingsPages["ProjectTermbaseRecognitionSettingsPage"]);
				var recognition = (ProjectTermbaseRecognitionSettingsPageControl)search.GetControl();
				recognition.MinimumMatchValue = 70;
				recognition.RepetitionThreshold = 5;
				termbases.Save();
				search.Save();
			}
			project.Save();

			var reopened = OtherProviderOf(provider).GetProject(project.Guid);
			var saved = reopened.TermbaseConfiguration;
			Assert.Equal(file, MultiTerm.Core.Settings.TermbaseSettings.FromXml(saved.Termbases.Single().SettingsXml).Path);
			Assert.Equal(70, saved.RecognitionOptions.MinimumMatchValue);
			Assert.Equal(5, reopened.Settings.GetSettingsGroup<TermRecognitionSettings>().RepetitionThreshold.Value);
		}

		/// <summary>
		/// The termbases category's fields page lists the fields of each enabled project termbase, opened by the termbase
		/// configuration's termbases provider through the plug-ins' terminology provider factories (here a termbase's
		/// factory, as a plug-in adds one to the program's container): its entry fields, then its language and term fields
		/// under the source and the target. The page's view is WPF, so the test takes the model the page gives its view.
		/// </summary>
		[Fact]
		public void TheTermbasesCategorysFieldsPageListsTheFieldsOfAProjectTermbase()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var address = new Uri("testtb://" + Guid.NewGuid().ToString("N") + "/");
			var fields = new[] { ("Subject", TB.FieldLevel.EntryLevel), ("Definition", TB.FieldLevel.LanguageLevel), ("Status", TB.FieldLevel.TermLevel) }
				.Select(field => new TB.DescriptiveField { Label = field.Item1, Level = field.Item2 }).ToArray();
			var termbase = Mock.Of<TB.ITerminologyProvider>(tb => tb.Name == "Printers" && tb.Uri == address && tb.IsInitialized
				&& tb.Definition == new TB.Definition(fields, new TB.DefinitionLanguage[0]));
			var factory = Mock.Of<TB.ITerminologyProviderFactory>(f => f.SupportsTerminologyProviderUri(address) && f.CreateTerminologyProvider(address) == termbase);
			using (var dialog = _projectManagement.CreateProjectSettingsDialog(project))
			{
				var reference = dialog.SettingsPageCategories["ProjectTermbaseSettingsCategory"];
				var site = new Mock<ISettingsPageCategorySite>();
				site.SetupProperty(s => s.DataSource, project.Settings);
				site.Setup(s => s.Host).Returns(dialog);
				site.Setup(s => s.Reference).Returns(reference);
				reference.SettingsPageCategory.Init(site.Object);
				Assert.NotNull(reference.SettingsPageCategory.SettingsPages["ProjectTermbaseFieldsSettingsPage"]);
				var termbases = dialog.GetInitializedPage(reference.SettingsPageCategory.SettingsPages["ProjectTermbaseSettingsPage"]);
				((Terminology.ProjectTermbasesControl)termbases.GetControl()).AddTermbases(new[] { termbase });
				termbases.Save();

				var plugins = new Garletor.Desktop.Platform.DI.SimpleInjectorContainerWrapper();
				new Garletor.Desktop.Platform.PlatformModule().Initialize(plugins);
				new Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCoreModule().Initialize(plugins);
				new TB.TerminologyProvidersModule().Initialize(plugins);
				plugins.AppendCollection(() => factory, Garletor.Platform.Interfaces.DI.Lifestyle.Singleton);
				var model = (Settings.Terminology.ProjectTermbaseFieldsSettingsViewModel)typeof(Settings.Terminology.ProjectTermbaseFieldsSettingsPage)
					.GetMethod("BuildViewModel", BindingFlags.NonPublic | BindingFlags.Static)
					.Invoke(null, new object[] { null, ((ProjectTermbaseSettingsCategory)reference.SettingsPageCategory).TermbaseConfiguration });

				var listed = model.AllProviders.Single().Fields.Single();
				Assert.Equal("Printers", listed.DisplayLabel);
				Assert.Equal(new[] { "Subject", "Source", "Target" }, listed.Fields.Select(field => field.DisplayLabel));
				Assert.All(listed.Fields.Skip(1), language =>
				{
					Assert.Equal(new[] { "Definition", "Term" }, language.Fields.Select(field => field.DisplayLabel));
					Assert.Equal("Status", language.Fields[1].Fields.Single().DisplayLabel);
				});
			}
		}

		/// <summary>
		/// A template's settings dialog holds the project server page: where the template's projects are published and
		/// who works on each language and phase, kept in the template's planning settings, which its projects take.
		/// </summary>
		[Fact]
		public void TheTemplatesProjectServerPageKeepsThePlanningItsProjectsTake()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			Directory.CreateDirectory(Path.Combine(_folder, "Templates"));
			var template = provider.CreateNewProjectTemplate(string.Empty, Path.Combine(_folder, "Templates", "Books.sdltpl"), project);
			using (var dialog = _container.GetInstance<IProjectSettingsDialogBuilder>().CreateProjectTemplateSettingsDialog(template))
			{
				var category = Initialized(dialog, dialog.SettingsPageCategories["ProjectServerSettingsCategory"]);
				var page = (ProjectServerSettings.ProjectServerSettingsPage)dialog.GetInitializedPage(category.SettingsPages["ProjectServerSettings_Page"]);
				page.Model.PublishOnServer.Value = true;
				page.Model.ServerLocation.Server = "http://127.0.0.1:9/";
				Assert.False(page.ValidateInput());
				page.Model.ServerLocation.Location = "/Org";
				page.Model.Assignments.Add(new ProjectAssignment("de-DE", "Review", new[] { "bob" }));
				page.Model.Assignments.Add(new ProjectAssignment("de-DE", "Translation"));
				Assert.True(page.ValidateInput());
				page.Save();
			}
			template.Save();

			var kept = OtherProviderOf(provider).GetProjectTemplate(template.Guid);
			var fromTemplate = provider.CreateNewProject("Manual", English, new[] { German }, kept, Path.Combine(_folder, "Manual"));
			var planning = new ProjectServerSettingsModel(fromTemplate.Settings.GetSettingsGroup<ProjectPlanningSettings>(), true);
			Assert.True(planning.PublishOnServer.Value);
			Assert.Equal("/Org", planning.ServerLocation.Location);
			var review = Assert.Single(planning.Assignments);
			Assert.Equal("Review", review.ProjectPhase);
			Assert.Equal(new[] { "bob" }, review.UsersIds);
		}

		/// <summary>
		/// The project settings dialog's file types category lists the project's file types, each with its own category
		/// and general page; a file type unchecked on the list is saved disabled into the project's file type
		/// configuration when the dialog saves, and the project's next scan (its settings synchronized into a file type
		/// manager) skips it.
		/// </summary>
		[Fact]
		public void AFileTypeDisabledInTheProjectsFileTypesPageIsSavedIntoItsFileTypeConfiguration()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			string disabled;
			using (var dialog = _projectManagement.CreateProjectSettingsDialog(project))
			{
				var fileTypes = dialog.GetInitializedCategory(dialog.SettingsPageCategories["FilterAdministratorSettingsCategory"]);
				var page = dialog.GetInitializedPage(fileTypes.SettingsPages["GeneralSettingsPage"]);
				var item = ((Control)page.GetControl()).Controls.OfType<ListView>().Single().Items[0];
				disabled = item.SubItems[2].Text;
				Assert.True(item.Checked);
				item.Checked = false;
				var fileType = dialog.GetInitializedCategory(fileTypes.SettingsPageCategories[disabled]);
				Assert.NotNull(fileType.SettingsPages[disabled + "GeneralPage"]);
				dialog.GetType().GetMethod("OnSave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { false });
			}
			project.Save();

			var saved = OtherProviderOf(provider).GetProject(project.Guid);
			var manager = saved.FileTypeConfiguration.FilterManager;
			new Garletor.ProjectApi.Implementation.SettingsSyncronizer().SyncFileTypeManagerSettings(manager, saved.Settings);
			Assert.False(manager.FindFileTypeDefinition(new Garletor.FileTypeSupport.Framework.FileTypeDefinitionId(disabled)).FileTypeInformation.Enabled);
		}

		/// <summary>
		/// The options' file types category is that of the default project template: a file type moved to the top of
		/// its list is first in the template's file type configuration, kept in the template's settings.
		/// </summary>
		[Fact]
		public void AFileTypeMovedInTheOptionsFileTypesPageIsFirstInTheDefaultTemplatesConfiguration()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			Directory.CreateDirectory(Path.Combine(_folder, "Templates"));
			var template = provider.CreateNewProjectTemplate(string.Empty, Path.Combine(_folder, "Templates", "Books.sdltpl"), project);
			_projectManagement.DefaultProjectTemplate = template;
			string moved;
			using (var dialog = _container.GetInstance<Garletor.Desktop.Platform.ISettingsDialogFactory>().CreateUserSettingsDialog())
			{
				var fileTypes = dialog.GetInitializedCategory(dialog.SettingsPageCategories["FilterAdministratorSettingsCategory"]);
				var control = (Control)dialog.GetInitializedPage(fileTypes.SettingsPages["GeneralSettingsPage"]).GetControl();
				var list = control.Controls.OfType<ListView>().Single();
				var item = list.Items[list.Items.Count - 1];
				moved = item.SubItems[2].Text;
				// Shown, as in the dialog, so that the list keeps what is selected.
				var window = new Form();
				window.Controls.Add(control);
				window.Show();
				item.Selected = true;
				var moveUp = control.Controls.Find("moveUpButton", true).Single();
				for (int i = 1; i < list.Items.Count; i++)
				{
					moveUp.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(moveUp, new object[] { EventArgs.Empty });
				}
				Assert.Equal(moved, fileTypes.SettingsPageCategories.First().Id);
				dialog.GetType().GetMethod("OnSave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { false });
				window.Close();
			}
			template.Save();

			var xml = OtherProviderOf(provider).GetProjectTemplate(template.Guid).Settings.GetSettingsGroup("FileTypeManagerConfigurationSettingsGroup")
				.GetSetting<string>("FileTypeManagerConfiguration").Value;
			Assert.Equal(moved, FileTypeManagerConfigurationList.GetFileTypeManagerConfigurationList(xml).First().FileTypeDefinitionId);
		}

		/// <summary>
		/// A file type's category in the project settings dialog holds the settings pages its plug-in gives (those its
		/// information names), over the project's settings and the file type's configuration.
		/// </summary>
		[Fact]
		public void AFileTypesCategoryHoldsThePluginSettingsPagesItNamesOverTheProjectsSettings()
		{
			StartPluginRegistry();
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var pages = Garletor.Core.PluginFramework.PluginManager.DefaultPluginRegistry.GetExtensionPoint<Garletor.FileTypeSupport.Framework.Core.Settings.FileTypeSettingsPageAttribute>()
				.Extensions.Select(extension => extension.ExtensionAttribute.Id).ToList();
			var information = project.FileTypeConfiguration.FilterManager.FileTypeDefinitions.Select(definition => definition.FileTypeInformation)
				.First(info => info.WinFormSettingsPageIds != null && info.WinFormSettingsPageIds.Any(pages.Contains));
			string id = information.FileTypeDefinitionId.Id, pageId = information.WinFormSettingsPageIds.First(pages.Contains);
			using (var dialog = _projectManagement.CreateProjectSettingsDialog(project))
			{
				var fileTypes = dialog.GetInitializedCategory(dialog.SettingsPageCategories["FilterAdministratorSettingsCategory"]);
				var fileType = dialog.GetInitializedCategory(fileTypes.SettingsPageCategories[id]);
				var page = dialog.GetInitializedPage(fileType.SettingsPages[pageId]);
				Assert.Same(project.Settings, page.DataSource);
				Assert.Equal(id, page.GetType().GetProperty("FileTypeConfigurationId").GetValue(page));
			}
		}

		/// <summary>
		/// The embedded content file types category lists the file types with a sub-content builder (none of the
		/// documents' file types); one unchecked there is saved disabled into the project's sub-content file type
		/// configuration, kept in its settings.
		/// </summary>
		[Fact]
		public void AnEmbeddedContentFileTypeDisabledInTheProjectsSettingsIsSavedIntoItsSubContentConfiguration()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var information = new Mock<Garletor.FileTypeSupport.Framework.IntegrationApi.IFileTypeInformation>().SetupAllProperties().Object;
			information.FileTypeDefinitionId = new Garletor.FileTypeSupport.Framework.FileTypeDefinitionId("Embedded HTML 1.0");
			information.Enabled = true;
			information.Icon = new Garletor.FileTypeSupport.Framework.IntegrationApi.IconDescriptor();
			var builder = new Mock<Garletor.FileTypeSupport.Framework.IntegrationApi.ISubContentComponentBuilder>();
			builder.Setup(b => b.BuildFileTypeInformation(It.IsAny<string>())).Returns(information);
			var manager = project.FileTypeConfiguration.FilterManager;
			manager.AddFileTypeDefinition(manager.CreateFileTypeDefinition(builder.Object, null));
			using (var dialog = _projectManagement.CreateProjectSettingsDialog(project))
			{
				var subContent = dialog.GetInitializedCategory(dialog.SettingsPageCategories["SubContentFilterAdministratorSettingsCategory"]);
				var page = dialog.GetInitializedPage(subContent.SettingsPages["SubContentSettingsPage"]);
				var item = ((Control)page.GetControl()).Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Single();
				Assert.Equal("Embedded HTML 1.0", item.SubItems[1].Text);
				item.Checked = false;
				dialog.GetType().GetMethod("OnSave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { false });
			}
			project.Save();

			var xml = OtherProviderOf(provider).GetProject(project.Guid).Settings.GetSettingsGroup("FileTypeManagerConfigurationSettingsGroup")
				.GetSetting<string>("SubContentFileTypeManagerConfiguration").Value;
			var saved = FileTypeManagerConfigurationList.GetFileTypeManagerConfigurationList(xml).Single();
			Assert.Equal("Embedded HTML 1.0", saved.FileTypeDefinitionId);
			Assert.False(saved.Enabled);
		}

		/// <summary>
		/// A category without a general page, initialized as the dialog does but on a site of the test's: the dialog
		/// would add its blank general page, a WPF view, which doesn't load under Mono.
		/// </summary>
		static ISettingsPageCategory Initialized(ISettingsDialog dialog, ISettingsPageCategoryReference reference)
		{
			var site = new Mock<ISettingsPageCategorySite>();
			site.SetupProperty(s => s.DataSource, reference.Parent?.SettingsPageCategory.Site.DataSource ?? dialog.DataSource);
			site.Setup(s => s.Host).Returns(dialog);
			site.Setup(s => s.Reference).Returns(reference);
			reference.SettingsPageCategory.Init(site.Object);
			return reference.SettingsPageCategory;
		}
	}
}
