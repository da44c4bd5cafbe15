/*
 * Code-behind for a WPF user control whose constructor only loads its XAML markup.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Settings;

public partial class GeneralMaintenanceSettingsView : UserControl
{
    public GeneralMaintenanceSettingsView()
    {
        InitializeComponent();
    }
}
