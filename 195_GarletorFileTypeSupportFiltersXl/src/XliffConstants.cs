/*
 * Holds the identifier string of the XLIFF file type definition.
 */
using System.Resources;

namespace Garletor.FileTypeSupport.Filters.Xliff
{
    static class XliffConstants
    {
        public const string FileTypeDefinitionId = "XLIFF 1.1-1.2 v 2.0.0.0";
    }
}
