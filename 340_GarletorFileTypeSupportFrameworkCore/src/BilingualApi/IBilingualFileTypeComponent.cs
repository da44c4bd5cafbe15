namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// A component of the bilingual side of a file type, given the factories and the message reporter by the framework.
    /// </summary>
    public interface IBilingualFileTypeComponent
    {
        IDocumentItemFactory ItemFactory { get; set; }

        IBilingualContentMessageReporter MessageReporter { get; set; }
    }
}
