/*
 * Reads an XLIFF document from a file path and writes one back to a path, with the caller choosing
 * whether a byte order mark is written.
 */
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal interface IXliffFileService
    {
        XliffDocument Read(string filePath);

        void Write(XliffDocument xliffDocument, string filePath, bool hasByteOrderMark);
    }
}
