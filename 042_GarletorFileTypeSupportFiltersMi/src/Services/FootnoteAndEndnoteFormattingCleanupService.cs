using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// The mark at the start of a note is in the note reference style; once the note's paragraph
    /// is read, the formatting tag pairs of that style that hold no text are taken out (what they
    /// hold stays), so the note's text does not begin with empty formatting.
    /// </summary>
    internal class FootnoteAndEndnoteFormattingCleanupService
    {
        private readonly FormattingContext _formattingContext;

        public FootnoteAndEndnoteFormattingCleanupService(FormattingContext formattingContext)
        {
            _formattingContext = formattingContext;
        }

        public virtual void CleanUpFormatting(string referenceStyleId)
        {
            if (string.IsNullOrEmpty(referenceStyleId))
            {
                return;
            }

            foreach (var tagPair in _formattingContext.GetContentFormattingByStyleId(referenceStyleId))
            {
                _formattingContext.UnTrackContentFormattingTagPair(tagPair);
                if (tagPair.Parent == null || tagPair.AllSubItems.OfType<IText>().Any())
                {
                    continue;
                }

                var parent = tagPair.Parent;
                var index = tagPair.IndexInParent;
                tagPair.RemoveFromParent();
                tagPair.MoveAllItemsTo(parent, index);
            }
        }
    }
}
