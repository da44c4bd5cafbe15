/*
 * Checks files out on the server and stores the server user and one shared UTC timestamp in local
 * settings. The settings are written for each file and for each child of a merged file. Execute
 * validates a single non-empty IEnumerable<IProjectFile>, calls the server once with all the
 * Guids, and updates settings only after that call succeeds. On failure it returns an unsuccessful
 * result carrying an exception formatted by the API handler, and a FileCanceledException also
 * flags the files and their children as canceled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using GARLETOR.ApiClientSDK.GS.Exceptions.SpecificException;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
	public class CheckOutFilesOperation : AbstractProjectOperation, IProjectOperation
	{
		private readonly IProjectServerCommuteClientFactory _commuteClientManager;
		private readonly IApiExceptionHandler _apiExceptionHandler;

		private static string Id => "CheckOutFilesOperation";

		public CheckOutFilesOperation(IProjectOperationSpecification specification, IProjectServerCommuteClientFactory commuteClientManager, IApiExceptionHandler apiExceptionHandler)
			: base(specification)
		{
			_commuteClientManager = commuteClientManager;
			_apiExceptionHandler = apiExceptionHandler;
		}

		private static IEnumerable<IProjectFile> ValidateArguments(object[] args)
		{
			if (args == null)
				throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
			if (args.Length != 1)
				throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);

			// Any IEnumerable is accepted, not only an array. The sequence is enumerated by Any
			// here and again several times in Execute, so a lazily built sequence is evaluated
			// more than once.
			var source = args[0] as IEnumerable<IProjectFile>;
			if (source == null)
				throw new ArgumentException(StringResources.FilesOperationNullFilesArgumentMessage);
			if (!source.Any())
				throw new ArgumentException(StringResources.FilesOperationEmptyFilesArgumentMessage);
			return source;
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
		}

		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			// Validation sits outside the try, so a bad argument throws instead of producing a
			// failed result.
			IEnumerable<IProjectFile> projectFiles = ValidateArguments(args);

			try
			{
				ICommuteClient commuteClient = _commuteClientManager.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
				commuteClient.CheckOutLanguageFiles(project.Guid, (from f in projectFiles
															 select f.Guid).ToArray());
				string serverUserName = project.PublishProjectOperation.ServerUserName;
				// This is read once so that every file and child gets an identical check-out time.
				DateTime utcNow = DateTime.UtcNow;
				foreach (IProjectFile projectFile in projectFiles)
				{
					LanguageFileServerStateSettings settingsGroup = projectFile.Settings.GetSettingsGroup<LanguageFileServerStateSettings>();
					settingsGroup.CheckedOutTo.Value = serverUserName;
					settingsGroup.CheckedOutAt.Value = utcNow;

					// Children of a merged file get the same owner and time as their parent.
					if(projectFile is IMergedTranslatableFile parent)
					{
						foreach (ITranslatableFile translatableFile in parent.ChildFiles)
						{
							settingsGroup = translatableFile.Settings.GetSettingsGroup<LanguageFileServerStateSettings>();
							settingsGroup.CheckedOutTo.Value = serverUserName;
							settingsGroup.CheckedOutAt.Value = utcNow;
						}
					}
				}

				return new SimpleBooleanProjectOperationResult { IsSuccesful = true };
			}
			catch (Exception ex)
			{
				// The map keyed by Guid lets the handler name the affected files. Duplicate Guids
				// in the input would make ToDictionary throw inside this catch.
				Exception exception = _apiExceptionHandler.FormatApiException(ex, projectFiles.ToDictionary(pf => pf.Guid, pf => pf.FilenameInProject));
				if (ex is FileCanceledException)
					SetCanceledStatus(projectFiles);
				return new SimpleBooleanProjectOperationResult { IsSuccesful = false, Result = exception };
			}
		}

		/// <summary>
		/// Sets IsCanceled on each file and, for merged files, on each child. Nothing here clears
		/// the flag again.
		/// </summary>
		private void SetCanceledStatus(IEnumerable<IProjectFile> projectFiles)
		{
			foreach (var projectFile in projectFiles)
			{
				var settingsGroup = projectFile.Settings.GetSettingsGroup<LanguageFileServerStateSettings>();
				settingsGroup.IsCanceled.Value = true;
				if (projectFile is IMergedTranslatableFile parent)
				{
					foreach (var sublanguageFile in parent.ChildFiles)
					{
						settingsGroup = sublanguageFile.Settings.GetSettingsGroup<LanguageFileServerStateSettings>();
						settingsGroup.IsCanceled.Value = true;
					}
				}
			}
		}

		/// <summary>
		/// All instances compare equal, consistent with the constant hash code.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is CheckOutFilesOperation;
		}

		public override int GetHashCode()
		{
			return 42836237;
		}
	}
}
