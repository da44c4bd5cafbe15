/*
 * Builds paragraph units from an HTML page in one pass over its token list. StartOfInput needs
 * SetFileProperties to have run first, and ParseNext needs StartOfInput. StartOfInput reads and
 * tokenizes the page and builds the rule, reference and routing services. ParseNext hands each
 * entity first to the router and then to Process, which dispatches on entity type. The handlers
 * share several pieces of state: the paragraph unit being built, a stack of containers that new
 * items go into, a stack of open structure elements, and the name of an element whose content is
 * being skipped. FlushParagraph ends the paragraph unit and sends it to Output, and embedded
 * content leaves through ProcessSubContent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context;
using Garletor.FileTypeSupport.Filters.Html.Routes.Parser;
using Garletor.FileTypeSupport.Filters.Html.Services;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Html.Parser
{
    /// <summary>
    /// Reads an HTML page: its entities (see <see cref="HtmlTokenizer"/>) go through the parser's routes, and the
    /// parser rules (<see cref="ConditionMatchingService"/>) say what each element is. A structure element ends the
    /// paragraph and starts a new one; the text up to the next structure tag, with the inline elements in it (tag pairs,
    /// or placeholders where they have no end), comments and server-side script (placeholders), is a paragraph unit.
    /// Character references become characters, and named entities the entity settings convert; other named entities
    /// become placeholders. Runs of white space are one space unless the settings keep them or the text is in a pre
    /// element. The content of protected elements (script, style) and whatever lies between paragraphs stays in the
    /// page; the content of elements the embedded content settings name is handed on as sub-content. Each paragraph
    /// unit knows the span of the page it came from (its context's "ContentStart" and "ContentEnd"), which the writer
    /// puts the translation in.
    /// </summary>
    internal class HtmlFileParser : AbstractBilingualParser, INativeContentCycleAware, ISettingsAware, ISubContentPublisher
    {
        /// <summary>
        /// Id of the dependency file entry that SetFileProperties registers for the input page,
        /// marked for use in generation.
        /// </summary>
        internal const string DependencyFileId = "Html.OriginalFile";
        /// <summary>
        /// Metadata keys on each paragraph unit's context. They hold character offsets into the
        /// decoded page text (_html), written in invariant culture.
        /// </summary>
        internal const string ContentStart = "ContentStart";
        internal const string ContentEnd = "ContentEnd";

        /// <summary>
        /// Elements that never have an end tag, looked up ignoring case. Their start tags are
        /// treated like self-closing ones.
        /// </summary>
        private static readonly HashSet<string> VoidElements = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "area", "base", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "track", "wbr"
        };

        private readonly string _fileTypeId;
        /// <summary>
        /// Shared with the EmbeddedContentCollectingRoute handed to the router, so
        /// PublishEmbeddedContent reads what that route collected.
        /// </summary>
        private readonly EmbeddedContentProcessingContext _embeddedContentContext = new EmbeddedContentProcessingContext();
        private SettingsContext _settings;
        private IFileProperties _fileProperties;
        private string _html;
        private List<Entity> _entities;
        private ConditionMatchingService _conditionMatching;
        private EntityRouter _router;
        private EntityConversionService _decoder;

        /// <summary>
        /// Open structure elements, innermost on top. FlushParagraph names its context after the
        /// top one, and AddText looks for a pre anywhere in the stack.
        /// </summary>
        private readonly Stack<StructureElement> _structure = new Stack<StructureElement>();
        private IParagraphUnit _paragraphUnit;
        /// <summary>
        /// Where new items go: the paragraph source at the bottom, then each open inline tag pair,
        /// so Peek gives the innermost.
        /// </summary>
        private readonly Stack<IAbstractMarkupDataContainer> _containers = new Stack<IAbstractMarkupDataContainer>();
        /// <summary>
        /// Element names kept in step with the tag pairs above the source on _containers, so
        /// ProcessEndTag can pop both together.
        /// </summary>
        private readonly Stack<string> _openInlineElements = new Stack<string>();
        /// <summary>
        /// Span of _html the current paragraph unit came from. _contentEnd moves forward as content
        /// is added.
        /// </summary>
        private int _contentStart;
        private int _contentEnd;
        /// <summary>
        /// Set only by text that is not blank. A paragraph holding only tags, placeholders or white
        /// space is dropped in FlushParagraph.
        /// </summary>
        private bool _hasText;
        /// <summary>
        /// Name of the element whose content is skipped until its end tag; null while nothing is
        /// skipped.
        /// </summary>
        private string _skippedElement;
        private string _embeddedProcessorId;

        public HtmlFileParser(string fileTypeId)
        {
            _fileTypeId = fileTypeId;
            // Default settings, so StartOfInput has settings to read even if InitializeSettings is
            // never called.
            _settings = new SettingsContext(fileTypeId);
        }

        public event EventHandler<ProcessSubContentEventArgs> ProcessSubContent;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            // Starts again from defaults, then fills each of the four settings groups from the
            // bundle, so nothing from an earlier bundle remains.
            _settings = new SettingsContext(_fileTypeId);
            foreach (var settings in new FileTypeSettingsBase[]
            {
                _settings.HtmlParserSettings, _settings.EmbeddedContentSettings, _settings.HtmlEntitySettings,
                _settings.HtmlWhitespaceSettings
            })
            {
                settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            }
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            var conversionProperties = properties.FileConversionProperties;
            // Registers the input page as a dependency file. Its original path falls back to the
            // input path, and its change date is the input file's last write time in UTC.
            var dependencyFile = PropertiesFactory.CreateDependencyFileProperties(conversionProperties.InputFilePath);
            dependencyFile.Id = DependencyFileId;
            dependencyFile.OriginalFilePath = conversionProperties.OriginalFilePath ?? conversionProperties.InputFilePath;
            dependencyFile.OriginalLastChangeDate = File.GetLastWriteTimeUtc(conversionProperties.InputFilePath);
            dependencyFile.ExpectedUsage = DependencyFileUsage.Generation;
            conversionProperties.DependencyFiles.Add(dependencyFile);

            // Output is initialized here, before StartOfInput and ParseNext send it anything.
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(properties);
        }

        public void StartOfInput()
        {
            var conversionProperties = _fileProperties.FileConversionProperties;
            Encoding encoding;
            _html = HtmlPage.Read(conversionProperties.InputFilePath, conversionProperties.OriginalEncoding, out encoding);
            // Stores the encoding actually used, where a byte order mark wins over the detected
            // one.
            conversionProperties.OriginalEncoding = new Codepage(encoding);
            // Tokenized once, so ParseNext can look at the previous and next entity. Entity
            // positions, and so ContentStart and ContentEnd, are offsets into this string, not
            // byte offsets.
            _entities = HtmlTokenizer.Tokenize(_html);
            _conditionMatching = new ConditionMatchingService(_settings.HtmlParserSettings);
            _decoder = new EntityConversionService(_settings.HtmlEntitySettings);
            // Handlers marked as embedded content routes run only while
            // ProcessContentWithConfiguredRules is true. The lambda reads that setting again for
            // every routed entity.
            _router = new EntityRouter(false, () => _settings.EmbeddedContentSettings.ProcessContentWithConfiguredRules,
                new EmbeddedContentCollectingRoute(_embeddedContentContext));
        }

        /// <summary>
        /// Reads the whole page in one call.
        /// </summary>
        public override bool ParseNext()
        {
            OnProgress(0);
            for (var i = 0; i < _entities.Count; i++)
            {
                var entity = _entities[i];
                // An entity's span ends where the next one begins, or at the page end. For
                // example, entities at 10 and 25 give the first one an end of 25.
                var end = i + 1 < _entities.Count ? _entities[i + 1].Position : _html.Length;
                // Only text directly after the start tag of a raw-text element (per
                // HasRawTextContent) counts as non-HTML content.
                var isNonHtmlContent = entity.EntityType == EntityType.Text && i > 0 && _entities[i - 1].EntityType == EntityType.StartTag
                    && HtmlTokenizer.HasRawTextContent(_entities[i - 1].Name);
                // Routing comes before Process. The collecting route therefore sees an element's
                // end tag before Process ends the skip and publishes.
                _router.Route(entity, isNonHtmlContent);
                Process(entity, end);
                // Percentage after each entity, multiplied before dividing: after 3 of 4 entities
                // it is 100*3/4 = 75. With no entities the loop never runs.
                OnProgress((byte)(100 * (i + 1) / _entities.Count));
            }
            // The last paragraph unit has no structure tag after it to end it.
            FlushParagraph();
            return false;
        }

        public void EndOfInput()
        {
            // Closes the file first, then the output as a whole.
            Output.FileComplete();
            Output.Complete();
        }

        private void Process(Entity entity, int end)
        {
            // While skipping, only an end tag with the skipped element's name (ignoring case) is
            // acted on. Nested elements of that name are not counted, so the first such end tag
            // ends the skip.
            if (_skippedElement != null)
            {
                if (entity.EntityType == EntityType.EndTag && string.Equals(entity.Name, _skippedElement, StringComparison.OrdinalIgnoreCase))
                {
                    _skippedElement = null;
                    // Only skips that began for embedded content publish anything. Skipped
                    // protected structure content just stays in the page.
                    if (_embeddedContentContext.IsInsideEmbeddedContent)
                    {
                        PublishEmbeddedContent();
                    }
                }
                return;
            }

            switch (entity.EntityType)
            {
                case EntityType.StartTag:
                    ProcessStartTag(entity, end);
                    break;
                case EntityType.EndTag:
                    ProcessEndTag(entity, end);
                    break;
                case EntityType.Text:
                    ProcessText(entity, end);
                    break;
                // Server-side script between paragraphs goes to the embedded content file type
                // when the settings say so. Inside a paragraph, or when the settings say no, it
                // falls to the default case.
                case EntityType.ServerSideScript when _paragraphUnit == null && _settings.EmbeddedContentSettings.IsServerSideScriptHandledAsEmbeddedContent(entity):
                    Publish(_settings.EmbeddedContentSettings.FileTypeId, entity.Content);
                    break;
                default:
                    // Comments and script between paragraphs stay in the page; in a paragraph they keep their place.
                    if (_paragraphUnit != null)
                    {
                        // Comments are shown as "comment"; every other remaining type, server-side
                        // script included, is shown as "script".
                        AddPlaceholder(entity, entity.EntityType == EntityType.Comment ? "comment" : "script", end);
                    }
                    break;
            }
        }

        private void ProcessStartTag(Entity entity, int end)
        {
            // Null when no rule matches the element's name and attributes.
            var rule = _conditionMatching.GetHtmlElementSetting(entity);
            // Void by syntax (<br/>) or by name (<br>). A void element never starts embedded
            // content, never joins _structure and never opens a tag pair.
            var isVoid = entity.IsSelfClosing || VoidElements.Contains(entity.Name);
            if (!isVoid && _settings.EmbeddedContentSettings.MatchingEntitiesShouldBeSentToEmbeddedProcessor(rule))
            {
                FlushParagraph();
                _skippedElement = entity.Name;
                // The first mapping matching the rule gives the processor. If several mappings
                // match, the earlier one wins.
                _embeddedProcessorId = _settings.EmbeddedContentSettings.RuleMappings.First(mapping => mapping.IsMatchingWithParserRule(rule)).EmbeddedContentProcessorId;
                // Drops whatever the collecting route already holds, possibly including this start
                // tag, since the router ran before Process.
                _embeddedContentContext.CollectedEntities.Clear();
                _embeddedContentContext.IsInsideEmbeddedContent = true;
                return;
            }

            // A structure start tag ends the current paragraph unit. A void structure element such
            // as <hr> does nothing more.
            if (rule != null && rule.TagType == RuleTagType.Structure)
            {
                FlushParagraph();
                if (isVoid)
                {
                    return;
                }
                _structure.Push(new StructureElement { Name = entity.Name, Rule = rule });
                // Protected or raw-text structure elements keep their content in the page: nothing
                // up to their end tag is parsed.
                if (rule.ContentProtection == ContentProtection.Protected || HtmlTokenizer.HasRawTextContent(entity.Name))
                {
                    _skippedElement = entity.Name;
                }
                return;
            }

            // A void inline element, such as <img>, becomes one placeholder shown with its name.
            if (isVoid)
            {
                AddPlaceholder(entity, entity.Name, end);
                return;
            }

            // The paragraph unit starts at this tag, so a leading inline tag lies inside its span.
            EnsureParagraph(entity.Position);
            var startTag = PropertiesFactory.CreateStartTagProperties(entity.Content);
            startTag.DisplayText = entity.Name;
            // CanHide only when the rule carries formatting; the end tag copies the same value.
            startTag.CanHide = rule != null && rule.Formatting.FormattingItems.Count > 0;
            startTag.Formatting = CreateFormatting(rule);
            // The end tag's content is set only by its own end tag. Pairs closed by an outer end
            // tag, or still open when the paragraph ends, keep it empty.
            var endTag = PropertiesFactory.CreateEndTagProperties(string.Empty);
            endTag.DisplayText = entity.Name;
            endTag.CanHide = startTag.CanHide;
            var tagPair = ItemFactory.CreateTagPair(startTag, endTag);
            // Added to the current container and then made the container, so later content nests
            // inside it.
            _containers.Peek().Add(tagPair);
            _containers.Push(tagPair);
            _openInlineElements.Push(entity.Name);
            _contentEnd = end;
        }

        private void ProcessEndTag(Entity entity, int end)
        {
            // Matches any open inline element, not just the innermost. For example, <b><i>x</b>
            // pops i, then b, and only b gets the end tag's content.
            if (_openInlineElements.Any(name => string.Equals(name, entity.Name, StringComparison.OrdinalIgnoreCase)))
            {
                // Inline elements left open inside this one end with it.
                while (true)
                {
                    var name = _openInlineElements.Pop();
                    var tagPair = (ITagPair)_containers.Pop();
                    if (string.Equals(name, entity.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        tagPair.EndTagProperties.TagContent = entity.Content;
                        break;
                    }
                }
                _contentEnd = end;
                return;
            }

            // Checks only the rule's name and tag type, not its condition. Any end tag named by a
            // structure rule ends the paragraph unit, even a stray one.
            if (_settings.HtmlParserSettings.Elements.Any(element => element.TagType == RuleTagType.Structure
                && string.Equals(element.Name, entity.Name, StringComparison.OrdinalIgnoreCase)))
            {
                FlushParagraph();
                // Pops up to and including the matching element. The Any check keeps a stray end
                // tag from emptying the stack and throwing.
                if (_structure.Any(element => string.Equals(element.Name, entity.Name, StringComparison.OrdinalIgnoreCase)))
                {
                    while (!string.Equals(_structure.Pop().Name, entity.Name, StringComparison.OrdinalIgnoreCase))
                    {
                    }
                }
                return;
            }

            // Any other end tag, such as one with no open start tag in this paragraph unit,
            // becomes a placeholder shown as "/name".
            AddPlaceholder(entity, "/" + entity.Name, end);
        }

        private void ProcessText(Entity entity, int end)
        {
            var text = entity.Content;
            // Blank text is kept, and later collapsed, inside a paragraph unit; between paragraph
            // units it is dropped. It never sets _hasText.
            if (text.Trim().Length == 0)
            {
                if (_paragraphUnit != null)
                {
                    AddText(text);
                }
                return;
            }

            // Leading and trailing white space counts: "  hi " gives 2 and 1.
            var leading = text.Length - text.TrimStart().Length;
            var trailing = text.Length - text.TrimEnd().Length;
            if (_paragraphUnit == null)
            {
                // A new paragraph unit starts at the first non-space character, so leading white
                // space stays in the page. For example, text at 40 with 2 leading spaces starts it
                // at 42.
                EnsureParagraph(entity.Position + leading);
                text = text.Substring(leading);
            }
            // Named references the settings don't convert become placeholders whose text
            // equivalent is the reference itself. Everything else becomes text.
            foreach (var part in _decoder.Decode(text))
            {
                if (part.IsReference)
                {
                    var properties = PropertiesFactory.CreatePlaceholderTagProperties(part.Text);
                    properties.DisplayText = part.Text;
                    properties.TextEquivalent = part.Text;
                    _containers.Peek().Add(ItemFactory.CreatePlaceholderTag(properties));
                }
                else
                {
                    AddText(part.Text);
                }
            }
            _hasText = true;
            // The span stops before trailing white space: end 60 with 1 trailing space gives 59.
            // That space is still added as text, and FlushParagraph trims it if it is last.
            _contentEnd = end - trailing;
        }

        private void AddText(string text)
        {
            // Any open pre counts, not only the innermost structure element.
            var keepWhitespace = _settings.HtmlWhitespaceSettings.PreserveWhitespace || _structure.Any(element => string.Equals(element.Name, "pre", StringComparison.OrdinalIgnoreCase));
            if (!keepWhitespace)
            {
                text = CollapseWhitespace(text);
            }
            // Text is merged into the container's last item when that item is text. Text on either
            // side of a placeholder stays separate.
            var last = _containers.Peek().Count > 0 ? _containers.Peek()[_containers.Peek().Count - 1] as IText : null;
            if (last != null)
            {
                last.Properties.Text += text;
                if (!keepWhitespace)
                {
                    // Collapsing again joins a space ending the old text with one starting the
                    // new: "a " + " b" gives "a b".
                    last.Properties.Text = CollapseWhitespace(last.Properties.Text);
                }
                return;
            }
            _containers.Peek().Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(text)));
        }

        private void AddPlaceholder(Entity entity, string displayText, int end)
        {
            EnsureParagraph(entity.Position);
            var properties = PropertiesFactory.CreatePlaceholderTagProperties(entity.Content);
            properties.DisplayText = displayText;
            // Only br is marked as a word stop.
            properties.IsWordStop = string.Equals(entity.Name, "br", StringComparison.OrdinalIgnoreCase);
            _containers.Peek().Add(ItemFactory.CreatePlaceholderTag(properties));
            _contentEnd = end;
        }

        private void EnsureParagraph(int contentStart)
        {
            // Once a paragraph unit is open, later calls change nothing, so only the first item
            // sets contentStart.
            if (_paragraphUnit != null)
            {
                return;
            }
            _paragraphUnit = ItemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            // Clears containers and inline names left over from the previous paragraph unit.
            _containers.Clear();
            _containers.Push(_paragraphUnit.Source);
            _openInlineElements.Clear();
            _contentStart = contentStart;
            _contentEnd = contentStart;
            _hasText = false;
        }

        /// <summary>
        /// Sends the paragraph unit being built, where it holds text: white space at its end stays in the page.
        /// </summary>
        private void FlushParagraph()
        {
            if (_paragraphUnit == null)
            {
                return;
            }
            var paragraphUnit = _paragraphUnit;
            // Cleared before the _hasText check, so a paragraph unit without text is discarded,
            // not kept open.
            _paragraphUnit = null;
            if (!_hasText)
            {
                return;
            }

            var source = paragraphUnit.Source;
            var last = source.Count > 0 ? source[source.Count - 1] as IText : null;
            if (last != null)
            {
                // Only the last top-level item is trimmed. Trailing white space inside a tag pair
                // at the end is left as it is.
                last.Properties.Text = last.Properties.Text.TrimEnd();
                if (last.Properties.Text.Length == 0)
                {
                    last.RemoveFromParent();
                }
            }

            // The context comes from the innermost open structure element, or "html" outside any.
            // Inside <td>, for example, the name is td and the code TD.
            var element = _structure.Count > 0 ? _structure.Peek() : null;
            var context = PropertiesFactory.CreateContextInfo(element?.Name ?? "html");
            context.DisplayName = element?.Name ?? "html";
            context.DisplayCode = (element?.Name ?? "html").ToUpperInvariant();
            context.SetMetaData(ContentStart, _contentStart.ToString(CultureInfo.InvariantCulture));
            context.SetMetaData(ContentEnd, _contentEnd.ToString(CultureInfo.InvariantCulture));
            // Replaces the contexts with a new set holding only this one.
            paragraphUnit.Properties.Contexts = PropertiesFactory.CreateContextProperties();
            paragraphUnit.Properties.Contexts.Contexts.Add(context);
            Output.ProcessParagraphUnit(paragraphUnit);
        }

        private void PublishEmbeddedContent()
        {
            _embeddedContentContext.IsInsideEmbeddedContent = false;
            // The collecting route took the element's end tag too; it is not content.
            var content = string.Concat(_embeddedContentContext.CollectedEntities.Take(_embeddedContentContext.CollectedEntities.Count - 1).Select(e => e.Content));
            _embeddedContentContext.CollectedEntities.Clear();
            Publish(_embeddedProcessorId, content);
        }

        private void Publish(string fileTypeId, string content)
        {
            // The content goes to handlers as UTF-8 bytes, whatever the page's encoding. The
            // stream is disposed once the handlers return, so they read it during the event.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(content)))
            {
                ProcessSubContent?.Invoke(this, new ProcessSubContentEventArgs(fileTypeId, stream));
            }
        }

        private IFormattingGroup CreateFormatting(HtmlParserElement rule)
        {
            var formatting = PropertiesFactory.FormattingItemFactory.CreateFormatting();
            // A null rule gives empty formatting.
            foreach (var item in rule?.Formatting.FormattingItems ?? new Dictionary<string, string>())
            {
                formatting.Add(PropertiesFactory.FormattingItemFactory.CreateFormattingItem(item.Key, item.Value));
            }
            return formatting;
        }

        private static string CollapseWhitespace(string text)
        {
            var collapsed = new StringBuilder(text.Length);
            var lastWasSpace = false;
            foreach (var c in text)
            {
                // A non-breaking space is never collapsed. Runs of other white space, tabs and
                // newlines included, become one space: "a\n\t b" gives "a b".
                var isSpace = char.IsWhiteSpace(c) && c != '\u00a0';
                if (!isSpace || !lastWasSpace)
                {
                    collapsed.Append(isSpace ? ' ' : c);
                }
                lastWasSpace = isSpace;
            }
            return collapsed.ToString();
        }

        private class StructureElement
        {
            public string Name;
            public HtmlParserElement Rule;
        }
    }
}
