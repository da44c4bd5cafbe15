using System;

namespace Garletor.FileTypeSupport.Filters.Inx.Directories
{
	/// <summary>
	/// Gives a TagsEnum member its native text and the member that pairs with it; TagDirectory
	/// builds its lookups from these.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class TagAttribute : Attribute
	{
		public TagAttribute(string nativeTag, TagsEnum matchTag)
		{
			NativeTag = nativeTag;
			MatchTag = matchTag;
		}

		/// <summary>
		/// The tag as it starts in the native file, e.g. "&lt;pcnt" or "&lt;/pcnt&gt;".
		/// </summary>
		public string NativeTag { get; private set; }

		/// <summary>
		/// The start member of an end tag, the end member of a start tag, or None.
		/// </summary>
		public TagsEnum MatchTag { get; private set; }
	}
}
