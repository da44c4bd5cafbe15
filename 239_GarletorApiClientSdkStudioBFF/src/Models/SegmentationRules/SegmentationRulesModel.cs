/*
 * Request form of a segmentation rules resource: the shared resource fields plus the rules and
 * their type.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.SegmentationRules
{
	public class SegmentationRulesModel : LanguageResourceModel
	{
		public List<SegmentationRuleRequest> Rules { get; set; }
		public SegmentationRulesType RulesType { get; set; }
	}
}
