using System.Collections.ObjectModel;
using System.Linq;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models
{
	/// <summary>
	/// What the project server pages edit, read from the planning settings of a project or template and written back
	/// to them: whether it is published, where, and the users assigned to each language and phase (with due dates
	/// where the page shows them).
	/// </summary>
	public class ProjectServerSettingsModel
	{
		private readonly ProjectPlanningSettings _settings;

		public ProjectServerSettingsModel(ProjectPlanningSettings settings, bool showDueDate)
		{
			_settings = settings;
			PublishOnServer = new Ref<bool>(settings.PublishProject.Value);
			ServerLocation = new ProjectServerLocation { Server = settings.ServerUri.Value, Location = settings.OrganizationPath.Value };
			Assignments = new ObservableCollection<ProjectAssignment>(settings.Assignments.Value.Select(ProjectAssignment.FromSettings));
			ShowDueDate = new Ref<bool>(showDueDate);
		}

		public Ref<bool> PublishOnServer { get; }

		public ProjectServerLocation ServerLocation { get; }

		public ObservableCollection<ProjectAssignment> Assignments { get; }

		public Ref<bool> ShowDueDate { get; }

		/// <summary>
		/// A project to be published needs its server and location.
		/// </summary>
		public bool IsValid => !PublishOnServer.Value || (!string.IsNullOrEmpty(ServerLocation.Server) && !string.IsNullOrEmpty(ServerLocation.Location));

		/// <summary>
		/// Keeps the assignments that name users or a due date.
		/// </summary>
		public void Save()
		{
			_settings.PublishProject.Value = PublishOnServer.Value;
			_settings.ServerUri.Value = ServerLocation.Server;
			_settings.OrganizationPath.Value = ServerLocation.Location;
			_settings.Assignments.Value = Assignments.Where(assignment => assignment.UsersIds.Count > 0 || assignment.DueDate.HasValue)
				.Select(assignment => assignment.ToSettings()).ToList();
		}

		/// <summary>
		/// The page's views find their messenger and the server facades through the service locator while it is open.
		/// </summary>
		public static void WireServiceLocator()
		{
			var messenger = new Messenger();
			ServiceLocator.Default.Register<IMessenger>(() => messenger);
			ServiceLocator.Default.Register<IProjectServerFacadeFactory>(() => new ProjectServersFacedeFactory());
			ServiceLocator.Default.Register<IProjectServersFacade>(() => new ProjectServersFacade());
		}

		public static void UnwireServiceLocator()
		{
			ServiceLocator.Default.Deregister<IMessenger>();
			ServiceLocator.Default.Deregister<IProjectServerFacadeFactory>();
			ServiceLocator.Default.Deregister<IProjectServersFacade>();
		}
	}
}
