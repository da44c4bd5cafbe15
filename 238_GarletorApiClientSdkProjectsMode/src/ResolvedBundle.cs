/*
 * Pairs a settings scope with the resolved settings groups that apply within it.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Projects.Models;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Projects.Models
{

	public class ResolvedBundle
	{
		[JsonProperty("scope", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public SettingsScope Scope { get; set; }

		/// <summary>
		/// Stays null when the JSON omits groups, so iterate only after a null check.
		/// </summary>
		[JsonProperty("groups", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<ResolvedSettingsGroup> Groups { get; set; }
	}
}
