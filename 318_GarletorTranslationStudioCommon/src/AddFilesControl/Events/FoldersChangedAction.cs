/*
 * Tags a change to the folder tree as an addition, a removal or a merge, with None as a fourth
 * value.
 */
namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    public enum FoldersChangedAction
    {
        Added,
        Removed,
        Merged,
        None
    }
}
