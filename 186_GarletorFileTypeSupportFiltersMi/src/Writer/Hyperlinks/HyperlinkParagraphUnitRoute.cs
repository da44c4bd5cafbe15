/*
 * Collects each paragraph unit whose default context carries HyperlinkRelId metadata into the
 * shared HyperlinksContext, so that later hyperlink processing can find the translated text that
 * belongs to a link.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks
{
    internal class HyperlinkParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly HyperlinksContext _hyperlinksContext;

        public HyperlinkParagraphUnitRoute(HyperlinksContext hyperlinksContext)
        {
            _hyperlinksContext = hyperlinksContext;
        }

        /// <summary>
        /// A unit is accepted only when its default context has the HyperlinkRelId metadata key,
        /// and every other unit is declined.
        /// </summary>
        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            IParagraphUnit paragraphUnit = paragraphUnitFound.ParagraphUnit;
            if (!paragraphUnit.DefaultContextContainsMetadata("HyperlinkRelId"))
            {
                return false;
            }

            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            IParagraphUnit paragraphUnit = paragraphUnitFound.ParagraphUnit;
            _hyperlinksContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
