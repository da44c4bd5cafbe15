/*
 * A segmentation rule as sent: a description, the patterns before and after, and its exception
 * contexts.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.SegmentationRules
{
	public class SegmentationRuleRequest
	{
		public string Description { get; set; }
		public string PrecedingPattern { get; set; }
		public string FollowingPattern { get; set; }
		public List<SegmentationContextRequest> Exceptions { get; set; }
	}
}
