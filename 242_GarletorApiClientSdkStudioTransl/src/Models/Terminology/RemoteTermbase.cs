/*
 * Describes a remote termbase by its ids, name and tenant, plus its sharing tokens, each with
 * permissions and an expiration.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology
{
	public class RemoteTermbase
	{
		public string Id { get; set; }
		public string ResourceId { get; set; }
		public string Name { get; set; }
		public string ResourceTenant { get; set; }
		public List<SharingTokenInformation> SharingTokenInformation { get; set; }
	}

	public class SharingTokenInformation
	{
		public string SharingToken { get; set; }
		public List<string> Permissions { get; set; }
		/// <summary>
		/// As a value type, an unset expiration is DateTime.MinValue, not null.
		/// </summary>
		public DateTime Expiration { get; set; }
	}
}
