/*
 * Code-behind for a WPF user control whose content is defined in XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Terminology.Fields
{
    /// <summary>
    /// Interaction logic for FieldsTreeView.xaml
    /// </summary>
    public partial class FieldsTreeView : UserControl
    {
        public FieldsTreeView()
        {
            // Loads the control's XAML; without this call the control shows nothing.
            InitializeComponent();
        }
    }
}
