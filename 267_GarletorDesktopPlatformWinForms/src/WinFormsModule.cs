using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Ribbon_Customization;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Desktop.Platform.WinForms;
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
            // The platform creates its command bars, views and dialogs through this factory.
            container.Register<IInternalUIFactory, WinFormsUIFactory>(Lifestyle.Singleton);
            container.Register<IApplicationLookAndFeel>(() => ApplicationLookAndFeel.Instance, Lifestyle.Singleton);
            // The wizards: the WPF wizard over its shared data, built page by page (a new builder
            // each time, as a builder keeps its pages), and the wizards over wizard data.
            container.Register<Wizard.Framework.IWizardViewModelFactory, Wizard.Framework.WizardViewModelFactory>(Lifestyle.Singleton);
            container.Register<Wizard.Framework.IWizardBuilderFactory, Wizard.Framework.WizardBuilderFactory>(Lifestyle.Singleton);
            container.Register<Wizard.Framework.IWizardBuilder, Wizard.Framework.WizardBuilder>();
            container.Register<IWizardBuilderFactory, WizardBuilderFactory>(Lifestyle.Singleton);
            // The default control of the job wizard pages (a new one for each page) and the command line's console dialogs.
            container.RegisterDisposable<IJobWizardPageControl, JobWizardPageControl>(Lifestyle.Transient);
            container.Register<IConsoleDialogFactory, ConsoleDialogFactory>(Lifestyle.Singleton);
            // Passes this module so its windows are registered alongside the explicit mapping
            // above.
            container.AutoRegisterWindows(this);
        }

        /// <summary>
        /// Without a main window there is no user interface to create.
        /// </summary>
        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
            
        }
    }
}
