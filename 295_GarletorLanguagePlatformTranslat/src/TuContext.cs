using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The text context of a translation unit: the hashes of the segments around it and, where
	/// they were loaded, the segments themselves.
	/// </summary>
	[DataContract]
	public class TuContext
	{
		public TuContext()
		{
		}

		public TuContext(TuContext other)
			: this(other.Context1, other.Context2)
		{
			Segment1 = other.Segment1;
			Segment2 = other.Segment2;
		}

		public TuContext(long context1, long context2)
		{
			Context1 = context1;
			Context2 = context2;
		}

		[DataMember]
		public long Context1 { get; set; }

		[DataMember]
		public long Context2 { get; set; }

		public Segment Segment1 { get; set; }

		public Segment Segment2 { get; set; }

		public override bool Equals(object obj)
		{
			TuContext other = obj as TuContext;
			return other != null && other.Context1 == Context1 && other.Context2 == Context2;
		}

		public override int GetHashCode()
		{
			return Context1.GetHashCode() * 31 ^ Context2.GetHashCode();
		}
	}
}
