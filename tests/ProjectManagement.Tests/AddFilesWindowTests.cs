using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;
using MideLix.ProjectManagement.UI.ViewModel;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The manager's add files window (WPF: its panel here, as its builder makes it for the project selected, over the
		/// command service's file data controller and folder service; its commands' builders name the WPF window): once
		/// loaded it lists the project's files; files added go in through the orchestrator's add files job and are
		/// listed; cancel takes them out again, apply keeps them in the saved project.
		/// </summary>
		[Fact]
		public void TheManagersAddFilesWindowAddsFilesToTheProjectThroughTheAddFilesJob()
		{
			var project = _projectManagement.ProjectsProvider.CreateNewProject(Path.Combine(_folder, "Book", "Book.sdlproj"), English, German, (IProjectTemplate)null);
			project.AddTranslatableFile(WriteFile("intro.txt", "Hello"), "");
			project.Save();
			Assert.NotEqual(IntPtr.Zero, _container.GetInstance<IStudioWindow>().NativeWindow.Handle);
			var service = _container.GetInstance<IAddFilesCommandService>();
			var files = service.GetProjectFileDataController(project);
			var panel = new AddFilesViewModel(_container.GetInstance<IEventAggregator>(), service.GetProjectFolderService(project), service.GetDispatcherService(),
				Mock.Of<IAddFilesViewModelCommands>(), files, _container.GetInstance<IChangeFileTypeService>());
			string[] Listed() => panel.ProjectFiles.Select(file => file.File.Filename).OrderBy(name => name).ToArray();

			files.OnLoaded();
			Assert.Equal(new[] { "intro.txt" }, Listed());
			using (CloseEndedJobDialogs())
			{
				Assert.True(files.AddFiles(new List<string> { WriteFile("notes.txt", "Notes") }));
			}
			Assert.Equal(new[] { "intro.txt", "notes.txt" }, Listed());
			panel.CancelChanges();
			Assert.Equal(new[] { "intro.txt" }, project.GetProjectFiles(English).Select(file => file.Filename));

			using (CloseEndedJobDialogs())
			{
				Assert.True(files.AddFiles(new List<string> { WriteFile("guide.txt", "Read me") }));
			}
			panel.SaveChanges();
			project.ForceReload();
			Assert.Equal(new[] { "guide.txt", "intro.txt" }, project.GetProjectFiles(English).Select(file => file.Filename).OrderBy(name => name));
		}
	}
}
