/*
 * A labeled node whose Label is chosen by the caller and which is attached under the given root.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings.Terminology.Fields.ViewModels
{
    public class ProviderNodeModel : LabeledNodeModel
    {
        public ProviderNodeModel(string displayLabel, string label, FieldModel root) : base(displayLabel, label, root)
        {
        }
    }
}
