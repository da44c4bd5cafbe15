/*
 * Signature for a warning raised while adding a file, carrying only the file string.
 */
namespace Garletor.TranslationStudio.Common.Files
{
    public delegate void WarningAddingFileEventHandler(string file);
}
