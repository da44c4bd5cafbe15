/*
 * Lists the three wizard actions; the chosen one decides which pages are offered.
 */
namespace Garletor.TranslationStudio.UI.UserProfile
{
	public enum UserProfileAction
	{
		Export,
		Change,
		Reset
	}
}
