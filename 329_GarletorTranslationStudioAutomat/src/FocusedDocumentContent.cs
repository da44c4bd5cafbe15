/*
 * Enumerates None, Source and Target with fixed values 0, 1 and 2.
 */
namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
	public enum FocusedDocumentContent
	{
		None = 0,
		Source = 1,
		Target = 2,
	}
}
