/*
 * Help-topic keys for the hit-list settings and field-selection dialogs.
 */
namespace Garletor.TranslationStudio.Terminology
{
	public class Constants
	{
		public const string HitListSettings_Dialog = "MultiTerm_Hitlist_Settings";
		public const string HitListSettingsFields_Dialog = "MultiTerm_Field_Selection";
	}
}
