/*
 * Turns machine translation engine data from three input shapes into one translation resource with
 * id, feature flags, display name, tooltip, language pair and glossaries. The contract constructor
 * takes its language pair from the caller. The response-model constructor derives the pair from
 * the engine's matching or engine languages. The translation back-end model is first copied into
 * the studio back-end model and then goes through that same constructor. Names get the neural
 * machine translation label appended, and tooltips get the neural engine label put in front.
 */
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchService.Common.Translation;
using Garletor.BestMatchService.Common.Translation.V2;
using Garletor.Core.Globalization;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.BestMatchService.Common.Domain
{
    public class MachineTranslation : ITranslationResource
    {
        /// <summary>
        /// Built from a contract: the language pair is passed in and Glossaries stays null, unlike
        /// the response-model path, which always sets a list.
        /// </summary>
        public MachineTranslation(MachineTranslationContract machineTranslationContract, LanguagePair matchingLanguagePair)
        {
            Id = machineTranslationContract.Id;
            Features = new MachineTranslationFeatures()
                {
                    SelfTrained = machineTranslationContract.Features.SelfTrained,
                    TrustSCoreEnabled = machineTranslationContract.Features.TrustSCoreEnabled,
                    UpdateEnabled = machineTranslationContract.Features.UpdateEnabled
                };
            Name = GetMachineTranslationName(machineTranslationContract.Label);
            NameToolTip = BuildTooltip(machineTranslationContract.Label);

            LanguagePair = matchingLanguagePair;
        }

        /// <summary>
        /// The engine as the translation back-end (242) lists it; its model has the fields of the studio back-end's.
        /// </summary>
        public MachineTranslation(ApiClientSdk.StudioTranslationBFF.ResponseModels.MachineTranslationResponseModel response)
            : this(new MachineTranslationResponseModel
            {
                Id = response.Id,
                Name = response.Name,
                MatchingSourceLanguage = response.MatchingSourceLanguage,
                MatchingTargetLanguages = response.MatchingTargetLanguages,
                EngineSourceLanguage = response.EngineSourceLanguage,
                EngineTargetLanguage = response.EngineTargetLanguage,
                Features = new ApiClientSdk.StudioBFF.ResponseModels.MachineTranslationFeatures
                {
                    SelfTrained = response.Features?.SelfTrained ?? false,
                    UpdateEnabled = response.Features?.UpdateEnabled ?? false
                },
                Glossaries = response.Glossaries?.Select(g => new ApiClientSdk.StudioBFF.ResponseModels.MachineTranslationGlossary { Id = g.Id, Name = g.Name }).ToList()
            })
        {
        }

        /// <summary>
        /// The response's Features must be non-null, since all three flags are read from it;
        /// Glossaries always ends up as a list, empty when the response has none.
        /// </summary>
        public MachineTranslation(MachineTranslationResponseModel machineTransltionResponse)
        {
            Id = machineTransltionResponse.Id;
            Features = new MachineTranslationFeatures()
            {
                SelfTrained = machineTransltionResponse.Features.SelfTrained,
                TrustSCoreEnabled = machineTransltionResponse.Features.TrustScoreEnabled,
                UpdateEnabled = machineTransltionResponse.Features.UpdateEnabled
            };
            Name = GetMachineTranslationName(machineTransltionResponse.Name);
            NameToolTip = BuildTooltip(machineTransltionResponse.Name);
            LanguagePair = ExtractLanguagePair(machineTransltionResponse);
            Glossaries = BuildGlossaries(machineTransltionResponse.Glossaries);
        }

        public string Id { get; set; }
        
        public string Name { get; set; }

        public string NameToolTip { get; set; }

        public MachineTranslationFeatures Features { get; set; }

        public LanguagePair LanguagePair { get; set; }

        public List<MachineTranslationGlossary> Glossaries {get; set;}

        /// <summary>
        /// Source prefers the matching source language over the engine's. Target is the first
        /// matching target language when that list is non-empty, and the engine target otherwise:
        /// matching targets de-DE and fr-FR give de-DE, while an empty or null list gives the
        /// engine target.
        /// </summary>
        private static LanguagePair ExtractLanguagePair(MachineTranslationResponseModel engineContract)
        {
            var source = engineContract.MatchingSourceLanguage ?? engineContract.EngineSourceLanguage;
            var target = engineContract.EngineTargetLanguage;
            if(engineContract.MatchingTargetLanguages != null)
            {
                target = engineContract.MatchingTargetLanguages.Any() ? engineContract.MatchingTargetLanguages.FirstOrDefault() : engineContract.EngineTargetLanguage;
            }
            
            var sourceLanguage = new Core.Globalization.Language(source);
            var targetLanguage = new Core.Globalization.Language(target);

            return new LanguagePair
            {
                Source = new Language(sourceLanguage),
                Target = new Language(targetLanguage)
            };
        }

        /// <summary>
        /// Appends the localized neural MT label: a label X gives "X - " followed by that label,
        /// and a null name gives just " - " and the label.
        /// </summary>
        private string GetMachineTranslationName(string engineContractName)
        {
           return engineContractName + " - " + StringResources.NeuralMachineTranslationLabel;
        }

        /// <summary>
        /// A null engine name falls back to the baseline engine label, so the tooltip is the neural
        /// engine label, a dash, and either the name or that fallback.
        /// </summary>
        private string BuildTooltip(string engineContractName)
        {
            string templateName = engineContractName ?? StringResources.BaselineEngineLabel;
            return StringResources.NeuralEngineLabel + " - " + templateName;
        }

        private List<MachineTranslationGlossary> BuildGlossaries(ICollection<ApiClientSdk.StudioBFF.ResponseModels.MachineTranslationGlossary> glossaries)
        {
            var result = new List<MachineTranslationGlossary>();
            if(glossaries != null)
            {
                foreach (var glossary in glossaries)
                {
                    result.Add(new MachineTranslationGlossary
                    {
                        Id = glossary.Id,
                        Name = glossary.Name
                    });
                }
            }
            return result;
        }
    }

    public class MachineTranslationFeatures
    {
        public bool UpdateEnabled { get; set; }

        public bool SelfTrained { get; set; }

        public bool TrustSCoreEnabled { get; set; }
    }

    public class MachineTranslationGlossary
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
