/*
 * Defines flags that filter comments by severity and document scope, and a separate origin filter
 * for source, target or both.
 */
using System;

namespace Garletor.TranslationStudio.Editor.Comments
{
    [Flags]
    public enum CommentFilter
    {
        None = 0x01,
        Information = 0x02,
        Warnings = 0x04,
        Errors = 0x08,
        ActiveDocumentOnly = 0x10,
        /// <summary>
        /// All combines the four other flags but leaves out None.
        /// </summary>
        All = Information | Warnings | Errors | ActiveDocumentOnly
    }

    internal enum CommentsOriginFilterType
    {
        ShowBoth = 0,
        ShowSourceOnly = 1,
        ShowTargetOnly = 2
    }
}
