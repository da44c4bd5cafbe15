using Garletor.TmService.Sdk.Interfaces;

namespace Garletor.TmService.Sdk
{
    /// <summary>
    /// The whole TM Service REST API as one client: resources, database servers, containers,
    /// translation memories and their units, field and language resource templates, background
    /// tasks and licensing.
    /// </summary>
    public interface ITmServiceRestClient : IRestClientResources, IRestClientDatabaseServer, IRestClientContainer,
        IRestClientTranslationMemory, IRestClientTranslationUnit, IRestClientFieldTemplate, IRestClientField,
        IRestClientLanguageResourceTemplate, IRestClientLanguageResource, IRestClientBackgroundTask, IRestClientLicensing
    {
    }
}
