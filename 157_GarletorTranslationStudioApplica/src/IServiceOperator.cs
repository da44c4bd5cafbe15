using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Application
{
    /// <summary>
    /// Publishes the application's project services in a service context.
    /// </summary>
    internal interface IServiceOperator
    {
        void RegisterServices(IServiceContext serviceContext);
    }
}
