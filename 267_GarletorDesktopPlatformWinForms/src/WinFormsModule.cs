using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Ribbon_Customization;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Integration;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Common;
using Garletor.Core.Settings;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Plugs the WinForms UI layer into the container; all registration happens in Initialize and
    /// StartServices does nothing.
    /// </summary>
    public class WinFormsModule : IModule
    {

        public void Initialize(IContainer container)
        {
            // Explicit mapping so plugin management can request the invalid-reference dialog
            // through its interface without referencing WinForms.
            container.Register<IInvalidAssemblyReferenceDialogFactory, WinformsInvalidAssemblyReferenceDialogFactory>();
            // Passes this module so its windows are registered alongside the explicit mapping
            // above.
            container.AutoRegisterWindows(this);
        }

        public void StartServices(IContainer container)
        {
            
        }
    }
}
