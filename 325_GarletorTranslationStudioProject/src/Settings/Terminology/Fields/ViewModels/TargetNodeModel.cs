/*
 * A labeled node whose Label is always "Target", attached under the given parent.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings.Terminology.Fields.ViewModels
{
    public class TargetNodeModel : LabeledNodeModel
    {
        private const string LABEL = "Target";

        public TargetNodeModel(string displayLabel, FieldModel parent) : base(displayLabel, LABEL, parent)
        {
        }
    }
}
