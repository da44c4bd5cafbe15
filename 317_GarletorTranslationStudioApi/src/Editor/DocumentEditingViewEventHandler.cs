namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Represents a method that handles an event on an <see cref="IDocumentEditingView"/>.
    /// </summary>
    /// <param name="view">The document view raising the event.</param>
    public delegate void DocumentEditingViewEventHandler(IDocumentEditingView view);

}
