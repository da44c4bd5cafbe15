namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Represents a method that handles an event concerning a given <see cref="IDocument"/>.
    /// </summary>
    /// <param name="document">The <see cref="IDocument"/> raising the event.</param>
    public delegate void DocumentEventHandler (IDocument document);
}
