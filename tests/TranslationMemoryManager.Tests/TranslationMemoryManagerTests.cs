/*
 * Exercises the translation memory manager against real file-based memories, each test working in
 * a new folder from ManagerPlatform.NewFolder. A test drives one wizard page, job request,
 * properties page, action, view part or maintenance session through the shared
 * ManagerPlatform.Service. It then reopens the memory's file, or reads the language direction, to
 * check what was written. Most tests start from ImportedMemory, an en-US to de-DE memory holding
 * the three units of Tmx in file order, so their counts and filter results follow from those three
 * sources. WizardUser answers the dialogs a separately built management service opens, and
 * ResultsView records what a searcher hands to its display. Static editor delegates and the
 * default plug-in registry are swapped only inside try blocks and put back in finally, because
 * that state is process-wide and shared with the other tests.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Core.Processing.Alignment.Api;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.AlignmentEditor;
using Garletor.TranslationStudio.AlignmentEditor.Wizards.AlignDocumentsWizard;
using Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard;
using Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard.AlignmentImportOptions;
using Garletor.TranslationStudio.Plugins.AnyTM.ServerBased;
using Garletor.TranslationStudio.Plugins.AnyTM.WinFormsUI;
using Garletor.TranslationStudio.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.BatchDeleteWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;
using Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.ExportWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties;
using Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemorySearcher;
using Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard;
using Xunit;

namespace Garletor.TranslationMemoryManager.Tests
{
	/// <summary>
	/// A file-based memory made, filled and searched in the translation memory manager through the jobs its
	/// wizards and its maintenance view run.
	/// </summary>
	public class TranslationMemoryManagerTests
	{
		/// <summary>
		/// The only language pair any memory in these tests is made for. GetCultureInfo returns
		/// cached read-only cultures, so both can be kept as statics shared by every test.
		/// </summary>
		private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
		/// <summary>
		/// Target language of every memory, bundle and aligned document here; its NumberFormat also
		/// gives the default currency symbol checked on the language resources page.
		/// </summary>
		private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

		/// <summary>
		/// A TMX 1.4 document with three units whose en-US sources are "Open the cover.", "Switch
		/// off the printer." and "Close the cover.". Two of the three contain "cover", which is why
		/// the "src" contains "cover" filter used throughout lets exactly two units through. The
		/// one without it is what stays after a batch delete and what a batch replace leaves alone.
		/// </summary>
		private const string Tmx = "<?xml version=\"1.0\"?><tmx version=\"1.4\"><header srclang=\"en-US\" creationtool=\"x\" datatype=\"xml\" "
			+ "segtype=\"sentence\" adminlang=\"en\" o-tmf=\"x\"/><body>"
			+ "<tu><tuv xml:lang=\"en-US\"><seg>Open the cover.</seg></tuv><tuv xml:lang=\"de-DE\"><seg>Öffnen Sie die Abdeckung.</seg></tuv></tu>"
			+ "<tu><tuv xml:lang=\"en-US\"><seg>Switch off the printer.</seg></tuv><tuv xml:lang=\"de-DE\"><seg>Schalten Sie den Drucker aus.</seg></tuv></tu>"
			+ "<tu><tuv xml:lang=\"en-US\"><seg>Close the cover.</seg></tuv><tuv xml:lang=\"de-DE\"><seg>Schließen Sie die Abdeckung.</seg></tuv></tu>"
			+ "</body></tmx>";

		/// <summary>
		/// Builds a unit whose source and target each hold a single text, in the En to De pair. It
		/// is used to add a unit straight through the language direction, bypassing any wizard or
		/// job.
		/// </summary>
		private static TranslationUnit Unit(string source, string target)
		{
			// The segment's culture must match the memory's source language, or the unit would not
			// fit the direction it is added to.
			var sourceSegment = new Segment(En);
			sourceSegment.Add(source);
			var targetSegment = new Segment(De);
			targetSegment.Add(target);
			return new TranslationUnit(sourceSegment, targetSegment);
		}

		/// <summary>
		/// Reads the direction's units through a new RegularIterator, passed by ref as
		/// GetTranslationUnits requires. The tests compare the array's order against the order in
		/// which the units were imported.
		/// </summary>
		private static TranslationUnit[] Units(ITranslationMemoryLanguageDirectionManagementObject direction)
		{
			var iterator = new RegularIterator();
			return direction.LanguageDirection.GetTranslationUnits(ref iterator);
		}

		/// <summary>
		/// Fills the creation wizard's data for an en-US to de-DE memory called name in folder. The
		/// created file is expected at name plus ".sdltm" in that folder, for example
		/// "printers.sdltm" or "twice.sdltm". The description "printer manuals" is what the
		/// creation tests read back from the file.
		/// </summary>
		private static FileBasedTranslationMemoryWizardData WizardData(string folder, string name)
		{
			return new FileBasedTranslationMemoryWizardData(ManagerPlatform.Service)
			{
				Name = name,
				Description = "printer manuals",
				Location = folder,
				SourceLanguage = En,
				TargetLanguage = De
			};
		}

		/// <summary>
		/// Shared starting point for most tests: it creates an empty memory, opens it in the
		/// manager and fills it through the import wizard's last page. It returns the manager's
		/// direction object, not the raw memory, so tests can reach both the management object and
		/// the language direction.
		/// </summary>
		private static ITranslationMemoryLanguageDirectionManagementObject ImportedMemory()
		{
			// Every call gets its own folder, so the "manuals.sdltm" and "manuals.tmx" names never
			// clash between tests or between two calls in one test.
			string folder = ManagerPlatform.NewFolder();
			// Constructing the memory with languages, fuzzy indexes and recognizers writes its
			// file; the object is then dropped. The memory is opened again through the service
			// below, so the manager lists it and hands back its own management object.
			new FileBasedTranslationMemory(Path.Combine(folder, "manuals.sdltm"), "", En, De, FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			// The memory holds a single language pair, so Single() picks its one direction and
			// throws if the open returned none or several.
			ITranslationMemoryLanguageDirectionManagementObject direction =
				ManagerPlatform.Service.OpenFileBasedTranslationMemory(Path.Combine(folder, "manuals.sdltm")).LanguageDirections.Single();
			string tmx = Path.Combine(folder, "manuals.tmx");
			// The TMX is written next to the memory so each test's folder holds everything it
			// reads.
			File.WriteAllText(tmx, Tmx);
			// ImportWizardData takes the direction to import into and the files to import. The
			// statistics of the first, and only, file are read at index 0 below.
			var data = new ImportWizardData(direction) { ImportFiles = new[] { tmx } };
			// The wizard's last page schedules the import job. The status check right after relies
			// on RunPage returning once that job has finished.
			IJob job = ManagerPlatform.RunPage<IImportWizardData>(new ImportingWizardPage(), data);
			Assert.Equal(JobStatus.Completed, job.Status);
			// All three units of Tmx must arrive. Later tests count on 3 units, on their order and
			// on the two that mention "cover".
			Assert.Equal(3, data.ImportStatistics[0].TotalImported);
			return direction;
		}

		[Fact]
		public void TheCreationWizardsJobMakesTheMemoryInItsFileAndTheManagerListsIt()
		{
			// The memory is created in an empty folder, so no overwrite question arises here.
			string folder = ManagerPlatform.NewFolder();
			FileBasedTranslationMemoryWizardData data = WizardData(folder, "printers");
			// Asking for character-based indices should show up as the SourceCharacterBased flag
			// in the file's fuzzy indexes, checked below.
			data.CreateCharacterBasedIndices = true;
			// A field in the wizard data must become a field definition of the new memory; only
			// its name is read back.
			data.Fields.Add(new FieldDefinition("Client", FieldValueType.SingleString));

			// The job request is run directly, under the job name "Create TM", instead of through
			// the wizard's page.
			IJob job = ManagerPlatform.Run("Create TM", new FileBasedTranslationMemoryWizardData.CreateTranslationMemoryJobRequest(data));

			// A failed job would leave data.TranslationMemory unset, so status is checked before
			// the object is used.
			Assert.Equal(JobStatus.Completed, job.Status);
			// The job stores the created management object in data.TranslationMemory. The service
			// must list that same instance under its Uri, which shows the job registers it with
			// the manager as well as writing the file.
			var created = Assert.IsAssignableFrom<IFileBasedTranslationMemoryManagementObject>(data.TranslationMemory);
			Assert.Same(created, ManagerPlatform.Service.TranslationMemories[created.Uri]);
			// A new FileBasedTranslationMemory over the file reads what is on disk, independent of
			// the manager's objects in memory.
			var memory = new FileBasedTranslationMemory(Path.Combine(folder, "printers.sdltm"));
			Assert.Equal("printer manuals", memory.Description);
			// The wizard's source and target language end up as the memory's first supported
			// direction.
			Assert.Equal(new LanguagePair(En, De), memory.SupportedLanguageDirections[0]);
			// Only the character-based flag is tested, so the check holds whatever other fuzzy
			// index flags the job sets.
			Assert.True((memory.FuzzyIndexes & FuzzyIndexes.SourceCharacterBased) != 0);
			// The field list must hold the one field from the wizard and nothing else.
			Assert.Equal(new[] { "Client" }, memory.FieldDefinitions.Select(f => f.Name));
		}

		[Fact]
		public void TheServiceCreatesAMemoryThroughItsCreationWizardAndListsIt()
		{
			// The folder handed to WizardUser is where it tells the service to put the memory.
			string folder = ManagerPlatform.NewFolder();
			// A service separate from ManagerPlatform.Service, with WizardUser as its dialog
			// launcher, so the creation dialog is answered by code instead of a window.
			var service = new TranslationMemoryManagementService(new Garletor.TranslationStudio.TranslationMemoryManager.Repository.TranslationMemoryRepositoryFactory(),
				ManagerPlatform.Container.GetInstance<IUserSettingsService>(), new WizardUser(folder));
			// The service is started before any call on it, as every test that builds its own
			// service does here.
			service.Start();

			// The call goes through WizardUser.ShowCreateTranslationMemory. That method names the
			// memory "created", sets the folder and runs the creating page; the two false
			// arguments are passed as they stand.
			ITranslationMemoryManagementObject created = service.CreateTranslationMemory(En, De, false, false);

			// The returned object must be the one the service lists under its Uri, so the memory
			// is listed as soon as it is created.
			Assert.Same(created, service.TranslationMemories[created.Uri]);
			// "created.sdltm" follows from the name WizardUser gives and the folder it was built
			// with.
			var memory = new FileBasedTranslationMemory(Path.Combine(folder, "created.sdltm"));
			// The languages can only come from the En and De passed to CreateTranslationMemory,
			// because WizardUser sets just the name and the location.
			Assert.Equal(new[] { En, De }, new[] { (CultureInfo)memory.LanguageDirection.SourceLanguage, (CultureInfo)memory.LanguageDirection.TargetLanguage });
		}

		/// <summary>
		/// The creation wizard's general page (its view is WPF; here its model) for a new memory whose languages the user
		/// has yet to choose, as the manager's new memory action starts it: all languages are offered and none is chosen.
		/// </summary>
		[Fact]
		public void TheCreationWizardsGeneralPageOpensForANewMemoryWhoseLanguagesAreNotChosenYet()
		{
			// Wizard data with no languages set, as for a new memory.
			var data = new FileBasedTranslationMemoryWizardData(ManagerPlatform.Service);

			// The page model takes the data, a language provider over the user settings and a
			// provider over a recently used list. A null last argument is enough for the page to
			// open.
			var page = new Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard.GeneralFileBased.GeneralFileBasedViewModel(data,
				new Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service.LanguageItemsProvider(ManagerPlatform.Container.GetInstance<IUserSettingsService>()),
				new Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard.GeneralFileBased.LanguageItemsProviderFromDirection(
					new Garletor.Platform.UI.FlagsControls.SelectAware.SelectableSupportedFlagsList(new Garletor.Platform.UI.FlagsControls.RecentlyUsedLanguages(""))),
				null);

			// The page must offer every language, because no direction restricts the choice yet.
			Assert.True(page.ShowsAllLanguages);
			// de-DE among the source languages shows the full list is offered even though nothing
			// is chosen.
			Assert.Contains(page.SourceLanguages, language => language.IsoCode == "de-DE");
			// Opening the page must not choose a default source language.
			Assert.Null(data.SourceLanguage);
			// Nor a default target language.
			Assert.Null(data.TargetLanguage);
		}

		[Fact]
		public void TheServiceSavesANewLanguageResourceGroupInTheFileTheUserPicksAndListsIt()
		{
			// The folder is where WizardUser saves the new group's file.
			string folder = ManagerPlatform.NewFolder();
			// A second service with WizardUser as its launcher, so creating a group needs no
			// window.
			var service = new TranslationMemoryManagementService(new Garletor.TranslationStudio.TranslationMemoryManager.Repository.TranslationMemoryRepositoryFactory(),
				ManagerPlatform.Container.GetInstance<IUserSettingsService>(), new WizardUser(folder));
			service.Start();

			// CreateLanguageResourceGroup asks WizardUser.ShowCreateLanguageResourceGroup for the
			// template. That template's Name is a full path in folder, and the group is saved to
			// and listed under that path.
			ILanguageResourceGroupTemplateManagementObject created = service.CreateLanguageResourceGroup();

			// The key the service lists a group under is its file path.
			string path = Path.Combine(folder, "manuals.sdltmc");
			// The listed object must be the very one CreateLanguageResourceGroup returned.
			Assert.Same(created, service.LanguageResourceGroups[path]);
			// Reading the file with a new template shows what was saved, not what the service
			// holds.
			var saved = new FileBasedLanguageResourcesTemplate(path);
			// The description and the date recognizer both come from the template WizardUser
			// returned.
			Assert.Equal("printer manuals", saved.Description);
			Assert.Equal(BuiltinRecognizers.RecognizeDates, saved.Recognizers);
			// The group is taken off this service's list at the end of the test.
			service.Remove(created);
		}

		/// <summary>
		/// The creation wizard's language resources page offers the default template and a copy of each group the
		/// manager lists; the memory is made with the template picked.
		/// </summary>
		[Fact]
		public void TheCreationJobMakesTheMemoryWithTheLanguageResourcesTemplatePicked()
		{
			string folder = ManagerPlatform.NewFolder();
			// The group's file in the test's own folder.
			string path = Path.Combine(folder, "dates.sdltmc");
			// A template holding date recognition and a de-DE bundle with one variable, saved to
			// disk so the manager can open it as a group.
			var dates = new FileBasedLanguageResourcesTemplate { Name = "dates", Recognizers = BuiltinRecognizers.RecognizeDates };
			dates.LanguageResourceBundles.Add(new LanguageResourceBundle(new Garletor.Core.Globalization.CultureCode(De)) { Variables = new List<string> { "Garletor" } });
			dates.SaveAs(path);
			// Opening the group lists it on the shared service, which is where TemplateProvider
			// finds it. The finally block takes it off again so later tests don't see it.
			ILanguageResourceGroupTemplateManagementObject group = ManagerPlatform.Service.OpenLanguageResourceGroup(path);
			try
			{
				// GetAllTemplates offers the templates of the groups the service lists, with the
				// default one. Picking by Name relies on only one of them being called "dates".
				var templates = new Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Services.TemplateProvider().GetAllTemplates(ManagerPlatform.Service);
				ILanguageResourcesTemplate picked = templates.Single(t => t.Name == "dates");
				// The offered template is a separate object from the group's own, so whatever the
				// wizard does with its choice does not touch the group.
				Assert.NotSame(group.LanguageResourcesTemplate, picked);
				// The memory is created in the same folder as the group's file.
				FileBasedTranslationMemoryWizardData data = WizardData(folder, "dated");
				data.LanguageResourcesTemplate = picked;

				// The job runs inside the try, while the group is still listed.
				Assert.Equal(JobStatus.Completed, ManagerPlatform.Run("Create TM", new FileBasedTranslationMemoryWizardData.CreateTranslationMemoryJobRequest(data)).Status);
			}
			finally
			{
				((IRemoveableManagementObject)group).Remove();
			}

			// Reopening the memory's own file after the group is gone shows the resources were
			// copied into the memory.
			var dated = new FileBasedTranslationMemory(Path.Combine(folder, "dated.sdltm"));
			// The recognizers of the picked template, not the recognizer default, are in the
			// memory.
			Assert.Equal(BuiltinRecognizers.RecognizeDates, dated.Recognizers);
			// The de-DE bundle and its single variable came across with the template.
			Assert.Equal(new[] { "Garletor" }, dated.LanguageResourceBundles.Single().Variables);
		}

		/// <summary>
		/// A group's properties are edited in the language resource settings window (WPF; here the user's edits): what
		/// the user finishes is written to the group's file, what the user cancels changes nothing.
		/// </summary>
		[Fact]
		public void AGroupsPropertiesDialogWritesWhatTheUserFinishesToItsFile()
		{
			// A group file with a known description, "old", to tell a cancelled edit from a
			// finished one.
			string path = Path.Combine(ManagerPlatform.NewFolder(), "manuals.sdltmc");
			// The template is saved before the group is opened, so the manager reads it from disk.
			new FileBasedLanguageResourcesTemplate { Name = "manuals", Description = "old" }.SaveAs(path);
			ILanguageResourceGroupTemplateManagementObject group = ManagerPlatform.Service.OpenLanguageResourceGroup(path);
			// EditTemplate is a static delegate standing in for the settings window. It is saved
			// here and put back in finally, so no other test runs with this test's delegate.
			var edit = FileBasedLanguageResourceGroupTemplateManagementObject.EditTemplate;
			try
			{
				// Returning false is a cancel. The description the delegate sets on the template
				// it was handed must not reach the group, as the next check shows.
				FileBasedLanguageResourceGroupTemplateManagementObject.EditTemplate = (template, owner) => { template.Description = "cancelled"; return false; };
				// A null owner window is accepted, since the delegate never shows one.
				group.ShowPropertiesDialog(null);
				// After a cancel the group still reports the description from its file.
				Assert.Equal("old", group.Description);

				// Returning true is a finish, so this description must reach both the group and
				// its file.
				FileBasedLanguageResourceGroupTemplateManagementObject.EditTemplate = (template, owner) => { template.Description = "printer manuals"; return true; };
				group.ShowPropertiesDialog(null);
			}
			finally
			{
				// The original delegate is restored before the group is removed.
				FileBasedLanguageResourceGroupTemplateManagementObject.EditTemplate = edit;
				((IRemoveableManagementObject)group).Remove();
			}

			// The group object reflects the finished edit.
			Assert.Equal("printer manuals", group.Description);
			// So does a template newly read from the group's file.
			Assert.Equal("printer manuals", new FileBasedLanguageResourcesTemplate(path).Description);
		}

		/// <summary>
		/// In a group's properties, the bundles grid's abbreviations cell opens the word list editor on the language's
		/// bundle (its dialog is WPF; here the user's edit in the dialog's list): the words the user finishes are written
		/// to the group's file. The cells of the resources whose editors wait open none.
		/// </summary>
		[Fact]
		public void TheAbbreviationsTypedInAGroupsWordListEditorAreWrittenToItsFile()
		{
			// A new folder holds the group's file.
			string path = Path.Combine(ManagerPlatform.NewFolder(), "manuals.sdltmc");
			// A template with no word lists yet.
			var saved = new FileBasedLanguageResourcesTemplate { Name = "manuals" };
			// A de-DE bundle with no lists, so the bundles grid has exactly one row that isn't its
			// placeholder.
			saved.LanguageResourceBundles.Add(new LanguageResourceBundle(new Garletor.Core.Globalization.CultureCode(De)));
			// Saved before opening, so the group reads it from disk.
			saved.SaveAs(path);
			// Open the group so its properties dialog can be shown.
			ILanguageResourceGroupTemplateManagementObject group = ManagerPlatform.Service.OpenLanguageResourceGroup(path);
			// The settings window's delegate, restored in finally.
			var edit = FileBasedLanguageResourceGroupTemplateManagementObject.EditTemplate;
			// EditWords is a second static delegate, standing in for the word list dialog; both
			// delegates are restored in finally.
			var editWords = WordListLanguageResourceEditor.EditWords;
			try
			{
				// The delegate gets the resource type and the current words and returns the list
				// the dialog would hand back. Here it drives WordsListViewModel as the dialog's
				// list would be driven.
				WordListLanguageResourceEditor.EditWords = (type, words) =>
				{
					// The view model starts from the bundle's current words.
					var list = new WordsListViewModel { TextList = words };
					// PlaceholderFactory gives the empty new-word row. Setting its text and
					// running AddCommand adds it, as typing into the dialog's last row would.
					var word = (WordListViewModel)list.PlaceholderFactory();
					// The word the user types.
					word.Text = "Abt.";
					// The row is added to the list through the command, as the dialog's add action
					// does.
					list.AddCommand.Execute(word);
					// TextList now holds the bundle's words plus "Abt.", and that list is what the
					// editor writes back.
					return list.TextList;
				};
				FileBasedLanguageResourceGroupTemplateManagementObject.EditTemplate = (template, owner) =>
				{
					// The bundles grid view model over the template's bundles; its constructor
					// argument is null as it stands.
					var grid = new LanguageResourceBundlesViewModel(null) { LanguageResourceBundles = template.LanguageResourceBundles };
					// The grid adds a placeholder row for a new language; the single real row is
					// the de-DE bundle.
					LanguageResourceBundleViewModel row = grid.Bundles.Single(b => !b.IsPlaceholder);
					// EditCommand's parameter is one more than the abbreviations' position in
					// AvailableLanguageResourceTypes; if that position were 0, the command would
					// get 1. That column's editor calls EditWords.
					row.EditCommand.Execute(grid.AvailableLanguageResourceTypes.IndexOf(LanguageResourceType.Abbreviations) + 1);
					// Returning true finishes, so the edited bundle is written to the group's
					// file.
					return true;
				};
				// With both delegates in place, showing the properties dialog runs the whole edit.
				group.ShowPropertiesDialog(null);
			}
			finally
			{
				// Put the word list delegate back before the settings one.
				WordListLanguageResourceEditor.EditWords = editWords;
				// Restore the settings window's delegate.
				FileBasedLanguageResourceGroupTemplateManagementObject.EditTemplate = edit;
				((IRemoveableManagementObject)group).Remove();
			}

			// Read back from the file, not from the group object.
			LanguageResourceBundle bundle = new FileBasedLanguageResourcesTemplate(path).LanguageResourceBundles.Single();
			// The file holds exactly the one word the user added.
			Assert.Equal(new[] { "Abt." }, bundle.Abbreviations);
			// Variables stays null, so editing one list does not create the others in the file.
			Assert.Null(bundle.Variables);
		}

		/// <summary>
		/// The word list editor (its dialog is WPF; here its model): after the user deletes the second of a word listed
		/// twice, an edit of another word changes that word in the list handed back.
		/// </summary>
		[Fact]
		public void DeletingAWordListedTwiceInTheWordListEditorKeepsLaterEditsOnTheirOwnWords()
		{
			// "Abt." stands at positions 0 and 2, with "Nr." between them.
			var words = new List<string> { "Abt.", "Nr.", "Abt." };
			// The view model starts from that list.
			var list = new WordsListViewModel { TextList = words };

			// Deleting the row at position 2 leaves two rows: "Abt." at 0 and "Nr." at 1.
			list.DeleteCommand.Execute(list.WordsList[2]);
			// The edit on row 1 must change "Nr.". The expected list ["Abt.", "Str."] shows it
			// landed there, and that the "Abt." left is the first one.
			list.WordsList[1].Text = "Str.";

			// TextList is read after both steps.
			Assert.Equal(new[] { "Abt.", "Str." }, list.TextList);
		}

		/// <summary>
		/// The user at the creation wizard (a WPF window, which Mono can't show): names the memory, puts it in the
		/// folder and goes on to the wizard's last page, which runs its job.
		/// </summary>
		private class WizardUser : ITMManagementServiceDialogLauncher
		{
			/// <summary>
			/// Folder the created memory and group go in. It is null for the service that stands
			/// for the next start, which never creates anything.
			/// </summary>
			private readonly string _folder;

			public WizardUser(string folder)
			{
				_folder = folder;
			}

			/// <summary>
			/// Answers the creation dialog: it sets name and location over whatever the service put
			/// in data, then runs the creating page so its job makes the file. Returns true only if
			/// the job completed, as a dialog returns true on finish.
			/// </summary>
			public bool ShowCreateTranslationMemory(FileBasedTranslationMemoryWizardData data)
			{
				// The name gives the file its name: "created.sdltm".
				data.Name = "created";
				// The memory goes in this user's folder.
				data.Location = _folder;
				return ManagerPlatform.RunPage(new CreatingWizardPage(), data).Status == JobStatus.Completed;
			}

			/// <summary>
			/// The user at the language resource settings window (WPF) describes the new group and saves it in the folder.
			/// </summary>
			public ILanguageResourcesTemplate ShowCreateLanguageResourceGroup(IMessageService messageService)
			{
				// The returned template's Name is a full path in the folder. The service saves the
				// group there and lists it under that path.
				return new FileBasedLanguageResourcesTemplate
				{
					Name = Path.Combine(_folder, "manuals.sdltmc"), Description = "printer manuals", Recognizers = BuiltinRecognizers.RecognizeDates
				};
			}

			public string[] ShowOpenLanguageResourceGroups()
			{
				// No group files are picked to open.
				return null;
			}

			public bool ShowCreateServerBasedTranslationMemory(Garletor.TranslationStudio.TranslationMemoryManager.ServerBasedTranslationMemoryWizard.ServerBasedTranslationMemoryWizardData data)
			{
				// Creating a server memory is cancelled.
				return false;
			}

			public bool ShowOpenServerBasedTranslationMemory(Garletor.TranslationStudio.TranslationMemoryManager.OpenTranslationMemoryWizard.ServerBased.OpenServerBasedTmWizardData data)
			{
				// Opening a server memory is cancelled.
				return false;
			}

			public ITranslationMemory ShowSelectServerBasedTranslationMemory(Garletor.Desktop.Platform.ServerConnectionPlugin.IServerConnectionService serverConnectionService, LanguagePair[] languagePairs = null)
			{
				// No server memory is selected.
				return null;
			}

			public ITranslationMemoryLanguageDirection ShowSelectServerBasedTranslationMemoryLanguageDirection(ServerBasedTranslationMemory serverBasedTranslationMemory)
			{
				// No server language direction is selected.
				return null;
			}

			public List<ITranslationMemory> ShowSelectServerBasedTranslationMemoryList(Garletor.Desktop.Platform.ServerConnectionPlugin.IServerConnectionService serverConnectionService, LanguagePair[] languagePairs = null)
			{
				// No server memories are selected.
				return null;
			}

			public void ShowLanguageResourceTemplatePropertiesDialog(ILanguageResourceGroupTemplateManagementObject lrgTemplateManagementObject)
			{
				// This dialog is not expected through this launcher; if it is asked for, the call
				// throws and the test fails.
				throw new System.NotSupportedException();
			}
		}

		[Fact]
		public void TheCreationJobReplacesAMemoryInItsFileOnlyWhenTheWizardAllowsIt()
		{
			// One folder for both creations, so the second uses the same file name.
			string folder = ManagerPlatform.NewFolder();
			// The first creation's status isn't checked. It is the file it writes that makes the
			// second creation fail.
			ManagerPlatform.Run("Create TM", new FileBasedTranslationMemoryWizardData.CreateTranslationMemoryJobRequest(WizardData(folder, "twice")));

			// Same name and folder as the first, so the same "twice.sdltm" file.
			FileBasedTranslationMemoryWizardData again = WizardData(folder, "twice");
			// A second description to tell which creation wrote the file.
			again.Description = "second";
			// Without AllowOverwrite the job fails on the existing file.
			Assert.Equal(JobStatus.Failed, ManagerPlatform.Run("Create TM", new FileBasedTranslationMemoryWizardData.CreateTranslationMemoryJobRequest(again)).Status);
			// The same data, now allowed to replace the file.
			again.AllowOverwrite = true;
			// With AllowOverwrite set, the job replaces the file.
			Assert.Equal(JobStatus.Completed, ManagerPlatform.Run("Create TM", new FileBasedTranslationMemoryWizardData.CreateTranslationMemoryJobRequest(again)).Status);

			// The file holds the second creation's description.
			Assert.Equal("second", new FileBasedTranslationMemory(Path.Combine(folder, "twice.sdltm")).Description);
			// The manager lists one memory under that Uri, not one for each creation.
			Assert.Single(ManagerPlatform.Service.TranslationMemories, tm => tm.Uri == again.TranslationMemory.Uri);
		}

		[Fact]
		public void TheImportWizardsLastPageFillsTheMemoryFromATmxFileAndBringsItsStatisticsUpToDate()
		{
			// Import happens inside ImportedMemory, which already checked the job's statistics.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();

			// The direction itself reports the three imported units.
			Assert.Equal(3, direction.LanguageDirection.GetTranslationUnitCount());
			// After the import, the fuzzy index statistics need no recomputing; a unit added
			// directly, as in the recompute test, makes them stale.
			Assert.False(direction.TranslationMemory.ShouldRecomputeFuzzyIndexStatistics());
		}

		/// <summary>
		/// Builds an empty memory and two plain text documents to align into it. The out parameter
		/// gives the caller the direction, so tests can count what reached the memory.
		/// </summary>
		private static AlignmentWizardData AlignmentOfPrinterManuals(out ITranslationMemoryLanguageDirectionManagementObject direction)
		{
			string folder = ManagerPlatform.NewFolder();
			// Made like ImportedMemory's memory, but nothing is imported.
			new FileBasedTranslationMemory(Path.Combine(folder, "printer.sdltm"), "", En, De, FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			// Opened through the service so the manager lists it.
			direction = ManagerPlatform.Service.OpenFileBasedTranslationMemory(Path.Combine(folder, "printer.sdltm")).LanguageDirections.Single();
			string left = Path.Combine(folder, "printer.txt");
			// English: two paragraphs separated by a blank line. The first has two sentences and
			// the second has "Press the green button." and "Wait.".
			File.WriteAllText(left, "Open the cover of the printer. Take out the old cartridge.\r\n\r\nPress the green button. Wait.\r\n");
			string right = Path.Combine(folder, "drucker.txt");
			// German: the first paragraph has two sentences matching the English ones, and the
			// second only one sentence for the English pair.
			File.WriteAllText(right, "Öffnen Sie die Abdeckung des Druckers. Nehmen Sie die alte Patrone heraus.\r\n\r\nDrücken Sie die grüne Taste und warten Sie.\r\n");
			// The data carries the shared service along with the target direction.
			var data = new AlignmentWizardData(direction) { TranslationMemoryManagementService = ManagerPlatform.Service };
			// One file pair: left is the source document, right the target.
			data.SetFilesToBeAligned(new List<AlignmentFilePair> { new AlignmentFilePair(left, right) });
			return data;
		}

		[Fact]
		public void TheAlignmentWizardsLastPageAlignsTwoDocumentsIntoTheMemory()
		{
			// The helper's direction is where the aligned units should end up.
			AlignmentWizardData data = AlignmentOfPrinterManuals(out ITranslationMemoryLanguageDirectionManagementObject direction);

			// The alignment wizard's last page runs the align job, with the results going into the
			// memory.
			IJob job = ManagerPlatform.RunPage<IAlignmentWizardData>(new AligningWizardPage(), data);
			// The job's exception text is the failure message, so a failed run shows why.
			Assert.True(job.Status == JobStatus.Completed, job.Exception?.ToString());

			var iterator = new RegularIterator();
			// Three units are expected. The first paragraph's sentences pair one to one, while the
			// second paragraph's two English sentences are joined against its single German
			// sentence, as a two-to-one alignment. The order follows the documents.
			Assert.Equal(new[]
				{
					"Open the cover of the printer.|Öffnen Sie die Abdeckung des Druckers.",
					"Take out the old cartridge.|Nehmen Sie die alte Patrone heraus.",
					"Press the green button. Wait.|Drücken Sie die grüne Taste und warten Sie."
				},
				direction.LanguageDirection.GetTranslationUnits(ref iterator).Select(tu => tu.SourceSegment.ToPlain() + "|" + tu.TargetSegment.ToPlain()));
		}

		[Fact]
		public void TheAlignmentWizardOnlyWritesTheAlignmentFilesToItsFolderWhenAskedToGenerateThem()
		{
			// Same documents and memory as the previous test.
			AlignmentWizardData data = AlignmentOfPrinterManuals(out ITranslationMemoryLanguageDirectionManagementObject direction);
			// Asks the job to write alignment files instead of filling the memory.
			data.GenerateAlignmentFiles = true;
			// A separate folder, so the alignment file is looked for apart from the documents.
			data.AlignmentOutputFolder = ManagerPlatform.NewFolder();

			// The same last page, with file generation switched on.
			IJob job = ManagerPlatform.RunPage<IAlignmentWizardData>(new AligningWizardPage(), data);
			Assert.True(job.Status == JobStatus.Completed, job.Exception?.ToString());

			// The alignment file is named after the left document, "printer", with the ".sdlalign"
			// extension.
			Assert.True(File.Exists(Path.Combine(data.AlignmentOutputFolder, "printer.sdlalign")));
			// No units were added: with file generation on, the job writes the alignment file and
			// imports nothing.
			Assert.Equal(0, direction.LanguageDirection.GetTranslationUnitCount());
		}

		[Fact]
		public void TheAlignDocumentsWizardsPagesHandTheChosenMemorysDirectionAndTheDocumentsToTheAlignJob()
		{
			// Only the file pair and the direction of the helper are used; its alignment wizard
			// data is dropped.
			AlignmentFilePair documents = AlignmentOfPrinterManuals(out ITranslationMemoryLanguageDirectionManagementObject direction).FilesToBeAligned.Single();
			// The align documents wizard has its own data, made from a new OpenAlignmentSettings.
			var data = new AlignmentDocumentsWizardData(new OpenAlignmentSettings());

			// The lambda plays the user on the documents page, filling the memory and both
			// document paths into its control; the true result is taken as the page accepting
			// them.
			Assert.True(ManagerPlatform.ShowAndLeavePage(new AlignDocumentsWizardPage(), data, control =>
			{
				var documentsControl = (AlignDocumentsWizardControl)control;
				documentsControl.TranslationMemory = direction.TranslationMemory;
				documentsControl.SourceFilePath = documents.LeftFilePath;
				documentsControl.TargetFilePath = documents.RightFilePath;
			}));
			// The language direction page is left without user input. With one direction in the
			// chosen memory, that direction is what it hands on.
			Assert.True(ManagerPlatform.ShowAndLeavePage(new Garletor.TranslationStudio.AlignmentEditor.Wizards.AlignDocumentsWizard.LanguageDirectionWizardPage(), data));

			// The direction in data has the memory's language pair.
			Assert.Equal(direction.LanguagePair, data.TmLanguageDirection.LanguagePair);
			// The memory chosen on the first page is passed on as the same instance.
			Assert.Same(direction.TranslationMemory, data.TranslationMemory);
			// The source document path comes from the page's control.
			Assert.Equal(documents.LeftFilePath, data.SourceFilePath);
			// As does the target document path.
			Assert.Equal(documents.RightFilePath, data.TargetFilePath);
		}

		/// <summary>
		/// The alignment editor's memory import wizard: the memory and language direction pages hand the chosen memory's
		/// direction on, the options view model refuses a quality that is no number and keeps the update mode chosen,
		/// and the import job the import actions schedule with them fills the memory.
		/// </summary>
		[Fact]
		public void TheMemoryImportWizardsPagesAndOptionsHandTheMemoryAndSettingsToTheImportJob()
		{
			// The documents to align and the memory whose direction receives the import.
			AlignmentFilePair documents = AlignmentOfPrinterManuals(out ITranslationMemoryLanguageDirectionManagementObject direction).FilesToBeAligned.Single();
			// The alignment editor service is made with three nulls.
			var service = new AlignmentEditorService(null, null, null);
			// The session holds both documents plus the memory and direction that receive the
			// import.
			var session = new AlignmentSession(documents.LeftFilePath, documents.RightFilePath, direction.TranslationMemory, direction.LanguageDirection);
			// The editor reads the documents through the file types of the program's plug-ins, which the tests' own
			// plug-in folder does not hold.
			IPluginRegistry pluginRegistry = PluginManager.DefaultPluginRegistry;
			// The registry is built over the program's binaries folder. It is swapped only around
			// the align job and restored in finally, because the default registry is static.
			PluginManager.DefaultPluginRegistry = PluginManager.CreatePluginRegistry(new DefaultPluginLocator(Garletor.Tests.Programs.Bin));
			try
			{
				// The align job runs in place through ExecuteJob with no job context. It fills the
				// session with the alignments that the import job below writes to the memory.
				new Garletor.TranslationStudio.AlignmentEditor.Jobs.AlignDocumentsJobRequest(documents.LeftFilePath, documents.RightFilePath, session, service).ExecuteJob(null);
			}
			finally
			{
				// Put the tests' own plug-in registry back.
				PluginManager.DefaultPluginRegistry = pluginRegistry;
			}
			// ImportSettings is set up front, because the options view model and the import job
			// both use data.ImportSettings.
			var data = new TranslationMemoryImportWizardData { ImportSettings = new ImportSettings() };

			// The memory page is left with the chosen memory set through its control.
			Assert.True(ManagerPlatform.ShowAndLeavePage(new TranslationMemoryWizardPage(), data,
				control => ((SelectTranslationMemoryControl)control).SetTranslationMemory(direction.TranslationMemory)));
			// The language direction page hands that memory's only direction on into
			// data.TmLanguageDirection.
			Assert.True(ManagerPlatform.ShowAndLeavePage(new Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard.LanguageDirectionWizardPage(), data));
			// The options view model works on the same wizard data.
			var options = new AlignmentImportOptionsViewModel(data, new FieldDialogCreator());
			// "high" isn't a number.
			options.AlignmentQuality = "high";
			// So the view model reports an error.
			Assert.True(options.HasErrors);
			// "0" is a number, so the quality error clears.
			options.AlignmentQuality = "0";
			// Checking "leave unchanged" sets data.ImportSettings.ExistingTUsUpdateMode, checked
			// below.
			options.IsLeaveUnchangedChecked = true;
			// No errors remain once the quality is a number.
			Assert.False(options.HasErrors);
			// The import job writes the session's alignments into the direction the wizard chose,
			// with the settings the options page set.
			new Garletor.TranslationStudio.AlignmentEditor.Jobs.ImportAlignmentsInTranslationMemoryJobRequest(session, data.TmLanguageDirection.LanguageDirection,
				data.ImportSettings, service).ExecuteJob(null);

			// The options view model wrote the update mode into the shared settings.
			Assert.Equal(ImportSettings.TUUpdateMode.LeaveUnchanged, data.ImportSettings.ExistingTUsUpdateMode);
			// Three units: the alignments of the two documents.
			Assert.Equal(3, direction.LanguageDirection.GetTranslationUnitCount());
			// The session is disposed at the end of the test.
			session.Dispose();
		}

		[Fact]
		public void TheSearchersJobHandsTheUnitsTheFilterLetsThroughToTheView()
		{
			// Three units, two of them containing "cover".
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// Records every page and error the searcher hands over.
			var view = new ResultsView();
			// The searcher takes its event aggregator and job service from the program's
			// container.
			var searcher = new RegularTmSearcher(direction, view, ManagerPlatform.Container.GetInstance<IEventAggregator>(),
				ManagerPlatform.Container.GetInstance<IJobService>());
			// Filter on the source text; with Tmx it lets two of the three units through.
			searcher.Filter = FilterExpressionParser.Parse("\"src\" contains \"cover\"", direction.TranslationMemory.FieldDefinitions);

			// The results reach the view later, from the search job, so the test waits below.
			searcher.SearchFirstPage();

			// Waiting on Errors as well means a failing search ends the wait instead of running
			// until it times out.
			ManagerPlatform.WaitUntil(() => view.Pages.Count == 1 || view.Errors.Count > 0);
			// The search reported no error.
			Assert.Empty(view.Errors);
			// The first page holds the two cover units in the memory's order.
			Assert.Equal(new[] { "Open the cover.", "Close the cover." }, view.Pages[0].Select(tu => tu.SourceSegment.ToPlain()));
			// After the first search the searcher is on its first page.
			Assert.True(searcher.IsFirstPage);
		}

		[Fact]
		public void TheExportWizardsJobWritesTheUnitsTheFilterLetsThroughToATmxFile()
		{
			// The three imported units.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// The export file in its own new folder.
			string tmx = Path.Combine(ManagerPlatform.NewFolder(), "covers.tmx");
			// The export wizard's data: the direction, the file, a filter on "cover" and the TMX
			// format.
			var data = new TmExportSharedWizardData(direction)
			{
				ExportFilePath = tmx,
				FilterExpression = FilterExpressionParser.Parse("\"src\" contains \"cover\"", direction.TranslationMemory.FieldDefinitions),
				ExportToTmx = true
			};

			(string name, IJobRequest[] requests) = ManagerPlatform.Container.GetInstance<IJobRequestFactory<TmExportSharedWizardData>>().CreateJob(data);

			// Every request of the job is run under the name the factory gave.
			Assert.Equal(JobStatus.Completed, ManagerPlatform.Run(name, requests).Status);
			// Reads the TMX back and takes the tuv elements whose attributes include "en-US",
			// which is their xml:lang. Matching any attribute value avoids spelling out the XML
			// namespace of xml:lang. Two sources show the filter kept the third unit out.
			Assert.Equal(new[] { "Open the cover.", "Close the cover." },
				XDocument.Load(tmx).Descendants("tuv").Where(tuv => tuv.Attributes().Any(a => a.Value == "en-US")).Select(tuv => tuv.Element("seg").Value));
		}

		[Fact]
		public void TheBatchEditWizardAppliesItsScriptToTheUnitsItsFilterLetsThrough()
		{
			// The three imported units.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// The filter "covers" lets through the two units with "cover"; its last argument is
			// false as it stands.
			direction.AddNewFilter("covers", FilterExpressionParser.Parse("\"src\" contains \"cover\"", direction.TranslationMemory.FieldDefinitions), false);
			var script = new EditScript();
			// A literal, case-insensitive replace of "cover" by "lid".
			script.Add(new EditActionSearchReplace { SearchPattern = "cover", ReplacementPattern = "lid", PatternType = PatternType.Literal, IgnoreCase = true });
			// The wizard's data holds the direction, the service and the script.
			var data = new BatchEditWizardData(direction, ManagerPlatform.Service) { EditScript = script };
			// Leaving the script page with the script set.
			Assert.True(ManagerPlatform.ShowAndLeavePage(new EditScriptWizardPage(), data));

			// The job page runs the edit.
			Assert.Equal(JobStatus.Completed, ManagerPlatform.RunPage(new BatchEditJobWizardPage(), data).Status);

			// The data records that an edit took place.
			Assert.True(data.DidEdit);
			// Both cover units now say "lid". "Switch off the printer." has no "cover" and is
			// unchanged. The order is the import order.
			Assert.Equal(new[] { "Open the lid.", "Switch off the printer.", "Close the lid." }, Sources(direction));
		}

		[Fact]
		public void TheBatchDeleteWizardDeletesTheUnitsTheFilterChosenLetsThrough()
		{
			// The three imported units.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// The filter to delete by, letting the two cover units through.
			direction.AddNewFilter("covers", FilterExpressionParser.Parse("\"src\" contains \"cover\"", direction.TranslationMemory.FieldDefinitions), false);
			// The delete wizard's data.
			var data = new BatchDeleteWizardData(direction, ManagerPlatform.Service);
			// The script page is left with the direction's filter chosen.
			Assert.True(ManagerPlatform.ShowAndLeavePage(new DeleteScriptWizardPage(), data));

			// The job page deletes what the filter lets through.
			Assert.Equal(JobStatus.Completed, ManagerPlatform.RunPage(new BatchDeleteJobWizardPage(), data).Status);

			// The data records that a deletion took place.
			Assert.True(data.DidDelete);
			// The two cover units are gone and only the printer unit is left.
			Assert.Equal(new[] { "Switch off the printer." }, Sources(direction));
		}

		/// <summary>
		/// The unit array is fetched as soon as Sources is called; only the projection to plain
		/// source text is deferred until the result is enumerated.
		/// </summary>
		private static IEnumerable<string> Sources(ITranslationMemoryLanguageDirectionManagementObject direction)
		{
			var iterator = new RegularIterator();
			return direction.LanguageDirection.GetTranslationUnits(ref iterator).Select(tu => tu.SourceSegment.ToPlain());
		}

		[Fact]
		public void TheGeneralSetupPageOfAMemorysPropertiesShowsItAndSavesItsDescriptionAndCopyright()
		{
			// A memory named "manuals", after its file.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// The page works on the setup context of the memory's management object, and
			// GetControl builds its control.
			var page = new GeneralSettingsPage { Context = new TranslationMemorySetupContext(direction.TranslationMemoryManagementObject) };
			var control = (GeneralTranslationMemorySetupControl)page.GetControl();
			// The name shown matches the file name "manuals.sdltm" without its extension.
			Assert.Equal("manuals", control.TranslationMemoryName);

			// Typed as the user would type it into the control.
			control.TranslationMemoryDescription = "printer manuals, second edition";
			control.TranslationMemoryCopyright = "Garletor";
			// Save writes what the control holds into the memory's file.
			page.Save();

			// Reopening the file shows what Save wrote.
			var reopened = new FileBasedTranslationMemory(((IFileBasedTranslationMemory)direction.TranslationMemory).FilePath);
			// The description was saved.
			Assert.Equal("printer manuals, second edition", reopened.Description);
			Assert.Equal("Garletor", reopened.Copyright);
		}

		/// <summary>
		/// The language resources page of a memory's properties (its view is WPF): the recognizers, word count flags and
		/// bundles' word lists, date patterns, number separators, measurement units and currency formats (a currency added to the
		/// language's own in the currency editor's view model) edited in the memory's template are kept in its file when the page saves
		/// (the word lists where the segmentor reads them); a list taken away goes from the file.
		/// </summary>
		[Fact]
		public void TheLanguageResourcesPageOfAMemorysPropertiesSavesItsRecognizersAndWordCountFlags()
		{
			// The three imported units, with the memory's default language resources.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// The page works on the memory's setup context.
			var page = new LanguageResourcesPage { Context = new TranslationMemorySetupContext(direction.TranslationMemoryManagementObject) };
			// After the later save, ResetToDefaults still yields a template holding the de-DE
			// bundle, so it reads the memory's current resources instead of clearing them.
			page.ResetToDefaults();

			// Two recognizers, combined as flags.
			page.LanguageResourcesTemplate.Recognizers = BuiltinRecognizers.RecognizeDates | BuiltinRecognizers.RecognizeNumbers;
			// Hyphen breaking for word counts.
			page.LanguageResourcesTemplate.WordCountFlags = WordCountFlags.BreakOnHyphen;
			// The culture code of the bundle added below.
			var german = new Garletor.Core.Globalization.CultureCode(De);
			// A de-DE bundle with two abbreviations, one short date pattern, a separator
			// combination whose group separator is "'" and the unit "Stk." counted as an amount.
			page.LanguageResourcesTemplate.LanguageResourceBundles.Add(new LanguageResourceBundle(german) { Abbreviations = new List<string> { "Abt.", "Nr." }, ShortDateFormats = new List<string> { "dd.MM.yy" },
				NumbersSeparators = new List<Garletor.Core.LanguageProcessing.Tokenization.SeparatorCombination> { new Garletor.Core.LanguageProcessing.Tokenization.SeparatorCombination("'", ".", false) },
				MeasurementUnits = new Dictionary<string, CustomUnitDefinition> { ["Stk."] = new CustomUnitDefinition { Unit = Garletor.LanguagePlatform.Core.Tokenization.Unit.Amount } } });
			// The currency view model starts from the de-DE default formats, so the result holds
			// CHF plus the language's own symbol.
			var currencies = new CurrencyFormatsViewModel { Formats = new DefaultLanguageResourceProvider().GetDefaultLanguageResources(De).CurrencyFormats };
			// The editor's new-format row.
			var franc = (CurrencyFormatViewModel)currencies.PlaceholderFactory();
			// The new format's symbol.
			franc.Symbol = "CHF";
			// PositionIndex 0 is read back from the file as the positions PreSeparator then Start.
			franc.PositionIndex = 0;
			// The row is added to the list through the command.
			currencies.AddCommand.Execute(franc);
			// Formats is read only after ApplyChanges has run.
			currencies.ApplyChanges();
			// The edited formats replace the bundle's currency formats.
			page.LanguageResourcesTemplate.LanguageResourceBundles[german].CurrencyFormats = currencies.Formats;
			// Saving the page writes the template into the memory's file.
			page.Save();

			// The memory's path, used for both reopenings below.
			string path = ((IFileBasedTranslationMemory)direction.TranslationMemory).FilePath;
			var reopened = new FileBasedTranslationMemory(path);
			// Both flags are in the file.
			Assert.Equal(BuiltinRecognizers.RecognizeDates | BuiltinRecognizers.RecognizeNumbers, reopened.Recognizers);
			// The word count flag is in the file.
			Assert.Equal(WordCountFlags.BreakOnHyphen, reopened.WordCountFlags);
			// Both abbreviations, in their order.
			Assert.Equal(new[] { "Abt.", "Nr." }, reopened.LanguageResourceBundles[german].Abbreviations);
			// The short date pattern.
			Assert.Equal(new[] { "dd.MM.yy" }, reopened.LanguageResourceBundles[german].ShortDateFormats);
			// Only the group separator is checked.
			Assert.Equal("'", reopened.LanguageResourceBundles[german].NumbersSeparators.Single().GroupSeparators);
			// "Stk." is an amount.
			Assert.Equal(Garletor.LanguagePlatform.Core.Tokenization.Unit.Amount, reopened.LanguageResourceBundles[german].MeasurementUnits["Stk."].Unit);
			// The added CHF format comes first, then the single default format of de-DE.
			Assert.Equal(new[] { "CHF", De.NumberFormat.CurrencySymbol }, reopened.LanguageResourceBundles[german].CurrencyFormats.Select(format => format.Symbol));
			// PositionIndex 0 as stored: PreSeparator, then Start.
			Assert.Equal(new List<CurrencySymbolPosition> { CurrencySymbolPosition.PreSeparator, CurrencySymbolPosition.Start }, reopened.LanguageResourceBundles[german].CurrencyFormats[0].CurrencySymbolPositions);
			// The resources over the file's ResourceDataAccessor are what the segmentor reads.
			// Contains is used, so the check holds whatever other abbreviations the accessor
			// reports.
			Assert.Contains("Nr.", new Garletor.Core.LanguageProcessing.Resources.LanguageResources(german, reopened.LanguageResourceBundles.ResourceDataAccessor).Abbreviations);

			// Starts again from what is saved in the memory.
			page.ResetToDefaults();
			// Every list of the bundle is taken away.
			page.LanguageResourcesTemplate.LanguageResourceBundles[german].Abbreviations = null;
			page.LanguageResourcesTemplate.LanguageResourceBundles[german].ShortDateFormats = null;
			page.LanguageResourcesTemplate.LanguageResourceBundles[german].NumbersSeparators = null;
			page.LanguageResourcesTemplate.LanguageResourceBundles[german].MeasurementUnits = null;
			page.LanguageResourcesTemplate.LanguageResourceBundles[german].CurrencyFormats = null;
			// Saving writes the bundle without its lists.
			page.Save();
			// A bundle with every list taken away isn't kept in the file at all.
			Assert.Empty(new FileBasedTranslationMemory(path).LanguageResourceBundles);
		}

		/// <summary>
		/// The fields page of a memory's properties: the fields edited in its view model (a field renamed, one
		/// removed, a picklist value and a field added) are put in the memory's fields by the page's updater and kept
		/// in its file when the memory is saved.
		/// </summary>
		[Fact]
		public void TheFieldsPageOfAMemorysPropertiesRenamesRemovesAndAddsItsFields()
		{
			// The three imported units.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// The raw memory, to set up fields outside the page.
			var memory = (FileBasedTranslationMemory)direction.TranslationMemory;
			// To be renamed to "Customer".
			memory.FieldDefinitions.Add(new Field("Client", FieldValueType.SingleString));
			// To be removed.
			memory.FieldDefinitions.Add(new Field("Obsolete", FieldValueType.Integer));
			// A picklist field that starts with the single value "draft".
			var status = new PicklistField("Status", FieldValueType.SinglePicklist);
			status.Picklist.Add("draft");
			memory.FieldDefinitions.Add(status);
			// The three fields are saved to the file.
			memory.Save();
			// Refresh rereads the memory after the save, so the field definitions the view model
			// gets are the ones from the file.
			memory.Refresh();

			// The fields view model as the properties page uses it: SettingsMode is on and the
			// list is the memory's fields cast to FieldDefinition.
			var fields = new Garletor.TranslationStudio.TranslationMemoryManager.Fields.ViewModels.FieldsViewModel
			{
				SettingsMode = true,
				FieldsDefinitionList = memory.FieldDefinitions.Select(field => (FieldDefinition)field).ToList()
			};
			// Renames "Client".
			fields.Fields.Single(field => field.Name == "Client").Name = "Customer";
			// Removes "Obsolete".
			fields.Fields.Remove(fields.Fields.Single(field => field.Name == "Obsolete"));
			// Adds "final" after "draft" to the picklist.
			fields.Fields.Single(field => field.Name == "Status").PicklistValues = new List<string> { "draft", "final" };
			// The name of the new field.
			fields.NewFieldName = "Project";
			// AddCommand, run with a null parameter, adds a field named after NewFieldName with
			// the view model's default type.
			fields.AddCommand.Execute(null);
			// The edits leave no validation errors.
			Assert.False(fields.HasErrors);
			// ApplyChanges writes the edited rows back into FieldsDefinitionList, which the
			// updater reads.
			fields.ApplyChanges();
			// The updater applies that list to the memory's own FieldDefinitions; only the Save
			// that follows writes them to the file.
			new FieldDefinitionUpdater(memory.FieldDefinitions).Update(fields.FieldsDefinitionList);
			memory.Save();

			// The file reread from disk.
			var reopened = new FileBasedTranslationMemory(memory.FilePath);
			// Sorted so the check does not depend on field order: "Client" became "Customer",
			// "Obsolete" is gone and "Project" was added.
			Assert.Equal(new[] { "Customer", "Project", "Status" }, reopened.FieldDefinitions.Select(field => field.Name).OrderBy(name => name));
			// The picklist holds both values, in order.
			Assert.Equal(new[] { "draft", "final" }, ((PicklistField)reopened.FieldDefinitions["Status"]).Picklist.GetNames());
		}

		/// <summary>
		/// The access rights page of a memory's properties: an administrator password typed twice and saved protects the
		/// memory's file, which opens again with that password only.
		/// </summary>
		[Fact]
		public void TheAccessRightsPageOfAMemorysPropertiesProtectsItsFileWithTheAdministratorPassword()
		{
			// The three imported units, unprotected.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// The access rights page of the memory's properties.
			var page = new AccessRightsSettingsPage { Context = new TranslationMemorySetupContext(direction.TranslationMemoryManagementObject) };
			// The page's control holds a table as its first child.
			Control table = ((Control)page.GetControl()).Controls[0];
			// The first check box in that table is taken as the administrator password switch.
			table.Controls.OfType<CheckBox>().First().Checked = true;
			// The table's first two text boxes are taken as the password and its repeat; the test
			// relies on that order of controls.
			foreach (TextBox passwordBox in table.Controls.OfType<TextBox>().Take(2))
			{
				passwordBox.Text = "secret";
			}
			// The two passwords match, so the input is valid.
			Assert.True(page.ValidateInput());
			// Save protects the memory's file.
			page.Save();

			// The file reread from disk.
			var reopened = new FileBasedTranslationMemory(((IFileBasedTranslationMemory)direction.TranslationMemory).FilePath);
			// The file is now password protected.
			Assert.True(reopened.IsProtected);
			// Without the password even read-only access is refused.
			Assert.False(reopened.HasAccessModePermission(TranslationMemoryFileAccessMode.ReadOnly));
			// Unlocking with the password that was typed.
			reopened.Unlock("secret");
			// With it, administrator access is granted.
			Assert.True(reopened.HasAccessModePermission(TranslationMemoryFileAccessMode.Administrator));
			// The manager's open direction still reads the three units after the file was
			// protected.
			Assert.Equal(3, direction.LanguageDirection.GetTranslationUnitCount());
		}

		/// <summary>
		/// The fragment alignment page of a file-based memory's properties, made by the program's container as the
		/// dialog's page reference makes it (the dialog's category holds a WPF page, which Mono can't load): the setting checked there is kept in the memory's file, and the quick align choice in the user's settings.
		/// </summary>
		[Fact]
		public void TheFragmentAlignmentPageOfAMemorysPropertiesKeepsItsSettingInTheFile()
		{
			// The three imported units.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// The setup context of the memory's management object.
			var context = new TranslationMemorySetupContext(direction.TranslationMemoryManagementObject);
			// Made by the container, as the dialog's page reference makes it.
			var page = (FragmentAlignmentSettingsPage)ManagerPlatform.Container.GetInstance(typeof(FragmentAlignmentSettingsPage));
			// The context is set before GetControl is called, as on the other pages in this file.
			page.Context = context;
			// The page's WinForms control, searched by control name below.
			var control = (Control)page.GetControl();
			((CheckBox)control.Controls.Find("_fragmentAlignmentCheckBox", true).Single()).Checked = true;
			((CheckBox)control.Controls.Find("_quickAlignCheckBox", true).Single()).Checked = false;

			// With the memory needing no upgrade, the checked setting is valid.
			Assert.True(page.ValidateInput());
			// Saving writes the fragment alignment setting and the quick align choice.
			page.Save();

			// The file reread from disk.
			var reopened = new FileBasedTranslationMemory(((IFileBasedTranslationMemory)direction.TranslationMemory).FilePath);
			// Checked fragment alignment is stored in the file as FGASupport.NonAutomatic.
			Assert.Equal(FGASupport.NonAutomatic, reopened.FGASupport);
			// The unchecked quick align box is stored as false in the user settings group
			// "FragmentAlignmentSettings", not in the memory.
			Assert.False(ManagerPlatform.Container.GetInstance<Garletor.Desktop.Platform.Services.IUserSettingsService>().UserSettings
				.GetSettingsGroup("FragmentAlignmentSettings").GetSetting<bool>("QuickAlign").Value);
		}

		[Fact]
		public void TheFragmentAlignmentPageSwitchesAlignmentOnOnlyForAMemoryThatNeedsNoUpgrade()
		{
			// The three imported units.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// The raw memory, to change its fragment alignment support.
			var memory = (FileBasedTranslationMemory)direction.TranslationMemory;
			// Legacy support marks a memory that needs upgrading before fragment alignment can be
			// switched on.
			memory.FGASupport = FGASupport.Legacy;
			// Saved so the page reads Legacy from the memory.
			memory.Save();
			// Made by the container, as in the previous test.
			var page = (FragmentAlignmentSettingsPage)ManagerPlatform.Container.GetInstance(typeof(FragmentAlignmentSettingsPage));
			// The page works on the legacy memory's setup context.
			page.Context = new TranslationMemorySetupContext(direction.TranslationMemoryManagementObject);
			// The page's control.
			var control = (Control)page.GetControl();
			// For a legacy memory the page shows its upgrade button.
			Assert.True(control.Controls.Find("_upgradeButton", true).Single().Visible);

			((CheckBox)control.Controls.Find("_fragmentAlignmentCheckBox", true).Single()).Checked = true;

			// Switching fragment alignment on for a memory that needs upgrading fails validation.
			Assert.False(page.ValidateInput());
			((CheckBox)control.Controls.Find("_fragmentAlignmentCheckBox", true).Single()).Checked = false;
			// Unchecked again, the input is valid.
			Assert.True(page.ValidateInput());
			// Saving now leaves the setting as it was.
			page.Save();
			// The file still says Legacy.
			Assert.Equal(FGASupport.Legacy, new FileBasedTranslationMemory(memory.FilePath).FGASupport);
		}

		[Fact]
		public void AMaintenanceSessionKeepsAUnitsEditAndDeletionPendingUntilTheyAreCommittedToTheMemory()
		{
			// The three imported units, in Tmx order.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();

			// OpenForMaintenance makes a session the service's active one.
			direction.TranslationMemoryManagementObject.OpenForMaintenance();

			// The session under test is the one the service holds as active.
			IMaintenanceSession session = ManagerPlatform.Service.ActiveMaintenanceSession;
			// The direction knows the same session as its current one.
			Assert.Same(session, direction.CurrentMaintenanceSession);
			// The session's units are loaded asynchronously, so the test waits until all three are
			// on its page.
			ManagerPlatform.WaitUntil(() => session.GetActivePageTranslationUnits().Count == 3);
			// Row 1 is "Switch off the printer.", by import order.
			session.SelectRow(1);
			// The new target is held as a pending edit of that row.
			session.SetActiveTranslationUnitTarget("Schalten Sie bitte den Drucker aus.");
			// Row 2, "Close the cover.", is selected and then deleted through the view's action.
			session.SelectRow(2);
			// The maintenance view's delete action deletes the selected rows.
			new Garletor.TranslationStudio.TranslationMemoryManager.Actions.DeleteTranslationUnitAction(new Moq.Mock<IMessageService>().Object,
				new Moq.Mock<Garletor.TranslationStudio.Api.TranslationMemory.ITranslationProviderService>().Object,
				new Moq.Mock<Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces.IActiveEditableMsHasSelectedRowsOrActiveTranslationUnitCondition>().Object,
				ManagerPlatform.Service).Execute();
			// The edit and the deletion are both pending.
			Assert.True(session.HasPendingChanges);
			// With the argument false, closing fails while changes are pending; a later test shows
			// true closes a session that still has one.
			Assert.False(direction.TranslationMemoryManagementObject.CloseAllSessions(false));
			// Nothing pending has reached the memory yet.
			Assert.Equal("Schalten Sie den Drucker aus.", Units(direction)
				.Single(tu => tu.SourceSegment.ToPlain() == "Switch off the printer.").TargetSegment.ToPlain());

			// Counts PageChanged to wait for the search the commit starts again.
			int pagesShown = 0;
			((MaintenanceSession)session).PageChanged += s => pagesShown++;
			// The commit action, run on the active session through the shared service.
			new Garletor.TranslationStudio.TranslationMemoryManager.Actions.CommitChangesAction(ManagerPlatform.Service,
				new Moq.Mock<Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces.IActiveEditableMsHasPendingChangesCondition>().Object).Execute();

			// The commit clears the pending changes.
			Assert.False(session.HasPendingChanges);
			// The action searches the memory again.
			ManagerPlatform.WaitUntil(() => pagesShown == 1);
			// Two units left: "Close the cover." was deleted.
			Assert.Equal(2, session.GetActivePageTranslationUnits().Count);
			// Read straight from the memory.
			TranslationUnit[] units = Units(direction);
			// The first target is untouched and the second carries the committed edit.
			Assert.Equal(new[] { "Öffnen Sie die Abdeckung.", "Schalten Sie bitte den Drucker aus." }, units.Select(tu => tu.TargetSegment.ToPlain()));
			// With nothing pending, the session now closes.
			Assert.True(direction.TranslationMemoryManagementObject.CloseAllSessions(false));
			// And the direction no longer has a current session.
			Assert.Null(direction.CurrentMaintenanceSession);
		}

		/// <summary>
		/// The public view registry the module registers (and hands to plug-ins): a plug-in reads the active maintenance
		/// session's units in the public content model and edits the active unit.
		/// </summary>
		[Fact]
		public void APlugInReadsAndEditsTheActiveMaintenanceSessionThroughThePublicViewRegistry()
		{
			// The three imported units.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// Opens the session the registry works on.
			direction.TranslationMemoryManagementObject.OpenForMaintenance();
			// The service's active session.
			IMaintenanceSession session = ManagerPlatform.Service.ActiveMaintenanceSession;
			// Wait until the session holds all three units.
			ManagerPlatform.WaitUntil(() => session.GetActivePageTranslationUnits().Count == 3);
			// The public registry, taken from the program's container.
			var registry = ManagerPlatform.Container.GetInstance<MideLix.API.TranslationResources.TranslationResults.ITranslationMemoriesViewRegistry>();

			// SelectRow returns true for an existing row; row 1 is the printer unit.
			Assert.True(registry.SelectRow(1));
			// The active unit in the public content model.
			MideLix.BcmLite.DocumentFragment unit = registry.GetActiveTranslationUnit().Translation;
			// Flattens markup to text: a text item gives its text, a container the concatenation
			// of its children, and any other item "". For example, a container of the texts
			// "Switch off" and " the printer." gives "Switch off the printer.".
			string Text(MideLix.BcmLite.MarkupData item) => item is MideLix.BcmLite.TextMarkup text ? text.Text
				: item is MideLix.BcmLite.MarkupDataContainer container ? string.Concat(container.Children.Select(Text)) : "";
			// The registry's active unit is the row just selected.
			Assert.Equal("Switch off the printer.", Text(unit.SourceContent));
			// The active page's three units, read through the registry.
			Assert.Equal(3, registry.GetAllTranslationUnitsFromActivePage().Count());
			// An edit through the registry goes to the session's active unit.
			registry.SetActiveTranslationUnitTarget("Schalten Sie bitte den Drucker aus.");

			// The edit is pending in the session.
			Assert.True(session.ActiveTranslationUnitHasPendingChange);
			// And it shows in the session's active unit.
			Assert.Equal("Schalten Sie bitte den Drucker aus.", session.ActiveTranslationUnit.TargetSegment.ToPlain());
			// True closes the session even with the edit still pending.
			Assert.True(direction.TranslationMemoryManagementObject.CloseAllSessions(true));
		}

		[Fact]
		public void SelectingAMemoryInTheManagersExplorerShowsItsMaintenanceSessionInTheView()
		{
			// The three imported units, listed in the manager.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// The view, made with mocked window and message service; the using block disposes it.
			using (var view = new TranslationMemoryManagerView(null, new Moq.Mock<Garletor.Desktop.Platform.IStudioWindow>().Object,
				ManagerPlatform.Container.GetInstance<IEventAggregator>(), ManagerPlatform.Service, new Moq.Mock<IMessageService>().Object))
			{
				// Constructing the view registers it with the service.
				Assert.Same(view, ManagerPlatform.Service.TranslationMemoryManagerView);
				var explorer = (TranslationMemoryExplorerControl)view.GetExplorerBarControl();
				// The memory is listed under the explorer's memories folder.
				Assert.Contains(direction.TranslationMemoryManagementObject, explorer.GetChildManagementObjects(TmExplorerFolder.MemoriesFolder));

				// Selecting the memory opens its maintenance session.
				explorer.SelectedManagementObject = direction.TranslationMemoryManagementObject;

				// The direction's current session after the selection.
				IMaintenanceSession session = direction.CurrentMaintenanceSession;
				// A session was opened.
				Assert.NotNull(session);
				// And it is the service's active one.
				Assert.Same(session, ManagerPlatform.Service.ActiveMaintenanceSession);
				// The explorer is on the memories folder.
				Assert.Equal(TmExplorerFolder.MemoriesFolder, explorer.SelectedFolder);
				// The explorer's panel for the active session's languages.
				Control languages = explorer.Controls["ActiveSessionLanguages"];
				// The source label shows the English display name.
				Assert.Equal(new Garletor.Core.Globalization.Language(En).DisplayName, languages.Controls.Find("sourceLanguage", true).Single().Text);
				// The target label shows the German display name.
				Assert.Equal(new Garletor.Core.Globalization.Language(De).DisplayName, languages.Controls.Find("targetLanguage", true).Single().Text);
				// The view added a maintenance part for this direction.
				var part = Assert.IsType<MaintenanceViewPartReference>(view.ViewParts.Single(p => p is MaintenanceViewPartReference r && r.TmLanguageDirectionManagementObject == direction));
				// The part's grid control.
				var grid = (MaintenanceTranslationMemoryControl)part.ViewPart.GetControl();
				// The grid's units load asynchronously, so the test waits for all three.
				ManagerPlatform.WaitUntil(() => grid.TranslationUnits.Count == 3);
				// Row 1 of the grid is the printer unit, in import order.
				Assert.Equal("Switch off the printer.", grid.TranslationUnits[1].MemoryTranslationUnit.SourceSegment.ToPlain());
				// Row 0 is "Open the cover.".
				session.SelectRow(0);
				// A pending source edit.
				session.SetActiveTranslationUnitSource("Open the lid.");
				// The edit is pending on the active unit.
				Assert.True(session.ActiveTranslationUnitHasPendingChange);
				// Discarding through the view's action takes the pending edit back.
				new Garletor.TranslationStudio.TranslationMemoryManager.Actions.DiscardChangesToTranslationUnitAction(ManagerPlatform.Service,
					new Moq.Mock<Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces.ISelectedRowsOrActiveTuAreInPendingChangeListCondition>().Object).Execute();
				// Nothing is pending after the discard.
				Assert.False(session.HasPendingChanges);
				// The active unit shows its saved source again.
				Assert.Equal("Open the cover.", session.ActiveTranslationUnit.SourceSegment.ToPlain());

				// The view's filter actions: a new filter becomes the current one; its edits since saved are taken back.
				new Garletor.TranslationStudio.TranslationMemoryManager.Actions.AddFilterAction(
					new Moq.Mock<Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces.IActiveMaintenanceSessionCondition>().Object,
					ManagerPlatform.Service).Execute();
				// The new filter is the direction's current one.
				INamedTmFilter filter = direction.CurrentFilter;
				// A new filter can be edited.
				Assert.False(filter.IsReadOnly);
				// The name to save.
				filter.Name = "covers";
				// SaveCurrentFilter stores "covers" as the filter's saved state.
				direction.SaveCurrentFilter();
				// An edit after the save.
				filter.Name = "lids";
				// Reverting to the saved filter takes "lids" back.
				new Garletor.TranslationStudio.TranslationMemoryManager.Actions.RevertToSavedFilterAction(
					new Moq.Mock<Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces.ICanRevertCurrentFilterCondition>().Object,
					ManagerPlatform.Service).Execute();
				// The saved name is back.
				Assert.Equal("covers", filter.Name);

				// Closing with nothing pending succeeds.
				Assert.True(direction.TranslationMemoryManagementObject.CloseAllSessions(false));
				// Closing removes the direction's maintenance part from the view.
				Assert.DoesNotContain(view.ViewParts, p => p is MaintenanceViewPartReference r && r.TmLanguageDirectionManagementObject == direction);
			}
		}

		/// <summary>
		/// The maintenance view's grid shows the session's units in the editor, a row each; the view's replace action
		/// replaces in its targets through the view's find and replace provider, each replacement a pending edit of its
		/// unit (the grid's undo takes one back) until the commit action saves them to the memory.
		/// </summary>
		[Fact]
		public void TheMaintenanceGridsReplaceAllEditsTheUnitsAndTheCommitSavesThemToTheMemory()
		{
			// Targets with "Abdeckung": units 0 and 2.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// Opens the session whose grid is tested.
			direction.TranslationMemoryManagementObject.OpenForMaintenance();
			// The service's active session.
			IMaintenanceSession session = ManagerPlatform.Service.ActiveMaintenanceSession;
			// The session's grid control.
			var grid = (MaintenanceTranslationMemoryControl)session.GetControl();
			// A real form, because the grid and the find and replace dialog need a window shown on
			// screen.
			using (var form = new Form { ClientSize = new System.Drawing.Size(800, 300) })
			{
				// The grid fills the form.
				grid.Dock = DockStyle.Fill;
				// The grid is hosted in the form.
				form.Controls.Add(grid);
				// The form is shown so the grid is laid out.
				form.Show();
				// Wait until the editor's target side holds the three rows.
				ManagerPlatform.WaitUntil(() => grid.SideBySideEditor.Target.Rows.Count == 3);
				// A mocked main window for the replace action.
				var window = new Moq.Mock<Garletor.Desktop.Platform.IStudioWindow>();
				// The mocked window's NativeWindow is the form, which owns the find and replace
				// dialog.
				window.Setup(w => w.NativeWindow).Returns(form);
				// The provider runs finds and replaces on the service's active session.
				var provider = new Garletor.TranslationStudio.TranslationMemoryManager.FindAndReplace.MaintenanceFindAndReplaceProvider(ManagerPlatform.Service);
				// The replace action opens the dialog through the provider; its first argument is
				// false as it stands.
				new Garletor.TranslationStudio.TranslationMemoryManager.ActionHandlers.ReplaceActionHandler(false, provider, ManagerPlatform.Service, window.Object).Execute();
				// The dialog the action opened, read from a static property.
				var dialog = Garletor.TranslationStudio.TranslationMemoryManager.FindAndReplace.FindAndReplaceActionHandler.DialogForm;
				// Find "Abdeckung".
				dialog.ReplaceControl.Controls.Find("findCombo", true).Single().Text = "Abdeckung";
				// Replace it with "Klappe".
				dialog.ReplaceControl.Controls.Find("replaceCombo", true).Single().Text = "Klappe";
				((Button)dialog.ReplaceControl.Controls.Find("replaceAllButton", true).Single()).PerformClick();
				// The dialog is closed after Replace All.
				dialog.Close();

				// The replacements are pending edits.
				Assert.True(session.HasPendingChanges);
				// Unit 2's target was replaced.
				Assert.Equal("Schließen Sie die Klappe.", session.GetActivePageTranslationUnits()[2].TargetSegment.ToPlain());
				// The grid's undo takes the last replacement back, and with it that unit's pending edit.
				grid.UndoActionHandler.Execute();
				// After the undo, unit 2 shows its saved target.
				Assert.Equal("Schließen Sie die Abdeckung.", session.GetActivePageTranslationUnits()[2].TargetSegment.ToPlain());
				// One pending edit is left, the replacement in unit 0.
				Assert.Equal(1, grid.PendingChangeCount);
				// Commits what is pending.
				new Garletor.TranslationStudio.TranslationMemoryManager.Actions.CommitChangesAction(ManagerPlatform.Service,
					new Moq.Mock<Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces.IActiveEditableMsHasPendingChangesCondition>().Object).Execute();
				// Nothing is pending after the commit.
				Assert.False(session.HasPendingChanges);
				// Only unit 0's replacement reached the memory; unit 2 keeps its saved target
				// because its replacement was undone.
				Assert.Equal(new[] { "Öffnen Sie die Klappe.", "Schalten Sie den Drucker aus.", "Schließen Sie die Abdeckung." },
					Units(direction).Select(tu => tu.TargetSegment.ToPlain()));
				// The grid is taken out before the using block disposes the form, since disposing
				// a form disposes its child controls and the grid belongs to the session.
				form.Controls.Remove(grid);
			}
			// With nothing pending, the session closes.
			Assert.True(direction.TranslationMemoryManagementObject.CloseAllSessions(false));
		}

		/// <summary>
		/// The maintenance grid shows each unit's field values right of its target, as many as the maintenance settings
		/// say, unless the settings switch the column off.
		/// </summary>
		[Fact]
		public void TheMaintenanceGridShowsTheFieldValuesColumnTheMaintenanceSettingsAskFor()
		{
			// The three imported units.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// The raw memory, to add fields.
			var memory = (FileBasedTranslationMemory)direction.TranslationMemory;
			// The first field.
			memory.FieldDefinitions.Add(new Field("Client", FieldValueType.SingleString));
			// The second field.
			memory.FieldDefinitions.Add(new Field("Product", FieldValueType.SingleString));
			// Both fields are saved before any unit uses them.
			memory.Save();
			// The first unit, "Open the cover.", gets both values.
			TranslationUnit unit = Units(direction)[0];
			// The Client value.
			unit.FieldValues.Add(new SingleStringFieldValue("Client", "ACME"));
			// The Product value.
			unit.FieldValues.Add(new SingleStringFieldValue("Product", "Printer"));
			// Written to the memory, so the grid reads the values from it.
			direction.LanguageDirection.UpdateTranslationUnit(unit);
			// The shared maintenance settings of the service.
			ITranslationMemoryMaintenanceSettings settings = ManagerPlatform.Service.MaintenanceSettings;
			// Only one field value is shown per row.
			settings.NumberOfFieldValuesToDisplay.Value = 1;
			// Once with the column on, once off; the session is reopened on each pass so its grid
			// is built with the current setting.
			foreach (bool show in new[] { true, false })
			{
				// Column on or off for this pass.
				settings.ShowFieldValuesColumn.Value = show;
				// A new session, whose grid follows the setting.
				direction.TranslationMemoryManagementObject.OpenForMaintenance();
				// The session's grid control.
				var grid = (MaintenanceTranslationMemoryControl)ManagerPlatform.Service.ActiveMaintenanceSession.GetControl();
				// Wait until the three rows are loaded.
				ManagerPlatform.WaitUntil(() => grid.SideBySideEditor.Target.Rows.Count == 3);
				// With the column on: row 0 shows "Client: ACME", only the first of its two values
				// because the limit is 1, and row 1, with no values, shows "". With the column off
				// there is no field values column on the right.
				Assert.Equal(show ? new[] { "Client: ACME", "" } : new string[0], grid.SideBySideEditor.Target.ColumnsRight.Cast<TranslationUnitFieldValuesColumn>()
					.SelectMany(column => grid.SideBySideEditor.Target.Rows.Take(2).Select(row => column.GetCellText(row))));
				// Each pass closes its session before the next one opens.
				Assert.True(direction.TranslationMemoryManagementObject.CloseAllSessions(false));
			}
			// The column setting is put back to its default, because the settings are shared
			// through the service.
			settings.ShowFieldValuesColumn.Reset();
		}

		[Fact]
		public void RecomputingTheStatisticsOfAMemoryInTheManagerBringsThemUpToDate()
		{
			// The three imported units, with their statistics up to date.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// A unit added straight through the language direction, bypassing the import job.
			direction.LanguageDirection.AddTranslationUnit(Unit("Lift the cover.", "Heben Sie die Abdeckung an."), new ImportSettings());
			// Now the statistics need recomputing.
			Assert.True(direction.TranslationMemory.ShouldRecomputeFuzzyIndexStatistics());

			// Recomputing through the manager reports success.
			Assert.True(direction.TranslationMemoryManagementObject.RecomputeStatistics());

			// And leaves the statistics up to date.
			Assert.False(direction.TranslationMemory.ShouldRecomputeFuzzyIndexStatistics());
		}

		[Fact]
		public void AMemoryOpenedInTheManagerIsListedAgainWithItsSavedFiltersWhenTheManagerStartsNextTime()
		{
			// The file whose memory should be listed again at the next start.
			string path = Path.Combine(ManagerPlatform.NewFolder(), "kept.sdltm");
			// Creates the memory's file.
			new FileBasedTranslationMemory(path, "", En, De, FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			// Opening it lists the memory in the shared service.
			ITranslationMemoryLanguageDirectionManagementObject direction =
				ManagerPlatform.Service.OpenFileBasedTranslationMemory(path).LanguageDirections.Single();
			// The expression refers only to the source text, so no field definitions are passed;
			// the last argument is true as it stands.
			INamedTmFilter filter = direction.AddNewFilter("covers", FilterExpressionParser.Parse("\"src\" contains \"cover\"", null), true);
			// SaveFilter stores the filter with the memory's listing.
			direction.SaveFilter(filter);

			// A new service stands for the manager's next start; its WizardUser creates nothing,
			// so its folder is null.
			var nextStart = new TranslationMemoryManagementService(new Garletor.TranslationStudio.TranslationMemoryManager.Repository.TranslationMemoryRepositoryFactory(),
				ManagerPlatform.Container.GetInstance<IUserSettingsService>(), new WizardUser(null));
			// Starting reads the memories the previous service listed.
			nextStart.Start();

			// The memory is listed again under the Uri of its file.
			ITranslationMemoryManagementObject kept = nextStart.TranslationMemories[FileBasedTranslationMemory.GetFileBasedTranslationMemoryUri(path)];
			// The saved filter is found by name.
			INamedTmFilter keptFilter = kept.LanguageDirections.Single().AvailableFilters.Single(f => f.Name == "covers");
			// Expressions are compared by their text.
			Assert.Equal(filter.Expression.ToString(), keptFilter.Expression.ToString());
			// A filter read back at start is not dirty.
			Assert.False(keptFilter.IsDirty);
		}

		/// <summary>
		/// The settings dialog the AnyTM user interfaces open for a server memory or the cloud resources: asked for specific
		/// language pairs, OK hands back the pairs the user checked.
		/// </summary>
		[Fact]
		public void TheLanguagePairSettingsDialogHandsBackTheSpecificPairsChecked()
		{
			// The pair that is offered but left unchecked.
			var enDe = new LanguagePair(En, De);
			// The pair that is checked.
			var deEn = new LanguagePair(De, En);
			// The dialog is disposed by the using block.
			using (var dialog = new AnyServerBasedTMSettingsDialog())
			{
				// Both pairs are offered.
				dialog.AvailableLanguagePairs = new List<LanguagePair> { enDe, deEn };
				// Specific pairs, not all of them.
				dialog.LanguagePairUsage = ServerBasedTMLanguagePairUsage.SpecificLanguagePairs;
				// Only de-DE to en-US is checked.
				dialog.SelectedLanguagePairs = new List<LanguagePair> { deEn };
				// The dialog is shown so that clicking the accept button works: PerformClick
				// raises Click only on a button that can be selected, which needs it visible.
				dialog.Show();

				// Clicking OK.
				dialog.AcceptButton.PerformClick();

				// The dialog's result is OK.
				Assert.Equal(DialogResult.OK, dialog.DialogResult);
				// The usage chosen is kept.
				Assert.Equal(ServerBasedTMLanguagePairUsage.SpecificLanguagePairs, dialog.LanguagePairUsage);
				// Only the checked pair is handed back.
				Assert.Equal(new[] { deEn }, dialog.SelectedLanguagePairs);
			}
		}

		/// <summary>
		/// The manager's open action: the memory in the file picked is listed in the manager; a file that holds no memory
		/// is reported to the user and nothing is listed.
		/// </summary>
		[Fact]
		public void TheOpenActionListsTheMemoryInTheFileAndReportsAFileThatHoldsNone()
		{
			// One folder for a real memory and a file that holds none.
			string folder = ManagerPlatform.NewFolder();
			string path = Path.Combine(folder, "opened.sdltm");
			// A real memory file.
			new FileBasedTranslationMemory(path, "", En, De, FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			string noMemory = Path.Combine(folder, "notes.sdltm");
			// A file with the memory extension that holds plain text, not a memory.
			File.WriteAllText(noMemory, "no memory");
			// Records the errors the action shows.
			var messages = new Moq.Mock<IMessageService>();
			// The action is made with nulls for everything but the message service and the shared
			// service.
			var action = new Garletor.TranslationStudio.TranslationMemoryManager.Actions.OpenTranslationMemoryAction(null, messages.Object, null, null, null, null, ManagerPlatform.Service);

			// Opening the real memory.
			ITranslationMemoryManagementObject opened = action.Open(path);

			// The memory is listed under its file's Uri as the same object Open returned.
			Assert.Same(opened, ManagerPlatform.Service.TranslationMemories[FileBasedTranslationMemory.GetFileBasedTranslationMemoryUri(path)]);
			// Open returns null for a file that holds no memory.
			Assert.Null(action.Open(noMemory));
			// Exactly one error is shown, for that file.
			messages.Verify(m => m.ShowError(Moq.It.IsAny<string>(), Moq.It.IsAny<string>()), Moq.Times.Once());
			// The service's indexer gives null for a Uri it does not list.
			Assert.Null(ManagerPlatform.Service.TranslationMemories[FileBasedTranslationMemory.GetFileBasedTranslationMemoryUri(noMemory)]);
		}

		/// <summary>
		/// The manager's open language resource group action: a group saved in its file is listed in the manager with what
		/// it holds; a file that holds no group is reported to the user and nothing is listed.
		/// </summary>
		[Fact]
		public void TheOpenLanguageResourceGroupActionListsTheGroupInTheFileAndReportsAFileThatHoldsNone()
		{
			// One folder for a real group and a file that holds none.
			string folder = ManagerPlatform.NewFolder();
			// A group named "manuals" with date recognition.
			var template = new FileBasedLanguageResourcesTemplate { Name = "manuals", Recognizers = BuiltinRecognizers.RecognizeDates };
			// And a de-DE bundle.
			template.LanguageResourceBundles.Add(new LanguageResourceBundle(new Garletor.Core.Globalization.CultureCode(De)));
			string path = Path.Combine(folder, "manuals.sdltmc");
			// Saved as a real group file.
			template.SaveAs(path);
			string noGroup = Path.Combine(folder, "notes.sdltmc");
			// Valid XML, but not a group.
			File.WriteAllText(noGroup, "<notes/>");
			// Records the errors the action shows.
			var messages = new Moq.Mock<IMessageService>();
			// The action, working on the shared service.
			var action = new Garletor.TranslationStudio.TranslationMemoryManager.Actions.OpenLanguageResourceGroupAction(messages.Object, null, ManagerPlatform.Service);

			// Both files are opened in one call; only the real group comes back, so Single holds.
			ILanguageResourceGroupTemplateManagementObject opened = action.Open(path, noGroup).Single();

			// The group is listed under its path.
			Assert.Same(opened, ManagerPlatform.Service.LanguageResourceGroups[path]);
			// With its name.
			Assert.Equal("manuals", opened.Name);
			// Its recognizers.
			Assert.Equal(BuiltinRecognizers.RecognizeDates, opened.LanguageResourcesTemplate.Recognizers);
			// And its one de-DE bundle.
			Assert.Equal("de-DE", opened.LanguageResourcesTemplate.LanguageResourceBundles.Single().Language.Name);
			// Exactly one error is shown, for the file that holds no group.
			messages.Verify(m => m.ShowError(Moq.It.IsAny<string>(), Moq.It.IsAny<string>()), Moq.Times.Once());
			// Nothing is listed for that file.
			Assert.Null(ManagerPlatform.Service.LanguageResourceGroups[noGroup]);
		}

		/// <summary>
		/// The view's apply filter action searches the active session again through its current filter; a filter on a field
		/// the memory doesn't have is reported and not applied.
		/// </summary>
		[Fact]
		public void TheApplyFilterActionSearchesTheActiveSessionThroughItsCurrentFilter()
		{
			// The three imported units.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// Opens the session the filter is applied to.
			direction.TranslationMemoryManagementObject.OpenForMaintenance();
			// The active session, cast to reach PageChanged.
			var session = (MaintenanceSession)ManagerPlatform.Service.ActiveMaintenanceSession;
			// Wait until the session holds all three units.
			ManagerPlatform.WaitUntil(() => session.GetActivePageTranslationUnits().Count == 3);
			// Records the errors the action shows.
			var messages = new Moq.Mock<IMessageService>();
			// The apply action, working on the service's active session.
			var apply = new Garletor.TranslationStudio.TranslationMemoryManager.Actions.ApplyFilterAction(messages.Object, ManagerPlatform.Service,
				new Moq.Mock<Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces.IActiveMaintenanceSessionCondition>().Object);
			// Counts the pages the session shows.
			int pagesShown = 0;
			// Each new search of the session raises PageChanged once.
			session.PageChanged += s => pagesShown++;

			// Field definitions the memory doesn't have.
			var otherFields = new FieldDefinitions();
			// A "Client" field only in those definitions.
			otherFields.Add(new FieldDefinition("Client", FieldValueType.SingleString));
			// The expression parses against the other definitions but refers to a field the memory
			// lacks.
			direction.CurrentFilter = direction.AddNewFilter("unknown field", FilterExpressionParser.Parse("\"Client\" = \"x\"", otherFields), true);
			// Applying that filter.
			apply.Execute();
			// One error is shown through the single-argument ShowError.
			messages.Verify(m => m.ShowError(Moq.It.IsAny<string>()), Moq.Times.Once());
			// And no search ran.
			Assert.Equal(0, pagesShown);

			// A filter on the source text only, so no field definitions are passed.
			direction.CurrentFilter = direction.AddNewFilter("covers", FilterExpressionParser.Parse("\"src\" contains \"cover\"", null), true);
			// Applying it searches the session again.
			apply.Execute();
			// Wait for the new page.
			ManagerPlatform.WaitUntil(() => pagesShown == 1);
			// Two units: those whose source contains "cover".
			Assert.Equal(2, session.GetActivePageTranslationUnits().Count);
			// Closing with nothing pending succeeds.
			Assert.True(direction.TranslationMemoryManagementObject.CloseAllSessions(false));
		}

		/// <summary>
		/// The manager view's filter and field values parts, as the platform makes them for the view: the filter typed in
		/// is applied to the active session; a field value typed in is the active unit's pending edit, a value the
		/// field's type can't take is reported.
		/// </summary>
		[Fact]
		public void TheViewsFilterAndFieldValuesPartsEditTheActiveSessionsFilterAndUnit()
		{
			// The three imported units.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// The raw memory, to add a field.
			var memory = (FileBasedTranslationMemory)direction.TranslationMemory;
			// An integer field, the memory's only one.
			memory.FieldDefinitions.Add(new Field("Pages", FieldValueType.Integer));
			// Saved before the parts are made.
			memory.Save();
			// The platform's view part registry from the container.
			var registry = ManagerPlatform.Container.GetInstance<Garletor.Desktop.Platform.Implementation.IViewPartRegistryOperator>();
			// Parts are registered with the platform.
			Assert.NotEmpty(registry.ViewPartMetadata);
			// The parts the platform makes for the manager view.
			var parts = registry.GetViewPartsFor("TranslationMemoryManagerView").ToList();
			// The filter part's control.
			var filterPart = (FilterSearchViewPartControl)parts.OfType<FilterSearchViewPart>().Single().GetControl();
			// The field values part's control.
			var fieldsPart = (FieldValuesViewPartControl)parts.OfType<FieldValuesViewPart>().Single().GetControl();

			// The session is opened after the parts exist.
			direction.TranslationMemoryManagementObject.OpenForMaintenance();
			// The active session, cast to reach PageChanged.
			var session = (MaintenanceSession)ManagerPlatform.Service.ActiveMaintenanceSession;
			// Wait until the session holds all three units.
			ManagerPlatform.WaitUntil(() => session.GetActivePageTranslationUnits().Count == 3);
			// Row 0 of the field values grid is "Pages", the only field.
			Assert.Equal("Pages", fieldsPart.Grid.Rows[0].Cells["Field"].Value);
			// "12" is a valid integer for the field.
			fieldsPart.SetFieldValue(0, "12");
			// The value is a pending edit of the active unit.
			Assert.True(session.ActiveTranslationUnitHasPendingChange);
			// The pending unit reports the value.
			Assert.Equal("12", session.ActiveTranslationUnit.GetValue("Pages").GetValueString());
			// Discarded so the session has nothing pending before the filter is applied.
			session.DiscardChangesToActiveTranslationUnit();

			// A new, empty filter becomes current.
			direction.CurrentFilter = direction.AddNewFilter();
			// Counts the pages the session shows.
			int pagesShown = 0;
			// Each new search raises PageChanged once.
			session.PageChanged += s => pagesShown++;
			// The filter's name as typed.
			filterPart.NameBox.Text = "covers";
			// The expression as typed.
			filterPart.ExpressionBox.Text = "\"src\" contains \"cover\"";
			// Apply puts the typed name and expression into the current filter and searches again.
			filterPart.Apply();
			// Wait for the new page.
			ManagerPlatform.WaitUntil(() => pagesShown == 1);
			// The typed name reached the current filter.
			Assert.Equal("covers", direction.CurrentFilter.Name);
			// Two units: those whose source contains "cover".
			Assert.Equal(2, session.GetActivePageTranslationUnits().Count);
			// True closes the session.
			Assert.True(direction.TranslationMemoryManagementObject.CloseAllSessions(true));
			// Every part is disposed at the end.
			foreach (Garletor.Desktop.Platform.IViewPart part in parts)
			{
				part.Dispose();
			}
		}

		/// <summary>
		/// The view's filters export and import: a memory's filters written to a filters file are added to another
		/// memory's direction as saved filters; one on a field that memory lacks is reported and not added. A direction
		/// with no filters of the user's has nothing to export.
		/// </summary>
		[Fact]
		public void FiltersExportedFromAMemoryAreImportedIntoAnotherThatHasTheirFields()
		{
			// The memory whose filters are exported.
			ITranslationMemoryLanguageDirectionManagementObject from = ImportedMemory();
			// Records the messages the export check shows.
			var messages = new Moq.Mock<IMessageService>();
			// With no filters of the user's, the export check only shows one information message.
			Garletor.TranslationStudio.TranslationMemoryManager.FiltersImportExport.TmFilterExportDialog.CheckFiltersAndShowDialog(from, messages.Object);
			messages.Verify(m => m.ShowInformation(Moq.It.IsAny<string>()), Moq.Times.Once());
			// The raw memory, to add a field.
			var memory = (FileBasedTranslationMemory)from.TranslationMemory;
			// A "Client" field that only this memory has.
			memory.FieldDefinitions.Add(new Field("Client", FieldValueType.SingleString));
			// Saved so the filters can refer to it.
			memory.Save();
			// A filter on the source text.
			from.AddNewFilter("covers", FilterExpressionParser.Parse("\"src\" contains \"cover\"", memory.FieldDefinitions), false);
			// A filter on the "Client" field.
			from.AddNewFilter("acme", FilterExpressionParser.Parse("\"Client\" = \"ACME\"", memory.FieldDefinitions), false);
			// The filters file in its own folder.
			string file = Path.Combine(ManagerPlatform.NewFolder(), "filters.sdltmfilters");

			// GetEditableFilters gives the user's filters, and both are written to the file.
			Garletor.TranslationStudio.TranslationMemoryManager.FiltersImportExport.TmFilterExportDialog.Export(file,
				Garletor.TranslationStudio.Api.TranslationMemoryManager.Extensions.NamedTmFilterExtensions.GetEditableFilters(from));
			// A second memory with no "Client" field.
			ITranslationMemoryLanguageDirectionManagementObject to = ImportedMemory();
			// Import returns the names of the filters it could not add.
			IList<string> notImported = Garletor.TranslationStudio.TranslationMemoryManager.FiltersImportExport.TmFilterImportDialog.Import(to,
				Garletor.TranslationStudio.TranslationMemoryManager.FiltersImportExport.TmFiltersFile.Read(file));

			// One filter is not imported: "acme", whose field the second memory lacks.
			Assert.Single(notImported);
			// The "covers" filter arrived.
			INamedTmFilter covers = to.AvailableFilters.Single(f => f.Name == "covers");
			// Imported filters count as saved, not dirty.
			Assert.False(covers.IsDirty);
			// With the same expression as in the memory it came from.
			Assert.Equal(from.AvailableFilters.Single(f => f.Name == "covers").Expression.ToString(), covers.Expression.ToString());
			// The filter on the missing field was not added.
			Assert.DoesNotContain(to.AvailableFilters, f => f.Name == "acme");
		}

		/// <summary>
		/// The explorer's upgrade action is offered for a memory whose units were indexed with other settings than it has
		/// now; its wizard's job indexes them again, after which the memory needs no upgrade.
		/// </summary>
		[Fact]
		public void TheUpgradeActionIsOfferedForAMemoryWhoseUnitsNeedIndexingAgainUntilItsJobRan()
		{
			// The three imported units, indexed with the current settings.
			ITranslationMemoryLanguageDirectionManagementObject direction = ImportedMemory();
			// The memory's management object.
			var translationMemory = (IFileBasedTranslationMemoryManagementObject)direction.TranslationMemoryManagementObject;
			// The memory's file, opened directly below.
			string path = ((IFileBasedTranslationMemory)translationMemory.TranslationMemory).FilePath;
			// A newly imported memory needs no upgrade.
			Assert.False(Garletor.TranslationStudio.TranslationMemoryManager.Actions.UpgradeTranslationMemoryFromAction.RequiresUpgrade(translationMemory));
			// Units indexed by an older version of the program carry no tokenization signature.
			using (var connection = new System.Data.SQLite.SQLiteConnection("Data Source=" + path))
			{
				// Opening the database connection.
				connection.Open();
				new System.Data.SQLite.SQLiteCommand("UPDATE translation_units_1 SET tokenization_sig_hash = NULL", connection).ExecuteNonQuery();
			}
			// The management object rereads the memory, so it sees the cleared signatures.
			translationMemory.RefreshTranslationMemory();
			// Now an upgrade is required.
			Assert.True(Garletor.TranslationStudio.TranslationMemoryManager.Actions.UpgradeTranslationMemoryFromAction.RequiresUpgrade(translationMemory));

			// The upgrade log goes next to the memory, named after it with ".upgrade.log".
			string log = Path.ChangeExtension(path, ".upgrade.log");
			// The log writer is disposed once the job has run.
			using (var logWriter = new Garletor.TranslationStudio.Common.Helpers.LogWriter(log))
			{
				// The upgrade job runs on the memory and writes to the log.
				IJob job = ManagerPlatform.Run("Upgrade", new Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs.UpgradeTranslationMemoryJobRequest(
					translationMemory.TranslationMemory, logWriter));
				// The job completed.
				Assert.Equal(JobStatus.Completed, job.Status);
			}
			// Reread again, so the check below sees the upgraded units.
			translationMemory.RefreshTranslationMemory();

			// After the upgrade, none is required.
			Assert.False(Garletor.TranslationStudio.TranslationMemoryManager.Actions.UpgradeTranslationMemoryFromAction.RequiresUpgrade(translationMemory));
		}

		/// <summary>
		/// Stands in for the searcher's display. Each page handed over is kept whole in Pages and
		/// each error in Errors, so tests can wait on either.
		/// </summary>
		private class ResultsView : ISearchResultsDisplayer
		{
			public List<TranslationUnit[]> Pages { get; } = new List<TranslationUnit[]>();

			public List<System.Exception> Errors { get; } = new List<System.Exception>();

			/// <summary>
			/// Every page is added as it arrives, and true is returned for each one.
			/// </summary>
			public bool DisplaySearchResults(TranslationUnit[] tus, bool isInitialSearch)
			{
				Pages.Add(tus);
				return true;
			}

			/// <summary>
			/// Errors are collected instead of shown, so a test can check they are empty.
			/// </summary>
			public void ShowError(System.Exception exception)
			{
				Errors.Add(exception);
			}
		}
	}
}
