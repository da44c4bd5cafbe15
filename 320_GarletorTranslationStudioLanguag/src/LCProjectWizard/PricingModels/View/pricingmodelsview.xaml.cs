/*
 * Code-behind for a WPF user control that implements IWizardControl and IDisposable, holds no
 * state, and only loads its XAML layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.PricingModels.View
{
    /// <summary>
    /// Interaction logic for PricingModelsView.xaml
    /// </summary>
    public partial class PricingModelsView : System.Windows.Controls.UserControl,
                            Garletor.Desktop.Platform.Wizard.Interfaces.IWizardControl,
                            System.IDisposable
    {
        public PricingModelsView()
        {
            // Builds the visual tree from the XAML, so named elements exist only after this call.
            InitializeComponent();
        }

        /// <summary>
        /// Releases nothing, because the control owns no resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
