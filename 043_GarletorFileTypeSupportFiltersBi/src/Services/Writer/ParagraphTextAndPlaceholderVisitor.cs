/*
 * Extends the paragraph text collector so that placeholders add text: their text equivalent, or
 * their display text when there is none.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer
{
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.NativeApi;

    internal class ParagraphTextAndPlaceholderVisitor : ParagraphTextVisitor
    {
        public override void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            // The ?? operator falls back only on null. An empty TextEquivalent is kept, so it adds
            // nothing rather than using DisplayText.
            var content = tag.Properties.TextEquivalent ??
                          tag.Properties.DisplayText;

            if (!string.IsNullOrEmpty(content))
            {
                TextCollected.Append(content);
            }
        }
    }
}
