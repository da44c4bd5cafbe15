/*
 * Sets up a given dispatcher, with each implementation applying its own configuration.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal interface IDispatcherConfiguration
    {
        void Configure(IDispatcher dispatcher);
    }
}
