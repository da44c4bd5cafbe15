/*
 * Finds downloaded files that are checked out to the local user and whose latest version is still
 * pending check-in, then checks them in through the project's own operations. Execute first
 * validates and unpacks the two file lists from the arguments, then stores the project and both
 * lists in fields that GetFilesToCheckIn and ShowNotificationForLimitedTime read, so those helpers
 * only work after Execute has set them. After a successful check-in it synchronizes server project
 * data and appends the checked-in files to the caller's check-in list. Whenever candidates were
 * found it also shows a time-limited notification and logs an information message.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
	using Microsoft.Extensions.Logging;
	using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
	using Garletor.ProjectApi;
	using Garletor.ProjectApi.Server.Model;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class AutomaticCheckInOperation : AbstractProjectOperation
	{
		private readonly INotificationShower _notificationShower;
		private readonly ILogger _logger;
		/// <summary>
		/// Set from args on every Execute call; these hold the same list objects the caller passed,
		/// so adding to them changes the caller's lists.
		/// </summary>
		private List<IProjectFile> _filesToCheckIn;
		private List<IProjectFile> _filesToDownload;
		private IProject _project;
		private const string AutomaticCheckInLogMessage = "To avoid incorrect duplicate versions, Studio checked in your saved file automatically into the GroupShare project.";

		private static string Id => "AutomaticCheckInOperation";

		public AutomaticCheckInOperation(IProjectOperationSpecification specification, ILoggerFactory loggerFactory, INotificationShower notificationShower)
			: base(specification)
		{
			_notificationShower = notificationShower;
			_logger = loggerFactory.CreateLogger<AutomaticCheckInOperation>();
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			// The id is compared ignoring case, so "automaticcheckinoperation" also matches before
			// the base class check runs.
			return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
		}

		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			// Validation must come first, because GetArguments casts args[0] and args[1] directly
			// and would throw on a short array or a wrong type.
			ValidateArguments(args);
			(_filesToCheckIn, _filesToDownload) = GetArguments(args);

			_project = project;

			var filesForAutomaticCheckIn = GetFilesToCheckIn();
			// A null result means version lookup threw and was logged, and it is handled like an
			// empty list: nothing is checked in and no notification is shown.
			if (filesForAutomaticCheckIn != null && filesForAutomaticCheckIn.Any())
			{
				var checkInOperationResult = _project.ExecuteOperation("CheckInFilesOperation", filesForAutomaticCheckIn.ToArray(), StringResources.StudioAutomaticCheckin_Comment);
				if (checkInOperationResult.IsSuccesful)
				{
					// Server data is synchronized only after a successful check-in.
					_project.ExecuteOperation("SynchronizeServerProjectDataOperation", null);
					// Because _filesToCheckIn is the list passed as args[0], the caller sees the
					// automatically checked-in files after Execute returns.
					_filesToCheckIn.AddRange(filesForAutomaticCheckIn);
				}

				// The notification and log entry follow whenever candidates were found, whether or
				// not the check-in succeeded.
				ShowNotificationForLimitedTime();
				_logger.LogInformation(AutomaticCheckInLogMessage);
			}

			// The returned result is successful on every path that gets this far, including when
			// nothing was checked in.
			return new SimpleBooleanProjectOperationResult { IsSuccesful = true };
		}

		private void ShowNotificationForLimitedTime()
		{
			var notificationGuid = Guid.NewGuid();
			// Both the clear action and ShowForLimitedTime use this name, which ties the
			// notification created above to the group being shown.
			var groupName = "CheckInAutomaticallyGroup";

			_notificationShower.Create(StringResources.CheckIn_AutomaticallyCheckInFiles_Title, notificationGuid)
				.WithOwner(_project.Guid)
				.WithAlwaysVisibleDetails(new List<string> { StringResources.CheckIn_AutomaticallyCheckInFiles_Message })
				.WithClearAction(groupName);
			_notificationShower.ShowForLimitedTime(groupName, StringResources.CheckIn_AutomaticallyCheckInFiles_GroupTitle, 30);
		}

		private List<IProjectFile> GetFilesToCheckIn()
		{
			try
			{
				var filesToCheckIn = new List<IProjectFile>();
				foreach (var projectFile in _filesToDownload)
				{
					// Only files checked out to the local user are queried for versions; all
					// others are skipped.
					if (projectFile.CheckedOutToMe)
					{
					    var operationResult = _project.ExecuteOperation("GetLangugeFileVersionsOperation", projectFile.Guid, true);
					    
					    // The operation's untyped Result is cast to a version array; the last
					    // element is treated as the current version.
					    var languageFileVersions = (LanguageFileVersion[])operationResult.Result;
						// Make sure the project file is checked out to the local user, and that the current version is pending check in.
						var languageFileVersion = languageFileVersions.Last();
						if (languageFileVersion.PendingCheckIn)
						{
							filesToCheckIn.Add(projectFile);
						}
					}
				}

				return filesToCheckIn;
			}
			catch (Exception exception)
			{
				_logger.LogError(exception, "Error when getting file versions.");
				// Any failure in the loop discards files already collected and returns null, which
				// Execute treats as nothing to check in.
				return null;
			}
		}

		private (List<IProjectFile> filesToCheckIn, List<IProjectFile> filesToDownload) GetArguments(object[] args)
		{
			return ((List<IProjectFile>)args[0], (List<IProjectFile>)args[1]);
		}

		private void ValidateArguments(object[] args)
		{
			if (args == null)
			{
				throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
			}
			if (args.Length != 2)
			{
				throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);
			}
			if (!(args[0] is List<IProjectFile>))
			{
				// The argument position is reported 1-based, so args[0] is reported as 1 and
				// args[1] as 2.
				throw new ArgumentException(string.Format(StringResources.ProjectOperation_WrongArgumentType, typeof(List<IProjectFile>), 1));
			}
			if (!(args[1] is List<IProjectFile>))
			{
				throw new ArgumentException(string.Format(StringResources.ProjectOperation_WrongArgumentType, typeof(List<IProjectFile>), 2));
			}
		}
	}
}
