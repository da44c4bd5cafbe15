/*
 * Sorts a paragraph unit into one of several writer contexts by the metadata keys in its default
 * context. The checks run in a fixed order. A content-control title or a list item type ends the
 * routing at once. The combined selected-list-item key registers the unit in both the list and
 * content-control contexts and then falls through. Last, the unit goes to the illustration context
 * when illustration metadata comes before field metadata, and otherwise to the field context.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInFieldContextRoute
    {
        private readonly ContentControlWriterContext _contentControlWriterContext;
        private readonly FieldWriterContext _fieldWriterContext;
        private readonly IllustrationWriterContext _illustrationWriterContext;
        private readonly ListContentControlWriterContext _listContentControlWriterContext;

        public RegisterParagraphInFieldContextRoute(FieldWriterContext fieldWriterContext,
            ContentControlWriterContext contentControlWriterContext,
            ListContentControlWriterContext listContentControlWriterContext,
            IllustrationWriterContext illustrationWriterContext)
        {
            _fieldWriterContext = fieldWriterContext;
            _contentControlWriterContext = contentControlWriterContext;
            _listContentControlWriterContext = listContentControlWriterContext;
            _illustrationWriterContext = illustrationWriterContext;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            if (paragraphUnit.DefaultContextContainsMetadata("ContentControlTitle"))
            {
                _contentControlWriterContext.AddParagraphUnit(paragraphUnit);
                return;
            }

            // Checked only after the title test has failed, so a unit with both keys lands in the
            // content-control context alone.
            if (paragraphUnit.DefaultContextContainsMetadata("ListItemType"))
            {
                _listContentControlWriterContext.ParagraphUnits.Add(paragraphUnit);
                return;
            }

            // Unlike the two checks above, this branch does not return, so such a unit is also
            // registered in the illustration or field context below.
            if (paragraphUnit.DefaultContextContainsMetadata("SelectedListItemAndContentControlContentMetadata"))
            {
                _listContentControlWriterContext.ParagraphUnits.Add(paragraphUnit);
                _contentControlWriterContext.AddParagraphUnit(paragraphUnit);
            }

            if (ClosestParentIsIllustration(paragraphUnit))
            {
                _illustrationWriterContext.AddParagraphUnit(paragraphUnit);
                return;
            }

            _fieldWriterContext.AddParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// Compares the positions of metadata entries; an illustration entry listed before the
        /// FieldParagraph entry yields true. For example, entries [IllustrationParagraph,
        /// FieldParagraph] give indexes 0 and 1, so true, while [FieldParagraph,
        /// NewIllustrationParagraph] give 1 and 0, so false.
        /// </summary>
        private bool ClosestParentIsIllustration(IParagraphUnit paragraphUnit)
        {
            var paragraphContext = paragraphUnit.DefaultContext();
            var fieldParagraphContext =
                paragraphContext.MetaData.FirstOrDefault(meta => meta.Key == "FieldParagraph");
            var illustrationParagraphContext =
                paragraphContext.MetaData.FirstOrDefault(
                    meta => meta.Key == "IllustrationParagraph" || meta.Key == "NewIllustrationParagraph");
            // FirstOrDefault returns a default pair with a null key when neither illustration key
            // is present, and in that case the unit is never treated as an illustration paragraph.
            if (illustrationParagraphContext.Equals(default(KeyValuePair<string, string>)))
            {
                return false;
            }

            // The metadata is copied into a list so IndexOf can locate both pairs by value in
            // enumeration order.
            var paragraphContextMetaData = paragraphContext.MetaData.ToList();
            var indexOfIllustrationParagraphContext = paragraphContextMetaData.IndexOf(illustrationParagraphContext);
            var indexOfFieldParagraphContext = paragraphContextMetaData.IndexOf(fieldParagraphContext);
            var illustrationMetaDataEncounteredFirst =
                indexOfIllustrationParagraphContext < indexOfFieldParagraphContext;

            if (illustrationMetaDataEncounteredFirst)
            {
                return true;
            }

            return false;
        }
    }
}
