/*
 * Reads Word bookmark start and end elements and turns them into placeholder tags that carry the
 * bookmark's id, name, kind and optional column range as metadata. Names seen on elements are
 * stored in the shared bookmark context by id, so that an element without a name can recover it
 * later.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
    using System;

    internal class BookmarkService
    {
        private readonly BookmarkContext _bookmarkContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;


        public BookmarkService(BookmarkContext bookmarkContext, GarletorFrameworkService garletorFrameworkService)
        {
            _bookmarkContext = bookmarkContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public virtual bool IsBookmarkEntity(Entity entity)
        {
            return entity.Name == "w:bookmarkStart" || entity.Name == "w:bookmarkEnd";
        }

        public virtual bool IsGoBackBookmark(string bookmarkNameValue)
        {
            // The comparison ignores case, so "_goback" also matches.
            return bookmarkNameValue.Equals("_GoBack", StringComparison.OrdinalIgnoreCase);
        }

        public virtual string GetBookmarkIdValue(Entity entity)
        {
            return entity.GetAttributeByName("w:id").Value;
        }

        public virtual string GetBookmarkNameValue(Entity entity)
        {
            var nameAttribute = entity.GetAttributeByName("w:name");
            string bookmarkIdValue = GetBookmarkIdValue(entity);
            string nameAttributeValue;
            // An element without w:name is resolved through the context by its id. One that has
            // w:name records the id-to-name mapping, so the named element must be read first for a
            // later lookup to succeed.
            if (nameAttribute.IsEmpty())
            {                
                nameAttributeValue = _bookmarkContext.GetBookmark(bookmarkIdValue);
            }
            else
            {
                nameAttributeValue = nameAttribute.Value;
                _bookmarkContext.AddBookmark(bookmarkIdValue, nameAttributeValue);
            }

            // When neither source yields a name, the literal "bookmarkend" is returned, which
            // BuildPlaceholder treats as a marker for an id-only end tag.
            return nameAttributeValue ?? "bookmarkend";
        }

        public virtual string GetBookmarkColFirstValue(Entity entity)
        {
            return entity.GetAttributeByName("w:colFirst").Value;
        }

        public virtual string GetBookmarkColLastValue(Entity entity)
        {
            return entity.GetAttributeByName("w:colLast").Value;
        }

        public virtual IPlaceholderTag BuildPlaceholder(string entityName, string bookmarkIdValue, string bookmarkNameValue, string bookmarkColFirstValue = null, string bookmarkColLastValue = null)
        {
            // Example: a start with id 3 and name intro gives <bookmarkstart id="3"
            // name="intro"/>. Any other entity name selects the end format.
            var tagFormat = entityName.Equals("w:bookmarkStart", StringComparison.OrdinalIgnoreCase) ? "<bookmarkstart id=\"{0}\" name=\"{1}\"/>" : "<bookmarkend id=\"{0}\" name=\"{1}\"/>";

            // The check ignores case, so any name equal to bookmarkend in any casing yields the
            // id-only form.
            if (bookmarkNameValue.Equals("bookmarkend", StringComparison.OrdinalIgnoreCase))
            {
                tagFormat = "<bookmarkend id=\"{0}\"/>";
            }

            var placeholder = string.Format(tagFormat, bookmarkIdValue, bookmarkNameValue);

            var tag = _garletorFrameworkService.CreatePlaceholder(placeholder);
            tag.TagProperties.DisplayText = bookmarkNameValue;

            tag.TagProperties.SetMetaData("bookmarkId", bookmarkIdValue);
            tag.TagProperties.SetMetaData("bookmarkName", bookmarkNameValue);
            tag.TagProperties.SetMetaData("bookmarkType", entityName);
            tag.TagProperties.SetMetaData("TagType", "Bookmark");

            // Column metadata is stored only when both bounds are given; a single bound is
            // dropped.
            if (bookmarkColFirstValue != null && bookmarkColLastValue != null)
            {
                tag.TagProperties.SetMetaData("bookmarkColFirst", bookmarkColFirstValue);
                tag.TagProperties.SetMetaData("bookmarkColLast", bookmarkColLastValue);
            }

            tag.Properties.SegmentationHint = SegmentationHint.IncludeWithText;

            return tag;
        }
    }
}
