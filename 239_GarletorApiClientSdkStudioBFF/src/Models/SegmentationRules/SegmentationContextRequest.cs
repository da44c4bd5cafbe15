/*
 * An exception context for a segmentation rule as sent, with preceding and following patterns, a
 * context type and a requires string.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models.SegmentationRules
{
	public class SegmentationContextRequest
	{
		public string Description { get; set; }
		public string PrecedingPattern { get; set; }
		public string FollowingPattern { get; set; }
		public ContextType ContextType { get; set; }
		public string Requires { get; set; }
	}
}
