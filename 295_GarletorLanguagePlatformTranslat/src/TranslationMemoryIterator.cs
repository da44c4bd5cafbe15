using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// What the iterators over a translation memory's units share: the page size, how far a fetch may scan, the
	/// direction, the filter the units must pass and the counts of the last fetch. The translation memory
	/// manager's searchers page through a memory with either kind (<see cref="RegularIterator"/>,
	/// <see cref="DuplicateIterator"/>).
	/// </summary>
	[DataContract]
	[KnownType(typeof(RegularIterator))]
	[KnownType(typeof(DuplicateIterator))]
	public abstract class TranslationMemoryIterator
	{
		/// <summary>The most units a fetch returns.</summary>
		[DataMember]
		public int MaxCount { get; set; }

		/// <summary>The most units a fetch looks at (0: no limit).</summary>
		[DataMember]
		public int MaxScan { get; set; }

		/// <summary>Whether a fetch goes on past the current page (true) or back before it (false).</summary>
		[DataMember]
		public bool Forward { get; set; }

		/// <summary>The filter the units returned pass; null for all units.</summary>
		[DataMember]
		public FilterExpression Filter { get; set; }

		/// <summary>The units the last fetch returned.</summary>
		[DataMember]
		public int ProcessedTranslationUnits { get; set; }

		/// <summary>The units the last fetch looked at; 0 when it reached the end.</summary>
		[DataMember]
		public int ScannedTranslationUnits { get; set; }

		/// <summary>Puts the iterator back before the first unit.</summary>
		public abstract void Reset();
	}
}
