/*
 * WPF user control code-behind that adds no behaviour of its own beyond loading its XAML markup.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoryAutoLocalization
{
    /// <summary>
    /// Interaction logic for TranslationMemoryAutoLocalizationView.xaml
    /// </summary>
    public partial class TranslationMemoryAutoLocalizationView : UserControl
    {
        public TranslationMemoryAutoLocalizationView()
        {
            // InitializeComponent is generated from the XAML and builds the element tree, so no
            // named element exists before it runs.
            InitializeComponent();
        }
    }
}
