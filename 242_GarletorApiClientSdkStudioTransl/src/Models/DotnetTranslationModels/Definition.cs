/*
 * Extends BaseDefinition, so it keeps the profile id and adds Settings and a sequence of
 * TranslationResource entries.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class Definition : BaseDefinition
    {
        public Settings Settings { get; set; }

        public IEnumerable<TranslationResource> Resources { get; set; }
    }
}
