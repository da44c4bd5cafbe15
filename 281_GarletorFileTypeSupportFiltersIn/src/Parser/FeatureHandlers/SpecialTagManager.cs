/*
 * Maps tag elements to their names and registers each one under the ids it refers to.
 * AddSpecialTagName must run before AddSpecialTag, because the name is looked up by the XMLt id at
 * that moment. GetTag then resolves any registered id. CheckStoryIsTagged separately records the
 * Xaxn value of each story it sees.
 */
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers
{
	public class SpecialTagManager
	{
		/// <summary>
		/// Keyed by the Self id of a tag definition, holding its pnam name.
		/// </summary>
		IDictionary<string, string> tagNames = new Dictionary<string, string>();
		IDictionary<string, SpecialTag> tags = new Dictionary<string, SpecialTag>();
        IList<string> aloneTags = new List<string>();

		internal void CheckStoryIsTagged(string parsedText)
		{
            string tagRef = StringHelper.AttributeValue(parsedText, "Xaxn");
            if (!string.IsNullOrEmpty(tagRef))
            {
                aloneTags.Add(tagRef);
            }
		}

		/// <summary>
		/// Adds the name of a special tag to a dictionary
		/// </summary>
		internal void AddSpecialTagName(string tagParsedText)
		{
            string tagId = StringHelper.AttributeValue(tagParsedText, "Self");
            string tagName = StringHelper.AttributeValue(tagParsedText, "pnam");
            // Indexer assignment, so a repeated id overwrites the earlier name.
            tagNames[tagId] = tagName;
		}

        /// <summary>
        /// Adds special tag to a list
        /// </summary>
        internal void AddSpecialTag(string xmlElmentText)
        {
            string[] ids = StringHelper.AttributeValue(xmlElmentText, "Xcnt").Split(':');
            string xmlName = Helper.TryGetValue(tagNames, StringHelper.AttributeValue(xmlElmentText, "XMLt"));
            // An Xcnt value holding two colon-separated ids registers one tag under both,
            // overwriting existing entries; for example, "a:b" maps both "a" and "b" to the same
            // tag.
            if (ids.Length == 2)
            {
                var tag = new SpecialTag(xmlName, ids[0], ids[1]);
                tags[ids[0]] = tag;
                tags[ids[1]] = tag;
            }
            else
            {
                // Otherwise the tag is stored under its STof and Xcnt values, and an id already
                // present keeps its first tag.
                var tag = new SpecialTag(xmlName);
                SaveSpecialTag(xmlElmentText, tag, "STof");
                SaveSpecialTag(xmlElmentText, tag, "Xcnt");
            }
        }

        internal SpecialTag GetTag(string tagId)
        {
            return Helper.TryGetValue(tags, tagId);
        }

        private void SaveSpecialTag(string xmlElmentText, SpecialTag tag, string tagIdAttribute)
        {
            string tagId = StringHelper.AttributeValue(xmlElmentText, tagIdAttribute);
            if (!tags.ContainsKey(tagId))
            {
                tags.Add(tagId, tag);
            }
        }
	}
}
