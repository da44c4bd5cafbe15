using System.Collections.Generic;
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
			MetaData = new Dictionary<string, object>();
		}

		public SearchResult(TranslationUnit memoryTranslationUnit)
			: this()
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

		/// <summary>
		/// The placeables of the memory unit.
		/// </summary>
		[DataMember]
		public List<Placeable> MemoryPlaceables { get; set; }

		/// <summary>
		/// Which placeable of the searched segment stands for which placeable of the memory unit.
		/// </summary>
		[DataMember]
		public List<PlaceableAssociation> PlaceableAssociations { get; set; }

		/// <summary>
		/// The text context the memory unit was stored with.
		/// </summary>
		[DataMember]
		public TuContext ContextData { get; set; }

		/// <summary>
		/// What the providers and the processing of the result attach to it, by key (such as the
		/// fuzzy match repair's metadata).
		/// </summary>
		public Dictionary<string, object> MetaData { get; set; }

		/// <summary>
		/// The id the result's unit has in the translation resource it came from, where that resource names it.
		/// </summary>
		public string TranslationUnitId { get; set; }

		public override string ToString()
		{
			return (ScoringResult == null ? "?" : ScoringResult.Match.ToString()) + ": " + MemoryTranslationUnit;
		}
	}
}
