/*
 * Holds one document-property extraction option and turns it into a localized display label:
 * ToString maps each of the five known options to its text in StringResources.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.WinUI.Common
{
    public class DocumentProperties
    {
        public DocumentProperties(ExtractDocumentPropertiesOptions currentPropertyOptions)
        {
            SelectedPropertyOptions = currentPropertyOptions;
        }

        /// <summary>
        /// This is settable, so the label follows whatever option is held at the moment ToString is
        /// called, not the one passed to the constructor.
        /// </summary>
        public ExtractDocumentPropertiesOptions SelectedPropertyOptions { get; set; }

        public override string ToString()
        {
            switch (SelectedPropertyOptions)
            {
                case ExtractDocumentPropertiesOptions.DontExtract:
                    return StringResources.FileInfoDontExtract;
                case ExtractDocumentPropertiesOptions.ExtractSummary:
                    return StringResources.FileInfoExtractSummary;                    
                case ExtractDocumentPropertiesOptions.ExtractContents:
                    return StringResources.FileInfoExtractContents;
                case ExtractDocumentPropertiesOptions.ExtractCustom:
                    return StringResources.FileInfoExtractCustom;
                case ExtractDocumentPropertiesOptions.ExtractAll:
                    return StringResources.FileInfoExtractAll;
                // A value outside the five named options, such as an integer cast to the enum,
                // throws here rather than yielding a blank label.
                default:
                    throw new System.Exception("Invalid case");
            }
        }
    }
}
