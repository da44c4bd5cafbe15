/*
 * Code-behind for a WPF settings page control that only builds its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.View
{
    public partial class TranslationMemoryNumbersAndCurrencySettingsPageView : UserControl
    {
        public TranslationMemoryNumbersAndCurrencySettingsPageView()
        {
            InitializeComponent();
        }
    }
}
