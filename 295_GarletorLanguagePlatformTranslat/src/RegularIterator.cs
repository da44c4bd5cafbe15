using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Walks the units of a translation memory in batches, in id order, optionally through a
	/// filter; each call moves the position on.
	/// </summary>
	[DataContract]
	public class RegularIterator : TranslationMemoryIterator
	{
		public const int DefaultMaxCount = 100;

		public RegularIterator()
			: this(DefaultMaxCount)
		{
		}

		public RegularIterator(int maxCount)
		{
			MaxCount = maxCount;
			MaxScan = 0;
			Forward = true;
		}

		/// <summary>
		/// The id of the last unit read; the next batch starts after it.
		/// </summary>
		[DataMember]
		public int PositionFrom { get; set; }

		[DataMember]
		public int PositionTo { get; set; }

		public override void Reset()
		{
			PositionFrom = 0;
			PositionTo = 0;
			ProcessedTranslationUnits = 0;
			ScannedTranslationUnits = 0;
		}
	}
}
