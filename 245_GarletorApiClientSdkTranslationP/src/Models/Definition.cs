/*
 * Settings part of a translation profile: which resource kinds it uses, processing flags, an
 * optional sequence and the list of resources for each language pair.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.ObjectModel;

namespace Garletor.ApiClientSdk.TranslationProfile.Models
{
    public class Definition
    {
		/// <summary>
		/// Each item is written and read as its enum member string, such as MT, through
		/// StringEnumConverter.
		/// </summary>
		[JsonProperty("resourceTypes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, ItemConverterType = typeof(StringEnumConverter))]
		public ICollection<ResourceType> ResourceTypes { get; set; }

		[JsonProperty("asyncCall", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? AsyncCall { get; set; }

		[JsonProperty("fallbackLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? FallbackLanguage { get; set; }

		[JsonProperty("languageProcessingRuleId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string LanguageProcessingRuleId { get; set; }

		[JsonProperty("delegateSelectionForResource", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> DelegateSelectionForResource { get; set; }

		[JsonProperty("sequence", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public Sequence Sequence { get; set; }

		/// <summary>
		/// Required.Always makes Newtonsoft.Json throw when this key is missing or null, so the
		/// property starts as an empty collection; an untouched definition serializes it as an
		/// empty array instead of failing.
		/// </summary>
		[JsonProperty("languagePairDefinitions", Required = Required.Always)]
		public ICollection<LanguagePairDefinition> LanguagePairDefinitions { get; set; } = new Collection<LanguagePairDefinition>();
	}
}
