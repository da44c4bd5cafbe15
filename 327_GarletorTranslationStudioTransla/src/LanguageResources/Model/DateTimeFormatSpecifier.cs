/*
 * Value type pairing a group label, its format characters and a sample text.
 */
namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Model
{
	public struct DateTimeFormatSpecifier
	{
		public string Type { get; set; }

		public string Characters { get; set; }

		public string Description { get; set; }
	}
}
