/*
 * Declares how content-control placeholders are built: one call works from the implementer's own
 * state, the other returns an IPlaceholderTag for a given tag name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal interface IContentControlPlaceholderService
	{
        void CreateContentControlPlaceholder();

        IPlaceholderTag CreateBasicContentControlPlaceholder(string drarovexTagName);
    }
}
