/*
 * Groups translation settings with a map of SystemProperty values keyed by string.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class BaseSettings
    {
        public TranslationSettings Translation { get; set; }

        public Dictionary<string, SystemProperty> System { get; set; }
    }
}
