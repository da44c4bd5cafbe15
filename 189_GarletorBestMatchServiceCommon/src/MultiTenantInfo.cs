/*
 * Pairs an API context with the account a request is made for.
 */
using System;

namespace Garletor.BestMatchService.Common
{
    public class MultiTenantInfo
    {
        public MultiTenantInfo(IApiContext apiContext, string accountForRequest)
        {
            ApiContext = apiContext;
            AccountForRequest = accountForRequest;
        }

        public IApiContext ApiContext { get; }
        public string AccountForRequest { get; }

        /// <summary>
        /// The hash depends only on AccountForRequest; null and empty accounts both hash as the
        /// empty string.
        /// </summary>
        public override int GetHashCode()
        {
            if (!String.IsNullOrEmpty(AccountForRequest))
            {
                return AccountForRequest.GetHashCode();
            }
            return String.Empty.GetHashCode();
        }
    }
}
