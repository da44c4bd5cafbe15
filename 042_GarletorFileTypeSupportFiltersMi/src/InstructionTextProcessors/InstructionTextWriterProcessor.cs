/*
 * Sends a complex-field placeholder found during writing to one of four instruction-text
 * processors and returns the start-content features that processor builds. The tests run in a
 * fixed order: user information, then set, then ask. Anything left over goes to the hyperlink
 * processor. The constructor supplies the four processors, which are then kept read-only.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer.FIeld;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors
{
    internal class InstructionTextWriterProcessor
    {
        #region Private members
        private readonly UserInfoFieldInstrTextProcessor _userInfoFieldInstrTextProcessor;
        private readonly AskFieldInstrTextProcesssor _askFieldInstrTextProcesssor;
        private readonly SetFieldInstrTextProcessor _setFieldInstrTextProcessor;
        private readonly HyperlinkInstructionTextProcessor _hyperlinkInstructionTextProcessor;
        #endregion

        #region Constructor
        public InstructionTextWriterProcessor(UserInfoFieldInstrTextProcessor userInfoFieldInstrTextProcessor,
            AskFieldInstrTextProcesssor askFieldInstrTextProcessor, SetFieldInstrTextProcessor setFieldInstrTextProcessor,
            HyperlinkInstructionTextProcessor hyperlinkInstrTextProcessor)
        {
            _userInfoFieldInstrTextProcessor = userInfoFieldInstrTextProcessor;
            _askFieldInstrTextProcesssor = askFieldInstrTextProcessor;
            _setFieldInstrTextProcessor = setFieldInstrTextProcessor;
            _hyperlinkInstructionTextProcessor = hyperlinkInstrTextProcessor;
        }
        #endregion

        #region Methods
        public ComplexFieldStartContentFeatures ProcessComplexFieldInstructionText(
            ComplexFieldPlaceholderFound placeholderFound)
        {
            var placeholderTag = placeholderFound.Tag;
            // User information is tested before set. Both tests need the same two metadata keys
            // and differ only in the field-type check.
            if (IsUserInformationComplexField(placeholderTag))
            {
                return _userInfoFieldInstrTextProcessor.ProcessFieldsInstructionText(placeholderFound);
            }

            if (IsSetComplexField(placeholderTag))
            {
                return _setFieldInstrTextProcessor.ProcessFieldsInstructionText(placeholderFound);
            }

            // Ask and hyperlink fields are told apart by the FieldType metadata alone. It is read
            // here from Properties, while the private tests read TagProperties.
            var fieldType = placeholderTag.Properties.GetMetaData("FieldType");

            // The hyperlink processor receives only the tag, not the whole placeholder. It takes
            // every field that failed the three earlier tests.
            return FieldHelpers.IsAskField(fieldType) ? _askFieldInstrTextProcesssor.ProcessAskFieldInstructionText(placeholderFound) : _hyperlinkInstructionTextProcessor.ProcessComplexFieldInstructionText(placeholderTag);
        }

        /// <summary>
        /// True only when both metadata keys are present and FieldType is a user information field.
        /// A missing key gives false whatever the type.
        /// </summary>
        private bool IsUserInformationComplexField(IPlaceholderTag placeholder)
        {
            var tagProperties = placeholder.TagProperties;
            var fieldType = tagProperties.GetMetaData("FieldType");
            return tagProperties.MetaDataContainsKey("ComplexFieldInstructionText")
                && tagProperties.MetaDataContainsKey("UserInfoHasTranslatableInstrText")
                && FieldHelpers.IsUserInformationField(fieldType);
        }

        /// <summary>
        /// Uses the same two key tests as the user information check, but requires a set field
        /// type.
        /// </summary>
        private bool IsSetComplexField(IPlaceholderTag placeholder)
        {
            var tagProperties = placeholder.TagProperties;
            var fieldType = tagProperties.GetMetaData("FieldType");
            return tagProperties.MetaDataContainsKey("ComplexFieldInstructionText")
                   && tagProperties.MetaDataContainsKey("UserInfoHasTranslatableInstrText")
                   && FieldHelpers.IsSetField(fieldType);
        }
        #endregion
    }
}
