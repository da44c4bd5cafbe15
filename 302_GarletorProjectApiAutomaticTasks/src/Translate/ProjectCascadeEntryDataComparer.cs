/*
 * Orders project cascade entries so that those whose translation provider URI uses one of two
 * translation-memory schemes come before all others. Compare looks only at that scheme test, so
 * entries in the same group compare equal and their order among themselves is left to the sorting
 * routine.
 */
using Garletor.ProjectApi.Implementation;
using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.Translate
{
    /// <summary>
    /// Comparer for sorting ProjectCascadeEntryData instances.
    /// </summary>
    class ProjectCascadeEntryDataComparer : IComparer<ProjectCascadeEntryData>
    {
        #region Public Methods

        /// <summary>
        /// Compares two ProjectCascadeEntryData instances to each other.
        /// </summary>
        /// <param name="x">First ProjectCascadeEntryData instance.</param>
        /// <param name="y">Second ProjectCascadeEntryData instance</param>
        public int Compare(ProjectCascadeEntryData x, ProjectCascadeEntryData y)
        {
            // A non-memory entry against a memory entry gives 1; the reverse gives -1.
            if (!IsTranslationMemory(x) && IsTranslationMemory(y))
            {
                return 1;
            }
            if (IsTranslationMemory(x) && !IsTranslationMemory(y))
            {
                return -1;
            }
            return 0;
        }

        #endregion

        #region Private Methods

        private bool IsTranslationMemory(ProjectCascadeEntryData cascadeEntryData)
        {
            // TranslationProviderItem and its Uri must be set; the scheme is matched with ordinal
            // string equality.
            string scheme = cascadeEntryData.TranslationProviderItem.Uri.Scheme;
            return scheme == "sdltm.file" || scheme == "sdltm.http";
        }

        #endregion
    }
}
