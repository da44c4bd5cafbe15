using Garletor.ApiClientSdk.StudioBFF;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration
{
    /// <summary>
    /// Gets the IStudioBFFService to use for a given tenant.
    /// </summary>
    public interface IStudioBffServiceBuilder
    {
        IStudioBFFService GetStudioBFFService(string tenant);
    }
}
