using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// How a translation memory search runs: its mode, how many results it keeps and from which
	/// score, the penalties and filters it applies, and how it sorts.
	/// </summary>
	[DataContract]
	public class SearchSettings
	{
		public const int DefaultMaxResults = 10;

		public const int DefaultMinScore = 70;

		public SearchSettings()
		{
			Mode = SearchMode.NormalSearch;
			MaxResults = DefaultMaxResults;
			MinScore = DefaultMinScore;
			Penalties = new List<Penalty>();
			Filters = new List<Filter>();
			ComputeTranslationProposal = true;
			CheckMatchingSublanguages = false;
		}

		[DataMember]
		public SearchMode Mode { get; set; }

		[DataMember]
		public int MaxResults { get; set; }

		[DataMember]
		public int MinScore { get; set; }

		[DataMember]
		public List<Penalty> Penalties { get; set; }

		/// <summary>
		/// How recognized dates, numbers, measurements and currencies of a match are written in the
		/// target language (a server applies it: the server-based memories send it); null for the
		/// language's defaults.
		/// </summary>
		[DataMember]
		public Core.Tokenization.AutoLocalizationSettings AutoLocalizationSettings { get; set; }

		/// <summary>
		/// Whether a server scores memories tokenized with the advanced tokenizer as before it (the
		/// server-based memories send it); null leaves it to the server.
		/// </summary>
		[DataMember]
		public bool? AdvancedTokenizationLegacyScoring { get; set; }

		[DataMember]
		public List<Filter> Filters { get; set; }

		/// <summary>
		/// Units that do not meet this expression are not found at all.
		/// </summary>
		[DataMember]
		public FilterExpression HardFilter { get; set; }

		/// <summary>
		/// The order of the results; null for the default order of the mode.
		/// </summary>
		[DataMember]
		public SortSpecification SortSpecification { get; set; }

		[DataMember]
		public bool IsDocumentSearch { get; set; }

		[DataMember]
		public bool CheckMatchingSublanguages { get; set; }

		[DataMember]
		public bool ComputeTranslationProposal { get; set; }

		[DataMember]
		public MachineTranslationLookupMode MachineTranslationLookup { get; set; }

		public bool IsConcordanceSearch => Mode == SearchMode.ConcordanceSearch || Mode == SearchMode.TargetConcordanceSearch;

		public Penalty FindPenalty(PenaltyType type)
		{
			return Penalties?.FirstOrDefault(p => p.PenaltyType == type);
		}

		/// <summary>
		/// Sets the penalty of a kind, replacing one that is there.
		/// </summary>
		public void AddPenalty(PenaltyType type, int malus)
		{
			if (Penalties == null)
				Penalties = new List<Penalty>();
			RemovePenalty(type);
			Penalties.Add(new Penalty(type, malus));
		}

		public void RemovePenalty(PenaltyType type)
		{
			Penalties?.RemoveAll(p => p.PenaltyType == type);
		}

		public Filter FindFilter(string name)
		{
			return Filters?.FirstOrDefault(f => f.Name == name);
		}

		public void AddFilter(Filter filter)
		{
			if (Filters == null)
				Filters = new List<Filter>();
			Filters.Add(filter);
		}

		public void RemoveFilter(string name)
		{
			Filters?.RemoveAll(f => f.Name == name);
		}
	}
}
