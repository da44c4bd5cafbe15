/*
 * Builds the client-side view of a translation engine from either of two service responses: an
 * older contract with a caller-supplied language pair, or a V3 response whose pair is worked out
 * from its matching languages. Each constructor first maps the raw type string to an EngineType
 * and copies the feature flags, then derives the display name and tooltip. Both of those read
 * Type, so Type must be assigned before them. Null labels fall back to the baseline label from
 * StringResources.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.TranslationEngine.Models;
using Garletor.BestMatchService.Common.Translation;
using Language = Garletor.Core.Globalization.Language;

namespace Garletor.BestMatchService.Common.Domain
{
    public class TranslationEngine : ITranslationResource
    {
        /// <summary>
        /// Uses the given language pair rather than the contract's own, and reads the contract's
        /// Features directly, so Features must be non-null.
        /// </summary>
        public TranslationEngine(TranslationEngineContract engineContract, Domain.LanguagePair matchingLanguagePair)
        {
            Id = engineContract.Id;
            Type = this.GetEngineType(engineContract.Type);
            Features = new TranslationEngineFeatures
            {
                SelfTrained = engineContract.Features.SelfTrained,
                TrustSCoreEnabled = engineContract.Features.TrustSCoreEnabled,
                UpdateEnabled = engineContract.Features.UpdateEnabled,
            };
            Name = this.GetEngineName(engineContract.Label);
            NameToolTip = this.BuildTooltip(engineContract.Label);
            LanguagePair = matchingLanguagePair;
        }

        /// <summary>
        /// Nullable feature flags become false when absent, and a null glossary list leaves
        /// Glossaries null rather than empty.
        /// </summary>
        public TranslationEngine(TranslationEngineResponseV3 engineContract)
        {
            Id = engineContract.Id;
            Type = this.GetEngineType(engineContract.Type);
            Features = new TranslationEngineFeatures
            {
                SelfTrained = engineContract.Features.SelfTrained.GetValueOrDefault(),
                TrustSCoreEnabled = engineContract.Features.TrustScoreEnabled.GetValueOrDefault(),
                UpdateEnabled = engineContract.Features.UpdateEnabled.GetValueOrDefault(),
            };
            Name = this.GetEngineName(engineContract.Name);
            NameToolTip = this.BuildTooltip(engineContract.Name);
            LanguagePair = ExtractLanguagePair(engineContract);
            Glossaries = engineContract.Glossaries?.ToList();
        }

        public string Id { get; set; }
        public EngineType Type { get; set; }
        public string Name { get; set; }
        public string NameToolTip { get; set; }
        public TranslationEngineFeatures Features { get; set; }
        public LanguagePair LanguagePair { get; set; }
        public List<TranslationEngineGlossary> Glossaries { get; set; }

        private static LanguagePair ExtractLanguagePair(TranslationEngineResponseV3 engineContract)
        {
            // if no matching source language the original one should be used
            var matchingSourceLanguage = engineContract.MatchingSourceLanguage ?? engineContract.EngineSourceLanguage;
            // When MatchingTargetLanguages is null the engine target is used.
            var matchingTargetLanguage = engineContract.EngineTargetLanguage;

            // if no matching target language the original one should be used
            if (engineContract.MatchingTargetLanguages != null)
            {
                // An empty list also falls back to the engine target; otherwise only the first
                // match is kept, so matching targets de-DE and de-AT give de-DE.
                matchingTargetLanguage = engineContract.MatchingTargetLanguages.Any()
                    ? engineContract.MatchingTargetLanguages.FirstOrDefault()
                    : engineContract.EngineTargetLanguage;
            }

            return new LanguagePair
            {
                Source = new Language(new Core.Globalization.Language(matchingSourceLanguage)),
                Target = new Language(new Core.Globalization.Language(matchingTargetLanguage))
            };
        }

        /// <summary>
        /// Adds the neural label only for neural engines; for example, a null label on a neural
        /// engine gives the baseline label, then " - ", then the neural label.
        /// </summary>
        private string GetEngineName(string engineContractName)
        {
            var name = engineContractName ?? StringResources.BaselineEngineLabel;
            if (this.Type == EngineType.Neural)
            {
                name = $"{name} - {StringResources.NeuralMachineTranslationLabel}";
            }

            return name;
        }

        /// <summary>
        /// Prefixes the name with the label of its engine type; an Unknown type returns the name
        /// alone.
        /// </summary>
        private string BuildTooltip(string engineContractName)
        {
            var name = engineContractName ?? StringResources.BaselineEngineLabel;

            switch (this.Type)
            {
                case EngineType.Baseline:
                    return $"{StringResources.BaselineEngineLabel} - {name}";
                case EngineType.Custom:
                    return $"{StringResources.CustomEngineLabel} - {name}";
                case EngineType.Vertical:
                    return $"{StringResources.VerticalEngineLabel} - {name}";
                case EngineType.Neural:
                    return $"{StringResources.NeuralEngineLabel} - {name}";
                default:
                    return name;
            }
        }

        /// <summary>
        /// Matching ignores case, so "Neural" and "NEURAL" both map to Neural and any other text
        /// gives Unknown; a null string would throw on the lowercasing.
        /// </summary>
        private EngineType GetEngineType(string engineType)
        {
            switch (engineType.ToLowerInvariant())
            {
                case "baseline":
                    return EngineType.Baseline;
                case "custom":
                    return EngineType.Custom;
                case "vertical":
                    return EngineType.Vertical;
                case "neural":
                    return EngineType.Neural;
                default:
                    return EngineType.Unknown;
            }
        }
    }
}
