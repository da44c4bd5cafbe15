/*
 * Holds the identifier that links PPT components to their file type definition.
 */
namespace Garletor.FileTypeSupport.Filters.Ppt
{
    internal static class PptFilterConstants
    {
        public const string FileTypeDefinitionId = "PPT v 2.0.0.0";
    }
}
