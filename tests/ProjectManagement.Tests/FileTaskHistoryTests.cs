/*
 * Builds a project with one text file that has had a scan task created for it, makes the files
 * view's task history part from the type its view part registry metadata names, and drives it only
 * through selection-changed events on the event aggregator. The part's "Tasks" list fills for a
 * selected file, empties for an empty selection, and stays empty after the part is disposed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The files view's task history part (the packaging module's) lists the tasks of the file selected in the file list
		/// (until it is disposed).
		/// </summary>
		[Fact]
		public void TheFilesViewsTaskHistoryPartListsTheTasksOfTheFileSelected()
		{
			StartPluginRegistry();
			var provider = _projectManagement.ProjectsProvider;
			var project = provider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			var file = project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");
			// Creating the scan task gives the file exactly one task history entry, which the
			// list's single row is later compared against.
			project.CreateNewAutomaticTask(provider.Workflow.GetTaskTemplateById("Garletor.ProjectApi.AutomaticTasks.Scan"), new IProjectFile[] { file });
			var metadata = _container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata.Single(m => m.Id == "FilesView_TaskHistoryViewPart");
			Assert.Equal("FilesView", metadata.TargetViewId);
			// The part is resolved by the type recorded under that id, so the test exercises
			// whichever type the registry holds.
			var part = (IViewPart)_container.GetInstance(metadata.ViewPartType);
			part.Init(Mock.Of<IViewPartSite>(), null);
			// Find with false searches only the control's direct children, and Single throws
			// unless exactly one "Tasks" control is there.
			var tasks = (ListView)((Control)part.GetControl()).Controls.Find("Tasks", false).Single();

			_container.GetInstance<IEventAggregator>().Publish(new FilesListSelectedFilesChangedEvent(new IProjectFile[] { file }));
			Assert.Equal(file.TaskFileHistory.Single().Task.Name, tasks.Items.Cast<ListViewItem>().Single().Text);
			// Sub item 1 is the row's second column, here holding the status text of the newly
			// created task.
			Assert.Equal("Created", tasks.Items[0].SubItems[1].Text);
			// An empty selection clears the list rather than leaving the last file's tasks in it.
			_container.GetInstance<IEventAggregator>().Publish(new FilesListSelectedFilesChangedEvent(new IProjectFile[0]));
			Assert.Empty(tasks.Items);
			// Disposed, the part no longer follows the selection.
			part.Dispose();
			// This selection would fill the list again if the part were still subscribed, so an
			// empty list shows the dispose took its handler away.
			_container.GetInstance<IEventAggregator>().Publish(new FilesListSelectedFilesChangedEvent(new IProjectFile[] { file }));
			Assert.Empty(tasks.Items);
		}
	}
}
