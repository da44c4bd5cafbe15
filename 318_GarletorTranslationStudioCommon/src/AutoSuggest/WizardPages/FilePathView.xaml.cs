/*
 * Code-behind for the file path wizard page view; its constructor only loads the view's markup.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.AutoSuggest.WizardPages
{
    /// <summary>
    /// Interaction logic for FilePathView.xaml
    /// </summary>
    public partial class FilePathView : UserControl
    {
        public FilePathView()
        {
            InitializeComponent();
        }
    }
}
