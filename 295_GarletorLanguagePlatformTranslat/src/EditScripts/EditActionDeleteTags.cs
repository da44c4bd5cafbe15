using System.Linq;
using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// Removes the tags from both segments of a unit; placeholders and locked content leave their
	/// text equivalent.
	/// </summary>
	[DataContract]
	public class EditActionDeleteTags : EditAction
	{
		public override bool Apply(TranslationUnit tu)
		{
			bool a = DeleteTags(tu.SourceSegment);
			bool b = DeleteTags(tu.TargetSegment);
			return a || b;
		}

		private static bool DeleteTags(Segment segment)
		{
			if (segment == null || !segment.HasTags)
				return false;
			var elements = segment.Elements.ToList();
			segment.Clear();
			foreach (SegmentElement e in elements)
			{
				Tag tag = e as Tag;
				if (tag == null)
					segment.Add(e);
				else if ((tag.Type == TagType.TextPlaceholder || tag.Type == TagType.LockedContent) && !string.IsNullOrEmpty(tag.TextEquivalent))
					segment.Add(tag.TextEquivalent);
			}
			return true;
		}
	}
}
