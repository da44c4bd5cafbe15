/*
 * Holds a template's field attributes in a public field written as fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class TermbaseTemplate
	{
		[JsonProperty(PropertyName = "fields")]
		public List<BasicAttribute> Fields;
	}
}
