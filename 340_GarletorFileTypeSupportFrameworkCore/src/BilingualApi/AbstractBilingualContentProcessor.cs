namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// A content processor that hands everything on to its output unchanged; derived processors override what they change.
    /// </summary>
    public class AbstractBilingualContentProcessor : AbstractBilingualContentHandler, IBilingualContentProcessor
    {
        public virtual IBilingualContentHandler Output { get; set; }

        public override void Initialize(IDocumentProperties documentInfo)
        {
            Output?.Initialize(documentInfo);
        }

        public override void Complete()
        {
            Output?.Complete();
        }

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            Output?.SetFileProperties(fileInfo);
        }

        public override void FileComplete()
        {
            Output?.FileComplete();
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            Output?.ProcessParagraphUnit(paragraphUnit);
        }
    }
}
