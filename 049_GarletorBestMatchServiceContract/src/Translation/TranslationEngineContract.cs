/*
 * Describes a translation engine by id, type and label, with its language pair and a set of
 * feature flags. Responses for both single engines and engine lists use this shape.
 */
using Garletor.BestMatchService.Contracts.Translation.V2;
using System;

namespace Garletor.BestMatchService.Contracts.Translation
{
    public class EngineFeaturesContract
    {
        public bool UpdateEnabled { get; set; }
        public bool SelfTrained { get; set; }
        /// <summary>
        /// Json.NET matches names case-insensitively when reading, but writes this one out as
        /// TrustSCoreEnabled.
        /// </summary>
        public bool TrustSCoreEnabled { get; set; }
    }

    public class TranslationEngineContract
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Label { get; set; }
        public EngineFeaturesContract Features { get; set; }
        public LanguagePairContract LanguagePair { get; set; }
    }
}
