/*
 * Assigns language files of a published project to users in one workflow phase. Execute validates
 * the four arguments and resolves the phase name to the server's phase id. It then sends one
 * AssignmentInfo carrying every file with the same phase, users and due date, and only then
 * records the assignment in each file's local server-state settings. Any failure after validation
 * is formatted by the API exception handler and returned rather than thrown.
 */
using System;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using Garletor.Desktop.Platform.ServerConnectionPlugin;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
	/// <summary>
	/// Assigns the given language files of a published project, in one workflow phase, to server users with a due
	/// date, which each file's server state then keeps; failures come back as an unsuccessful result holding the
	/// exception, as the assignment jobs expect.
	/// </summary>
	internal class SetFileAssignmentsOperation : AbstractProjectOperation
	{
		private readonly IProjectServerCommuteClientFactory _commuteClientFactory;
		private readonly IApiExceptionHandler _apiExceptionHandler;

		private static string Id => "SetFileAssignmentsOperation";

		public SetFileAssignmentsOperation(IProjectOperationSpecification specification, IProjectServerCommuteClientFactory commuteClientFactory, IApiExceptionHandler apiExceptionHandler)
			: base(specification)
		{
			_commuteClientFactory = commuteClientFactory;
			_apiExceptionHandler = apiExceptionHandler;
		}

		/// <summary>
		/// Takes the phase name, the files, the users and the due date (null for none).
		/// </summary>
		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			// Argument errors throw before the try, so they reach the caller instead of coming
			// back in the result.
			IProjectFile[] projectFiles = ValidateArguments(args, out string phase, out IUser[] users, out DateTime? dueDate);

			try
			{
				ICommuteClient commuteClient = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
				// A null or unknown phase name yields -1, which is still sent as the phase id.
				int phaseId = GetProjectPhaseId(project, phase, commuteClient);
				// Null users are dropped; an empty user array gives no assignees.
				string[] assignees = users.Where(user => user != null).Select(user => user.UserId).ToArray();
				var assignmentInfo = new AssignmentInfo
				{
					DueDate = dueDate,
					LanguageFiles = projectFiles.Select(file => new LanguageFileAssignmentInfo
					{
						LanguageFileId = file.Guid,
						ProjectPhaseId = phaseId,
						DueDate = dueDate,
						AssigneeProjectUsers = assignees
					}).ToArray()
				};
				commuteClient.SetFileAssignments(project.Guid, assignmentInfo);
				// Local settings change only after the server call returns, so a server failure
				// leaves them as they were.
				foreach (IProjectFile projectFile in projectFiles)
				{
					projectFile.Settings.GetSettingsGroup<LanguageFileServerStateSettings>()
						.SetAssignment(phase, assignees, dueDate, project.PublishProjectOperation.ServerUserName);
				}
			}
			catch (Exception ex)
			{
				// The handler gets a map from each file id to its name in the project; duplicate
				// file ids would make ToDictionary throw inside this catch.
				Exception exception = _apiExceptionHandler.FormatApiException(ex, projectFiles.ToDictionary(pf => pf.Guid, pf => pf.FilenameInProject));
				return new SimpleBooleanProjectOperationResult { IsSuccesful = false, Result = exception };
			}

			return new SimpleBooleanProjectOperationResult { IsSuccesful = true };
		}

		public override bool IsAllowed(IProject project, string operationId) => Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);

		private static IProjectFile[] ValidateArguments(object[] args, out string phase, out IUser[] users, out DateTime? dueDate)
		{
			if (args == null)
				throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
			if (args.Length != 4)
				throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);

			phase = args[0] as string;
			if (!(args[1] is IProjectFile[] projectFiles))
				throw new ArgumentException(StringResources.FilesOperationNullFilesArgumentMessage);
			if (projectFiles.Length == 0)
				throw new ArgumentException(StringResources.FilesOperationEmptyFilesArgumentMessage);

			// A missing or wrongly typed users argument becomes an empty array, and a due date
			// that isn't a DateTime becomes null, with no error.
			users = args[2] as IUser[] ?? new IUser[0];
			dueDate = args[3] as DateTime?;

			return projectFiles;
		}

		/// <summary>
		/// The server's phase of that name, its custom name first; -1 when the server has none of that name.
		/// </summary>
		private static int GetProjectPhaseId(IProject project, string phaseName, ICommuteClient commuteClient)
		{
			if (phaseName == null)
				return -1;

			ProjectPhaseInfo[] projectPhases = commuteClient.GetProjectPhases(project.Guid);
			// Custom names are tried before standard names, both ignoring case; for example,
			// "review" matches a phase custom-named "Review" before one whose standard name is
			// "Review".
			ProjectPhaseInfo projectPhaseInfo = projectPhases.FirstOrDefault(phase => phaseName.Equals(phase.CustomName, StringComparison.InvariantCultureIgnoreCase))
				?? projectPhases.FirstOrDefault(phase => phaseName.Equals(phase.Name, StringComparison.InvariantCultureIgnoreCase));

			return projectPhaseInfo?.ProjectPhaseId ?? -1;
		}

		public override bool Equals(object obj)
		{
			return obj is SetFileAssignmentsOperation;
		}

		public override int GetHashCode()
		{
			return 61734457;
		}
	}
}
