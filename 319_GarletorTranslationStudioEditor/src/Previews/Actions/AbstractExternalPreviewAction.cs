/*
 * Base for preview buttons that ask the inherited preview manager to regenerate a preview of the
 * given kind, and do nothing while the action is disabled.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Previews.Actions {
    internal abstract class AbstractExternalPreviewAction : AbstractPreviewButtonAction {
        protected AbstractExternalPreviewAction(IEditorService editorService) : base(editorService) { }

        protected virtual void GenerateExternalPreview(GenerateType type) {
            if (Enabled)
                _previewManager.RegeneratePreview(type);
        }
    }
}
