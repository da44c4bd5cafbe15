using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Merges run properties inside a tracked change: the run's content formatting tag pair is
    /// the one inside the revision marker being read.
    /// </summary>
    internal class ContentFormattingWithTrackChangesMergerService : ContentFormattingMergerService
    {
        private readonly DocxParserContext _docxParserContext;

        public ContentFormattingWithTrackChangesMergerService(DocxParserContext docxParserContext, FormattingContext formattingContext,
            ContentFormattingTagNameService contentFormattingTagNameService, ContentFormattingPlaceholderService contentFormattingPlaceholderService)
            : base(docxParserContext, formattingContext, contentFormattingTagNameService, contentFormattingPlaceholderService)
        {
            _docxParserContext = docxParserContext;
        }

        public virtual bool IsInsideTrackedChange => _docxParserContext.CurrentContainer is ITagPair tagPair && tagPair.Parent is IRevisionMarker;

        /// <summary>
        /// The content formatting tag pair of the run, whether it is the current container or the
        /// last item of the current revision marker.
        /// </summary>
        protected override ITagPair GetTargetTagPair()
        {
            var tagPair = base.GetTargetTagPair();
            if (tagPair != null)
            {
                return tagPair;
            }

            if (_docxParserContext.CurrentContainer is IRevisionMarker revisionMarker && revisionMarker.Count > 0 &&
                revisionMarker[revisionMarker.Count - 1] is ITagPair lastTagPair && IsContentFormatting(lastTagPair))
            {
                return lastTagPair;
            }

            return null;
        }
    }
}
