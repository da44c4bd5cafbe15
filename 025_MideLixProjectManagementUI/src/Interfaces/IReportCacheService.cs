using System;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// The rendered reports, kept by report so that a report shown or saved again isn't rendered again.
    /// </summary>
    public interface IReportCacheService
    {
        bool TryGetCachedReportData(Guid reportGuid, out byte[] cachedData);

        void AddToCache(Guid reportGuid, byte[] data);
    }
}
