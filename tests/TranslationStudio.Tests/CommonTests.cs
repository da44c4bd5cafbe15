/*
 * Tests pieces of the common layer one at a time, mostly against Moq mocks. The File helper builds
 * a translatable file whose project-file and language-file facets are both set up through As<>, so
 * either interface reaches the same mock. The Task helper builds task templates whose support
 * checks answer from their supported-type list. The folder tree, retrofit and task sequence tests
 * use these helpers. The checksum and word count tests check a single value each. The map-file and
 * cloud-file tests write real temporary files and delete them when they end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.BatchProcessing.Retrofit.RetrofitFiles;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.TranslationStudio.Common.TranslationMemory.Controls.Options;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.MultiSelectComboBox.EventArgs;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// The translation environment's common layer (318) on its own: the project's folder tree, the retrofit
	/// mapping of reviewed documents, the batch wizard's task sequence rules, the cloud document checksum and the
	/// memory settings' word count options.
	/// </summary>
	public class CommonTests
	{
		/// <summary>
		/// Shared language instances: the tests compare languages read back from the code under
		/// test against these with Assert.Equal.
		/// </summary>
		private static readonly Language English = new Language("en-US");
		private static readonly Language German = new Language("de-DE");

		/// <summary>
		/// Builds a mock translatable file whose Guid is drawn once at setup, so every read of Guid
		/// on one mock gives the same value. LocalFilePath joins a fixed root, the language's ISO
		/// abbreviation and folder plus name: German with "sub\" and "b.docx" gives
		/// C:\p\de-DE\sub\b.docx. So folder must be empty or end with a backslash.
		/// </summary>
		private static Mock<ITranslatableFile> File(string folder, string name, Language language, bool isSource)
		{
			var file = new Mock<ITranslatableFile>();
			file.As<IProjectFile>().Setup(f => f.PathInProject).Returns(folder);
			file.As<IProjectFile>().Setup(f => f.Filename).Returns(name);
			file.As<IProjectFile>().Setup(f => f.Guid).Returns(Guid.NewGuid());
			file.As<IProjectFile>().Setup(f => f.Language).Returns(language);
			file.As<IProjectFile>().Setup(f => f.LocalFilePath).Returns(@"C:\p\" + language.IsoAbbreviation + @"\" + folder + name);
			file.As<ILanguageFile>().Setup(f => f.IsSource).Returns(isSource);
			return file;
		}

		[Fact]
		public void FolderTreeFollowsTheFilesPathsAndDropsFoldersLeftEmpty()
		{
			var top = File("", "a.docx", English, true).Object;
			var nested = File(@"x\y\", "b.docx", English, true).Object;
			var sibling = File(@"x\", "c.docx", English, true).Object;
			var wrapper = new FolderWrapper();

			// CreateFileStructure returns an interface, so its result is cast to Folder to reach
			// GetFolders and GetFiles. The path x\y\ creates both x and y, and AddToFileStructure
			// then puts sibling into the existing x.
			var root = (Folder)wrapper.CreateFileStructure(new IProjectFile[] { top, nested }, "Project");
			wrapper.AddToFileStructure(root, sibling);

			var x = root.GetFolders().Single();
			var y = x.GetFolders().Single();
			Assert.Equal("Project", root.Name);
			// Without an argument GetFiles gives only the folder's own files. With true it also
			// walks subfolders, and the order top, sibling, nested puts a folder's files before
			// those of its subfolders.
			Assert.Equal(new[] { top }, root.GetFiles());
			Assert.Equal(@"x\y\", y.FullPath);
			Assert.Same(root, y.Root);
			Assert.Equal(new[] { top, sibling, nested }, root.GetFiles(true));

			// Removing nested leaves y empty, so y is dropped from x. A second removal of the same
			// file returns false because the file is no longer in the tree.
			Assert.True(wrapper.RemoveFromFileStructure(root, nested));
			Assert.Empty(x.GetFolders());
			Assert.Equal(new[] { sibling }, x.GetFiles());
			Assert.False(wrapper.RemoveFromFileStructure(root, nested));
		}

		[Fact]
		public void RetrofitMapsTheReviewedDocumentAndCountsMappedFilesPerFolder()
		{
			var target = File("", "a.docx", German, false);
			var nestedTarget = File(@"sub\", "b.docx", German, false);
			var source = File("", "a.docx", English, true);
			var nestedSource = File(@"sub\", "b.docx", English, true);
			source.Setup(f => f.TargetLanguageFiles).Returns(new[] { target.Object });
			nestedSource.Setup(f => f.TargetLanguageFiles).Returns(new[] { nestedTarget.Object });
			var project = new Mock<IProject>();
			project.Setup(p => p.SourceLanguage).Returns(English);
			project.Setup(p => p.TargetLanguages).Returns(new[] { German });
			project.Setup(p => p.GetProjectFiles(English)).Returns(new IProjectFile[] { source.Object, nestedSource.Object });
			// The file data is built from the mocked project alone, with null passed as the second
			// argument.
			var data = new RetrofitFileData(project.Object, null);

			var root = data.GetRootFolders().Single();
			// The label is mapped files over files below the folder. Nothing is mapped yet and
			// there is one file at the root and one in sub, giving (0/2).
			Assert.Equal("(0/2)", root.LabelText);

			// AddFile takes parallel arrays of target files and review document paths. Here one
			// target is mapped to one review document, and the call returns true.
			Assert.True(data.AddFile(German, new[] { target.Object }, new[] { @"C:\review\a.docx" }));

			var mapping = data.FileMappingItems.Single();
			Assert.Equal(target.Object.Guid, mapping.Guid);
			Assert.Equal(@"C:\review\a.docx", mapping.ReviewFileFullPath);
			// Only the root-level file is mapped, so the same root folder object now shows (1/2)
			// while sub stays at (0/1).
			Assert.Equal("(1/2)", root.LabelText);
			Assert.Equal("(0/1)", root.GetFolders().Single().LabelText);
			// The folders carry the target language the files were mapped for, not the English of
			// the project's source files.
			Assert.Equal(German, RetrofitFileData.GetFolderLanguage(root.GetFolders().Single()));
		}

		/// <summary>
		/// Builds a task template mock. SupportsFileType is true when the type is in the supported
		/// list, and SupportsFileTypes only when every given type is, which holds for an empty
		/// array.
		/// </summary>
		private static ITaskTemplate Task(string id, TaskFileType generated, bool allowMultiple, params TaskFileType[] supported)
		{
			var task = new Mock<ITaskTemplate>();
			task.Setup(t => t.Id).Returns(id);
			task.Setup(t => t.GeneratedFileType).Returns(generated);
			task.Setup(t => t.AllowMultiple).Returns(allowMultiple);
			task.Setup(t => t.SupportedFileTypes).Returns(supported);
			task.Setup(t => t.SupportsFileType(It.IsAny<TaskFileType>())).Returns<TaskFileType>(type => supported.Contains(type));
			task.Setup(t => t.SupportsFileTypes(It.IsAny<TaskFileType[]>())).Returns<TaskFileType[]>(types => types.All(supported.Contains));
			return task.Object;
		}

		[Fact]
		public void CustomSequenceOffersOnlyTasksThatTakeWhatTheSequenceMakes()
		{
			// convert takes native source and makes bilingual targets; translate and export take
			// bilingual targets; analyse takes either and makes no files (Unspecified).
			var convert = Task("convert", TaskFileType.BilingualTarget, false, TaskFileType.NativeSource);
			var analyse = Task("analyse", TaskFileType.Unspecified, true, TaskFileType.BilingualTarget, TaskFileType.NativeSource);
			var translate = Task("translate", TaskFileType.BilingualTarget, false, TaskFileType.BilingualTarget);
			var export = Task("export", TaskFileType.NativeTarget, false, TaskFileType.BilingualTarget);
			var banned = Task("banned", TaskFileType.Unspecified, true, TaskFileType.BilingualTarget);
			// The list passed second holds the ids of tasks kept out of custom sequences, and the
			// initial file types are native source only.
			var rules = new TaskSequenceProvider(new Mock<IWorkflow>().Object, new System.Collections.Generic.List<string> { "banned" }, false,
				InitialTaskFileTypeMode.SupportAll, new[] { TaskFileType.NativeSource }, false);

			// The last task that makes files decides what the next one gets; one that makes none passes it on.
			Assert.True(rules.TaskAvailableForCustomSequence(translate, new[] { convert, analyse }));
			// Refused because translate is already in the sequence and does not allow multiple
			// runs.
			Assert.False(rules.TaskAvailableForCustomSequence(translate, new[] { convert, analyse, translate }));
			// analyse allows multiple runs, so a second one is offered; it also takes the
			// bilingual targets convert makes.
			Assert.True(rules.TaskAvailableForCustomSequence(analyse, new[] { convert, analyse }));
			// export makes native targets, which convert does not take, and convert is already in
			// the sequence and does not allow multiple runs.
			Assert.False(rules.TaskAvailableForCustomSequence(convert, new[] { convert, export }));
			// banned would take the bilingual targets convert makes, so only its id in the
			// excluded list refuses it.
			Assert.False(rules.TaskAvailableForCustomSequence(banned, new[] { convert }));
			// With only tasks that make no files, the file types all of them take are what counts.
			Assert.False(rules.TaskAvailableForCustomSequence(translate, new[] { analyse }));
		}

		[Fact]
		public void CloudDocumentChecksumIsCrc32COfItsUtf8Text()
		{
			var projectId = Guid.NewGuid();
			var fileId = Guid.NewGuid();
			var service = new Mock<IStudioBFFService>();
			// The ids reach the service as strings from Guid.ToString(), and the mocked call
			// returns the document text as an already completed task.
			service.Setup(s => s.GetBcmDocumentAsync(projectId.ToString(), fileId.ToString())).Returns(System.Threading.Tasks.Task.FromResult("123456789"));

			var crc = new CloudMetadataProvider(service.Object).GetCrc(projectId, fileId);

			// 0xE3069283 is the standard CRC-32C check value for the nine ASCII digits 1 to 9,
			// whose UTF-8 bytes equal their ASCII bytes.
			Assert.Equal(0xE3069283u, crc);
		}
	
		[Fact]
		public void WordCountOptionsAreCheckedForTheBreaksThatAreOff()
		{
			// The constructor is given the break flags that are set, and the options shown checked
			// are the other breaks. With dash and apostrophe set, hyphen and tag are the checked
			// options.
			var options = new WordCountFlagsSelectorViewModel(WordCountFlags.BreakOnDash | WordCountFlags.BreakOnApostrophe);

			Assert.Equal(new[] { WordCountFlags.BreakOnHyphen, WordCountFlags.BreakOnTag }, options.SelectedOptions.Select(o => o.Model).ToArray());
			// GetSelectedValues gives back exactly the flags passed to the constructor.
			Assert.Equal(WordCountFlags.BreakOnDash | WordCountFlags.BreakOnApostrophe, options.GetSelectedValues());

			var hyphen = options.AvailableOptions.Single(o => o.Model == WordCountFlags.BreakOnHyphen);
			var dash = options.AvailableOptions.Single(o => o.Model == WordCountFlags.BreakOnDash);
			// The event args carry dash first and hyphen second. Executing the command leaves dash
			// checked and hyphen unchecked.
			options.SelectedOptionsChangedCommand.Execute(new SelectedItemsChangedEventArgs(new[] { dash }, new[] { hyphen }));

			Assert.True(dash.IsChecked);
			Assert.False(hyphen.IsChecked);
		}

		/// <summary>
		/// The perfect match page's map file (XML pairs of a source file, relative to the folder picked, and its
		/// bilingual file for a target language): its job adds the pairs whose bilingual file exists, and adds nothing,
		/// saying so, when none of their source files is in the project.
		/// </summary>
		[Fact]
		public void AMapFileAddsTheBilingualFilesItNamesForFilesOfTheProject()
		{
			// A fresh temp folder holds the map file and a de subfolder with one bilingual file.
			// The map's bilingual paths are relative to this folder.
			var folderPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folderPath, "de"));
			System.IO.File.WriteAllText(System.IO.Path.Combine(folderPath, "de", "intro.docx.sdlxliff"), "<xliff />");
			var map = System.IO.Path.Combine(folderPath, "map.xml");
			// The map names two pairs: intro.docx, whose bilingual file exists, and index.docx,
			// whose bilingual file does not exist and which the project mock never reports as a
			// project file.
			new System.Xml.Linq.XElement("BilingualFileMap",
				new System.Xml.Linq.XElement("File", new System.Xml.Linq.XAttribute("SourceFile", @"manual\intro.docx"),
					new System.Xml.Linq.XAttribute("BilingualFile", System.IO.Path.Combine("de", "intro.docx.sdlxliff")), new System.Xml.Linq.XAttribute("TargetLanguage", "de-DE")),
				new System.Xml.Linq.XElement("File", new System.Xml.Linq.XAttribute("SourceFile", @"manual\index.docx"),
					new System.Xml.Linq.XAttribute("BilingualFile", "missing.sdlxliff"), new System.Xml.Linq.XAttribute("TargetLanguage", "de-DE"))).Save(map);
			// An empty folder tree named German is the folder handed to the job and passed on with
			// the items.
			var folder = Folder.CreateFileStructure(new IProjectFile[0], "German");
			var fileData = new Mock<Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles.IFileData>();
			fileData.Setup(d => d.SourceLanguage).Returns(English);
			// Only intro.docx is reported as a source-language project file. Any other query gets
			// Moq's default of false.
			fileData.Setup(d => d.HasTranslatableFile(@"manual\intro.docx", English)).Returns(true);
			var added = new List<Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles.BilingualFileMapItem>();
			// The callback gathers every list of items the job hands over, across both runs.
			fileData.Setup(d => d.AddBilingualReferenceFilesFromMapFile(It.IsAny<List<Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles.BilingualFileMapItem>>(), folder))
				.Callback<List<Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles.BilingualFileMapItem>, Folder>((items, f) => added.AddRange(items));
			var messages = new Mock<Garletor.Desktop.Platform.Services.IMessageService>();

			// First run: intro.docx is in the project and its bilingual file exists, so exactly
			// one item should arrive.
			new Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles.AddBilingualFilesFromMapFileJobRequest(fileData.Object, folder, map, messages.Object)
				.Execute(Mock.Of<Garletor.Desktop.Platform.Services.IJobExecutionContext>());
			// Replacing the setup makes the second run find none of the map's source files in the
			// project, which should show the error and add nothing.
			fileData.Setup(d => d.HasTranslatableFile(@"manual\intro.docx", English)).Returns(false);
			new Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles.AddBilingualFilesFromMapFileJobRequest(fileData.Object, folder, map, messages.Object)
				.Execute(Mock.Of<Garletor.Desktop.Platform.Services.IJobExecutionContext>());

			// Assert.Single over both runs shows that index.docx was skipped in the first run and
			// nothing came from the second.
			var item = Assert.Single(added);
			// The relative bilingual path is resolved against the map file's folder, and the
			// TargetLanguage attribute becomes a Language equal to German.
			Assert.Equal(System.IO.Path.Combine(folderPath, "de", "intro.docx.sdlxliff"), item.BilingualFile);
			Assert.Equal(German, item.TargetLanguage);
			messages.Verify(m => m.ShowError(Garletor.TranslationStudio.Common.StringResources.PerfectMatch_AddFilesUsingMapFile_NoProjectFilesFound), Times.Once());
			System.IO.Directory.Delete(folderPath, true);
		}

		/// <summary>
		/// A cloud project's file on disk with no local settings stored for it (as after the project is opened anew) and the
		/// cloud's metadata: the handler makes the local settings from the cloud's with the file's checksum, finds them alike
		/// and keeps the local file.
		/// </summary>
		[Fact]
		public void ACloudFileOnDiskWithoutLocalSettingsKeepsItsLocalCopy()
		{
			// The handler works on a real file on disk; that file's checksum goes into the local
			// settings it builds.
			var path = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(path, "<xliff />");
			var project = new Mock<IProject>();
			project.Setup(p => p.Guid).Returns(Guid.NewGuid());
			project.Setup(p => p.IsLCProject).Returns(true);
			// A freshly created settings bundle holds no settings for the file, which is the case
			// the test needs.
			project.Setup(p => p.Settings).Returns(Garletor.Core.Settings.SettingsUtil.CreateSettingsBundle());
			var file = File("", "a.docx.sdlxliff", German, false);
			file.Setup(f => f.Project).Returns(project.Object);
			file.As<IProjectFile>().Setup(f => f.LocalFilePath).Returns(path);
			// The latest revision points at the same path as the file itself.
			file.Setup(f => f.LatestRevision).Returns(Mock.Of<IFileRevision>(r => r.LocalFilePath == path));
			// The cloud metadata gives version 2 for this file's Guid, and the settings read back
			// at the end must carry that version.
			var metadata = Mock.Of<Garletor.TranslationStudio.Common.Files.Interfaces.ICloudFileMetadata>(m =>
				m.Id == file.Object.Guid && m.Version == 2 && m.Origin == "MideLix" && m.TimeStamp == "2026-01-02T00:00:00.000Z");
			// The cloud service reports a login, connectivity reports online, and the project
			// lookup returns the mocked project. The other services are bare mocks, and
			// FileWrapper reads the real temp file.
			var handler = new FileVersionsHandler(
				Mock.Of<Garletor.BestMatchServiceStudioIntegration.Common.ILanguageCloudService>(s => s.IsLoggedIn()),
				Mock.Of<IStudioBFFService>(),
				Mock.Of<IProjectsProvider>(p => p.GetProject(project.Object.Guid) == project.Object),
				Mock.Of<Garletor.TranslationStudio.Common.Files.Interfaces.ICloudMetadataProvider>(c => c.GetMetaData(project.Object.Guid, file.Object.Guid) == metadata),
				Mock.Of<Garletor.TranslationStudio.Api.Editor.IEditorService>(),
				Mock.Of<Garletor.Desktop.Platform.Services.IMessageService>(),
				Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance,
				new Garletor.Desktop.Platform.Implementation.SystemIO.FileWrapper(),
				Mock.Of<Garletor.Desktop.Platform.INetworkConnectivity>(n => n.Status == Garletor.Desktop.Platform.ConnectivityStatus.OnLine));

			// False means the handler keeps the local file.
			Assert.False(handler.Handle(file.Object));
			// The settings the handler stored in the project's bundle are read back through
			// FilesMetadataHelper and carry the cloud's version.
			Assert.Equal(2, new Garletor.TranslationStudio.Common.FilesMetadataHelper().GetLocalFileSettings(project.Object, file.Object.Guid).Version);
			System.IO.File.Delete(path);
		}
	}
}
