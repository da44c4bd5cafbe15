using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.AutoCorrect
{
    /// <summary>
    /// Container class extracting out and storing a content range and corresponding text node
    /// Provides access to the entire content range object
    /// Used by reference, so changes will be reflected there as well
    /// </summary>
    internal class AutoCorrectContentSelection
    {
        /// <summary>
        /// The setters are private, but the stored ContentRange is shared, so changes made through
        /// it by other holders show here as well.
        /// </summary>
        public ContentRange ContentRange { get; private set; }
        public ITextNode TextNode { get; private set; }


        /// <summary>
        /// Sets the autocorrect text nodes and content ranges for updating.
        /// </summary>
        /// <param name="contentRange"></param>
        /// <param name="textNode"></param>
        public AutoCorrectContentSelection(ContentRange contentRange, ITextNode textNode)
        {
            ContentRange = contentRange;
            TextNode = textNode;
        }
    }
}
