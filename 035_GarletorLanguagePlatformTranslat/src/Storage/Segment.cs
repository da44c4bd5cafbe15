using System.Collections.Generic;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// A segment as the storage keeps it: its plain text with tags serialized beside it, its
	/// hashes (exact and relaxed match), and the features of the fuzzy indexes.
	/// </summary>
	internal class Segment
	{
		public Segment()
		{
		}

		public Segment(long hash, int cultureId, string text, string id, byte[] serializedTags)
		{
			Hash = hash;
			CultureId = cultureId;
			Text = text;
			Id = id;
			SerializedTags = serializedTags;
		}

		/// <summary>
		/// The hash an exact search looks up.
		/// </summary>
		public long Hash { get; set; }

		/// <summary>
		/// The hash of the text with placeables, case and punctuation leveled out.
		/// </summary>
		public long RelaxedHash { get; set; }

		public int CultureId { get; set; }

		public string Text { get; set; }

		public string Id { get; set; }

		public byte[] SerializedTags { get; set; }

		/// <summary>
		/// The word-based fuzzy index features.
		/// </summary>
		public List<int> Features { get; set; } = new List<int>();

		/// <summary>
		/// The character-based fuzzy index features, used by concordance searches.
		/// </summary>
		public List<int> ConcordanceFeatures { get; set; } = new List<int>();
	}
}
