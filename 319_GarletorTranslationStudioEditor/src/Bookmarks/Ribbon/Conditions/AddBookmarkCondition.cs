using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.Bookmarks.Ribbon.Conditions
{
    /// <summary>
    /// Enables adding a bookmark only while the editor has an active document.
    /// </summary>
    public class AddBookmarkCondition : Desktop.Platform.Extensions.AbstractServiceContextAwareCondition
    {
        private Api.Editor.IEditorService _editorService;

        /// <summary>
        /// Gets the value of the condition. Returns <c>true</c> if a bookmark can be added
        /// </summary>
        /// <returns>A <c>boolean</c> value indicating whether the condition is true or not</returns>
        protected override bool GetValue()
        {
            // Until a service context has supplied the editor service, report false rather than
            // dereference null.
            if (_editorService == null)
            {
                return false;
            }

            return _editorService.ActiveDocument != null;
        }

        protected override void OnServiceContextChanged()
        {
            if (_editorService == null)
            {
                _editorService = ServiceContext.GetService<Api.Editor.IEditorService>();
            }

            // Re-evaluate whenever the active document changes, so the command follows documents
            // opening and closing.
            _editorService.ActiveDocumentChanged += _ => UpdateValue();
        }
    }
}
