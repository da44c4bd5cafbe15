using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.TranslationStudio.Common.Tasks;

namespace Garletor.TranslationStudio.ProjectManagement.FilesView
{
	/// <summary>
	/// The files view's file data: the project's files in the language shown, under the project's root folder, and,
	/// where the project has manual tasks assigned to the current user or sent by the user to others, a root folder of
	/// each kind holding the files of those tasks. The separator, file system wrappers and telemetry service its
	/// callers pass serve the preparation of files added, which the batch processing wizard runs here.
	/// </summary>
	internal class ProjectExplorerFileData : ProjectFileData, IProjectFileData
	{
		private readonly ILogger<ProjectExplorerFileData> _logger;

		public ProjectExplorerFileData(IProject project, Language language, IAutomaticTasksSeparator automaticTasksSeparator,
			IFile fileWrapper, IDirectory directoryWrapper, ILogger<ProjectExplorerFileData> logger,
			IStudioTelemetryRegistrationService studioTelemetryRegistrationService)
			: base(project)
		{
			_logger = logger;
			Language = language;
			BuildTaskFolders();
		}

		/// <summary>
		/// Raised when the folders have been built again from the project (<see cref="Refresh"/>).
		/// </summary>
		public event EventHandler Refreshed;

		public IEnumerable<IManualTask> MyTasks { get; private set; }

		public IEnumerable<IManualTask> SentTasks { get; private set; }

		/// <summary>
		/// The root folder of the files of <see cref="MyTasks"/>; null when there are none.
		/// </summary>
		public Folder MyTasksFolder { get; private set; }

		/// <summary>
		/// The root folder of the files of <see cref="SentTasks"/>; null when there are none.
		/// </summary>
		public Folder SentTasksFolder { get; private set; }

		/// <summary>
		/// The project's root folder, then the task folders there are.
		/// </summary>
		public new List<Folder> GetRootFolders()
		{
			var roots = base.GetRootFolders();
			roots.AddRange(new[] { MyTasksFolder, SentTasksFolder }.Where(folder => folder != null));
			return roots;
		}

		/// <summary>
		/// Builds the folders again from the project's files and tasks.
		/// </summary>
		public new void Refresh()
		{
			base.Refresh();
			BuildTaskFolders();
			_logger?.LogDebug("Files view folders of {Project} built again", Project.Name);
			Refreshed?.Invoke(this, EventArgs.Empty);
		}

		private void BuildTaskFolders()
		{
			var currentUserId = Project.ProjectsProvider?.UserProvider?.CurrentUser?.UserId;
			var tasks = Project.ManualTasks ?? new IManualTask[0];
			MyTasks = tasks.Where(task => task.IsTaskAssignedToUser(currentUserId)).ToList();
			SentTasks = tasks.Where(task => currentUserId != null && task.AssignedBy?.UserId == currentUserId
				&& !task.IsTaskAssignedToUser(currentUserId)).ToList();
			MyTasksFolder = TaskFolder(MyTasks, StringResources.FilesView_MyTasksFolder);
			SentTasksFolder = TaskFolder(SentTasks, StringResources.FilesView_SentTasksFolder);
		}

		private static Folder TaskFolder(IEnumerable<IManualTask> tasks, string name)
		{
			if (!tasks.Any())
			{
				return null;
			}
			var files = tasks.SelectMany(task => task.Files ?? new IManualTaskFile[0]).Select(file => file.ProjectFile)
				.Where(file => file != null).Distinct().ToArray();
			return Folder.CreateFileStructure(files, name);
		}
	}
}
