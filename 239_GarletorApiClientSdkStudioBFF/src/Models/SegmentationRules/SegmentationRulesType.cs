/*
 * Says whether segmentation rules split by sentence or by paragraph. The string converter puts the
 * names on the wire, and Unknown is the zero default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models.SegmentationRules
{
	[JsonConverter(typeof(StringEnumConverter))]
	public enum SegmentationRulesType
	{
		[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
		Unknown = 0,
		[System.Runtime.Serialization.EnumMember(Value = @"SentenceBased")]
		SentenceBased = 1,
		[System.Runtime.Serialization.EnumMember(Value = @"ParagraphBased")]
		ParagraphBased = 2
	}
}
