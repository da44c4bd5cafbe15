/*
 * Returns a named configuration section as the requested reference type T.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Configuration
{
    public interface ICloudConfigurationProvider
    {
        T GetConfigSection<T>(string sectionName) where T : class;
    }
}
