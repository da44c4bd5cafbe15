/*
 * Adds per-unit editing and deletion to a TM control. Retargetable action handlers connect the
 * edit and delete actions through an IActionService. Provider flags report whether update or
 * delete is supported. The Can methods give a bool for the current unit and return an error
 * message through their out parameter, ahead of the popup edit or the delete call.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Controls;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    /// <summary>
    /// Adds edit and delete option to <see cref="ISearchResultTranslationMemoryControl"/>
    /// </summary>
    /// <typeparam name="T"><see cref="SearchResultTranslationUnitItem"/></typeparam>
    public interface ISpotEditableTranslationMemoryControl<T>: ITranslationMemoryControl<T> where T : class, ITranslationUnitItem
    {
        IRetargetableActionHandler EditCurrentTranslationUnitActionHandler { get; }
        IRetargetableActionHandler DeleteCurrentTranslationUnitActionHandler { get; }
        IActionService ActionService { get; set; }

        bool CurrentTranslationProviderSupportsUpdate { get; }
        bool CurrentTranslationProviderSupportsDelete { get; }

        bool CanEditCurrentTranslationUnit(out string errorMessage);
        bool CanDeleteCurrentTranslationUnit(out string errorMessage);

        void ShowCurrentTranslationUnitEditPopup();
        void DeleteCurrentTranslationUnit();
    }
}
