/*
 * Base for preview button actions that run the inherited preview-manager setup and then use the
 * editor service's control preview manager instead.
 */
using System.Windows;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Controls;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Previews.Session;
using Garletor.TranslationStudio.Editor.Settings.Model;
using UserControl = System.Windows.Controls.UserControl;

namespace Garletor.TranslationStudio.Editor.Previews.Actions {
    internal abstract class AbstractInternalPreviewAction : AbstractPreviewButtonAction {
        protected AbstractInternalPreviewAction(IEditorService editorService) : base(editorService) { }

        protected override void SetPreviewManager() {
            base.SetPreviewManager();
            // The assignment comes after the base call, so this manager replaces whatever the base
            // setup stored rather than being overwritten by it.
            _previewManager = _editorService.ControlPreviewManager;
        }
    }
}
