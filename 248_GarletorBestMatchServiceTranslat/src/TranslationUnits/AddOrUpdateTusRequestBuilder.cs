/*
 * Builds two backend requests for translation units: a feedback update for one translation profile
 * and a TM update. The feedback path first fills in a default mask and default previous hashes.
 * TranslationUnitsHelper then supplies the units and mask used from there on, masked NMT origins
 * become TM, and the units are converted into a context fragment and a content fragment. The
 * content is stamped with the last previous hash and wrapped with the settings. The TM path reads
 * the TM id from the first unit, strips that id from every unit and converts them into one
 * document.
 */
using System.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.BestMatchService.TranslationProvider.Helpers;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationResourcesApi.TM.Common;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.TranslationUnits
{
    internal class AddOrUpdateTusRequestBuilder : IAddOrUpdateRequestBuilder
    {
        private readonly IBCMConverter _bcmConverter;
        private readonly IFieldsConverter _fieldsConverter;

        public AddOrUpdateTusRequestBuilder(IBCMConverter bcmConverter, IFieldsConverter fieldsConverter)
        {
            _bcmConverter = bcmConverter;
            _fieldsConverter = fieldsConverter;
        }

        public UpdateFeedbackRequest BuildUpdateFeedbackRequest(TranslationUnit[] translationUnits,
            int[] previousTranslationHashes, ImportSettings settings, bool[] mask, string profileId)
        {
            if (mask == null)
            {
                // A null mask counts every unit, so any of them can have its origin changed.
                mask = Enumerable.Repeat(true, translationUnits.Length).ToArray();
            }

            if (previousTranslationHashes == null)
            {
                // Without hashes every unit gets 0, so the content is stamped with "0".
                previousTranslationHashes = Enumerable.Repeat(0, translationUnits.Length).ToArray();
            }

            var (tus, maskTranslationUnits) =
                TranslationUnitsHelper.RemoveExtraContext(translationUnits, mask);
            UpdateTranslationUnitsOrigin(tus, maskTranslationUnits);

            var (contextFragment, contentFragment) = TranslationUnitsHelper.GetContextAndContent(_bcmConverter, tus);

            // Only the last hash is used: for hashes {11, 42} the content gets "42".
            UpdatePreviousTranslationHash(contentFragment, previousTranslationHashes.Last());

            return new UpdateFeedbackRequest
            {
                Content = contentFragment,
                Definition = new FeedbackDefinition
                {
                    TranslationProfileId = profileId,
                    Resources = null,
                    Settings = GetDefinitionSettings(settings, contextFragment)
                }
            };
        }

        private void UpdatePreviousTranslationHash(Core.Bcm.BcmModel.Fragment contentFragment, int previousTranslationHash)
        {
            // The hash is written only when the target content is a Segment; other content is left
            // unchanged.
            if (contentFragment.TargetContent is Garletor.Core.Bcm.BcmModel.Segment segment)
            {
                segment.TranslationOrigin ??= new(); 
                segment.TranslationOrigin.OriginalTranslationHash = previousTranslationHash.ToString();
            }
        }

        private FeedbackSettings GetDefinitionSettings(ImportSettings settings, Core.Bcm.BcmModel.Fragment contextFragment)
        {
            if (settings == null)
            {
                // Null settings give empty feedback settings, so no confirmation levels, field
                // values or context are sent.
                return new FeedbackSettings();
            }

            return new FeedbackSettings
            {
                ConfirmationLevels = GetConfirmationLevels(settings.ConfirmationLevels),
                FieldValues = _fieldsConverter.ConvertCoreTmToDotnetTranslationModelFieldValues(settings.ProjectSettings),
                Context = contextFragment == null ? null : new Context { Previous = contextFragment }
            };
        }

        private System.Collections.Generic.IEnumerable<string> GetConfirmationLevels(Garletor.Core.Globalization.ConfirmationLevel[] confirmationLevels)
        {
            if (confirmationLevels == null)
            {
                return null;
            }

            // Each level is sent as its enum name.
            return confirmationLevels.Select(confirmationLevel => confirmationLevel.ToString()).ToArray();
        }

        private static void UpdateTranslationUnitsOrigin(TranslationUnit[] translationUnits, bool[] mask)
        {
            for (int i = 0; i < translationUnits.Length; i++)
            {
                // The mask and the unit array are read by the same index, so the mask must be at
                // least as long as the unit array.
                if (mask[i] && translationUnits[i].Origin == TranslationUnitOrigin.Nmt)
                {
                    translationUnits[i].Origin = TranslationUnitOrigin.TM;
                }
            }
        }

        public UpdateTusRequest BuildUpdateTusRequest(TranslationUnit[] translationUnits)
        {
            if (translationUnits == null || translationUnits.Length == 0)
            {
                return null;
            }

            // The first unit's TM id stands for the whole batch; if it is missing, no request is
            // built.
            var tmResourceId =
                TranslationResourceIdUtil.GetTranslationResourceTmAndTuId(translationUnits[0]).tmId;
            if (string.IsNullOrEmpty(tmResourceId))
            {
                return null;
            }

            // The id was read above, before this loop strips it from every unit, so the two steps
            // cannot change order.
            foreach (var translationUnit in translationUnits)
            {
                // remove the temporarily added tm id (as a tu field value) as they are not required to be sent to the backend
                TranslationResourceIdUtil.RemoveTranslationResourceId(translationUnit);
            }

            return new UpdateTusRequest
            {
                TmId = tmResourceId,
                Content = _bcmConverter.ConvertToDocument(translationUnits.ToArray(),
                    translationUnits[0]?.TargetSegment.Culture.Name)
            };
        }
    }
}
