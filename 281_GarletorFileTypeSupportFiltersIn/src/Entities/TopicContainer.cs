/*
 * Builds a topic from a tag's raw text by reading its Self, pnam and SOdr attribute values through
 * StringHelper and keeping the whole text in Content.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;

namespace Garletor.FileTypeSupport.Filters.Inx.Entities
{
	public class TopicContainer
	{
		public TopicContainer(string tagContent)
		{
            Self = StringHelper.AttributeValue(tagContent, "Self", true);
            Name = StringHelper.AttributeValue(tagContent, "pnam", true);
            SortOrder = StringHelper.AttributeValue(tagContent, "SOdr", true);
			Content = tagContent;
		}

		public string SortOrder { get; set; }
		public string Name { get; set; }
		public string Self { get; private set; }
		public string Content { get; private set; }

		public string GetUniqueID()
		{
            // Joins the two values with no separator, and because SortOrder has a public setter,
            // reassigning it changes the returned ID.
            return Self + SortOrder;
		}
	}
}
