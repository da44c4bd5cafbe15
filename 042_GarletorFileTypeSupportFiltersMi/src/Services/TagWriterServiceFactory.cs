/*
 * Chooses the writer service for a tag pair. Tag pairs with a bookmarkType metadata entry go to
 * the bookmark writer, and all others go to the content control writer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class TagWriterServiceFactory : ITagWriterServiceFactory
    {
        private readonly Core.Infrastructure.Container _container;

        public TagWriterServiceFactory(Core.Infrastructure.Container container)
        {
            _container = container;
        }

        public ITagWriterService GetService(ITagPair tagPair)
        {
            // Only a missing entry (null) counts as not a bookmark, so any value, even an empty
            // one, selects the bookmark writer.
            if (tagPair.TagProperties.GetMetaData("bookmarkType") == null)
            {
                return _container.Resolve<ContentControlTagWriterService>();
            }

            return _container.Resolve<BookmarkTagWriterService>();
        }
    }
}
