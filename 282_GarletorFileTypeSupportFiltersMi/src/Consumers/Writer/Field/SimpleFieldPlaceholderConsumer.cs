/*
 * Writes a Word simple field (w:fldSimple) back out from a placeholder tag whose metadata carries
 * the original start tag, the field's inner content and its field type. Consume picks one of two
 * rewrite paths. For field types listed in PlaceholderAndExtractTextFieldTypes, the target text of
 * another paragraph unit replaces both the value in the start tag and the w:t text in the content;
 * that unit is looked up in the shared FieldWriterProcessingContext by the id in
 * ExtractTextFieldParagraphId. For core-property fields whose property has a value, only the start
 * tag is rewritten. Every regex substitution goes through EscapeReplacement, so the inserted
 * values are written literally.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer.Field
{
    internal class SimpleFieldPlaceholderConsumer
    {
        /// <summary>
        /// The factory is called inside Consume, so each placeholder is written to whatever writer
        /// the factory returns at that moment.
        /// </summary>
        private readonly Func<TextWriter> _writer;
        private readonly FieldContentFormattingProcessorService _fieldContentFormattingProcessorService;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;
        private readonly FieldWriterProcessingContext _fieldWriterProcessingContext;
        private readonly CorePropertiesWriterProcessingContext _corePropertiesWriterContext;

        public SimpleFieldPlaceholderConsumer(Func<TextWriter> writer, FieldContentFormattingProcessorService fieldContentFormattingProcessorService, ParagraphTextConversionService paragraphTextConversionService, FieldWriterProcessingContext fieldWriterProcessingContext, CorePropertiesWriterProcessingContext corePropertiesWriterContext)
        {
            _writer = writer;
            _fieldContentFormattingProcessorService = fieldContentFormattingProcessorService;
            _paragraphTextConversionService = paragraphTextConversionService;
            _fieldWriterProcessingContext = fieldWriterProcessingContext;
            _corePropertiesWriterContext = corePropertiesWriterContext;
        }

        public virtual void Consume(IPlaceholderTag placeholder)
        {
            var placeholderProperties = placeholder.Properties;
            var simpleFieldStartTag = placeholderProperties.GetMetaData("SimpleFieldStartTag");
            // The content goes through the formatting processor before any text replacement, so
            // the extract-text path replaces text in the already processed markup.
            var simpleFieldContent = GetSimpleFieldContent(placeholderProperties);
            var fieldType = placeholderProperties.GetMetaData("FieldType");

            // A null field type skips the extract-text lookup and falls through to the
            // core-property branch.
            if (fieldType != null && FieldConstants.PlaceholderAndExtractTextFieldTypes.ContainsKey(fieldType))
            {
                simpleFieldStartTag = UpdateFieldStartTagFromSimpleFieldWithExtractedText(placeholderProperties, simpleFieldStartTag, fieldType);
                simpleFieldContent = UpdateContentFromSimpleFieldWithExtractedText(placeholderProperties, simpleFieldContent); 
            }
            else
            {
                // Only field types listed in FieldsWithTwoInstructionTokens use this token, both
                // as the core property name and as the anchor for the replacement.
                var secondInstructionToken = GetSecondInstructionToken(placeholder);

                // Both checks resolve the same property name. The start tag stays as read when the
                // name is not a core property or the property has no value.
                if (_corePropertiesWriterContext.IsCoreProperty(fieldType) && CorePropertyIsNotNull(fieldType, secondInstructionToken))
                {
                    simpleFieldStartTag = UpdatedSimpleFieldStartTagForCoreProperty(simpleFieldStartTag, fieldType, secondInstructionToken);
                }
            }

            var writer = _writer();
            writer.Write(simpleFieldStartTag);
            writer.Write(simpleFieldContent);

            // The closing tag is written unconditionally and pairs with the start tag taken from
            // metadata.
            writer.Write("</w:fldSimple>");
        }

        private string UpdateFieldStartTagFromSimpleFieldWithExtractedText(IPlaceholderTagProperties placeholderProperties, string simpleFieldStartTag, string fieldType)
        {
            var tempFieldStartTag = simpleFieldStartTag;

            // Each of the two updaters looks up and converts the paragraph unit on its own. A
            // missing unit or empty target text leaves the start tag unchanged.
            var subParagraphTargetText = GetSubParagraphUnitTargetText(placeholderProperties);

            if (!string.IsNullOrEmpty(subParagraphTargetText))
            {
                tempFieldStartTag = GetReplacedFieldStartTag(fieldType, simpleFieldStartTag, subParagraphTargetText, null);
            }

            return tempFieldStartTag;
        }

        private string UpdateContentFromSimpleFieldWithExtractedText(IPlaceholderTagProperties placeholderProperties, string simpleFieldContent)
        {
            var tempSimpleFieldContent = simpleFieldContent;

            var subParagraphTargetText = GetSubParagraphUnitTargetText(placeholderProperties);

            if (!string.IsNullOrEmpty(subParagraphTargetText))
            {
                tempSimpleFieldContent = ReplaceTextFromSimpleFieldContent(simpleFieldContent, subParagraphTargetText); 
            }

            return tempSimpleFieldContent;
        }

        private string GetSubParagraphUnitTargetText(IPlaceholderTagProperties placeholderProperties)
        {
            var extractTextFieldParagraphId = placeholderProperties.GetMetaData("ExtractTextFieldParagraphId");

            // Units are matched by their id string and the first match wins. No match yields an
            // empty string, which both callers treat as "keep the original".
            var subParagraph = _fieldWriterProcessingContext.ParagraphUnits.FirstOrDefault(p => p.Properties.ParagraphUnitId.Id == extractTextFieldParagraphId);

            var subParagraphTargetText = string.Empty;

            if (subParagraph != null)
            {
                subParagraphTargetText = _paragraphTextConversionService.BackwardEntityConversion(subParagraph);
            }
            return subParagraphTargetText;
        }

        private static string ReplaceTextFromSimpleFieldContent(string simpleFieldContent, string subParagraphTargetText)
        {
            // The match is greedy, so it runs from the first <w:t> to the last </w:t> on a line
            // and several text runs collapse into one. For example,
            // "<w:r><w:t>a</w:t></w:r><w:r><w:t>b</w:t></w:r>" with target "X" becomes
            // "<w:r><w:t>X</w:t></w:r>".
            simpleFieldContent = Regex.Replace(simpleFieldContent, "<w:t>(.*)</w:t>", "<w:t>" + EscapeReplacement(subParagraphTargetText) + "</w:t>");
            return simpleFieldContent;
        }

        private string GetSimpleFieldContent(IPlaceholderTagProperties placeholderProperties)
        {
            var simpleFieldContent = placeholderProperties.GetMetaData("SimpleFieldContent");

            var processedSimpleFieldContent = _fieldContentFormattingProcessorService.ContentFormattingStringProcessor(simpleFieldContent);
            return processedSimpleFieldContent;
        }

        private string UpdatedSimpleFieldStartTagForCoreProperty(string simpleFieldStartTag, string fieldType, string secondInstructionToken)
        {
            // if not field with two instruction tokens - read field execute statement from first token
            // if field with two instruction tokens - read field execute statement from second token
            var fieldName = !IsFieldWithTwoInstructions(fieldType) ? fieldType : secondInstructionToken;
            var coreProperty = _corePropertiesWriterContext.GetCorePropertyByName(fieldName);
            var updatedFieldStartTag = GetReplacedFieldStartTag(fieldType, simpleFieldStartTag, coreProperty, secondInstructionToken);
            return updatedFieldStartTag;
        }

        private static string GetReplacedFieldStartTag(string fieldType, string simpleFieldStartTag, string targetValue, string secondInstructionToken)
        {
            // Checks run in order. Quoted replacement wins when the tag already contains &quot;
            // and the type allows a quote delimiter. Otherwise plain replacement is anchored on
            // the field type itself for SimpleFieldsWithSecondToken, or on the second instruction
            // token for two-instruction fields. Any other type returns the tag unchanged.
            if (ContainsQuot(simpleFieldStartTag) && FieldConstants.SimpleFieldsWithQuotDelimiter.Contains(fieldType))
            {
                return GetReplacedQuotedText(simpleFieldStartTag, targetValue);
            }

            if (FieldConstants.SimpleFieldsWithSecondToken.Contains(fieldType))
            {
                return GetReplacedPlainText(simpleFieldStartTag, targetValue, fieldType);
            }

            if (IsFieldWithTwoInstructions(fieldType))
            {
                return GetReplacedPlainText(simpleFieldStartTag, targetValue, secondInstructionToken);
            }

            return simpleFieldStartTag;
        }

        private static string GetSecondInstructionToken(IPlaceholderTag placeholder)
        {
            return placeholder.Properties.GetMetaData("FieldSecondInstructionToken");
        }

        private static bool IsFieldWithTwoInstructions(string fieldType)
        {
            return FieldConstants.FieldsWithTwoInstructionTokens.Contains(fieldType);
        }

        private static string GetReplacedQuotedText(string simpleFieldStartTag, string targetValue)
        {
            // The greedy match spans from the first &quot; to the last one, so all quoted parts
            // become a single value.
            var updatedFieldStartTag = Regex.Replace(simpleFieldStartTag, "&quot;.*&quot;", "&quot;" + EscapeReplacement(targetValue) + "&quot;");
            return updatedFieldStartTag;
        }

        private static string GetReplacedPlainText(string simpleFieldStartTag, string targetValue, string fieldType)
        {
            // The pattern matches the anchor, one or more spaces, the next space-free word and the
            // single space after it. For anchor T, tag text "T  old \* x" and value "new", the
            // match "T  old " is replaced by "T new ", giving "T new \* x".
            var regexString = fieldType + "[ ]{1,}[^\\]+[ ]{1,}\\\\* ";
            var escapedTargetValue = EscapeReplacement(targetValue);

            // The word count is taken over the whole start tag, not over the new value. Any tag
            // without &quot; that splits into more than one space-separated piece gets the value
            // wrapped in &quot;.
            if (!ContainsQuot(simpleFieldStartTag) && StringNeedsQuotingInField(simpleFieldStartTag))
            {
                return Regex.Replace(simpleFieldStartTag, regexString, fieldType + " " + "&quot;" + escapedTargetValue + "&quot;" + " ");
            }
            return Regex.Replace(simpleFieldStartTag, regexString, fieldType + " " + escapedTargetValue + " ");
        }

        private static string EscapeReplacement(string value)
        {
            // In .NET replacement patterns, $ starts a substitution such as $1. Doubling it writes
            // a literal dollar: "$5" becomes "$$5" and is output as "$5". A null value passes
            // through as null.
            return value == null ? null : value.Replace("$", "$$");
        }

        private static bool ContainsQuot(string simpleFieldStartTag)
        {
            return simpleFieldStartTag.Contains("&quot;");
        }

        private static bool StringNeedsQuotingInField(string simpleFieldStartTag)
        {
            return TargetValueHasMoreThanOneWord(simpleFieldStartTag);
        }

        private static bool TargetValueHasMoreThanOneWord(string simpleFieldStartTag)
        {
            return simpleFieldStartTag.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length > 1;
        }

        private bool CorePropertyIsNotNull(string fieldType, string secondInstructionToken)
        {
            // This uses the same property-name choice as
            // UpdatedSimpleFieldStartTagForCoreProperty. The two must stay in step, or the null
            // check guards a different property than the one written.
            var fieldName = !IsFieldWithTwoInstructions(fieldType) ? fieldType : secondInstructionToken;
            return _corePropertiesWriterContext.GetCorePropertyByName(fieldName) != null;
        }
    }
}
