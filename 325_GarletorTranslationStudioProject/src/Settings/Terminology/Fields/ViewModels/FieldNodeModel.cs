/*
 * Models a leaf field with its own starting check state. It always counts as enabled, so its state
 * feeds its parent's derived state.
 */
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Terminology.Fields.ViewModels
{
    public class FieldNodeModel : FieldModel
    {
        public FieldNodeModel(string displayLabel, FieldModel parent, bool isChecked) : base(displayLabel, parent)
        {
            UpdateIsChecked(isChecked);
            Fields = new ObservableCollection<FieldModel>();
        }

        public override bool IsEnabled => true;
    }
}
