/*
 * Removes a folder from a project's file data. IsAllowed requires the id
 * "RemoveFolderProjectOperation" in any casing plus the base specification check. Execute
 * validates a two-slot argument array before passing the removal to IProjectFileData.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	public class RemoveFolderProjectOperation : AbstractProjectOperation
	{
		#region Private properties

		private const string Id = "RemoveFolderProjectOperation";

		#endregion

		#region Public constructors

		public RemoveFolderProjectOperation(IProjectOperationSpecification specification) : base(specification) { }

		#endregion

		#region Public methods

		public override bool IsAllowed(IProject project, string operationId)
		{
			return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
		}

		/// <summary>
		/// Expected layout: [0] the Folder to remove, [1] the IProjectFileData holding it; the
		/// project parameter is not used. Nulls and wrong types in either slot throw the same
		/// ArgumentException, and success is reported once RemoveFolder returns.
		/// </summary>
		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			if (args == null)
			{
				throw new ArgumentNullException(StringResources.NullArgumentReceived);
			}

			if (args.Length != 2 )
			{
				throw new ArgumentException(StringResources.WrongNumberOfArgumentsReceived);
			}

			if (!(args[0] is Folder folderToRemove) || !(args[1] is IProjectFileData fileData))
			{
				throw new ArgumentException(StringResources.InvalidTypeReceivedAsArgument);
			}

			fileData.RemoveFolder(folderToRemove);

			return new SimpleBooleanProjectOperationResult(true);
		}

		/// <summary>
		/// All instances are equal and share one constant hash code, matching the pattern used by
		/// QuickAddFilesOperation.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is RemoveFolderProjectOperation;
		}

		public override int GetHashCode()
		{
			return 77227010;
		}

		#endregion
	}
}
