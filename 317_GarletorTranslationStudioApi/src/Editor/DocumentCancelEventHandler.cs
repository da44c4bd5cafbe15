namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Represents a method that handles an event that can be cancelled.
    /// </summary>
    /// <param name="document">The <see cref="IDocument"/> raising the event.</param>
    /// <param name="cancel">True to cancel the event.</param>
    public delegate void DocumentCancelEventHandler (IDocument document, ref bool cancel);
}
