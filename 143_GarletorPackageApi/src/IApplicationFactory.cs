namespace Garletor.PackageApi
{
    /// <remarks>
    ///  This interface is not a part of the public API for external usages
    /// </remarks>
    /// <example>
    ///  add configuration :
    /// </example> 
    /// <code>
    ///  <?xml version="1.0"?> 
    ///   <configuration> 
    ///       <configSections> 
    ///           <section name="Garletor.PackageApi.IApplicationFactory" type="Garletor.PackageApi.Implementation.ApplicationFactoryHandler, Garletor.PackageApi.Implementation" requirePermission="false"/> 
    ///       </configSections> 
    ///       <Garletor.PackageApi.IApplicationFactory assemblyname="Garletor.PackageApi.Implementation" typename="Garletor.PackageApi.Implementation.Factory"/> 
    ///   </configuration> 
    ///</code>
    /// <example>
    ///  connect to default implementation in Garletor.PackageApi.Implementation.dll if configuration file is not found
    /// </example> 
    /// <example>
    ///  where new object of the implemenentation classes are created via
    /// </example> 
    /// <code>
    ///  IApplication app = ApplicationFactory.CreateApplication();
    /// </code>
    public interface IApplicationFactory
    {
        /// <summary>
        /// Called on every ApplicationFactory.CreateApplication call, so it should return a fresh
        /// or reusable application accordingly.
        /// </summary>
        IApplication CreateApplication();
    }
}
