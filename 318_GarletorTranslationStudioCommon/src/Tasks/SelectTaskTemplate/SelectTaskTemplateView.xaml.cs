/*
 * Acts as a wizard page for choosing a task template. It loads its XAML components, and its
 * Dispose releases nothing.
 */
namespace Garletor.TranslationStudio.Common.Tasks.SelectTaskTemplate
{
    /// <summary>
    /// Interaction logic for SelectTaskTemplateView.xaml
    /// </summary>
    public partial class SelectTaskTemplateView : Desktop.Platform.Wizard.Interfaces.IWizardControl
    {
        public SelectTaskTemplateView()
        {
            InitializeComponent();
        }

        public void Dispose()
        {
        }
    }   
}
