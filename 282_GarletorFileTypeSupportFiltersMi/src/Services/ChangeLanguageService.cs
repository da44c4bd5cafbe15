/*
 * Rewrites the language, calendar and date-format attributes of markup entities for the target
 * language, which is read from the writer context at construction. Language attributes always get
 * the target's ISO abbreviation. Calendar and date format change only when the source and target
 * languages differ in type. Every change goes through SetAttributeValue, which edits an attribute
 * only if the entity already has it.
 */
using System;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader.Attribute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class ChangeLanguageService
    {
        private readonly Language _sourceLanguage;
        private readonly Language _targetLanguage;

        public ChangeLanguageService(DocxWriterProcessingContext docxWriterContext)
        {
            _sourceLanguage = docxWriterContext.SourceLanguage;
            _targetLanguage = docxWriterContext.TargetLanguage;
        }

        public virtual void ChangeEntityLanguage(Entity entity)
        {
            string targetLanguageName = _targetLanguage.IsoAbbreviation;
            // For w:lang, a bidi target updates w:bidi and an East Asian target updates w:eastAsia
            // instead of w:val. Any other target, and any other entity, falls through to w:val.
            if (entity.Name == "w:lang")
            {
                if (LanguageCulture.IsBidiLanguage(_targetLanguage))
                {
                    SetAttributeValue(entity, targetLanguageName, "w:bidi");
                    return;
                }

                if (LanguageCulture.IsEastAsianLanguage(_targetLanguage))
                {
                    SetAttributeValue(entity, targetLanguageName, "w:eastAsia");
                    return;
                }
            }

            SetAttributeValue(entity, targetLanguageName, "w:val");
        }

        public virtual void ChangeEntityCalendar(Entity entity)
        {
            if (LanguageCulture.LanguagesHaveTheSameType(_sourceLanguage, _targetLanguage))
            {
                return;
            }

            // This line is reached only when the two languages differ in type, and the calendar is
            // then forced to gregorian.
            SetAttributeValue(entity, "gregorian", "w:val");
        }

        public virtual void ChangeEntityDateFormat(Entity entity)
        {
            if (LanguageCulture.LanguagesHaveTheSameType(_sourceLanguage, _targetLanguage))
            {
                return;
            }

            // The target culture's short date pattern is written as is. For example, a culture
            // whose pattern is dd/MM/yyyy writes that exact string.
            string targetFormat = _targetLanguage.CultureInfo.DateTimeFormat.ShortDatePattern;
            SetAttributeValue(entity, targetFormat, "w:val");
        }

        private void SetAttributeValue(Entity entity, string targetValue, string attributeName)
        {
            // The name match is culture-invariant and case-sensitive, so "W:VAL" does not match
            // "w:val".
            Attribute attribute = entity.Attributes.FirstOrDefault(a =>
                                                                   a.Name.Equals(attributeName,
                                                                                 StringComparison.InvariantCulture));
            // When no attribute matched, the entity is left unchanged, so this helper never adds
            // an attribute.
            if (attribute.IsEmpty())
            {
                return;
            }

            entity.SetAttribute(attribute.Name, targetValue);
        }
    }
}
