/*
 * Describes a synced account, including its contact email and its list of licenses.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Garletor.BestMatchService.Contracts.Account.To;

namespace Garletor.BestMatchService.Contracts.Account.To
{
	public class SyncedOosAccountTO
	{
		/// <summary>
		/// The JSON key "id" lands in TenantId, and further down "oosAccountName" lands in
		/// TenantName, so these C# names differ from the keys on the wire.
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public string TenantId;

		[JsonProperty(PropertyName = "oosAccountId")]
		public string OosAccountId;

		[JsonProperty(PropertyName = "contactEmail")]
		public string ContactEmail;

		[JsonProperty(PropertyName = "oosAccountName")]
		public string TenantName;

		[JsonProperty(PropertyName = "oosSoftwareLicenses")]
		public List<OosSoftwareLicensesTO> OosSoftwareLicenses;
	}
}
