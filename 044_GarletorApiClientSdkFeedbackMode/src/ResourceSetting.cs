/*
 * Per-resource permissions and penalty. All four keys are required, but as value types they are
 * always written, as false or 0 when unset.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class ResourceSetting
    {
		[JsonProperty("canTranslate", Required = Required.Always)]
		public bool CanTranslate {get; set;}

		[JsonProperty("canUpdate", Required = Required.Always)]
		public bool CanUpdate {get; set;}

		[JsonProperty("canConcordance", Required = Required.Always)]
		public bool CanConcordance {get; set;}

		[JsonProperty("penalty", Required = Required.Always)]
		public int Penalty {get; set;}
    }
}
