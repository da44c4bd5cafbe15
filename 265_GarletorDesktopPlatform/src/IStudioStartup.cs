using Garletor.ComponentModel;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Provides methods that will run immediately after the startup and configuration phase of Studio components.
    /// 1. Implement new RevId = "Garletor.Desktop.Platform.StudioStartupContract" to get the previous behavior
    /// 2. Implement new RevId = "Garletor.Desktop.Platform.StudioStartup" to change component startup handling
    /// Not lazy (loaded when main window form OnLoad is executing)
    /// </summary>
    [ExtensionPoint("Garletor.Desktop.Platform.StudioStartup",
                    DisplayName = "Garletor.Desktop.Platform.StudioStartup_DisplayName",
                    Description = "Garletor.Desktop.Platform.StudioStartup_Description")]
    [ExtensionPointContract(PluginSystemVersion = 2, VersioningPolicy = ExtensionPointVersioningPolicy.RedefineRevision)]
    public interface IStudioStartup
    {
        /// <summary>
        /// Method to run after all native components are configured and ready for use
        /// </summary>
        void Execute();
    }
}
