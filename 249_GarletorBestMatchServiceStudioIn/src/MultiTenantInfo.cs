/*
 * Pairs an API context with the account a request targets. GetHashCode uses only
 * AccountForRequest, hashing null and empty alike. Equals is not overridden, so equality stays by
 * reference.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common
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

        public override int GetHashCode()
        {
            return string.IsNullOrEmpty(AccountForRequest) ? string.Empty.GetHashCode() : AccountForRequest.GetHashCode();
        }
    }
}
