/*
 * Code-behind for the translation units page's WPF user control; it only loads the XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.AutoSuggest.WizardPages
{
    /// <summary>
    /// Interaction logic for TranslationUnitsView.xaml
    /// </summary>
    public partial class TranslationUnitsView : UserControl
    {
        public TranslationUnitsView()
        {
            InitializeComponent();
        }
    }
}
