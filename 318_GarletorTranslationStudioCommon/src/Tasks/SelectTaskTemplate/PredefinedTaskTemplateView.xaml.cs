/*
 * Loads the XAML-defined components of the predefined task template view; it holds no logic of its
 * own.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.Tasks.SelectTaskTemplate
{
    /// <summary>
    /// Interaction logic for PredefinedTaskTemplateView.xaml
    /// </summary>
    public partial class PredefinedTaskTemplateView : UserControl
    {
        public PredefinedTaskTemplateView()
        {
            InitializeComponent();
        }
    }
}
