/*
 * Optional settings of a FeedbackDefinition. Each property is omitted from the JSON when null, so
 * only the values a caller sets are sent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Feedback.Models
{
    public class FeedbackSetting
    {
		[JsonProperty("existingTUsUpdateMode", NullValueHandling = NullValueHandling.Ignore)]
		public string ExistingTUsUpdateMode {get; set;}

		/// <summary>
		/// Nullable int, so an unset value leaves the key out, while 0 is sent as 0.
		/// </summary>
		[JsonProperty("minimumAlignmentQuality", NullValueHandling = NullValueHandling.Ignore)]
		public int? MinimumAlignmentQuality {get; set;}

		[JsonProperty("existingFieldsUpdateMode", NullValueHandling = NullValueHandling.Ignore)]
		public string ExistingFieldsUpdateMode {get; set;}

		[JsonProperty("newFieldsBehaviour", NullValueHandling = NullValueHandling.Ignore)]
		public string NewFieldsBehaviour {get; set;}

		/// <summary>
		/// The nullable bools work the same way: null omits the key and false sends false.
		/// </summary>
		[JsonProperty("importAsPlainText", NullValueHandling = NullValueHandling.Ignore)]
		public bool? ImportAsPlainText {get; set;}

		/// <summary>
		/// Each Field pairs a field name with its list of values.
		/// </summary>
		[JsonProperty("fieldValues", NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<Field> FieldValues {get; set;}

		[JsonProperty("filter", NullValueHandling = NullValueHandling.Ignore)]
		public string Filter {get; set;}

		[JsonProperty("confirmationLevels", NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> ConfirmationLevels {get; set;}

		[JsonProperty("acronymsAutoSubstitution", NullValueHandling = NullValueHandling.Ignore)]
		public bool? AcronymsAutoSubstitution {get; set;}

		[JsonProperty("checkMatchingSublanguages", NullValueHandling = NullValueHandling.Ignore)]
		public bool? CheckMatchingSublanguages {get; set;}

		[JsonProperty("tuProcessingMode", NullValueHandling = NullValueHandling.Ignore)]
		public string TuProcessingMode {get; set;}

		/// <summary>
		/// Sent as a JSON array of booleans.
		/// </summary>
		[JsonProperty("mask", NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<bool> Mask {get; set;}

		/// <summary>
		/// Carries the neighbouring previous and following content.
		/// </summary>
		[JsonProperty("context", NullValueHandling = NullValueHandling.Ignore)]
		public Context Context {get; set;}

		/// <summary>
		/// When this is set, its strategy and scope type are always written, because both are
		/// non-nullable enums.
		/// </summary>
		[JsonProperty("propagation", NullValueHandling = NullValueHandling.Ignore)]
		public Propagation Propagation {get; set;}
    }
}
