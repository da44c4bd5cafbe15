using System.Collections.Generic;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.TranslationMemory;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// A translation memory control specialized for TM maintenance. Allows for various kinds of editing TM entries.
	/// </summary>
	interface IMaintenanceTranslationMemoryControl : IGridEditableTranslationMemoryControl<TranslationUnitItem>, IEditableWithUndoBuffer
    {

        /// <summary>
        /// Gets a list of TUs marked for deletion.
        /// </summary>
        /// <returns>A list of TUs pending to be deleted</returns>
        List<TranslationUnit> GetTranslationUnitsMarkedForDeletion();

        /// <summary>
        /// Sets new Source content for currently active TU.
        /// </summary>
        /// <param name="newText">Value to set</param>
        /// <remarks>Should be used in case of working with In Place editor.</remarks>
        void SetActiveTranslationUnitSource(string newText);

        /// <summary>
        /// Sets new Target content for the currently active TU. This is the counterpart of
        /// SetActiveTranslationUnitSource and is likewise meant for the In Place editor.
        /// </summary>
        void SetActiveTranslationUnitTarget(string newText);
    }
}
