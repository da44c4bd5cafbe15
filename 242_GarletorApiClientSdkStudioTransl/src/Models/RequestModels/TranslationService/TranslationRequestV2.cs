/*
 * Extends BaseTranslationRequest with a Fragment to search, a Definition and search Settings.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels;
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService
{
    public class TranslationRequestV2 : BaseTranslationRequest
    {
        /// <summary>
        /// The content being searched, as a Fragment from the Bcm model.
        /// </summary>
        public Fragment SearchContent { get; set; }

        public Definition Definition { get; set; }

        /// <summary>
        /// The search settings of the request.
        /// </summary>
        public Settings Settings { get; set; }
    }
}
