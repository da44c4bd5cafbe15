/*
 * Gives outside callers a way to read and edit the active translation memory maintenance session.
 * Each call goes through the management service's current session. Before a translation unit
 * leaves, it is converted to an internal fragment, then to a lite fragment, and then wrapped in
 * PublicTranslationUnitAdapter. With no active session, lookups return null or an empty sequence
 * and edits do nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.Core.Bcm.BcmModel;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationResourcesApi.LiteBCM.Converters;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

using MideLix.API.TranslationResources.TranslationResults;
using MideLix.BcmLite;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Public
{
    internal class TranslationMemoriesViewRegistry : ITranslationMemoriesViewRegistry
    {
        private readonly ITranslationMemoryManagementService _tmmService;

        private readonly ILiteBCMConverters _liteBCMConverter;
        private readonly IBCMConverter _bcmConverter;


        public TranslationMemoriesViewRegistry(ITranslationMemoryManagementService tmmService,
            ILiteBCMConverters liteBCMConverter, IBCMConverter bcmConverter)
        {
            _tmmService = tmmService;
            _liteBCMConverter = liteBCMConverter;
            _bcmConverter = bcmConverter;
        }

        public ITranslationUnit GetActiveTranslationUnit()
        {
            // Also null-safe on the service itself; a missing unit maps to null through ToPublic.
            return ToPublic(_tmmService?.ActiveMaintenanceSession?.ActiveTranslationUnit);
        }

        public IEnumerable<ITranslationUnit> GetAllTranslationUnitsFromActivePage()
        {
            List<TranslationUnit> internalUnits = _tmmService.ActiveMaintenanceSession?.GetActivePageTranslationUnits();
            // ToList converts every unit at once, so a later page change does not alter the list
            // already returned.
            return internalUnits == null ? Enumerable.Empty<ITranslationUnit>() : internalUnits.Select(u => ToPublic(u)).ToList();
        }

        public IEnumerable<ITranslationUnit> GetTranslationUnitsMarkedForDeletion()
        {
            var internalUnits = _tmmService.ActiveMaintenanceSession?.TranslationUnitsMarkedForDeletion;
            return internalUnits == null ? Enumerable.Empty<ITranslationUnit>() : internalUnits.Select(u => ToPublic(u)).ToList();
        }

        public bool SelectRow(int rowindex)
        {
            _tmmService.ActiveMaintenanceSession?.SelectRow(rowindex);
            // Reports only whether a session was present, not whether the row index was valid.
            return _tmmService.ActiveMaintenanceSession != null;
        }

        public void SetActiveTranslationUnitSource(string newText) => _tmmService?.ActiveMaintenanceSession?.SetActiveTranslationUnitSource(newText);

        public void SetActiveTranslationUnitTarget(string newText) => _tmmService?.ActiveMaintenanceSession?.SetActiveTranslationUnitTarget(newText);


        #region Adapter

        private ITranslationUnit ToPublic(TranslationUnit tu)
        {
            if (tu == null)
            {
                return null;
            }

            // Each unit is converted on its own as a one-element array, so every adapter gets a
            // fragment built from that single unit.
            Fragment internalFragment = _bcmConverter.ConvertToFragment(new[] { tu });
            DocumentFragment extFragment = _liteBCMConverter.ConvertToLiteFragment(internalFragment);

            return new PublicTranslationUnitAdapter(extFragment);
        }

        #endregion Adapter
    }
}
