/*
 * Route that claims paragraph units carrying a marginal type in their default context metadata. It
 * stores them in the shared MarginalsWriterContext instead of writing them. MarginalsWriterRoute
 * later finds only the units stored here. A unit must arrive before its worksheet's marginal text
 * is handled, or that route leaves the text unhandled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Marginals
{
    internal class MarginalsParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly MarginalsWriterContext _marginalsWriterContext;

        public MarginalsParagraphUnitRoute(MarginalsWriterContext marginalsWriterContext)
        {
            _marginalsWriterContext = marginalsWriterContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;

            var marginalType = paragraphUnit.GetDefaultContextMetadata(MarginalsConstants.MarginalParagraphUnitTypeMetaKey);
            // A null or empty metadata value means the unit is not a marginal, so this route
            // declines it.
            if (string.IsNullOrEmpty(marginalType))
            {
                return false;
            }

            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            _marginalsWriterContext.StoreParagraphUnit(paragraphUnitFound.ParagraphUnit);
        }
    }
}
