using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.SegmentationRules.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.SegmentationRules
{
    /// <summary>
    /// The segmentation rules language resource: its rules and their kind.
    /// </summary>
    public class SegmentationRulesModel : LanguageResourceModel
    {
        public List<SegmentationRuleRequest> Rules { get; set; }

        public SegmentationRulesType RulesType { get; set; }
    }
}
