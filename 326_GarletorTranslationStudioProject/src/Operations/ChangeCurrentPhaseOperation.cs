/*
 * Moves a set of project files to a named project phase on the server, then records the new phase
 * in each file's local server-state settings. Execute takes three arguments: a phase name, a file
 * array and a comment. GetProjectPhaseId turns the phase name into a server phase id. Execute then
 * sends one PhaseOperationInfo holding one entry per file, and writes the phase locally only after
 * that call returns. Any exception becomes a failed result, and a FileCanceledException also flags
 * every file, and every child of a merged file, as canceled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using GARLETOR.ApiClientSDK.GS.Exceptions.SpecificException;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
	internal class ChangeCurrentPhaseOperation : AbstractProjectOperation
	{
		private readonly IProjectServerCommuteClientFactory _commuteClientFactory;
		private readonly IApiExceptionHandler _apiExceptionHandler;

		private static string Id => "ChangeCurrentPhaseOperation";

		public ChangeCurrentPhaseOperation(IProjectOperationSpecification specification, IProjectServerCommuteClientFactory commuteClientFactory, IApiExceptionHandler apiExceptionHandler)
			: base(specification)
		{
			_commuteClientFactory = commuteClientFactory;
			_apiExceptionHandler = apiExceptionHandler;
		}

		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			// ValidateArguments runs outside the try, so bad arguments reach the caller as
			// exceptions rather than as a failed result.
			IProjectFile[] projectFiles = ValidateArguments(project, out string phase, out var comments, args);

			try
			{
				ICommuteClient commuteClient = _commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
				var phaseOperationInfo = new PhaseOperationInfo
				{
					Comment = comments,
					LanguageFilePhases = new LanguageFilePhaseInfo[projectFiles.Length]
				};
				for (int index1 = 0; index1 < projectFiles.Length; ++index1)
				{
					phaseOperationInfo.LanguageFilePhases[index1] = new LanguageFilePhaseInfo()
					{
						LanguageFileId = projectFiles[index1].Guid,
						ProjectPhaseId = GetProjectPhaseId(project, phase, commuteClient)
					};
				}
				commuteClient.ChangeCurrentPhase(project.Guid, new PhaseOperationInfo[1]
				{
					phaseOperationInfo
				});
				foreach (IProjectFile projectFile in projectFiles)
				{
					// This runs only after ChangeCurrentPhase has returned without throwing, so a
					// server error leaves the local phase settings unchanged.
					projectFile.Settings.GetSettingsGroup<LanguageFileServerStateSettings>().SetCurrentPhase(phase);
				}
			}
			catch (Exception ex)
			{
				// The map from Guid to filename lets the handler name the affected files in its
				// message. ToDictionary throws if two of the files share a Guid.
				Exception exception = _apiExceptionHandler.FormatApiException(ex, projectFiles.ToDictionary(pf => pf.Guid, pf => pf.FilenameInProject));
				if (ex is FileCanceledException)
					SetCanceledStatus(projectFiles);

				return new SimpleBooleanProjectOperationResult { IsSuccesful = false, Result = exception };
			}

			return new SimpleBooleanProjectOperationResult() { IsSuccesful = true };
		}

		public override bool IsAllowed(IProject project, string operationId) => Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);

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

		private static IProjectFile[] ValidateArguments(IProject project, out string phase, out string comments, object[] args)
		{
			if (args == null)
				throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
			if (args.Length != 3)
				throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);

			// A phase argument that is not a string becomes null, which GetProjectPhaseId maps to
			// -1. A comment argument that is not a string likewise becomes null.
			phase = args[0] as string;
			// The pattern check rejects a null second argument and a second argument of the wrong
			// type with the same message.
			if (!(args[1] is IProjectFile[] projectFileArray))
				throw new ArgumentException(StringResources.FilesOperationNullFilesArgumentMessage);
			if (projectFileArray.Length == 0)
				throw new ArgumentException(StringResources.FilesOperationEmptyFilesArgumentMessage);

			comments = args[2] as string;

			return projectFileArray;
		}

		private int GetProjectPhaseId(IProject project, string phaseName, ICommuteClient commuteClient)
		{
			ProjectPhaseInfo[] projectPhases = commuteClient.GetProjectPhases(project.Guid);
			ProjectPhaseInfo projectPhaseInfo = null;
			if (phaseName != null)
			{
				// Custom names are searched first across all phases, and the standard Name is
				// tried only if no custom name matches. Both comparisons ignore case. Example:
				// given phases {Name "Review", CustomName "QA"} and {Name "QA"}, the name "qa"
				// picks the first phase.
				projectPhaseInfo = Enumerable.FirstOrDefault(projectPhases, phase => phaseName.Equals(phase.CustomName, StringComparison.InvariantCultureIgnoreCase)) ?? Enumerable.FirstOrDefault(projectPhases, phase => phaseName.Equals(phase.Name, StringComparison.InvariantCultureIgnoreCase));
			}
			if (projectPhaseInfo == null)
				return -1;

			return projectPhaseInfo.ProjectPhaseId;
		}

		/// <summary>
		/// All instances compare equal, and the constant hash code below keeps GetHashCode
		/// consistent with that.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is ChangeCurrentPhaseOperation;
		}

		public override int GetHashCode()
		{
			return 77222941;
		}
	}
}
