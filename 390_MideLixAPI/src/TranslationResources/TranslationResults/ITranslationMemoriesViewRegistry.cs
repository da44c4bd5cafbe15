using System.Collections.Generic;

namespace MideLix.API.TranslationResources.TranslationResults
{
    /// <summary>
    /// The translation memories view's active maintenance session as plug-ins reach it: the units of its page, the
    /// active one and those marked for deletion, the row selected and the active unit's text edited.
    /// </summary>
    public interface ITranslationMemoriesViewRegistry
    {
        /// <summary>The active unit; null when there is none.</summary>
        ITranslationUnit GetActiveTranslationUnit();

        IEnumerable<ITranslationUnit> GetAllTranslationUnitsFromActivePage();

        IEnumerable<ITranslationUnit> GetTranslationUnitsMarkedForDeletion();

        /// <summary>Selects the row of the page; false when no session is open.</summary>
        bool SelectRow(int rowindex);

        void SetActiveTranslationUnitSource(string newText);

        void SetActiveTranslationUnitTarget(string newText);
    }
}
