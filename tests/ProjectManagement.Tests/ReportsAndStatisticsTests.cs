using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.TranslationStudio.ProjectManagement.FilesView;
using Garletor.TranslationStudio.ProjectManagement.ReportsView;
using Garletor.TranslationStudio.ProjectManagement.ReportsView.Actions;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	/// <summary>
	/// The reports view and the statistics parts as the module registers them, over a project the program's preparing
	/// template (conversion, split and analysis) has prepared.
	/// </summary>
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The current project, made from the preparing template with a PO file and prepared by its start task.
		/// </summary>
		IProject PreparedProject()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var template = provider.ImportProjectTemplate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Prepare.sdltpl"));
			var project = provider.CreateNewProject("Manual", template.LanguageDirections[0].SourceLanguage,
				template.LanguageDirections.Select(direction => direction.TargetLanguage).ToArray(), template, Path.Combine(_folder, "Manual"));
			project.AddTranslatableFile(WriteFile("intro.po", "msgid \"Close the lid.\"\nmsgstr \"\"\n"), string.Empty);
			var task = project.CreateNewAutomaticTask(project.StartTaskTemplate, project.GetTranslatableFiles(project.SourceLanguage));
			using (var request = new ExecuteTasksJobRequest(task))
			{
				WaitFor(GlobalServices.JobService.ScheduleCompoundJob(task.Name, new IJobRequest[] { request }));
			}
			_projectManagement.CurrentProject = project;
			return project;
		}

		/// <summary>A part's site in its view, with the view's command bars.</summary>
		static IViewPartSite Site() => new Mock<IViewPartSite> { DefaultValue = DefaultValue.Mock }.Object;

		IViewPartMetadata Metadata(string id) => _container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata.Single(m => m.Id == id);

		/// <summary>
		/// The reports view's explorer bar lists the current project's reports (an analysis for each target language) and
		/// the report part shows the one picked; the delete action deletes it once the user confirms.
		/// </summary>
		[Fact]
		public void TheReportsViewShowsTheCurrentProjectsReportsAndTheDeleteActionDeletesTheOnePicked()
		{
			var project = PreparedProject();
			var window = _container.GetInstance<IStudioWindow>();
			if (!window.Views.TryGetValue("ReportsView", out var view))
			{
				// As the window loads the views of the program's view registry.
				window.Views["ReportsView"] = view = _container.GetAllInstancesFor<IView>().Single(v => v.Id == "ReportsView");
			}
			Assert.Equal(typeof(ReportViewPart), Metadata("ReportsView_ReportViewPart").ViewPartType);
			var print = new PrintReportAction(_container.GetInstance<IEventAggregator>());
			var delete = new DeleteReportAction(window, _container.GetInstance<IEventAggregator>());
			// The user's answer to the delete question is yes.
			var part = new ReportViewPart(window, _container.GetInstance<IEventAggregator>(), _container.GetInstance<IExceptionHandlingService>(),
				Mock.Of<IMessageService>(m => m.AskYesNoQuestion(It.IsAny<string>()) == Buttons.Yes), _container.GetInstance<IJobService>(), _projectManagement);
			part.Init(Site(), null);
			var control = (ReportViewPartControl)part.GetControl();
			var explorer = (ReportsExplorerBarControl)view.GetExplorerBarControl();

			Assert.Equal(2, explorer.TreeView.Nodes.Count);
			Assert.Same(explorer.Reports.First(), control.ReportControl.Report);
			Assert.True(print.Enabled);
			// Without a report picked, the part lists the reports.
			explorer.ActiveReport = null;
			Assert.True(control.IsShowingReportsList);
			Assert.Equal(2, control.ReportListControl.List.Rows.Count);
			var german = explorer.Reports.Single(report => report.Language.Equals(German));
			explorer.ActiveReport = german;
			Assert.Same(german, control.ReportControl.Report);
			Assert.Contains("analyse", control.ReportControl.Controls.OfType<TextBox>().Single().Text);

			delete.Execute();
			Assert.DoesNotContain(project.AutomaticTasks.SelectMany(task => task.Reports), report => german.Language.Equals(report.Language));
			Assert.False(File.Exists(((Garletor.ProjectApi.Implementation.Report)german).LocalFilePath));
			Assert.Equal(new Garletor.Core.Globalization.Language("fr-FR"), explorer.Reports.Single().Language);
		}

		/// <summary>
		/// The files view's analysis statistics part shows the analysis of the target files selected in the files list.
		/// </summary>
		[Fact]
		public void TheFilesViewsAnalysisStatisticsPartShowsTheAnalysisOfTheTargetFileSelected()
		{
			var project = PreparedProject();
			var list = (FileListViewPartControl)((FileListViewPart)_container.GetInstance(Metadata("FilesView_FileListViewPart").ViewPartType)).GetControl();
			var part = (FilesView.AnalysisStatisticsViewPart)_container.GetInstance(Metadata("FilesView_AnalysisStatisticsViewPart").ViewPartType);
			part.Init(Site(), _container.GetInstance<IUserSettingsService>().UserSettings.GetSettingsGroup("FilesView_AnalysisStatisticsViewPart"));
			var table = ((AnalysisStatisticsViewPartControl)part.GetControl()).TableControl;
			Assert.NotEqual(IntPtr.Zero, list.List.Handle);

			var tree = (FolderTreeViewPartControl)((FolderTreeViewPart)_container.GetInstance(Metadata("FilesView_FolderTreeViewPart").ViewPartType)).GetControl();
			Assert.NotEqual(IntPtr.Zero, tree.FolderTreeControl.Handle);
			tree.ProjectLanguagesComboBox.SelectedLanguage = German;
			tree.FolderTreeControl.SelectedNode = tree.FolderTreeControl.Nodes[0];
			list.List.Items.Cast<ListViewItem>().Single().Selected = true;
			var analysis = project.GetTranslatableFiles(German).Single().AnalysisStatistics;
			Assert.StartsWith("intro.po", table.Columns[1].Text);
			Assert.Equal(3, analysis.Total.Words);
			// The total is the last row; the words are new.
			Assert.Equal("3", table.Items[table.Items.Count - 1].SubItems[1].Text);
			Assert.Equal(analysis.New.Words.ToString(), table.Items.Cast<ListViewItem>().Single(row => row.Text == Common.StringResources.FileListControl_New).SubItems[1].Text);
		}
	}
}
