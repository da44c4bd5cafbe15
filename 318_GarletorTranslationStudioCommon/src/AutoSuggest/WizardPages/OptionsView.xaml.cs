/*
 * Code-behind for the wizard's options page view; its constructor only loads the view's XAML
 * markup.
 */
using System.Windows;

namespace Garletor.TranslationStudio.Common.AutoSuggest.WizardPages
{
    /// <summary>
    /// Interaction logic for OptionsView.xaml
    /// </summary>
    public partial class OptionsView : System.Windows.Controls.UserControl
    {
        public OptionsView()
        {
            InitializeComponent();
        }
    }
}
