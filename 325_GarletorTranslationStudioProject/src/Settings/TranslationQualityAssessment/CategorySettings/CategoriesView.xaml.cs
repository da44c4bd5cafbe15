/*
 * WPF user control code-behind; its constructor only loads the XAML-defined content through
 * InitializeComponent and adds no logic.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.CategorySettings
{
    /// <summary>
    /// Interaction logic for CategoriesView.xaml
    /// </summary>
    public partial class CategoriesView : UserControl
    {
        public CategoriesView()
        {
            InitializeComponent();
        }
    }
}
