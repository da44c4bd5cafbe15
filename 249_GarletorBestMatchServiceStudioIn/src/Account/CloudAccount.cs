using System.Collections.Generic;
using System.Net;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account
{
	/// <inheritdoc cref="IAccount" />
	internal class CloudAccount : IAccount
	{
		/// <inheritdoc/>
		public string Id { get; set; }

		/// <inheritdoc/>
		public string Name { get; set; }

		/// <inheritdoc/>
		public string DecodedName => WebUtility.HtmlDecode(Name);

		/// <inheritdoc/>
		public ICollection<string> Scopes { get; set; }

		/// <inheritdoc/>
		public string RegionCode { get; set; }

		/// <inheritdoc/>
		public string IdpConnectionId { get; set; }

		/// <inheritdoc/>
		public bool ForceFederate { get; set; }
	}
}
