/*
 * Copies each bookmark's "bookmarkId" metadata from a fallback paragraph unit onto the bookmark
 * tag of a choice paragraph unit, stored there as "fallbackBookmarkId". Bookmarks are the source
 * sub-items that are tags and whose text begins with "<bookmark". The choice list is kept in a
 * field between MatchChoiceAndFallbackBookmarks and SetMetadataOnTag, so SetMetadataOnTag needs
 * the first to have filled it.
 */
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    internal class BookmarkMatchingService
    {
        #region Fields

        private System.Collections.Generic.List<IAbstractMarkupData> _choiceBookmarkCollection;

        #endregion

        #region Public Methods

        public void MatchChoiceAndFallbackBookmarks(IParagraphUnit fallbackParagraphUnit, IParagraphUnit choiceParagraphUnit)
        {
            var fallbackBookmarkCollection = GetBookmarks(fallbackParagraphUnit);
            // With no fallback bookmarks, the choice list is not rebuilt and the field keeps what
            // an earlier call left.
            if (!fallbackBookmarkCollection.Any())
            {
                return;
            }

            _choiceBookmarkCollection = GetBookmarks(choiceParagraphUnit);

            for (var index = 0; index < fallbackBookmarkCollection.Count && index < _choiceBookmarkCollection.Count; index++)
            {
                // Pairing is by position only: the n-th fallback bookmark goes with the n-th
                // choice bookmark, so both units need bookmarks in the same order; fallback
                // bookmarks beyond the choice count are left unmatched.
                SetMetadataOnTag(fallbackBookmarkCollection[index] as IAbstractTag, index);
            }            
        }

        #endregion

        #region Private Methods

        private void SetMetadataOnTag(IAbstractTag fallbackBookmark, int bookmarkIndex)
        {
            if (fallbackBookmark == null)
            {
                return;
            }

            var fallbackId = GetBookmarkId(fallbackBookmark);
            // The index stays in range because the caller's loop is bounded by the choice count.
            var choiceBookmarkPlaceholder = _choiceBookmarkCollection[bookmarkIndex];

            SetFallbackIdMetadata(choiceBookmarkPlaceholder as IAbstractTag, fallbackId);
        }

        private static void SetFallbackIdMetadata(IAbstractTag choiceBookmarkPlaceholder, string fallbackId)
        {
            choiceBookmarkPlaceholder.TagProperties.SetMetaData("fallbackBookmarkId", fallbackId);
        }

        private System.Collections.Generic.List<IAbstractMarkupData> GetBookmarks(IParagraphUnit paragraphUnit)
        {
            // The filter keeps the order AllSubItems yields, which the positional pairing relies
            // on; the string test is ordinal, so case must match exactly.
            return paragraphUnit.Source.AllSubItems.Where(e => e.ToString().StartsWith("<bookmark", System.StringComparison.Ordinal) && e is IAbstractTag).ToList();
        }

        private string GetBookmarkId(IAbstractTag bookmarkPlaceholder)
        {
            return bookmarkPlaceholder.TagProperties.GetMetaData("bookmarkId");
        }

        #endregion
    }
}
