/*
 * Code-behind for a WPF view with no logic beyond loading its XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.PseudoTranslate
{
    public partial class PseudoTranslateSettingsView : UserControl
    {
        public PseudoTranslateSettingsView()
        {
            InitializeComponent();
        }
    }
}
