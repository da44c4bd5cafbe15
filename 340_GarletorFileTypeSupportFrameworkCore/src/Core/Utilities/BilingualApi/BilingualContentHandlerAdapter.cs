/*
 * Wraps a content handler so that it can sit in a processor chain. Each content call goes first to
 * the wrapped handler and then, through the base class, on to the rest of the chain, so the
 * handler sees each item before later processors do. An item factory or message reporter set on
 * the adapter is also handed to the handler when the handler is a file type component.
 */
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
            Impl = bilingualHandler;
        }

        /// <summary>
        /// The handler the calls go to.
        /// </summary>
        public IBilingualContentHandler Impl { get; }

        public override IDocumentItemFactory ItemFactory
        {
            get => base.ItemFactory;
            // The factory is also set on the handler, but only when the handler implements
            // IBilingualFileTypeComponent; other handlers never receive it from the adapter.
            set
            {
                base.ItemFactory = value;
                if (Impl is IBilingualFileTypeComponent component)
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
                if (Impl is IBilingualFileTypeComponent component)
                {
                    component.MessageReporter = value;
                }
            }
        }

        public override void Initialize(IDocumentProperties documentInfo)
        {
            Impl.Initialize(documentInfo);
            base.Initialize(documentInfo);
        }

        public override void SetFileProperties(IFileProperties fileInfo)
        {
            Impl.SetFileProperties(fileInfo);
            base.SetFileProperties(fileInfo);
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // The handler works on the paragraph unit before the base class passes that same unit
            // on to the output.
            Impl.ProcessParagraphUnit(paragraphUnit);
            base.ProcessParagraphUnit(paragraphUnit);
        }

        public override void FileComplete()
        {
            Impl.FileComplete();
            base.FileComplete();
        }

        public override void Complete()
        {
            Impl.Complete();
            base.Complete();
        }
    }
}
