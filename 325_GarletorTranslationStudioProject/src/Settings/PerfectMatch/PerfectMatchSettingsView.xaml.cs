/*
 * Code-behind for a WPF user control whose layout comes from its XAML markup.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.PerfectMatch
{
    public partial class PerfectMatchSettingsView : UserControl
    {
        public PerfectMatchSettingsView()
        {
            InitializeComponent();
        }
    }
}
