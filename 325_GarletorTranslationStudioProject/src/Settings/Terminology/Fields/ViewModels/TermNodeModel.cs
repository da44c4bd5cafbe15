/*
 * A labeled node whose Label is always "Term", attached under the given parent.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings.Terminology.Fields.ViewModels
{
    public class TermNodeModel : LabeledNodeModel
    {
        private const string LABEL = "Term";

        public TermNodeModel(string displayLabel, FieldModel parent) : base(displayLabel, LABEL, parent)
        {
        }
    }
}
