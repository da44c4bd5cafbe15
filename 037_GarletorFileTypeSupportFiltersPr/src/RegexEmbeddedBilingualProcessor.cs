/*
 * Replaces text items in the source and target of each non-structure paragraph unit with text,
 * placeholders and tag pairs built from EmbeddedContentMatcher tokens. This happens only when the
 * processor is enabled and the settings apply to the unit's context types. Process walks
 * containers recursively, splitting each text item and splicing the result into its place. Insert
 * pairs each start token with its end through FindEndTag and fills the pair recursively with the
 * tokens between them, inside manually locked content when the rule's content is not translatable.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// Turns text of paragraph units that the embedded content rules match into tags (see <see cref="MatchRule"/>),
    /// in the structure contexts the settings name. <see cref="EmbeddedContent.RegexEmbeddedBilingualGenerator"/>
    /// turns them back into text.
    /// </summary>
    public class RegexEmbeddedBilingualProcessor : AbstractBilingualContentProcessor, ISettingsAware
    {
        private readonly EmbeddedContentRegexSettings _settings;
        private readonly EmbeddedContentTagBuilder _tagBuilder = new EmbeddedContentTagBuilder();
        /// <summary>
        /// Built on first use from the rules and cleared by InitializeSettings, so new rules take
        /// effect at the next paragraph unit.
        /// </summary>
        private EmbeddedContentMatcher _matcher;

        public RegexEmbeddedBilingualProcessor() : this(new EmbeddedContentRegexSettings())
        {
        }

        public RegexEmbeddedBilingualProcessor(EmbeddedContentRegexSettings settings)
        {
            _settings = settings ?? new EmbeddedContentRegexSettings();
            IsEnabled = _settings.Enabled;
        }

        /// <summary>
        /// Whether the processor changes the content (set from the settings, and by file types that decide otherwise).
        /// </summary>
        public bool IsEnabled { get; set; }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            IsEnabled = _settings.Enabled;
            _matcher = null;
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Disabled processing, structure units and units outside the configured contexts pass
            // on unchanged; in every case the unit then goes to the base.
            if (IsEnabled && !paragraphUnit.IsStructure && _settings.AppliesTo(GetContextTypes(paragraphUnit.Properties?.Contexts)))
            {
                var matcher = _matcher ?? (_matcher = new EmbeddedContentMatcher(_settings.MatchRules));
                if (matcher.HasRules)
                {
                    Process(paragraphUnit.Source, matcher);
                    Process(paragraphUnit.Target, matcher);
                }
            }
            base.ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// Lists the context types of the unit's contexts, then those of its structure and each
        /// parent structure, nearest first; null contexts give an empty list.
        /// RegexEmbeddedNativeProcessor uses this too.
        /// </summary>
        internal static IEnumerable<string> GetContextTypes(IContextProperties contexts)
        {
            if (contexts == null)
            {
                return Enumerable.Empty<string>();
            }
            var types = contexts.Contexts.Select(context => context.ContextType).ToList();
            for (var structure = contexts.StructureInfo; structure != null; structure = structure.ParentStructure)
            {
                if (structure.ContextInfo != null)
                {
                    types.Add(structure.ContextInfo.ContextType);
                }
            }
            return types;
        }

        private void Process(IAbstractMarkupDataContainer container, EmbeddedContentMatcher matcher)
        {
            if (container == null)
            {
                return;
            }
            for (var index = 0; index < container.Count; index++)
            {
                var item = container[index];
                if (item is IText text)
                {
                    var tokens = matcher.Split(text.Properties.Text);
                    if (tokens == null)
                    {
                        continue;
                    }
                    // Example: a text at index 2 split into text, placeholder and text is removed.
                    // The three new items go to 2, 3 and 4, position ends at 5 and index becomes
                    // 4, so the loop resumes at 5 without splitting the new text again.
                    container.RemoveAt(index);
                    var position = index;
                    Insert(tokens, 0, tokens.Count, container, ref position);
                    index = position - 1;
                }
                else if (item is IAbstractMarkupDataContainer subContainer && !(item is ILockedContent))
                {
                    // Locked content is not entered, so its text never becomes tags; other
                    // containers such as tag pairs are searched recursively.
                    Process(subContainer, matcher);
                }
            }
        }

        /// <summary>
        /// Puts the items of tokens [from, to) into the container at the position, which is moved past them.
        /// </summary>
        private void Insert(List<EmbeddedContentToken> tokens, int from, int to, IAbstractMarkupDataContainer container, ref int position)
        {
            var factory = ItemFactory;
            var propertiesFactory = factory.PropertiesFactory;
            for (var index = from; index < to; index++)
            {
                var token = tokens[index];
                switch (token.Kind)
                {
                    case EmbeddedContentTokenKind.Text:
                        container.Insert(position++, factory.CreateText(propertiesFactory.CreateTextProperties(token.Value)));
                        break;
                    case EmbeddedContentTokenKind.Placeholder:
                    case EmbeddedContentTokenKind.Content:
                        container.Insert(position++, factory.CreatePlaceholderTag(_tagBuilder.CreatePlaceholder(propertiesFactory, token)));
                        break;
                    case EmbeddedContentTokenKind.StartTag:
                        var end = FindEndTag(tokens, index, to);
                        var startProperties = _tagBuilder.CreateStartTag(propertiesFactory, token);
                        var tagPair = factory.CreateTagPair(startProperties, _tagBuilder.CreateEndTag(propertiesFactory, tokens[end], startProperties.TagId));
                        container.Insert(position++, tagPair);
                        IAbstractMarkupDataContainer content = tagPair;
                        // Only a pair with at least one token between its start and end gets
                        // locked content; an empty pair stays empty.
                        if (!token.Rule.ContentTranslatable && end > index + 1)
                        {
                            var lockedContent = factory.CreateLockedContent(propertiesFactory.CreateLockedContentProperties(LockTypeFlags.Manual));
                            tagPair.Add(lockedContent);
                            content = lockedContent.Content;
                        }
                        var innerPosition = 0;
                        Insert(tokens, index + 1, end, content, ref innerPosition);
                        // Skips the inner tokens and the end token, which the pair has consumed;
                        // the loop's increment then moves past the end.
                        index = end;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the index of the end token matching the start at startIndex, counting nested
        /// starts. For example, Start, Text, Start, End, End from 0 gives depths 1, 1, 2, 1, 0 and
        /// returns 4. If the depth never returns to zero, the last token of the range is used.
        /// </summary>
        private static int FindEndTag(List<EmbeddedContentToken> tokens, int startIndex, int to)
        {
            var depth = 0;
            for (var index = startIndex; index < to; index++)
            {
                if (tokens[index].Kind == EmbeddedContentTokenKind.StartTag)
                {
                    depth++;
                }
                else if (tokens[index].Kind == EmbeddedContentTokenKind.EndTag && --depth == 0)
                {
                    return index;
                }
            }
            return to - 1;
        }
    }
}
