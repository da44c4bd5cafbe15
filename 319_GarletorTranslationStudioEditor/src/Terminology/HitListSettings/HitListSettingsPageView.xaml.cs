/*
 * Code-behind for the hit list settings page's WPF view; the constructor only loads the layout
 * defined in its XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Editor.Terminology.HitListSettings
{
    /// <summary>
    /// Interaction logic for HitListSettingsPageView.xaml
    /// </summary>
    public partial class HitListSettingsPageView : UserControl
    {
        public HitListSettingsPageView()
        {
            InitializeComponent();
        }
    }
}
