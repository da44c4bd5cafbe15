using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// One match of a search: the stored unit, the translation it proposes for the document's
	/// segment, and its score.
	/// </summary>
	[DataContract]
	public class SearchResult
	{
		public SearchResult()
		{
		}

		public SearchResult(TranslationUnit memoryTranslationUnit)
		{
			MemoryTranslationUnit = memoryTranslationUnit;
		}

		[DataMember]
		public TranslationUnit MemoryTranslationUnit { get; set; }

		/// <summary>
		/// The memory unit adapted to the searched segment (placeables and tags of the document);
		/// null until a proposal was made.
		/// </summary>
		[DataMember]
		public TranslationUnit TranslationProposal { get; set; }

		[DataMember]
		public ScoringResult ScoringResult { get; set; }

		/// <summary>
		/// The index of the cascade entry that gave this result.
		/// </summary>
		[DataMember]
		public int CascadeEntryIndex { get; set; }

		[DataMember]
		public string TranslationMemoryUri { get; set; }

		[DataMember]
		public string TranslationMemoryName { get; set; }

		public override string ToString()
		{
			return (ScoringResult == null ? "?" : ScoringResult.Score.ToString()) + ": " + MemoryTranslationUnit;
		}
	}
}
