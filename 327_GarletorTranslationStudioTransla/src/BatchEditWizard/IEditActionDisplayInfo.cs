using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard
{
	/// <summary>
	/// The display information for an edit action
	/// </summary>
	interface IEditActionDisplayInfo
	{
		/// <summary>
		/// Gets the edit action display name
		/// </summary>
		string TypeDisplayName { get; }

		/// <summary>
		/// Returns true if the specified edit action is compatible with this info
		/// </summary>
		/// <param name="editAction">The edit action to test for compatibility</param>
		/// <returns>Retunrs true if the specified edit action is compatible</returns>
		bool IsCompatible(EditAction editAction);

		/// <summary>
		/// Edit the action
		/// </summary>
		/// <param name="ownerWindow">The owner window</param>
		EditAction DisplayEditor(IWin32Window ownerWindow);

		/// <summary>
		/// Edit the provided action
		/// </summary>
		/// <param name="ownerWindow">owner window</param>
		/// <param name="editAction">The edit action to edit</param>
		/// <returns>True if User OK the edition</returns>
		bool DisplayEditor(IWin32Window ownerWindow, EditAction editAction);

		/// <summary>
		/// Gets the edit action display summary string
		/// </summary>
		/// <param name="editAction">The edit action</param>
		/// <returns>The summary string</returns>
		string GetDisplaySummaryString(EditAction editAction);
	}
}
