/*
 * Implements the content control placeholder contract as a no-op: creating a placeholder does
 * nothing, and a basic placeholder request yields null.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal class EmptyContentControlPlaceholderService : IContentControlPlaceholderService
    {
        public void CreateContentControlPlaceholder()
        {
        }

        /// <summary>
        /// The tag name argument is ignored.
        /// </summary>
        public IPlaceholderTag CreateBasicContentControlPlaceholder(string drarovexTagName)
        {
            return null;
        }
    }
}
