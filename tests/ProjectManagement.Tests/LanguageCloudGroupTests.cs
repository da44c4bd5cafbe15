using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.ProjectApi;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The files view's download all files action, which the home ribbon's language cloud group places by its id, is
		/// one of the program's actions (the language cloud module's); it is for a cloud project's task files, so it stays
		/// disabled on a local project.
		/// </summary>
		[Fact]
		public void TheDownloadAllFilesActionOfTheLanguageCloudGroupIsTheProgramsAndIdleOnALocalProject()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");
			project.Save();
			_projectManagement.CurrentProject = project;
			var metadata = _container.GetAllInstancesFor<IActionMetaData>().Single(m => m.Id == "FilesView_FileListViewPart_DownloadAllFilesAction");
			var action = (AbstractAction)_container.GetInstance(metadata.ActionType);

			action.Init();
			Assert.False(action.Enabled);
		}
	}
}
