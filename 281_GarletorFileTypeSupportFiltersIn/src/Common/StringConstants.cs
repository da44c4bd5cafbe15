/*
 * Holds two internal string constants: a sentence describing the file as it was before conversion,
 * and the identifier "input_file".
 */
namespace Garletor.FileTypeSupport.Filters.Inx.Common
{
    internal static class StringConstants
    {
        internal const string ORIGINAL_FILE_DESCRIPTION = "Original file before conversion.";
        internal const string INPUT_FILE = "input_file";
    }
}
