using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard
{
	/// <summary>
	/// The edit action form
	/// </summary>
	interface IEditActionForm
	{
		/// <summary>
		/// Gets or sets the edit action
		/// </summary>
		EditAction EditAction { get; set; }

		/// <summary>
		/// Gets the form
		/// </summary>
		Form Form { get; }
	}
}
