using System.Windows.Forms;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.Packaging.PackageImport
{
    /// <summary>
    /// The open package wizard's preview page: the package properties control, filling the page.
    /// </summary>
    public class OpenPackagePreviewControl : UserControl, IWizardControl
    {
        public OpenPackagePreviewControl()
        {
            PropertiesControl = new ProjectPackagePropertiesControl { Dock = DockStyle.Fill };
            Controls.Add(PropertiesControl);
        }

        public ProjectPackagePropertiesControl PropertiesControl { get; }
    }
}
