using MideLix.BcmLite;

namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
	/// <summary>
	/// A search for a segment pair, with the segments around it and the prompt and connection to use.
	/// </summary>
	public class AISearchParams
	{
		public Prompt Prompt { get; set; }

		public Connection Connection { get; set; }

		/// <summary>
		/// The segment pairs around the searched one, or null.
		/// </summary>
		public Document ContextSegmentPairs { get; set; }

		public DocumentFragment SegmentPair { get; set; }

		public SearchTriggerSource TriggerSource { get; set; }
	}
}
