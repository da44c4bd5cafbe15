/*
 * Builds, once per process, a lookup from each TagsEnum member's native tag name to that member,
 * plus an array of per-member properties read from the member's TagAttribute. The static
 * constructor fills the array by reflection first and then derives the dictionary from it, so both
 * are ready before FullDictionary or GetMatchTag is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Garletor.FileTypeSupport.Filters.Inx.Directories;

namespace Garletor.FileTypeSupport.Filters.Inx.TagParser
{
    public static class TagDirectory
    {
        private static TagProperties[] tagProperties;

        /// <summary>
        /// Gets the full tag directory.
        /// </summary>
        /// <value>The full tag directory.</value>
        public static readonly Dictionary<string, TagsEnum> FullDictionary;

        /// <summary>
        /// Taking the match tag of specific tag.
        /// </summary>
        /// <param name="tag">Tag.</param>
        /// <returns><c>TagsEnum</c>.</returns>
        internal static TagsEnum GetMatchTag(TagsEnum tag)
        {
            return TagDirectory.tagProperties[(int)tag].MatchPair;
        }

        /// <summary>
        /// Statics the constructor.
        /// </summary>
        static TagDirectory()
        {
            InitilizeTagProperties();
            int i = 0;
            // ToDictionary visits the array in index order, so the counter turns index i back into
            // (TagsEnum)i. Two members with the same native name make it throw.
            FullDictionary = TagDirectory.tagProperties.ToDictionary(e => e.Name, e => (TagsEnum)i++);
        }

        /// <summary>
        /// Initilizes the tag properties.
        /// </summary>
        private static void InitilizeTagProperties()
        {
            Type tagsEnum = typeof(TagsEnum);
            var listOfTags = Enum.GetValues(tagsEnum);

            // Each member is stored at its numeric value, so the values must run from 0 to count
            // minus one. Every member also needs a TagAttribute, or First() throws.
            TagDirectory.tagProperties = new TagProperties[listOfTags.Length];
            foreach (TagsEnum tag in listOfTags)
            {
                var memInfo = tagsEnum.GetMember(tag.ToString());
                var attributes = memInfo.First().GetCustomAttributes(typeof(TagAttribute), false);
                var tagAttribute = attributes.First() as TagAttribute;
                TagDirectory.tagProperties[(int)tag] = new TagProperties(tagAttribute.NativeTag, tagAttribute.MatchTag);
            }
        }
    }
}
