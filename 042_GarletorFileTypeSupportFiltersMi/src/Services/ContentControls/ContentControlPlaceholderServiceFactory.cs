/*
 * Chooses which placeholder service handles a content control. The shared parser context is asked
 * for applicable deleted content, and then either the empty variant or the regular service is
 * resolved from the container. The context is resolved on every call, so the choice follows the
 * parser's state at that moment.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    /// <summary>
    /// Service which handles the placeholder Content Controls
    /// </summary>
    internal class ContentControlPlaceholderServiceFactory
    {
        private readonly Container _container;

        public ContentControlPlaceholderServiceFactory(Container container)
        {
            _container = container;
        }

        public virtual IContentControlPlaceholderService GetService()
        {
            // Deleted content takes precedence; otherwise the normal placeholder service is
            // returned.
            if (IsInsideApplicableDeletedContent())
            {
                return _container.Resolve<EmptyContentControlPlaceholderService>();
            }

            return _container.Resolve<ContentControlPlaceholderService>();
        }

        private bool IsInsideApplicableDeletedContent()
        {
            var contentControlContext = _container.Resolve<ContentControlParserContext>();
            return contentControlContext.HasApplicableDeletedContent;
        }
    }
}
