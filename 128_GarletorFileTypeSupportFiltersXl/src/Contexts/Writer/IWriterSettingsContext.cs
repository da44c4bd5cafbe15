using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Writer
{
	/// <summary>
	/// Context wrapping up writer settings
	/// </summary>
	internal interface IWriterSettingsContext
	{
		/// <summary>
		/// Initialize settings context
		/// </summary>
		/// <param name="settingsBundle">settings bundle</param>
		void InitializeSettings(ISettingsBundle settingsBundle);

		/// <summary>
		/// Determines mapped xliff state for the provided confirmation level
		/// </summary>
		/// <param name="confirmationLevel">confirmation level</param>
		/// <returns>mapped xliff state</returns>
		TranslationState GetMappedXliffState(ConfirmationLevel confirmationLevel);
	}
}
