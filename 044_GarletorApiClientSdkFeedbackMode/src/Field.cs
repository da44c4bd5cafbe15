/*
 * Holds the name and the values of one entry in FeedbackSetting.FieldValues. Both keys are dropped
 * when null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class Field
    {
		[JsonProperty("fieldName", NullValueHandling = NullValueHandling.Ignore)]
		public string FieldName {get; set;}

		[JsonProperty("values", NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> Values {get; set;}
    }
}
