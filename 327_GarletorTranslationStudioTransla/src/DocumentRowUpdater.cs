using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    /// <summary>
    /// Implementation of IDocumentRowUpdater
    /// </summary>
    public class DocumentRowUpdater : IDocumentRowUpdater
    {
        /// <summary>
        /// Updates a row within the active view with text provided.
        /// </summary>
        /// <param name="newText">Target text.</param>
        /// <param name="row">Row to update.</param>
        /// <param name="frameworkDocument">Framework document in which the updated row is located.</param>
        public void SetRowContent(string newText, IRowInfo row, IFrameworkDocument frameworkDocument)
        {
            //Move active range to row contents to modify
            var contentRange = new ContentRange(row.GetFirstContentPosition(), row.GetLastContentPosition());
            // Replace takes no range and works on the active range, so the range must be moved to
            // the row's content first. Without this, the text would replace whatever range was
            // active before.
            frameworkDocument.MoveActiveRange(contentRange);
            //Create fragment from active document
            using (var fragment = frameworkDocument.CreateDocumentFragment())
            {
                //Add new text to fragment
                fragment.Add(fragment.NodeFactory.CreateText(newText));
                //Replace row with fragment
                frameworkDocument.Replace(fragment);
            }
        }
    }
}
