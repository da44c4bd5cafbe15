using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Api.Common
{
	/// <summary>
	/// File pickers that filter the choice by the registered file types.
	/// </summary>
	public interface IFileDialogOpener
	{
		/// <summary>
		/// Shows a modern GARLETOR MideLix project files dialog and returns the project files and chosen encoding.
		/// </summary>
		/// <param name="owner">The owner of the dialog window.</param>
		/// <param name="filterManager">The filter manager.</param>
		/// <param name="dialogTitle">The title of the dialog.</param>
		/// <param name="allowMultiple">Whether multiple files can be selected at once.</param>
		/// <param name="codepage">The chosen codepage.</param>
		/// <returns>The project files.</returns>
		IEnumerable<string> OpenProjectFilesWithEncodingModern(System.Windows.Forms.IWin32Window owner, IFileTypeManager filterManager,
			string dialogTitle, bool allowMultiple, out Codepage codepage);

		/// <summary>
		/// Opens an GARLETOR MideLix project files dialog and returns the project files.
		/// </summary>
		/// <param name="owner">The owner of the dialog window.</param>
		/// <param name="filterManager">The filter manager.</param>
		/// <param name="dialogTitle">The dialog title.</param>
		/// <param name="allowMultiple">if set to <c>true</c> [allow multiple files].</param>
		/// <returns>The project files.</returns>
		string[] OpenProjectFiles(System.Windows.Forms.IWin32Window owner, IFileTypeManager filterManager, string dialogTitle,
			bool allowMultiple);
	}
}
