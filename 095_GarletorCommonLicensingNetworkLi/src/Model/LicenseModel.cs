/*
 * Plain data holder for one activated license: identifiers, product names, three quantity counts,
 * activation time, hash and version text. It has no logic of its own; System is needed only for
 * DateTime.
 */
using System;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Model
{
	public class LicenseModel
	{
		public string AID { get; set; }

		public string ProductKey { get; set; }

		public string VersionedProductName { get; set; }

		public int Quantity { get; set; }

		public int RemainingQuantity { get; set; }

		public int TotalQuantity { get; set; }

		public DateTime ActivatedDateTime { get; set; }

		public string ProductName { get; set; }

		public string LicenseHash { get; set; }

		public string LicenseVersion { get; set; }
	}
}
