namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Represents a method that handles an event concerning an <see cref="IDocument"/>.
    /// </summary>
    /// <param name="document">The <see cref="IDocument"/> raising the event.</param>
    /// <param name="e">The error event data.</param>
    public delegate void DocumentErrorEventHandler(IDocument document, DocumentErrorEventArgs e);
}
