namespace Garletor.BestMatchServiceStudioIntegration.Common.Events
{
    /// <summary>
    /// Published when the cloud service answers a request with an error the user is told of: the tenant the request
    /// was made for and the error.
    /// </summary>
    public class CloudErrorEvent
    {
        public string TenantId { get; set; }

        public CloudError Error { get; set; }
    }
}
