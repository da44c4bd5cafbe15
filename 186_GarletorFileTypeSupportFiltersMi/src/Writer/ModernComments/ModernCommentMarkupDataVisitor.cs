/*
 * Extends the common text extractor so that a placeholder carrying mention metadata also adds that
 * metadata's text to the extracted text.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
    internal class ModernCommentMarkupDataVisitor : CommonTextExtractorVisitor
    {
        public override void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            base.VisitPlaceholderTag(tag);

            string mentionsPlacehoder = tag.TagProperties.GetMetaData("MentionsPlacehoder");
            if (mentionsPlacehoder == null)
            {
                return;
            }

            // A space separates the mention from any text before it: "See" and "@Team" give "See
            // @Team", while empty text or "See " gets no extra space.
            if (_textContentBuilder.Length == 0 || _textContentBuilder.ToString().EndsWith(" ", StringComparison.Ordinal))
            {
                _textContentBuilder.Append(mentionsPlacehoder);
            }
            else
            {
                _textContentBuilder.Append(" " + mentionsPlacehoder);
            }
        }
    }
}
