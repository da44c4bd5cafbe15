/*
 * Code-behind for a WPF user control whose only logic is loading its XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.AutoSuggest.WizardPages
{
    public partial class TranslationMemoryPathView : UserControl
    {
        public TranslationMemoryPathView()
        {
            InitializeComponent();
        }
    }
}
