using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Walks the groups of units that share their source (or target) segment.
	/// </summary>
	[DataContract]
	public class DuplicateIterator : TranslationMemoryIterator
	{
		/// <summary>
		/// Where the iterator stands: the hash of the last group read and the last unit of it.
		/// </summary>
		[DataContract]
		public class DuplicateIteratorPosition
		{
			public DuplicateIteratorPosition()
			{
			}

			public DuplicateIteratorPosition(long hash, int tuId)
			{
				Hash = hash;
				TUId = tuId;
			}

			[DataMember]
			public long Hash { get; set; }

			[DataMember]
			public int TUId { get; set; }
		}

		public DuplicateIterator()
			: this(RegularIterator.DefaultMaxCount)
		{
		}

		public DuplicateIterator(int maxCount)
		{
			MaxCount = maxCount;
			Forward = true;
			PositionFrom = new DuplicateIteratorPosition();
			PositionTo = new DuplicateIteratorPosition();
		}

		[DataMember]
		public DuplicateIteratorPosition PositionFrom { get; set; }

		[DataMember]
		public DuplicateIteratorPosition PositionTo { get; set; }

		public override void Reset()
		{
			PositionFrom = new DuplicateIteratorPosition();
			PositionTo = new DuplicateIteratorPosition();
			ProcessedTranslationUnits = 0;
			ScannedTranslationUnits = 0;
		}
	}
}
