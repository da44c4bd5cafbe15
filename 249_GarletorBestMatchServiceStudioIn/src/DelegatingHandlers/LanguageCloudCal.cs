namespace Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers
{
    /// <summary>
    /// A concurrent access licence a request takes for a tenant: the tenant, the fence value of the request that took
    /// it, and whether the request may release the licences of other tenants that have expired.
    /// </summary>
    public struct LanguageCloudCal
    {
        public string TenantId { get; set; }

        public long FenceValue { get; set; }

        public bool ReleaseExpiredCals { get; set; }
    }
}
