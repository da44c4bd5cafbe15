using System;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// The base of everything a segment holds: text runs, tags and tokens.
	/// </summary>
	[DataContract]
	[KnownType(typeof(Text))]
	[KnownType(typeof(Tag))]
	public abstract class SegmentElement
	{
		/// <summary>
		/// Returns a deep copy of the element.
		/// </summary>
		public abstract SegmentElement Duplicate();

		/// <summary>
		/// Calls the visitor's method for this kind of element.
		/// </summary>
		public abstract void AcceptSegmentElementVisitor(ISegmentElementVisitor visitor);

		/// <summary>
		/// A hash code that ignores what does not count for matching (tag ids, anchors).
		/// </summary>
		public abstract int GetWeakHashCode();
	}
}
