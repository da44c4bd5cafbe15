/*
 * Records a paragraph unit in the core properties writer context and writes its active text into a
 * core property. The property name comes from the unit's CorePropertyFullTag metadata, used as the
 * key into the summary placeholder field table. The text comes from the paragraph that the content
 * restriction selects.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer
{
    internal class RegisterParagraphInCorePropertiesContextRoute
    {
        private readonly CorePropertiesWriterProcessingContext _corePropertiesWriterContext;
        private readonly ActiveContentParagraphService _activeContentParagraphService;

        public RegisterParagraphInCorePropertiesContextRoute(
            CorePropertiesWriterProcessingContext corePropertiesWriterContext,
            ActiveContentParagraphService activeContentParagraphService)
        {
            _corePropertiesWriterContext = corePropertiesWriterContext;
            _activeContentParagraphService = activeContentParagraphService;
        }

        /// <summary>
        /// AddParagraphUnit runs before the property name and text are computed, so the unit is
        /// registered in the context first.
        /// </summary>
        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            _corePropertiesWriterContext.AddParagraphUnit(paragraphUnit);
            var fieldName = GetFieldName(paragraphUnit);
            var activeParagraph = _activeContentParagraphService.GetActiveParagraph(paragraphUnit);
            // ToString of the active paragraph becomes the property value; under a target content
            // restriction this is the target text, even when that target is empty.
            var activeParagraphText = activeParagraph.ToString();

            _corePropertiesWriterContext.SetCorePropertyByName(fieldName, activeParagraphText);
        }


        private static string GetFieldName(IParagraphUnit paragraphUnit)
        {
            // The metadata value is used unchanged as the key, so it must match an entry of the
            // placeholder field table.
            return FieldConstants.DocumentPropertiesSummaryPlaceholderFields[
                GetPropertyNameFromMetadata(paragraphUnit)];
        }

        private static string GetPropertyNameFromMetadata(IParagraphUnit paragraphUnit)
        {
            return paragraphUnit.GetDefaultContextMetadata("CorePropertyFullTag");
        }
    }
}
