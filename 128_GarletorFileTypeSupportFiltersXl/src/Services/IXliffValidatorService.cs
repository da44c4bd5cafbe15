/*
 * Validates the document at a file path and returns it as an XliffDocument.
 */
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    public interface IXliffValidatorService
    {
        XliffDocument ValidateDocument(string filePath);
    }
}
