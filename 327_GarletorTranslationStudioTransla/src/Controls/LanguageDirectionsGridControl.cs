using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	/// <summary>
	/// The grid of the language directions chosen for a new server memory, with the directions that may be chosen
	/// when only some may (a project's).
	/// </summary>
	public class LanguageDirectionsGridControl : Common.TranslationMemory.LanguageDirectionGridControl
	{
		/// <summary>The directions that may be chosen; any when null.</summary>
		public LanguagePair[] AvailableLanguageDirections { get; set; }
	}
}
