using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Garletor.Core.Globalization.NumberMetadata
{
	/// <summary>
	/// The number grammar of one language: named sets of ranges (e.g. "one", "other") that tell which
	/// grammatical form a number takes.
	/// </summary>
	public class NumberMetadata
	{
		public string LanguageCode { get; set; }

		public List<NumberGrammarRangeSet> NumberGrammarRangeSets { get; set; }

		public static NumberMetadata DeserializeObject(string json)
		{
			return JsonConvert.DeserializeObject<NumberMetadata>(json);
		}

		/// <summary>
		/// The range set with the given ID, or null.
		/// </summary>
		public NumberGrammarRangeSet GetNumberGrammarRangeSet(string id)
		{
			return NumberGrammarRangeSets?.FirstOrDefault(x => string.Equals(x.ID, id));
		}

		/// <summary>
		/// Every range set needs an ID that is unique within its language, and every range must be valid.
		/// </summary>
		internal static void Validate(Dictionary<string, NumberMetadata> metadatas)
		{
			foreach (var metadata in metadatas.Values)
			{
				var ids = new HashSet<string>();
				foreach (var set in metadata.NumberGrammarRangeSets ?? new List<NumberGrammarRangeSet>())
				{
					if (string.IsNullOrEmpty(set.ID))
						throw new NumberMetadataException("NumberGrammarRangeSet without ID for " + metadata.LanguageCode);
					if (!ids.Add(set.ID))
						throw new NumberMetadataException("Duplicate NumberGrammarRangeSet " + set.ID + " for " + metadata.LanguageCode);
					var badInt = set.IntNumberGrammarRanges?.FirstOrDefault(r => !r.Validate());
					if (badInt != null)
						throw new NumberMetadataException("Invalid range " + badInt + " in " + set.ID + " for " + metadata.LanguageCode);
					var badDouble = set.DoubleNumberGrammarRanges?.FirstOrDefault(r => !r.Validate());
					if (badDouble != null)
						throw new NumberMetadataException("Invalid range " + badDouble + " in " + set.ID + " for " + metadata.LanguageCode);
				}
			}
		}
	}
}
