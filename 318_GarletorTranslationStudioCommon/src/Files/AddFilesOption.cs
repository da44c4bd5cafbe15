/*
 * Modes for adding files, ranging from a quick add to adding a whole folder.
 */
namespace Garletor.TranslationStudio.Common.Files
{
    public enum AddFilesOption
    {
        QuickAdd,

        AddAndRunBatchTasks,

        AddReference,

        AddFolder
    }
}
