using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Jobs;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.ViewModel;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.Preparation;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// A JSON and a PO file (and <paramref name="moreFiles"/>) added on the new project wizard's files part, all selected
		/// and merged by its merge command; the wizard's messages go to <paramref name="messages"/>.
		/// </summary>
		(IProjectWizardData, OneStepViewModel, FilesViewModel) NewProjectWizardWithFilesMerged(IMessageService messages, params string[] moreFiles)
		{
			var data = NewProjectWizardData(StartNewProjectWizards());
			var wizard = new Mock<IWizard<IProjectWizardData>>();
			wizard.Setup(w => w.MessageService).Returns(messages);
			var site = new Mock<IWizardPageSite<IProjectWizardData>>();
			site.Setup(s => s.Data).Returns(data);
			site.Setup(s => s.Wizard).Returns(wizard.Object);
			var (page, files) = new OneStepViewModelBuilder().Build(site.Object, new ProjectReferenceProvider(_projectManagement));
			page.Load();
			files.FileDataController.OnLoaded();
			MergeFiles(files, moreFiles);
			return (data, page, files);
		}

		/// <summary>
		/// A JSON and a PO file (and <paramref name="moreFiles"/>) added on the new project wizard's files part, all selected
		/// and merged by its merge command.
		/// </summary>
		void MergeFiles(FilesViewModel files, params string[] moreFiles)
		{
			AddFiles(files, new[] { WriteFile("a.json", "{\"hint\": \"Press the red button.\"}"), WriteFile("b.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n") }.Concat(moreFiles).ToArray());
			files.IsSelectedAllChecked = true;
			files.MergeFilesCommand.Execute(null);
		}

		/// <summary>
		/// The remove button of the row of three merged files (<see cref="MergeFiles"/> with c.json) takes the child selected
		/// under it, the second, out of the merged file, back into the list.
		/// </summary>
		void TakeTheSecondChildOutOfTheMergedRow(FilesViewModel files)
		{
			var row = files.ProjectFiles.Single();
			row.SelectedMergedFile = row.ChildFiles[1];

			row.RemoveMergedFileCommand.Execute(null);

			Assert.Equal(new[] { "a", "b.po" }, files.ProjectFiles.Select(file => file.FileName));
			Assert.Equal(new[] { "a.json", "c.json" }, files.ProjectFiles[0].ChildFiles.Select(file => file.FileName));
		}

		/// <summary>
		/// The files merged in the wizard (<see cref="NewProjectWizardWithFilesMerged"/>); the wizard then prepares the
		/// project (its template's scan, conversion, split and analysis) and makes it the studio's current project.
		/// </summary>
		IProject ProjectWithTwoFilesMergedInTheNewProjectWizard()
		{
			var (data, page, _) = NewProjectWizardWithFilesMerged(Mock.Of<IMessageService>());
			page.Location = Path.Combine(_folder, "Manual");
			Assert.True(page.Validate());
			page.Save();
			WaitFor(PrepareProjectJobWizardPage.StartPreparation(data, GlobalServices.JobService));
			data.OnFinish();
			return _projectManagement.CurrentProject;
		}

		/// <summary>
		/// The files merged in the wizard are converted into one bilingual file; the translation and the target generation
		/// of the merged file (the files the batch tasks take: the merged file stands for its children) write each child's
		/// target file. The project opened again has the merged file with its two children, and a child taken out of it
		/// leaves the other on its own.
		/// </summary>
		[Fact]
		public void TwoFilesMergedInTheNewProjectWizardArePreparedTranslatedAndGeneratedAsOneFile()
		{
			var project = ProjectWithTwoFilesMergedInTheNewProjectWizard();
			var provider = _projectManagement.ProjectsProvider;
			var pair = new LanguagePair(CultureInfo.GetCultureInfo("en-US"), CultureInfo.GetCultureInfo("de-DE"));
			var memory = new FileBasedTranslationMemory(Path.Combine(_folder, "Manual.sdltm"), "", pair.SourceCulture, pair.TargetCulture, FuzzyIndexes.SourceWordBased, BuiltinRecognizers.RecognizeAll);
			var unit = new TranslationUnit(new Segment(pair.SourceCulture), new Segment(pair.TargetCulture));
			unit.SourceSegment.Add("Close the lid.");
			unit.TargetSegment.Add("Schließen Sie den Deckel.");
			memory.LanguageDirection.AddTranslationUnit(unit, new ImportSettings());
			project.CascadeItem.CascadeEntryItems = new List<ProjectCascadeEntryItem> { new ProjectCascadeEntryItem(new TranslationProviderItem(memory.Uri, null, true), null, true, true, true, 0) };
			var sequence = provider.Workflow.CreateComplexTaskTemplate("Translate and generate", string.Empty,
				new[] { "Translate", "GenerateTargetTranslation" }.Select(task => provider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks." + task)).ToArray());
			var task = project.CreateNewAutomaticTask(sequence, project.GetTranslatableFiles(German).Where(file => file.MergedFile == null).ToArray());
			using (var request = new ExecuteTasksJobRequest(task))
			{
				WaitFor(GlobalServices.JobService.ScheduleCompoundJob(task.Name, new IJobRequest[] { request }));
			}

			Assert.Equal(TaskStatus.Completed, task.Status);
			var reopened = OtherProviderOf(provider).GetProject(project.Guid);
			var merged = reopened.GetTranslatableFiles(English).OfType<IMergedTranslatableFile>().Single();
			Assert.EndsWith("a.sdlxliff", merged.LocalFilePath);
			Assert.Contains("Press the red button.", File.ReadAllText(merged.LocalFilePath));
			Assert.Contains("Close the lid.", File.ReadAllText(merged.LocalFilePath));
			Assert.Equal(new[] { "a.json", "b.po" }, merged.ChildFiles.Select(file => file.Filename));
			var targets = reopened.GetTranslatableFiles(German).OfType<IMergedTranslatableFile>().Single().ChildFiles;
			Assert.Equal(new[] { "a.json", "b.po" }, targets.Select(file => Path.GetFileName(file.LocalFilePath)));
			Assert.Contains("Press the red button.", File.ReadAllText(targets[0].LocalFilePath));
			Assert.Contains("msgstr \"Schließen Sie den Deckel.\"", File.ReadAllText(targets[1].LocalFilePath));

			var fileData = new ProjectFileData(reopened);
			fileData.RemoveFileFromMergedFile(merged.ChildFiles[1]);
			Assert.Empty(reopened.GetTranslatableFiles().OfType<IMergedTranslatableFile>());
			Assert.All(reopened.GetTranslatableFiles(), file => Assert.Null(file.MergedFile));
			Assert.Equal(new[] { "a.json", "b.po" }, fileData.GetRootFolders()[0].GetFiles().Select(file => file.Filename));
		}

		/// <summary>
		/// The wizard's files page lists the merged file alone, its children under it; merged again with another file, it
		/// is refused with the project's message and the project stays as it was.
		/// </summary>
		[Fact]
		public void AFileMergedInTheNewProjectWizardIsListedAloneAndNotMergedAgain()
		{
			var messages = new Mock<IMessageService>();
			var (data, _, files) = NewProjectWizardWithFilesMerged(messages.Object);
			Assert.Equal(new[] { "a" }, files.ProjectFiles.Select(file => file.FileName));
			Assert.Equal(new[] { "a.json", "b.po" }, files.ProjectFiles.Single().ChildFiles.Select(file => file.FileName));
			AddFiles(files, WriteFile("c.json", "{\"hint\": \"Open the cover.\"}"));

			files.IsSelectedAllChecked = true;
			files.MergeFilesCommand.Execute(null);

			messages.Verify(m => m.ShowError("A merged file, or a file merged into one, cannot be merged again."));
			Assert.Equal(new[] { "a", "c.json" }, files.ProjectFiles.Select(file => file.FileName));
			Assert.Equal(new[] { "a.json", "b.po", "a", "c.json" }, data.Project.GetProjectFiles(English).Select(file => file.Filename));
		}

		/// <summary>
		/// The remove button of the merged file's row takes the child selected under it out of the merged file, back into
		/// the list.
		/// </summary>
		[Fact]
		public void AFileRemovedFromItsMergedFilesRowInTheNewProjectWizardIsListedAgain()
		{
			var (_, _, files) = NewProjectWizardWithFilesMerged(Mock.Of<IMessageService>(), WriteFile("c.json", "{\"hint\": \"Open the cover.\"}"));

			TakeTheSecondChildOutOfTheMergedRow(files);
		}

		/// <summary>
		/// Split, the merged target file gives each child its own part as its bilingual file; unsplit, the children's
		/// bilingual files make the merged file whole again.
		/// </summary>
		[Fact]
		public void AMergedFileSplitIntoItsChildrenIsJoinedAgainWhenUnsplit()
		{
			var merged = ProjectWithTwoFilesMergedInTheNewProjectWizard().GetTranslatableFiles(German).OfType<IMergedTranslatableFile>().Single();

			merged.Split();

			Assert.Equal(MergeState.Split, merged.MergeState);
			var children = merged.ChildFiles.Select(file => File.ReadAllText(file.LocalFilePath)).ToArray();
			Assert.Contains("Press the red button.", children[0]);
			Assert.DoesNotContain("Close the lid.", children[0]);
			Assert.Contains("Close the lid.", children[1]);
			Assert.DoesNotContain("Press the red button.", children[1]);
			Assert.All(merged.ChildFiles, file => Assert.True(file.LatestRevision.IsBilingual));

			merged.UnSplit();

			Assert.Equal(MergeState.Merged, merged.MergeState);
			Assert.Contains("Press the red button.", File.ReadAllText(merged.LocalFilePath));
			Assert.Contains("Close the lid.", File.ReadAllText(merged.LocalFilePath));
		}
	}
}
