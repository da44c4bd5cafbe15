/*
 * Rewrites the language, calendar and date-format attributes of Word elements for the target
 * language, using the source and target languages taken from the writer context. Existing
 * attributes are overwritten in place. An element that lacks the chosen attribute is left
 * unchanged.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using System;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class ChangeLanguageService
    {
        private readonly Language _sourceLanguage;
        private readonly Language _targetLanguage;

        public ChangeLanguageService(DocxWriterContext docxWriterContext)
        {
            // The languages are captured once, at construction. Later changes to the context are
            // not seen.
            _sourceLanguage = docxWriterContext.SourceLanguage;
            _targetLanguage = docxWriterContext.TargetLanguage;
        }

        public virtual void ChangeEntityLanguage(Entity entity)
        {
            var targetLanguage = _targetLanguage.IsoAbbreviation;
            // For w:lang only one attribute changes: a bidi target sets w:bidi, otherwise an East
            // Asian target sets w:eastAsia, otherwise w:val is set. The bidi test wins if both
            // apply. Any other element always gets w:val.
            if (entity.Name == "w:lang")
            {
                if (LanguageCulture.IsBidiLanguage(_targetLanguage))
                {
                    SetAttributeValue(entity, targetLanguage, "w:bidi");
                    return;
                }
                if (LanguageCulture.IsEastAsianLanguage(_targetLanguage))
                {
                    SetAttributeValue(entity, targetLanguage, "w:eastAsia");
                    return;
                }               
            }
            SetAttributeValue(entity, targetLanguage, "w:val");
        }

        public virtual void ChangeEntityCalendar(Entity entity)
        {
            // Skipped when the source and target are of the same language type, so the original
            // calendar is kept.
            if (LanguageCulture.LanguagesHaveTheSameType(_sourceLanguage, _targetLanguage))
            {
                return;
            }

            SetAttributeValue(entity, "gregorian", "w:val");
        }

        public virtual void ChangeEntityDateFormat(Entity entity)
        {
            if (LanguageCulture.LanguagesHaveTheSameType(_sourceLanguage, _targetLanguage))
            {
                return;
            }

            // The new value is the short date pattern of the target culture.
            SetAttributeValue(entity, _targetLanguage.CultureInfo.DateTimeFormat.ShortDatePattern, "w:val");
        }

        private void SetAttributeValue(Entity entity, string targetValue, string attributeName)
        {
            // The name match is ordinal and case-sensitive, and only the first matching attribute
            // is considered.
            var langAttribute = entity.Attributes.FirstOrDefault(a => a.Name.Equals(attributeName, StringComparison.Ordinal));
            if (langAttribute.IsEmpty())
                return;

            entity.SetAttribute(langAttribute.Name, targetValue);
        }
    }
}
