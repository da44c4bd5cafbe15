using MideLix.BcmLite;

namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
	/// <summary>
	/// The suggestion, as a document that may hold tracked changes.
	/// </summary>
	public class AISearchResult
	{
		public Document Result { get; set; }
	}
}
