/*
 * Toolbar action, bound to Ctrl+Shift+R, that tells the preview manager to rebuild the current
 * preview; its active-document condition is passed to the base class.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
    [Shortcut(Keys.Control | Keys.Shift | Keys.R)]
    internal class ExternalPreviewRefreshAction : AbstractPreviewButtonAction
    {
        public ExternalPreviewRefreshAction(IApplicationPreviewManager previewManager, IActiveDocumentCondition condition) : base(condition)
        {
            _previewManager = previewManager;
        }

        public override void Execute()
        {
            // Rebuilds with the generate type already chosen in the selected preview set; a null
            // SelectedPreviewSet would throw here.
            _previewManager.RegeneratePreview(_previewManager.SelectedPreviewSet.SelectedGenerateType);
        }
    }
}
