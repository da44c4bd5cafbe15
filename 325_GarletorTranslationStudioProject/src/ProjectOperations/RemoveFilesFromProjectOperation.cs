using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	/// <summary>
	/// Removes files (with their files in the other languages) from a project through its file data, when the id
	/// matches, ignoring case, and the specification allows it.
	/// </summary>
	public class RemoveFilesFromProjectOperation : AbstractProjectOperation
	{
		private const string Id = "RemoveFilesFromProjectOperation";

		public RemoveFilesFromProjectOperation(IProjectOperationSpecification specification) : base(specification) { }

		public override bool IsAllowed(IProject project, string operationId)
		{
			return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && base.IsAllowed(project, operationId);
		}

		/// <summary>
		/// Takes the files, then the file data they are removed through.
		/// </summary>
		public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			if (args == null)
			{
				throw new ArgumentNullException(StringResources.NullArgumentReceived);
			}

			if (args.Length != 2)
			{
				throw new ArgumentException(StringResources.WrongNumberOfArgumentsReceived);
			}

			if (!(args[0] is IEnumerable<IProjectFile> files) || !(args[1] is IProjectFileData fileData))
			{
				throw new ArgumentException(StringResources.InvalidTypeReceivedAsArgument);
			}

			fileData.RemoveFiles(files.ToList(), false);
			return new SimpleBooleanProjectOperationResult(true);
		}

		public override bool Equals(object obj)
		{
			return obj is RemoveFilesFromProjectOperation;
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}
}
