/*
 * Reads a HYPERLINK field's instruction text into its address, anchor and tooltip, and writes it
 * again with translated parts. ExtractHyperlinkFieldEntity tokenizes through
 * GenericInstructionTextProcessor, drops spaces and assigns each value by its place or by the
 * switch before it. ProcessComplexFieldInstructionText takes the start section and instruction
 * text from the placeholder's metadata. It puts the translated address and tooltip inside their
 * quotes and has the generic processor rewrite the start section XML. It never returns paragraph
 * units.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.FIeld;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Hyperlink;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors
{
    /// <summary>
    /// The instruction text of a HYPERLINK field (HYPERLINK "address" \l "anchor" \o "tooltip"):
    /// read into its parts, and written again with the translated address and tooltip.
    /// </summary>
    internal class HyperlinkInstructionTextProcessor
    {
        /// <summary>
        /// Matched with == against switch tokens, so the match is case-sensitive: \L or \O is not
        /// read as an anchor or tooltip switch.
        /// </summary>
        private const string AnchorSwitch = "\\l";
        private const string TooltipSwitch = "\\o";

        private readonly FieldWriterContext _fieldWriterContext;
        private readonly GenericInstructionTextProcessor _genericInstructionTextProcessor;
        private readonly DocxTextConversionService _docxTextConversionService;
        private readonly ActiveContentParagraphService _activeContentParagraphService;
        private readonly SymbolConversionService _symbolConversionService;
        private readonly HyperlinkTagWriterService _hyperlinkTagWriterService;

        public HyperlinkInstructionTextProcessor(FieldWriterContext fieldWriterContext, GenericInstructionTextProcessor genericInstructionTextProcessor,
            DocxTextConversionService docxTextConversionService, ActiveContentParagraphService activeContentParagraphService,
            SymbolConversionService symbolConversionService, HyperlinkTagWriterService hyperlinkTagWriterService)
        {
            _fieldWriterContext = fieldWriterContext;
            _genericInstructionTextProcessor = genericInstructionTextProcessor;
            _docxTextConversionService = docxTextConversionService;
            _activeContentParagraphService = activeContentParagraphService;
            _symbolConversionService = symbolConversionService;
            _hyperlinkTagWriterService = hyperlinkTagWriterService;
        }

        /// <summary>
        /// The address, anchor and tooltip of the instruction text (as text, without quotes).
        /// </summary>
        public virtual HyperlinkFieldEntity ExtractHyperlinkFieldEntity(string instructionText)
        {
            var hyperlink = new HyperlinkFieldEntity { InstructionText = instructionText };
            var tokens = Values(instructionText);
            // Holds the switch just before the current token; it is reset after every value, so a
            // switch applies only to the one token that follows it.
            string previousSwitch = null;
            var argumentIndex = 0;
            foreach (var token in tokens)
            {
                if (token.Type == FieldTokenType.SwitchToken)
                {
                    previousSwitch = token.Value;
                    continue;
                }

                var value = Unquote(token.Value);
                if (previousSwitch == AnchorSwitch)
                {
                    hyperlink.Anchor = value;
                }
                else if (previousSwitch == TooltipSwitch)
                {
                    hyperlink.Tooltip = value;
                }
                else if (previousSwitch == null && ++argumentIndex == 2)
                {
                    hyperlink.Target = value;
                }

                previousSwitch = null;
            }

            // An address makes a site link even when an anchor is present, an anchor alone makes a
            // bookmark link, and neither gives None.
            hyperlink.Type = string.IsNullOrEmpty(hyperlink.Target)
                ? (string.IsNullOrEmpty(hyperlink.Anchor) ? HyperlinkType.None : HyperlinkType.Bookmark)
                : HyperlinkType.Site;
            return hyperlink;
        }

        /// <summary>
        /// The start section of the field with the translated address and tooltip in its
        /// instruction text; the start section as it was when neither was offered for translation.
        /// </summary>
        public virtual ComplexFieldStartContentFeatures ProcessComplexFieldInstructionText(IPlaceholderTag placeholderTag)
        {
            var startSection = placeholderTag.TagProperties.GetMetaData("ComplexFieldStartSection") ?? string.Empty;
            var instructionText = placeholderTag.TagProperties.GetMetaData("ComplexFieldInstructionText");
            if (string.IsNullOrEmpty(instructionText))
            {
                return new ComplexFieldStartContentFeatures(startSection, new List<IParagraphUnit>());
            }

            var hyperlink = ExtractHyperlinkFieldEntity(instructionText);
            var translatedInstructionText = instructionText;
            // The address is replaced before the tooltip. Each is replaced only when it was found
            // in the instruction text and a translated part is given (see ReplaceQuoted).
            translatedInstructionText = ReplaceQuoted(translatedInstructionText, hyperlink.Target, _hyperlinkTagWriterService.GetTranslatedPart(placeholderTag, "Address", false));
            translatedInstructionText = ReplaceQuoted(translatedInstructionText, hyperlink.Tooltip, _hyperlinkTagWriterService.GetTranslatedPart(placeholderTag, "Tooltip", false));
            // If nothing was substituted, or the translations equal the source, the start section
            // is returned without rewriting its runs.
            if (translatedInstructionText == instructionText)
            {
                return new ComplexFieldStartContentFeatures(startSection, new List<IParagraphUnit>());
            }

            var updatedStartSection = _genericInstructionTextProcessor.ReplaceSourceWithTargetInInstructionText(startSection,
                _docxTextConversionService.ConvertBackward(instructionText), _docxTextConversionService.ConvertBackward(translatedInstructionText));
            return new ComplexFieldStartContentFeatures(updatedStartSection, new List<IParagraphUnit>());
        }

        private List<FieldToken> Values(string instructionText)
        {
            // ExtractFieldTokens returns null for an empty text, which becomes an empty list here.
            // Space tokens are dropped so that switches and their values sit next to each other.
            return (_genericInstructionTextProcessor.ExtractFieldTokens(instructionText) ?? new List<FieldToken>())
                .Where(token => token.Type != FieldTokenType.SpaceToken).ToList();
        }

        private static string ReplaceQuoted(string instructionText, string source, string target)
        {
            if (string.IsNullOrEmpty(source) || target == null)
            {
                return instructionText;
            }

            var quotedSource = "\"" + source + "\"";
            // Quotes inside the translation are escaped so they do not close the value: He said
            // "hi" becomes "He said \"hi\"".
            var quotedTarget = "\"" + target.Replace("\"", "\\\"") + "\"";
            // The quoted source is replaced wherever it occurs. When the source does not appear in
            // quotes, each bare occurrence is replaced and gains quotes.
            return instructionText.Contains(quotedSource) ? instructionText.Replace(quotedSource, quotedTarget) : instructionText.Replace(source, quotedTarget);
        }

        private static string Unquote(string value)
        {
            // Strips one quote from each end only when both ends have one; a lone " or a value
            // quoted on one side only comes back unchanged.
            return value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"' ? value.Substring(1, value.Length - 2) : value;
        }
    }
}
