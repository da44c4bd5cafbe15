/*
 * Defines how a resource joins a translation definition: by system id, resource id and type, with
 * optionally chosen settings. Also holds the analysis options of the translation settings.
 */
using Garletor.BestMatchService.Contracts.Translation.V2;
using System;

namespace Garletor.BestMatchService.Contracts.Translation
{
    public class ResourceDefinitionContract
    {
        public string SystemId { get; set; }
        public string ResourceId { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// May be null; the flags then come from nowhere in this contract.
        /// </summary>
        public ResourceDefinitionSettingsContract SelectedSettings { get; set; }
    }

    public class TranslationSettingsAnalysisContract
    {
        public string Unit { get; set; }
        public string Type { get; set; }
        public bool Compute { get; set; }
    }
}
