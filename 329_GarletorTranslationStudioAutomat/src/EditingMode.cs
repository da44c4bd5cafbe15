/*
 * Enumerates Translation, Review and SignOff with fixed values 0, 1 and 2.
 */
namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
	public enum EditingMode
	{
		Translation = 0,
		Review = 1,
		SignOff = 2,
	}
}
