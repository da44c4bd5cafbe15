namespace GARLETOR.ApiClientSDK.GS.Interfaces
{
    using Models;
    using System.Threading.Tasks;

    /// <summary>
    /// Client interface for resource management V2
    /// </summary>
    public interface IResourceManagementV2Client
    {
        /// <summary>
        /// Gets the service health asynchronous.
        /// </summary>
        /// <returns></returns>
        Task<ServiceHealth> GetServiceHealthAsync();
    }
}
