using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents Get Accounts Response
    /// </summary>
    public class GetAccountsResponse
    {
        /// <summary>
        /// An list of accounts
        /// </summary>
        public ICollection<BusinessAccountResponse> Items { get; set; }
    }
}
