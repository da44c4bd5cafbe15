using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents Get Accounts With Settings Response
    /// </summary>
    public class GetAccountsWithSettingsResponse
    {
        /// <summary>
        /// An list of accounts with settings
        /// </summary>
        public ICollection<BusinessAccountWithSettingsResponse> Accounts { get; set; }
    }
}
