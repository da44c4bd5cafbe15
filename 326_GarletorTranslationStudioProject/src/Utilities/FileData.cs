/*
 * Holds a path and a file name as plain public fields, with no checks.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.Utilities
{
    class FileData
    {
        public string Path;
        public string FileName;
    }
}
