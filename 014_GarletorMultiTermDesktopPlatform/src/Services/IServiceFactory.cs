namespace Garletor.MultiTerm.Desktop.Platform.Services
{
    /// <summary>
    /// The IServiceFactory interface is the interface that must be implemented in order to allow for the
    /// plugin discovery mechanism to automatically create a default instance of the service being implemented.
    /// </summary>
    public interface IServiceFactory
    {
        /// <summary>
        /// Creates, initializes and returns a service instance.
        /// </summary>
        /// <remarks>
        /// This method must be thread safe.
        /// 
        /// The service returned from this method will be  available for consumption through the global service class.
        /// </remarks>
        /// <returns>The pre-initialized service object.</returns>
        IService CreateService();
    }
}
