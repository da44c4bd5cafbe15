/*
 * Links each paragraph unit a property parser builds to the identifier of its document property.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties
{
    internal interface IDocumentPropertiesParserContext
    {
        void AddParagraphUnitInformation(IParagraphUnit paragraphUnit, string documentPropertyIdentifier);
    }
}
