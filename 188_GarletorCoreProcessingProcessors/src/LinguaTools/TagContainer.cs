using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.Core.Processing.Processors.PerfectMatch.LinguaTools
{
    /// <summary>
    /// The tags (tag pairs and placeholders) of a segment, to find the tag that corresponds to a tag of another
    /// segment: same content and display text. Each tag is found once; after that only among the tags already found.
    /// </summary>
    public class TagContainer
    {
        private IAbstractMarkupDataContainer _markupData;
        private readonly bool _subsegmentReferencesOnly;

        public List<IAbstractTag> Tags { get; private set; }

        /// <summary>
        /// Every tag of the source, including those already found.
        /// </summary>
        public List<IAbstractTag> AllTags { get; private set; }

        /// <param name="subsegmentReferencesOnly">Keep only the tags that refer to sub-segments.</param>
        public TagContainer(bool subsegmentReferencesOnly)
        {
            _subsegmentReferencesOnly = subsegmentReferencesOnly;
        }

        public void Initialize(IAbstractMarkupDataContainer source)
        {
            // Re-initializing with the same source keeps the tags already consumed by earlier searches.
            if (!Equals(_markupData, source))
            {
                _markupData = source;
                Tags = source.AllSubItems.OfType<IAbstractTag>()
                    .Where(tag => tag is ITagPair || tag is IPlaceholderTag)
                    .Where(tag => !_subsegmentReferencesOnly || tag.HasSubSegmentReferences)
                    .ToList();
                AllTags = new List<IAbstractTag>(Tags);
            }
        }

        /// <summary>
        /// Takes the corresponding tag out of the pool (isnew is then true), else looks among the tags already found.
        /// </summary>
        public IAbstractTag FindRelatedTag(IAbstractTag tagToFind, IEnumerable<IAbstractTag> alreadyFoundTags, out bool isnew)
        {
            IAbstractTag foundTag = null;
            isnew = false;

            if (Tags != null)
            {
                foundTag = Tags.FirstOrDefault(tag => AreTagsIdentical(tag, tagToFind));
                Tags.Remove(foundTag);
            }

            if (foundTag == null)
                foundTag = alreadyFoundTags?.FirstOrDefault(tag => AreTagsIdentical(tag, tagToFind));
            else
                isnew = true;

            return foundTag;
        }

        public bool Contains(string tagId)
        {
            return Tags != null && Tags.Any(tag => tag.TagProperties.TagId.Id == tagId);
        }

        private static bool AreTagsIdentical(IAbstractTag item1, IAbstractTag item2)
        {
            if (item1 is ITagPair pair1 && item2 is ITagPair pair2)
            {
                return ArePropertiesIdentical(pair1.StartTagProperties, pair2.StartTagProperties)
                    && ArePropertiesIdentical(pair1.EndTagProperties, pair2.EndTagProperties);
            }

            return item1 is IPlaceholderTag && item2 is IPlaceholderTag
                && ArePropertiesIdentical(item1.TagProperties, item2.TagProperties);
        }

        private static bool ArePropertiesIdentical(Garletor.FileTypeSupport.Framework.NativeApi.IAbstractBasicTagProperties properties1,
            Garletor.FileTypeSupport.Framework.NativeApi.IAbstractBasicTagProperties properties2)
        {
            if (properties1 == null || properties2 == null)
            {
                return properties1 == properties2;
            }

            return NormalizeTagText(properties1.TagContent) == NormalizeTagText(properties2.TagContent)
                && properties1.DisplayText == properties2.DisplayText;
        }

        /// <summary>
        /// Control characters in the tag content do not count.
        /// </summary>
        private static string NormalizeTagText(string text)
        {
            return text == null ? null : new string(text.Where(c => !char.IsControl(c)).ToArray());
        }
    }
}
