using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Common.UI;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Saves the active document's target file, as translated so far, under a name the user chooses.
    /// </summary>
    class SaveTargetAsAction : AbstractSaveNativeFileAsAction
    {
        public SaveTargetAsAction(IActiveDocumentCondition condition, ISaveFileDialogFactory saveFileDialogFactory)
            : base(condition, saveFileDialogFactory)
        {
        }

        protected override bool Source => false;

        protected override string DialogTitle => StringResources.SaveTargetAs_SaveDialogTitle;
    }
}
