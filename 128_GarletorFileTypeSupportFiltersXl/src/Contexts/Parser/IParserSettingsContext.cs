using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Filters.Xliff2.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser
{
	/// <summary>
	/// Context wrapping up parser settings
	/// </summary>
	internal interface IParserSettingsContext
	{
		/// <summary>
		/// Initialize settings context
		/// </summary>
		/// <param name="settingsBundle">settings bundle</param>
		void InitializeSettings(ISettingsBundle settingsBundle);

		/// <summary>
		/// Determines mapped studio confirmation level for the provided xliff state.
		/// Default state_language mapping is used when no user mapping is available for this state.
		/// </summary>
		/// <param name="translationState">xliff state</param>
		/// <returns>studio confirmation level</returns>
		ConfirmationLevel GetMappedStudioState(TranslationState translationState);

		/// <summary>
		/// Determines whether confirmation level should be locked or not
		/// </summary>
		/// <param name="confirmationLevel">confirmation level</param>
		/// <returns>true if confirmation level should be locked, false otherwise</returns>
		bool ShouldConfirmationLevelBeLocked(ConfirmationLevel confirmationLevel);

		/// <summary>
		/// Get whitespace handling settings
		/// </summary>
		/// <returns>whitespace handling settings</returns>
		WhitespaceHandling GetWhitespaceHandling();
	}
}
