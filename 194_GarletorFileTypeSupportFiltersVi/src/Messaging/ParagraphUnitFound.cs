using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Messaging
{
    /// <summary>
    /// Sent for each paragraph unit the writer receives, once the page, master and shape it belongs to are current.
    /// </summary>
    internal class ParagraphUnitFound : IMessage
    {
        public ParagraphUnitFound(IParagraphUnit paragraphUnit) => ParagraphUnit = paragraphUnit;

        public IParagraphUnit ParagraphUnit { get; }
    }
}
