/*
 * Splits the text of an index marker into one or more paragraph units, one for each index entry
 * and, if the setting is on, one for each level. The text is unescaped first and then read one
 * character at a time. Plain characters collect in a buffer. Brackets open and close a tag pair.
 * Semicolons and colons either end the current unit or become placeholders. The container switches
 * between the root container and an open tag pair, so bracketed content ends up nested inside the
 * pair.
 */
using System.Globalization;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine.Markers
{
    internal class OutputIndexEntryMarkerTextRoute : FilterRoute<MarkerParagraphDetails>
    {
        private readonly MarkerTextParagraphCreatorService _markerTextParagraphCreator;
        private readonly IBilingualContentHandler _paragraphOutputHandler;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FrameMakerSettingsContext _settingsContext;
        private readonly VariableFormatProcessor _variableFormatProcessor;

        public OutputIndexEntryMarkerTextRoute(GarletorFrameworkService garletorFrameworkService,
            IBilingualContentHandler paragraphOutputHandler,
            MarkerTextParagraphCreatorService markerTextParagraphCreator,
            FrameMakerSettingsContext frameMakerSettingsContext,
            VariableFormatProcessor variableFormatProcessor)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphOutputHandler = paragraphOutputHandler;
            _markerTextParagraphCreator = markerTextParagraphCreator;
            _settingsContext = frameMakerSettingsContext;
            _variableFormatProcessor = variableFormatProcessor;
        }

        protected override bool CanHandle(MarkerParagraphDetails message)
        {
            return message.MarkerType == MifConstants.Markers.IndexEntryMarkerType;
        }
        
        protected override void Handle(MarkerParagraphDetails message)
        {
            // When this setting is on, a ':' outside brackets starts a new paragraph unit instead
            // of becoming a placeholder.
            var generateIndexBreadcrumbs = _settingsContext.CommonSettings.CreateSegmentForIndexEntryLevels;
            var splitWithinBracket = false;
            var currentBuilder = new StringBuilder();
            var containerForTags = _garletorFrameworkService.CreateContainer();
            // The delimiters are found in the unescaped text, so characters that were escaped in
            // MIF are read as plain characters.
            var textWithUnescapedCharacters = StringBackslashEscapeExtensions.UnescapeFromMif(message.Text);
            
            foreach (var c in textWithUnescapedCharacters)
            {
                switch (c)
                {
                    // Brackets do not nest. A '[' inside an open bracket, or a ']' with no bracket
                    // open, falls through to the default case and is kept as a literal character.
                    case '[' when !splitWithinBracket:
                        splitWithinBracket = true;
                        // Text buffered before the bracket goes to the outer container. Later
                        // characters go into the new tag pair until the matching ']'.
                        _variableFormatProcessor.CreatePlaceholderForVariablePatternOnly(currentBuilder.ToString(), containerForTags);
                        currentBuilder.Clear();
                        var tagPair = CreateTagPair();
                        containerForTags.Add(tagPair);
                        containerForTags = tagPair;
                        break;
                    case ']' when splitWithinBracket:
                        splitWithinBracket = false;
                        _variableFormatProcessor.CreatePlaceholderForVariablePatternOnly(currentBuilder.ToString(), containerForTags);
                        currentBuilder.Clear();
                        containerForTags = ((ITagPair)containerForTags).Parent;
                        break;
                    // A split happens only outside brackets, so the container here is always the
                    // root container. Example with breadcrumbs on: "Fruit:Apple;Pear" gives three
                    // units: "Fruit", "Apple" and "Pear".
                    case ';' when !splitWithinBracket:
                    case ':' when generateIndexBreadcrumbs && !splitWithinBracket:
                        OutputParagraphAndReset(message, currentBuilder, containerForTags);
                        break;
                    // These cases are reached inside brackets, or for ':' when breadcrumbs are
                    // off. In that case "Fruit:Apple" becomes one unit: text "Fruit", a ':'
                    // placeholder, then text "Apple".
                    case ';':
                        AddPlaceholder(currentBuilder, containerForTags, ";");
                        break;
                    case ':':
                        AddPlaceholder(currentBuilder, containerForTags, ":");
                        break;
                    default:
                        currentBuilder.Append(c);
                        break;
                }
            }

            // Flushes the last entry; an unclosed '[' is closed at the end of the text so the
            // content before it is output together with the tag pair.
            if (splitWithinBracket)
            {
                _variableFormatProcessor.CreatePlaceholderForVariablePatternOnly(currentBuilder.ToString(), containerForTags);
                currentBuilder.Clear();
                containerForTags = ((ITagPair)containerForTags).Parent;
            }
            // Any trailing text, or a text with no delimiters at all, is output here as the last
            // unit.
            OutputParagraphUnit(message, currentBuilder, containerForTags);
        }
        
        private ITagPair CreateTagPair()
        {
            IStartTagProperties startTag = _garletorFrameworkService.CreateStartTagProperties(@"<so>");
            startTag.DisplayText = "so";
            IEndTagProperties endTag = _garletorFrameworkService.CreateEndTagProperties(@"</so>");
            endTag.DisplayText = "so";
            return _garletorFrameworkService.CreateTagPair(startTag, endTag);
        }

        /// <summary>
        /// The root container is reused for the next entry, so it is cleared once the unit has been
        /// sent.
        /// </summary>
        private void OutputParagraphAndReset(MarkerParagraphDetails message, StringBuilder builder, IAbstractMarkupDataContainer container)
        {
            OutputParagraphUnit(message, builder, container);
            builder.Clear();
            container.Clear();
        }

        private void OutputParagraphUnit(MarkerParagraphDetails message, StringBuilder builder, IAbstractMarkupDataContainer container)
        {
            // A delimiter with nothing before it, such as a leading ';' or ";;", produces no unit.
            if (builder.Length == 0 && !container.Any())
            {
                return;
            }

            _variableFormatProcessor.CreatePlaceholderForVariablePatternOnly(builder.ToString(), container);
            var indexContextInfo = _garletorFrameworkService.CreateContextInfo("x-tm-index-entry");
            var paragraphUnit = _markerTextParagraphCreator.CreateParagraphUnit(indexContextInfo, message.PlaceholderId);
            // The items move from the working container into the unit's source, which keeps their
            // order, including any nested tag pairs.
            container.MoveAllItemsTo(paragraphUnit.Source);
            _paragraphOutputHandler.ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// The buffered text is flushed before the placeholder is added, so text and placeholders
        /// keep their original order. These placeholders get no segmentation hint.
        /// </summary>
        private void AddPlaceholder(StringBuilder builder, IAbstractMarkupDataContainer container, string placeholderName)
        {
            _variableFormatProcessor.CreatePlaceholderForVariablePatternOnly(builder.ToString(), container);
            var segmentationHintTag = @"<text value=""{0}""/>";
            var placeholder = _garletorFrameworkService.CreatePlaceholder(string.Format(CultureInfo.InvariantCulture, segmentationHintTag, placeholderName));
            placeholder.Properties.DisplayText = placeholderName;
            container.Add(placeholder);
            builder.Clear();
        }
    }
}
