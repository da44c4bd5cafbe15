/*
 * Gives access to the dispatch routes configuration that is currently in effect.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration.Common
{
    internal interface IConfigurationFactory
    {
        IDispatchRoutesConfiguration Current { get; }
    }
}
