using System;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	/// <summary>
	/// A sharing token with its permission names and expiration. An unset Expiration is
	/// DateTime.MinValue, not null.
	/// </summary>
	public class SharingTokenInformation
	{
		public string SharingToken { get; set; }
		public List<string> Permissions { get; set; }
		public DateTime Expiration { get; set; }
	}
}
