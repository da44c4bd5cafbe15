using System;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files.Events;
using Garletor.TranslationStudio.ProjectManagement.FilesView;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	/// <summary>
	/// The files view's folder tree, its part made as the view part registry makes it, and the folder and file
	/// actions that work on it.
	/// </summary>
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The folder tree shows the current project's folders in the language picked; the folder selected lists its
		/// files for the file list.
		/// </summary>
		[Fact]
		public void TheFolderTreeShowsTheCurrentProjectsFoldersAndListsTheFilesOfTheOneSelected()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");
			project.AddTranslatableFile(WriteFile("guide.txt", "Read me"), "docs\\");
			project.Save();
			_projectManagement.CurrentProject = project;
			var metadata = _container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata.Single(m => m.Id == "FilesView_FolderTreeViewPart");
			Assert.Equal("FilesView", metadata.TargetViewId);
			var control = (FolderTreeViewPartControl)((FolderTreeViewPart)_container.GetInstance(metadata.ViewPartType)).GetControl();
			IProjectFile[] listed = null;
			_container.GetInstance<IEventAggregator>().GetEvent<FileListContentsChangedEvent>().Subscribe(e => listed = e.Files);
			var tree = control.FolderTreeControl;
			Assert.NotEqual(System.IntPtr.Zero, tree.Handle);
			Assert.Equal(German, control.ProjectLanguagesComboBox.SelectedLanguage);

			control.ProjectLanguagesComboBox.SelectedLanguage = English;
			Assert.Equal(new[] { "Book" }, tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(node => node.Text));
			Assert.Equal("docs", tree.Nodes[0].Nodes[0].Text);
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			Assert.Equal(new[] { "guide.txt" }, listed.Select(file => file.Filename));
			tree.SelectedNode = tree.Nodes[0];
			Assert.Equal(new[] { "guide.txt", "intro.txt" }, listed.Select(file => file.Filename).OrderBy(name => name));
		}
	}
}
