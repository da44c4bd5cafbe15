/*
 * Converts between the ICML AppliedLanguage attribute and a Lang formatting item.
 * StringToFormatting reads the attribute, strips the $ID/ prefix and maps the name to a .NET
 * language where LanguageUtil can. It then stores Lang together with the stripped AppliedLanguage
 * value. FormattingToString later writes Lang back out as a language attribute on the tag.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Filters.Icml.Writer;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    internal sealed class LanguageFormattingConverter : IFormattingConverter
    {
        public IEnumerable<string> AttributesToRemove
        {
            get
            {
                yield return "AppliedLanguage";
            }
        }

        public IEnumerable<string> FormattingToRemove
        {
            get
            {
                yield return "Lang"; // to avoid lang in unknown attribute
                yield return "AppliedLanguage";
            }
        }

        public string AlwaysDisplayFormatting
        {
            get { return null; }
        }

        public void FormattingToString(IFormattingGroup formatting, StringBuilder stringTag, StylesManager styleManager)
        {
            IFormattingItem lang = null;
            // Without a Lang item, nothing is appended.
            if (formatting.TryGetValue("Lang", out lang))
            {
                stringTag.Append(" language=\"");
                stringTag.Append(lang.StringValue);
                stringTag.Append('"');
            }
        }

        public void StringToFormatting(string formattingString, IFormattingGroup formatting, StylesManager styleManager, IFormattingItemFactory formattingFactory)
        {
            // A missing attribute yields null through the default argument. Both null and empty
            // skip the whole conversion, so neither item is added.
            var lang = StringHelper.AttributeValue(formattingString, "AppliedLanguage", null);

            if (!string.IsNullOrEmpty(lang))
            {
                const string dataPrefix = "$ID/";

                // Replace removes every occurrence of the prefix, not only a leading one. For
                // example, $ID/xyz becomes xyz before mapping.
                var val = lang.Replace(dataPrefix, string.Empty);
                var netLang = LanguageUtil.IcmlToNet(val);

                // If the mapping gives null or empty, the stripped ICML name becomes the Lang
                // value instead, so Lang is always present once the attribute is.
                if (!string.IsNullOrEmpty(netLang))
                {
                    formatting.Add(formattingFactory.Other("Lang", netLang));
                }
                else
                {
                    formatting.Add(formattingFactory.Other("Lang", val));
                }

                // AppliedLanguage keeps the stripped ICML name whichever branch set Lang.
                formatting.Add(formattingFactory.Other("AppliedLanguage", val));
            }
        }
    }
}
