/*
 * Unpacks and type-checks the first three entries of the four-slot argument array used by
 * add-files operations. The entries come back through out parameters, and any mismatch throws.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;


namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
	public class FileOperationsValidations
	{
		#region Public methods

		/// <summary>
		/// Expected layout: [0] IProjectFileData, [1] the IWin32Window owner, [2] the parent
		/// Folder. Slot [3] must exist but is left for the caller to read. A null entry and a
		/// wrongly typed entry both fail the 'as' cast and raise the same ArgumentException.
		/// </summary>
		public void AddFilesValidateCommonArguments(object[] args, out IProjectFileData fileData, out IWin32Window owner, out Folder parentFolder)
		{
			if (args == null)
			{
				throw new ArgumentNullException(StringResources.NullArgumentReceived);
			}

			if (args.Length != 4)
			{
				throw new ArgumentException(StringResources.WrongNumberOfArgumentsReceived);
			}

			fileData = args[0] as IProjectFileData;
			if (fileData == null)
			{
				throw new ArgumentException(StringResources.InvalidTypeReceivedAsArgument);
			}

			owner = args[1] as IWin32Window;
			if (owner == null)
			{
				throw new ArgumentException(StringResources.InvalidTypeReceivedAsArgument);
			}

			parentFolder = args[2] as Folder;
			if (parentFolder == null)
			{
				throw new ArgumentException(StringResources.InvalidTypeReceivedAsArgument);
			}
		}

		#endregion
	}
}
