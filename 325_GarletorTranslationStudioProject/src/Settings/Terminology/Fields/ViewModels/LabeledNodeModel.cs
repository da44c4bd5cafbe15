/*
 * Base for tree nodes that carry a fixed Label beside their display label; the Label is set once.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings.Terminology.Fields.ViewModels
{
    public abstract class LabeledNodeModel : FieldModel
    {
        public string Label { get; }

        protected LabeledNodeModel(string displayLabel, string label, FieldModel parent) : base(displayLabel, parent)
        {
            Label = label;
        }
    }
}
