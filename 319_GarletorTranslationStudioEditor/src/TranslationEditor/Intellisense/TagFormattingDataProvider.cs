using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// The tag formatting window's suggestions: the tags of the active source segment that its target lacks, in
    /// source order, each to insert as it is in the source (a tag pair without its content). For closing tags only
    /// the tag pairs are offered, to close around the target's selection. It offers tags whether or not auto-suggest
    /// is on.
    /// </summary>
    public class TagFormattingDataProvider : ISuggestionDataProvider
    {
        private readonly bool _closingTags;

        public TagFormattingDataProvider(bool closingTags)
        {
            _closingTags = closingTags;
        }

        public bool IsEnabled => true;

        public void CalculateSuggestionData(ISideBySideDocumentEditingView view)
        {
        }

        public List<SuggestionData> GetSuggestionData(EditingContext context)
        {
            var suggestions = new List<SuggestionData>();
            var segmentPair = context.SegmentPair;
            if (segmentPair?.Source == null)
            {
                return suggestions;
            }
            var targetTagIds = new HashSet<string>(Tags(segmentPair.Target).Select(tag => TagId(tag)).Where(id => id != null));
            var factory = new DocumentItemFactory();
            foreach (var tag in Tags(segmentPair.Source))
            {
                var id = TagId(tag);
                if (id != null && targetTagIds.Contains(id))
                {
                    continue;
                }
                var container = new MarkupDataContainer();
                SuggestionData suggestion;
                if (tag is ITagPair tagPair)
                {
                    var copy = (ITagPair)tagPair.Clone();
                    copy.Clear();
                    copy.IsStartTagGhost = false;
                    copy.IsEndTagGhost = false;
                    if (_closingTags)
                    {
                        // The selection copied goes where the marker is: inside the pair.
                        copy.Add(factory.CreateLocationMarker());
                    }
                    container.Add(copy);
                    suggestion = new SuggestionData
                    {
                        SuggestionDataType = _closingTags ? SuggestionDataType.StartTag : SuggestionDataType.TagPair,
                        Text = DisplayText(tagPair.StartTagProperties)
                    };
                }
                else if (!_closingTags && tag is IPlaceholderTag placeholder)
                {
                    container.Add((IAbstractMarkupData)placeholder.Clone());
                    suggestion = new SuggestionData
                    {
                        SuggestionDataType = SuggestionDataType.PlaceholderTag,
                        Text = DisplayText(placeholder.Properties)
                    };
                }
                else
                {
                    continue;
                }
                suggestion.MarkupDataContainer = container;
                suggestion.ImageIndex = IntellisenseIcons.Empty;
                suggestion.Priority = suggestions.Count;
                suggestions.Add(suggestion);
            }
            return suggestions;
        }

        public void Dispose()
        {
        }

        private static string TagId(IAbstractMarkupData tag)
        {
            return (tag as ITagPair)?.StartTagProperties?.TagId.Id ?? (tag as IPlaceholderTag)?.Properties?.TagId.Id;
        }

        private static string DisplayText(IAbstractBasicTagProperties properties)
        {
            return string.IsNullOrEmpty(properties?.DisplayText) ? properties?.TagContent : properties.DisplayText;
        }

        /// <summary>
        /// The tag pairs and placeholders of a segment, outer ones first.
        /// </summary>
        private static IEnumerable<IAbstractMarkupData> Tags(IAbstractMarkupDataContainer container)
        {
            return container?.AllSubItems.Where(item => item is ITagPair || item is IPlaceholderTag) ?? Enumerable.Empty<IAbstractMarkupData>();
        }
    }
}
