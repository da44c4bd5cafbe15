/*
 * Orders project cascade entries so that translation memories, recognised by their URI scheme,
 * come before all other provider entries, while two entries in the same group compare as equal.
 */
using System.Collections.Generic;
using Sdk = Garletor.ProjectApi.Helpers;

namespace Garletor.ProjectApi.AutomaticTasks.Translate
{
    internal class ProjectCascadeEntryDataComparer : IComparer<Sdk.ProjectCascadeEntryData>
    {
        public int Compare(Sdk.ProjectCascadeEntryData x, Sdk.ProjectCascadeEntryData y)
        {
            // For example, if x is a memory and y is not, the result is -1 and x sorts first; two
            // memories or two non-memories give 0.
            if (IsTranslationMemory(x) && !IsTranslationMemory(y)) return -1;
            if (!IsTranslationMemory(x) && IsTranslationMemory(y)) return 1;
            return 0;
        }

        private bool IsTranslationMemory(Sdk.ProjectCascadeEntryData projectCascadeEntryData)
        {
            var scheme = projectCascadeEntryData.TranslationProviderItem.Uri.Scheme;
            // Only these two schemes count as a translation memory; any other scheme returns
            // false.
            return scheme == "sdltm.file" || scheme == "sdltm.http";
        }
    }
}
