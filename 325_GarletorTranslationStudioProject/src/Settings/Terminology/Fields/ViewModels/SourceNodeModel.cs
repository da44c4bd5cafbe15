/*
 * A labeled node whose Label is always "Source", attached under the given parent.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings.Terminology.Fields.ViewModels
{
    public class SourceNodeModel : LabeledNodeModel
    {
        private const string LABEL = "Source";

        public SourceNodeModel(string displayLabel, FieldModel parent) : base(displayLabel, LABEL, parent)
        {
        }
    }
}
