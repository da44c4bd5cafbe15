/*
 * Carries a translation proposal as a Fragment, together with its insights and statistics, each
 * null until assigned.
 */
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class BaseTranslation
    {
        public Fragment TranslationProposal { get; set; }

        public TranslationInsights Insights { get; set; }

        public TranslationStatistics Statistics { get; set; }
    }
}
