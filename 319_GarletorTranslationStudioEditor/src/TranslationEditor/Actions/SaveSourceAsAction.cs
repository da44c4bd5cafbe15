using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Common.UI;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Saves the active document's source file under a name the user chooses.
    /// </summary>
    class SaveSourceAsAction : AbstractSaveNativeFileAsAction
    {
        public SaveSourceAsAction(IActiveDocumentCondition condition, ISaveFileDialogFactory saveFileDialogFactory)
            : base(condition, saveFileDialogFactory)
        {
        }

        protected override bool Source => true;

        protected override string DialogTitle => StringResources.SaveSourceAs_SaveDialogTitle;
    }
}
