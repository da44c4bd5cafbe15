using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Implementation.Dialogs;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using MideLix.ProjectManagement.UI.Actions;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.View;
using Moq;
using Xunit;

namespace Garletor.TranslationStudio.ProjectManagement.Tests
{
	/// <summary>
	/// The project manager view as 025's module joins it: the view, shown while the user has it on (the enable manager
	/// view action), its part from the view part registry (the part's control and view model are WPF, so not made under Mono), and the files dropped on
	/// its projects list opened as the program's projects.
	/// </summary>
	public partial class ProjectManagementServiceTests
	{
		/// <summary>
		/// The enable manager view action, answered yes, turns the manager view on (the program restarts to show it).
		/// </summary>
		[Fact]
		public void TheEnableActionTurnsTheManagerViewOnWithItsPartInItsCentre()
		{
			var settings = _container.GetInstance<IUserSettingsService>();
			settings.IsManagerViewEnabled = false;
			var view = _container.GetAllInstancesFor<IView>().Single(v => v.Id == "ManagerView");
			Assert.False(view.Available);
			var display = new Mock<IDisplayService>();
			display.Setup(d => d.ShowDialog<IWindow<QuestionDialogData>, QuestionDialogData>(It.IsAny<QuestionDialogData>()))
				.Callback<QuestionDialogData>(data => data.ClickedButton = Buttons.Yes);
			var studio = new Mock<IStudio>();
			new EnableManagerViewAction(studio.Object, display.Object, settings, Mock.Of<ITelemetryService>()).Execute();
			Assert.True(view.Available);
			studio.Verify(s => s.Restart());
			var metadata = _container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata.Single(m => m.TargetViewId == "ManagerView");
			Assert.Equal(typeof(ProjectsManagerViewPart), metadata.ViewPartType);
			Assert.Equal(DockedLocation.Center, metadata.Layouts.Single().PreferredLocation);
		}

		/// <summary>
		/// The program's open project services, which the strategy hands each file dropped, refuse local projects without
		/// a licence (a message box), so they are the test's here.
		/// </summary>
		[Fact]
		public void FilesDroppedOnTheManagersListAreOpenedAsProjects()
		{
			var book = Mock.Of<IProject>();
			var open = new Mock<IOpenProjectServices>();
			open.Setup(o => o.OpenSpecificProject("Book.sdlproj", out book));
			Assert.IsType<DragDropFileOpeningStrategy>(_container.GetInstance<IDragDropFileOpeningStrategy>());
			new DragDropFileOpeningStrategy(open.Object).Open(new[] { "Book.sdlproj", "notes.txt" }, out var project);
			Assert.Same(book, project);
			open.Verify(o => o.OpenSpecificProject("notes.txt", out It.Ref<IProject>.IsAny));
		}
	}
}
