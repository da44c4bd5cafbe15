using System.Windows;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Core;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Dialogs
{
    /// <summary>
    /// Asks for the level of descriptive fields (entry, index or term). The caller sets the level it starts with
    /// (term level when it is none of them); OK gives the chosen one back.
    /// </summary>
    public partial class FieldTypeWindow : Window
    {
        public FieldTypeWindow()
        {
            InitializeComponent();
            Loaded += (sender, e) =>
            {
                rbEntry.IsChecked = FieldType == FieldDefinition.tFieldType.EntryField;
                rbIndex.IsChecked = FieldType == FieldDefinition.tFieldType.IndexField;
                rbTerm.IsChecked = !(rbEntry.IsChecked == true || rbIndex.IsChecked == true);
            };
        }

        public FieldDefinition.tFieldType FieldType { get; set; }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            FieldType = rbEntry.IsChecked == true ? FieldDefinition.tFieldType.EntryField
                : rbIndex.IsChecked == true ? FieldDefinition.tFieldType.IndexField : FieldDefinition.tFieldType.TermField;
            DialogResult = true;
        }
    }
}
