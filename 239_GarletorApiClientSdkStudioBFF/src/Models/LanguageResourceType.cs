/*
 * Lists the kinds of language resource, from Undefined through CurrencyRecognizer.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
	/// <summary>
	/// No converter is attached, so Json.NET by default writes these as numbers, with Undefined as
	/// 0. The EnumMember names apply only where a string enum converter is configured.
	/// </summary>
	public enum LanguageResourceType
	{
		[EnumMember(Value = "Undefined")]
		Undefined,
		[EnumMember(Value = "Variables")]
		Variables,
		[EnumMember(Value = "Abbreviations")]
		Abbreviations,
		[EnumMember(Value = "OrdinalFollowers")]
		OrdinalFollowers,
		[EnumMember(Value = "SegmentationRules")]
		SegmentationRules,
		[EnumMember(Value = "DateTimeRecognizer")]
		DateTimeRecognizer,
		[EnumMember(Value = "NumberRecognizer")]
		NumberRecognizer,
		[EnumMember(Value = "MeasurementRecognizer")]
		MeasurementRecognizer,
		[EnumMember(Value = "CurrencyRecognizer")]
		CurrencyRecognizer
	}

}
