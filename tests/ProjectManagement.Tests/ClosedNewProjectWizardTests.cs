using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;
using Garletor.TranslationStudio.Common.Jobs;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.ViewModel;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The new project wizard's one-step page (<c>OneStepWizardPage</c>) without its view, which is WPF: its view models
		/// are built as the page builds them, and loaded as the page loads them when its view first shows.
		/// </summary>
		public class OneStepPage : AbstractWPFWizardPage<IProjectWizardData>
		{
			public OneStepPage()
			{
				SetControl(Mock.Of<IWizardControl>());
			}

			public FilesViewModel Files { get; private set; }

			public override void OnShow(bool first, bool back)
			{
				CanFinish = false;
			}

			protected override IWizardPageViewModel BuildViewModel(IWizardPageSite<IProjectWizardData> site)
			{
				var (oneStepViewModel, files) = new OneStepViewModelBuilder().Build(site, new ProjectReferenceProvider(site.Data.ProjectManagementService));
				Files = files;
				return oneStepViewModel;
			}

			/// <summary>
			/// The page's view shows: the page's model makes the project, and the files part takes it (what its loaded
			/// command does with the view's WPF event).
			/// </summary>
			public void Loaded()
			{
				ViewLoaded();
				Files.FileDataController.OnLoaded();
			}
		}

		/// <summary>The new project wizard with its one-step page, in its window (WPF, so the test's).</summary>
		class NewProjectWizard : AbstractWizard<IProjectWizardData>
		{
			readonly IWizardPageReference<IProjectWizardData> _page = new WizardPageReference<IProjectWizardData, OneStepPage>("ProjectWizard_OneStep", "Project", null, null);

			public NewProjectWizard(IProjectWizardData data, IWizardForm<IProjectWizardData> form) : base("ProjectWizard", data, form)
			{
			}

			public OneStepPage Page => (OneStepPage)_page.WizardPage;

			protected override void AddWizardPages()
			{
				AddWizardPage(_page);
			}
		}

		/// <summary>
		/// The new project wizard as the program shows it, over the data the program makes (naming the template), its
		/// window closing as the WPF window closes: when the wizard closes it.
		/// </summary>
		(NewProjectWizard, Mock<IWizardForm<IProjectWizardData>>) ShowNewProjectWizard(string template)
		{
			var data = NewProjectWizardData(template);
			var form = new Mock<IWizardForm<IProjectWizardData>>();
			form.Setup(f => f.Close(It.IsAny<WizardDialogResult>())).Raises(f => f.Closed += null, EventArgs.Empty);
			var wizard = new NewProjectWizard(data, form.Object);
			wizard.Show(null);
			return (wizard, form);
		}

		void AddFiles(FilesViewModel files, params string[] paths)
		{
			WaitFor(GlobalServices.JobService.ScheduleJob(new AddFileJobRequest(files.FileDataController.FileData, files.FileDataController.SelectedFolder, paths)));
		}

		/// <summary>The data the program makes for a new project wizard, named, from the template.</summary>
		IProjectWizardData NewProjectWizardData(string template)
		{
			var data = _projectManagement.CreateNewProjectWizardData();
			data.ProjectName = "Manual";
			data.SelectedProjectTemplate = template;
			return data;
		}

		/// <summary>The program's window, active, and a template to make the wizards' projects from.</summary>
		string StartNewProjectWizards()
		{
			StartPluginRegistry();
			var window = _container.GetInstance<IStudioWindow>();
			Assert.NotEqual(IntPtr.Zero, window.NativeWindow.Handle);
			StudioPlatform.Studio = Mock.Of<IStudio>(studio => studio.ActiveWindow == window);
			return _projectManagement.ProjectsProvider.ImportProjectTemplate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Prepare.sdltpl")).FilePath;
		}

		/// <summary>
		/// A new project wizard cancelled after files were added to its project (which the cancel deletes): a new wizard's
		/// files part takes its own project, and the remove button of its merged file's row lists the child taken out
		/// again, each at the first try.
		/// </summary>
		[Fact]
		public void ANewProjectWizardAfterOneCancelledWithFilesLoadsItsFilesAndListsAChildTakenOutOfItsMergedRow()
		{
			var template = StartNewProjectWizards();
			// The user answers yes when the wizard asks whether to cancel.
			GlobalServices.Context.RegisterService(Mock.Of<IMessageService>(m => m.AskYesNoQuestion(It.IsAny<string>()) == Buttons.YES), typeof(IMessageService));
			var (cancelled, cancelledForm) = ShowNewProjectWizard(template);
			cancelled.Page.Loaded();
			AddFiles(cancelled.Page.Files, WriteFile("x.json", "{\"hint\": \"Lift the lid.\"}"));
			// Cancel, as the wizard's window cancels: the wizard is asked, then the window closes.
			var cancel = new CancelEventArgs();
			cancelledForm.Raise(f => f.Cancel += null, cancel);
			Assert.False(cancel.Cancel);
			cancelledForm.Object.Close(WizardDialogResult.Cancel);
			Assert.Null(cancelled.Data.Project);

			var (wizard, _) = ShowNewProjectWizard(template);
			wizard.Page.Loaded();
			MergeFiles(wizard.Page.Files, WriteFile("c.json", "{\"hint\": \"Open the cover.\"}"));
			TakeTheSecondChildOutOfTheMergedRow(wizard.Page.Files);
		}

		/// <summary>
		/// Two new project wizards open (the wizard is shown modeless): a child taken out of a merged row in one is not
		/// added to the other's file list.
		/// </summary>
		[Fact]
		public void AChildTakenOutOfAMergedRowInOneNewProjectWizardLeavesAnotherOpenWizardsFileListAsItWas()
		{
			var template = StartNewProjectWizards();
			var (other, _) = ShowNewProjectWizard(template);
			other.Page.Loaded();
			AddFiles(other.Page.Files, WriteFile("x.json", "{\"hint\": \"Lift the lid.\"}"));
			var (wizard, _) = ShowNewProjectWizard(template);
			wizard.Page.Loaded();
			MergeFiles(wizard.Page.Files, WriteFile("c.json", "{\"hint\": \"Open the cover.\"}"));

			TakeTheSecondChildOutOfTheMergedRow(wizard.Page.Files);

			Assert.Equal(new[] { "x.json" }, other.Page.Files.ProjectFiles.Select(file => file.FileName));
		}

		/// <summary>
		/// New Folder on a new project wizard's files part, the root selected (what its command does after its dialog's OK):
		/// the folder is made and added to the project without an error, the root's node has it, and the files part is told
		/// of it and selects it.
		/// </summary>
		[Fact]
		public void NewFolderOnANewProjectWizardsFilesPartAddsTheFolderUnderTheRoot()
		{
			var template = StartNewProjectWizards();
			var messages = new Mock<IMessageService>();
			GlobalServices.Context.RegisterService(messages.Object, typeof(IMessageService));
			var (wizard, _) = ShowNewProjectWizard(template);
			wizard.Page.Loaded();
			var files = wizard.Page.Files;
			var root = files.FileDataController.SelectedFolder;
			object added = null;

			using (_container.GetInstance<IEventAggregator>().GetEvent<ProjectFoldersChangedEvent>().Subscribe(e => added = e.Action == FoldersChangedAction.Added ? e.Value : added))
			using (CloseEndedJobDialogs())
			{
				files.FileDataController.CreateFolder(root, "docs");
			}

			messages.Verify(m => m.ShowError(It.IsAny<string>()), Times.Never);
			Assert.Same(root.SubFolder("docs"), added);
			Assert.Equal(new[] { "docs" }, ((ProjectDirectory)files.ProjectFolders.Single()).Items.Select(folder => folder.Name));
			Assert.Same(added, files.SelectedProjectDirectory.Folder);
		}
	}
}
