/*
 * Declares a contract whose single parameterless, result-less method initializes providers.
 */
using Garletor.Core.PluginFramework;

namespace Garletor.TellMe.ProviderApi
{
    public interface ITellMeControl
    {
        void InitializeProviders();
    }
}
