namespace Garletor.BestMatchService.Contracts.Identity.V2
{
	using System.Collections.Generic;

	/// <summary>
	/// Defines the <see cref="BusinessAccountsReponse" />.
	/// </summary>
	public class BusinessAccountsReponse
	{
		/// <summary>
		/// Gets or sets the Items.
		/// </summary>
		public IList<BusinessAccountTO> Items { get; set; }
	}
}
