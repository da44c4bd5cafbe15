/*
 * Deletes translation units on the service by their ids, taking the memory id and unit ids from
 * the units and the language pair from the first unit.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.Interfaces.Threading;
using Garletor.TranslationResourcesApi.TM.Common;

namespace Garletor.BestMatchService.TranslationProvider.TranslationUnits
{
    public class DeleteTusByIdUpdater : IDeleteTusByIdUpdater
    {
        private readonly IJoinableTaskFactory _joinableTaskFactory;

        public DeleteTusByIdUpdater(IJoinableTaskFactory joinableTaskFactory)
        {
            _joinableTaskFactory = joinableTaskFactory;
        }

        public int DeleteTusById(TranslationUnit[] tus, ITranslationBFFService translationBffService)
        {
            if (tus == null || tus.Length == 0)
            {
                return 0;
            }

            var firstTu = tus.FirstOrDefault();
            // Languages come from the first unit only, so the same pair is sent for every unit in
            // the array.
            var sourceLanguage = firstTu?.SourceSegment.Culture.Name;
            var targetLanguage = firstTu?.TargetSegment.Culture.Name;
            var (tmId, tuIds) = TranslationResourceIdUtil.GetTranslationUnitIds(tus);

            // With no memory id or no unit ids, nothing is sent and 0 is returned.
            if (string.IsNullOrEmpty(tmId) || tuIds == null || !tuIds.Any())
            {
                return 0;
            }

            _joinableTaskFactory.Run(async () =>
            {
                await translationBffService.DeleteTusV2Async(tmId, sourceLanguage, targetLanguage, tuIds).ConfigureAwait(false);
            });

            // The count returned is the number of units passed in, not a count reported by the
            // service.
            return tus.Length;
        }
    }
}
