/*
 * Checks project files back in on the server, then clears their local checked-out owner and
 * timestamp. Execute expects exactly two arguments: a non-empty IProjectFile array, and a value
 * whose text is sent to the server along with the file Guids. There is no catch, so a server
 * exception propagates to the caller and the local settings stay as they were.
 */
using System;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
	internal class CheckInFilesOperation : AbstractProjectOperation
	{
		private readonly IProjectServerCommuteClientFactory _commuteClientFactory;

		private static string Id => "CheckInFilesOperation";

		public CheckInFilesOperation(IProjectOperationSpecification specification, IProjectServerCommuteClientFactory commuteClientFactory)
			: base(specification)
		{
			_commuteClientFactory = commuteClientFactory;
		}

		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			IProjectFile[] array = ValidateArguments(project, args);
			// args[args.Length - 1] is always args[1] here, because ValidateArguments accepts only
			// a length of 2.
			_commuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri).CheckInLanguageFiles(project.Guid, array.Select(pf => pf.Guid).ToArray(), args[args.Length - 1].ToString());
			foreach (IProjectFile projectFile in array)
			{
				LanguageFileServerStateSettings settingsGroup = projectFile.Settings.GetSettingsGroup<LanguageFileServerStateSettings>();
				// This runs only after the server call returns: the owner becomes empty text and
				// the check-out time goes back to its reset state.
				settingsGroup.CheckedOutTo.Value = "";
				settingsGroup.CheckedOutAt.Reset();
			}
			return new SimpleBooleanProjectOperationResult()
			{
				IsSuccesful = true
			};
		}

		public override bool IsAllowed(IProject project, string operationId)
		{
			return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
		}

		private static IProjectFile[] ValidateArguments(IProject project, object[] args)
		{
			if (args == null)
				throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
			if (args.Length != 2)
				throw new ArgumentException(StringResources.IncorrectArgumentNumberMessage);

			// The as-cast turns both a null and a non-array value, such as a List, into null, so
			// both get the same error.
			var files = args[0] as IProjectFile[];
			if (files == null)
				throw new ArgumentException(StringResources.FilesOperationNullFilesArgumentMessage);
			if (files.Length == 0)
				throw new ArgumentException(StringResources.FilesOperationEmptyFilesArgumentMessage);
			return files;
		}

		/// <summary>
		/// All instances compare equal, matching the constant GetHashCode below.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is CheckInFilesOperation;
		}

		public override int GetHashCode()
		{
			return 82865690;
		}
	}
}
