/*
 * Splits each text event from the parser into text, placeholder, start tag and end tag events
 * built from EmbeddedContentMatcher tokens. This happens only when the settings are enabled and
 * apply to the current context types. ChangeContext records those types, so it has to come before
 * the text it governs. InitializeSettings drops the matcher so it is rebuilt from the new rules. A
 * start tag whose rule content is not translatable opens manually locked content, which the
 * matching end closes before its end tag.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// The embedded content processor on the native side: text the parser sends that the rules match goes on as tags.
    /// </summary>
    public class RegexEmbeddedNativeProcessor : AbstractNativeExtractionContentProcessor, ISettingsAware
    {
        private readonly EmbeddedContentTagBuilder _tagBuilder = new EmbeddedContentTagBuilder();
        private EmbeddedContentRegexSettings _settings;
        private EmbeddedContentMatcher _matcher;
        /// <summary>
        /// Empty until the first ChangeContext, so text before any context is matched against no
        /// context types.
        /// </summary>
        private List<string> _contextTypes = new List<string>();

        /// <summary>
        /// The settings the processor starts from; file types give their own.
        /// </summary>
        protected virtual EmbeddedContentRegexSettings GetProcessorSettings() => new EmbeddedContentRegexSettings();

        /// <summary>
        /// Settings come from GetProcessorSettings on first use, so a derived class can supply its
        /// own before InitializeSettings fills them.
        /// </summary>
        private EmbeddedContentRegexSettings Settings => _settings ?? (_settings = GetProcessorSettings());

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            Settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            _matcher = null;
        }

        public override void ChangeContext(IContextProperties contexts)
        {
            _contextTypes = RegexEmbeddedBilingualProcessor.GetContextTypes(contexts).ToList();
            base.ChangeContext(contexts);
        }

        public override void Text(ITextProperties textInfo)
        {
            var settings = Settings;
            var tokens = settings.Enabled && settings.AppliesTo(_contextTypes)
                ? (_matcher ?? (_matcher = new EmbeddedContentMatcher(settings.MatchRules))).Split(textInfo.Text)
                : null;
            if (tokens == null)
            {
                base.Text(textInfo);
                return;
            }
            // Pairs each open start tag with whether it opened locked content, so end tokens close
            // them innermost first.
            var openTags = new Stack<KeyValuePair<IStartTagProperties, bool>>();
            foreach (var token in tokens)
            {
                switch (token.Kind)
                {
                    case EmbeddedContentTokenKind.Text:
                        base.Text(PropertiesFactory.CreateTextProperties(token.Value));
                        break;
                    case EmbeddedContentTokenKind.Placeholder:
                    case EmbeddedContentTokenKind.Content:
                        base.InlinePlaceholderTag(_tagBuilder.CreatePlaceholder(PropertiesFactory, token));
                        break;
                    case EmbeddedContentTokenKind.StartTag:
                        var start = _tagBuilder.CreateStartTag(PropertiesFactory, token);
                        base.InlineStartTag(start);
                        var locked = !token.Rule.ContentTranslatable;
                        if (locked)
                        {
                            base.LockedContentStart(PropertiesFactory.CreateLockedContentProperties(LockTypeFlags.Manual));
                        }
                        openTags.Push(new KeyValuePair<IStartTagProperties, bool>(start, locked));
                        break;
                    case EmbeddedContentTokenKind.EndTag:
                        // An end token closes the most recently opened start. Locked content ends
                        // before the end tag so it stays inside the pair, and the end tag takes
                        // the start's id.
                        var open = openTags.Pop();
                        if (open.Value)
                        {
                            base.LockedContentEnd();
                        }
                        base.InlineEndTag(_tagBuilder.CreateEndTag(PropertiesFactory, token, open.Key.TagId));
                        break;
                }
            }
        }
    }
}
