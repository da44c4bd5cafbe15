/*
 * Describes one currency pattern for a recognizer: a symbol, a category, where the symbol may
 * stand relative to the amount, and separator characters. Null members are left out of the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Recognizers
{

	/// <summary>
	/// Serialized by name, so the wire values are BeforeAmount and AfterAmount. No member has the
	/// value 0, so default(CurrencySymbolPosition) matches none of them.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum CurrencySymbolPosition
	{
		[System.Runtime.Serialization.EnumMember(Value = @"BeforeAmount")]
		BeforeAmount = 1,
		[System.Runtime.Serialization.EnumMember(Value = @"AfterAmount")]
		AfterAmount = 2
	}

	public class CurrencyFormat
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public string Symbol { get; set; }

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public string Category { get; set; }

		/// <summary>
		/// ItemConverterType applies the string converter to each list item too. A null list is
		/// dropped, while an empty list is written as [].
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include, ItemConverterType = typeof(StringEnumConverter))]
		public List<CurrencySymbolPosition> CurrencySymbolPositions { get; set; }

		/// <summary>
		/// Json.NET writes each char as a one-character JSON string.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Include)]
		public List<char> Separators { get; set; }
	}
}
