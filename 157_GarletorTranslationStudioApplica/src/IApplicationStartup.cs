using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Application
{
    /// <summary>
    /// Internal interface to control start-up of the application
    /// </summary>
    internal interface IApplicationStartup
    {
        /// <summary>
        /// Will start up Studio, and run the main GUI of Studio.
        /// </summary>
        void RunApplication();
    }
}
