/*
 * Detailed termbase record with fixed lower-case JSON names, language list, concept count,
 * template definition, permissions and an error member.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class TermbaseDetailed
	{
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }
		[JsonProperty(PropertyName = "name")]
		public string Name { get; set; }
		[JsonProperty(PropertyName = "description")]
		public string Description { get; set; }
		[JsonProperty(PropertyName = "copyright")]
		public string Copyright { get; set; }
		[JsonProperty(PropertyName = "languages")]
		public List<BasicLanguage> Languages { get; set; }
		/// <summary>
		/// A long, so a missing numberOfConcepts reads as 0, not null.
		/// </summary>
		[JsonProperty(PropertyName = "numberOfConcepts")]
		public long NumberOfConcepts { get; set; }
		/// <summary>
		/// The template holds the termbase's field attributes.
		/// </summary>
		[JsonProperty(PropertyName = "definition")]
		public TermbaseTemplate Definition { get; set; }
		[JsonProperty(PropertyName = "permissions")]
		public List<String> Permissions { get; set; }
		[JsonProperty(PropertyName = "error")]
		public Error Error { get; set; }
	}
}
