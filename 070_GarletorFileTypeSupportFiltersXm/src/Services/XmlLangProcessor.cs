/*
 * Chooses the value written for an xml:lang attribute from the writer's XmlLangSetting.
 * "DoNotChange" keeps the value, "ChangeAllToTarget" replaces any value with the target language's
 * ISO abbreviation, "ChangeSourceToTarget" replaces only values matching the source abbreviation,
 * and any other setting keeps the value.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xml.Core.Writer;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
    public class XmlLangProcessor
    {
        private readonly XmlWriterContext _context;
        private const string DoNotChangeXmlLangSetting = "DoNotChange";

        public XmlLangProcessor(XmlWriterContext context)
        {
            _context = context;
        }

        public string GetLanguageAttributeValue(string langAttrValue)
        {
            if (_context.WriterSettings.XmlLangSetting == DoNotChangeXmlLangSetting) return langAttrValue;
            if (IsEqualsSourceLang(langAttrValue)) return GetCorrespondingTargetLang();
            return _context.WriterSettings.XmlLangSetting == "ChangeAllToTarget"
                ? GetCorrespondingTargetLang()
                : langAttrValue;
        }

        private bool IsEqualsSourceLang(string langAttrValue)
        {
            // For example, with source "en-US" an attribute "EN-us" matches because case is
            // ignored and becomes the target abbreviation, while "fr" is kept.
            if (_context.WriterSettings.XmlLangSetting != "ChangeSourceToTarget") return false;
            return
                string.Equals(_context.SourceLanguage.IsoAbbreviation, langAttrValue, StringComparison.OrdinalIgnoreCase);
        }

        private string GetCorrespondingTargetLang()
        {
            return _context.TargetLanguage.IsoAbbreviation;
        }
    }
}
