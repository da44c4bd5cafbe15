/*
 * Code-behind for a wizard summary page: the constructor loads the XAML-defined layout, and
 * Dispose is empty, so disposing the view releases nothing here.
 */
using Garletor.Desktop.Platform.Wizard.Interfaces;
using System;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary.View
{
    /// <summary>
    /// Interaction logic for SummaryView.xaml
    /// </summary>
    public partial class SummaryView : UserControl, IWizardControl, IDisposable
    {
        public SummaryView()
        {
            InitializeComponent();
        }

        public void Dispose()
        {
        }
    }
}
