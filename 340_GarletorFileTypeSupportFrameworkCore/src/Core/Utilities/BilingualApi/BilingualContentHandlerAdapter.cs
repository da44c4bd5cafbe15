using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi
{
    /// <summary>
    /// Lets a content handler take part in a processor chain: each call goes to the handler first, then to the output.
    /// </summary>
    public class BilingualContentHandlerAdapter : AbstractBilingualContentProcessor
    {
        public BilingualContentHandlerAdapter(IBilingualContentHandler bilingualHandler)
        {
            BilingualHandler = bilingualHandler;
        }

        /// <summary>
        /// The handler the calls go to.
        /// </summary>
        public IBilingualContentHandler BilingualHandler { get; }

        public override IDocumentItemFactory ItemFactory
        {
            get => base.ItemFactory;
            set
            {
                base.ItemFactory = value;
                if (BilingualHandler is IBilingualFileTypeComponent component)
                {
                    component.ItemFactory = value;
                }
            }
        }

        public override IBilingualContentMessageReporter MessageReporter
        {
            get => base.MessageReporter;
            set
            {
                base.MessageReporter = value;
                if (BilingualHandler is IBilingualFileTypeComponent component)
                {
                    component.MessageReporter = value;
                }
            }
        }

        public override void Initialize(IDocumentProperties documentInfo)
        {
            BilingualHandler.Initialize(documentInfo);
            base.Initialize(documentInfo);
        }

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            BilingualHandler.SetFileProperties(fileInfo);
            base.SetFileProperties(fileInfo);
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            BilingualHandler.ProcessParagraphUnit(paragraphUnit);
            base.ProcessParagraphUnit(paragraphUnit);
        }

        public override void FileComplete()
        {
            BilingualHandler.FileComplete();
            base.FileComplete();
        }

        public override void Complete()
        {
            BilingualHandler.Complete();
            base.Complete();
        }
    }
}
