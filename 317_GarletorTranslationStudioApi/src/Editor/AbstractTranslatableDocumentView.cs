namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Abstract base class for implementing translatable document views. 
    /// This class implements the segment Navigation and Filtering methods for derived classes/
    /// </summary>
    public abstract class AbstractTranslatableDocumentView : AbstractDocumentView, ITranslatableDocumentView
    {
        /// <summary>
        /// Gets the translation document view site.
        /// </summary>
        /// <value>The ITranslatableDocumentViewSite</value>
        public new ITranslatableDocumentViewSite Site => (ITranslatableDocumentViewSite) base.Site;

        /// <summary>
        /// Gets a new segment iterator.
        /// </summary>
        /// <param name="continuePastEnd">if set to <see langword="true"/> then the iterator can continue past the end of the document.</param>
        /// <returns>The segment iterator.</returns>
        /// <seealso cref="Editor.ISegmentIterator"/>
        /// <seealso cref="Editor.ITranslationDocumentPosition"/>
        public virtual ISegmentIterator GetSegmentIterator(bool continuePastEnd)
        {
            // This base version does not use continuePastEnd and always returns the document's
            // default iterator. Site throws InvalidCastException if Init was given a site that is
            // not an ITranslatableDocumentViewSite.
            return Site.Document.GetDefaultSegmentIterator();
        }
    }
}
