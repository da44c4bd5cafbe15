/*
 * Holds read-only lookup tables that turn values from the XLIFF object model into the attribute
 * strings written into markup. Each table is a static dictionary built once, when the class is
 * first used, and is exposed only through IReadOnlyDictionary. Callers look up the text for a
 * value with the indexer, which throws KeyNotFoundException for a key that has no entry, or with
 * TryGetValue, which returns false instead. Callers that must accept unexpected enum values should
 * use TryGetValue.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Constants
{
    using System.Collections.Generic;

    using Localization.Xliff.OM.Core;
    using Localization.Xliff.OM.Modules.FormatStyle;

    internal static class AttributeMapping
    {
        /// <summary>
        /// Maps a boolean to the yes/no form that XLIFF attributes use, so true is written as "yes"
        /// and false as "no". Both bool values have an entry, so an indexer lookup on this table
        /// cannot miss.
        /// </summary>
        public static readonly IReadOnlyDictionary<bool, string> BooleanAttributeMapping
            = new Dictionary<bool, string>()
                  {
                      { true, "yes" },
                      { false, "no" }
                  };

        /// <summary>
        /// Holds three entries, and the strings keep their camel case, so CanReorderValue.FirstNo
        /// becomes "firstNo" and not "firstno". An enum value outside these three has no entry, and
        /// the indexer throws on it.
        /// </summary>
        public static readonly IReadOnlyDictionary<CanReorderValue, string> CanReorderAttributeMapping
            = new Dictionary<CanReorderValue, string>()
                  {
                      { CanReorderValue.FirstNo, "firstNo" },
                      { CanReorderValue.Yes, "yes" },
                      { CanReorderValue.No, "no" }
                  };

        /// <summary>
        /// Format is the only entry whose text is not its member name in lower case:
        /// CodeType.Format is written as "fmt", while CodeType.UI becomes "ui" and CodeType.Image
        /// becomes "image".
        /// </summary>
        public static readonly IReadOnlyDictionary<CodeType, string> TypeAttributeMapping = new Dictionary<CodeType, string>()
        {
            { CodeType.Format, "fmt" },
            { CodeType.Image, "image" },
            { CodeType.Link, "link" },
            { CodeType.UI, "ui" },
            { CodeType.Quote, "quote" },
            { CodeType.Other, "other" }
        };

        /// <summary>
        /// Each string here is exactly the enum member name, so FormatStyleValue.h1 gives "h1". The
        /// entries are listed by hand, so a member that has no entry throws on indexer lookup, and
        /// a new one needs its own line here.
        /// </summary>
        public static readonly IReadOnlyDictionary<FormatStyleValue, string> FormatStyleAttributeMapping
            = new Dictionary<FormatStyleValue, string>()
                  {
                      { FormatStyleValue.a, "a" },
                      { FormatStyleValue.bdo, "bdo" },
                      { FormatStyleValue.big, "big" },
                      { FormatStyleValue.blockquote, "blockquote" },
                      { FormatStyleValue.body, "body" },
                      { FormatStyleValue.b, "b" },
                      { FormatStyleValue.button, "button" },
                      { FormatStyleValue.caption, "caption" },
                      { FormatStyleValue.center, "center" },
                      { FormatStyleValue.cite, "cite" },
                      { FormatStyleValue.code, "code" },
                      { FormatStyleValue.dd, "dd" },
                      { FormatStyleValue.dl, "dl" },
                      { FormatStyleValue.dt, "dt" },
                      { FormatStyleValue.del, "del" },
                      { FormatStyleValue.div, "div" },
                      { FormatStyleValue.em, "em" },
                      { FormatStyleValue.head, "head" },
                      { FormatStyleValue.h1, "h1" },
                      { FormatStyleValue.h2, "h2" },
                      { FormatStyleValue.h3, "h3" },
                      { FormatStyleValue.h4, "h4" },
                      { FormatStyleValue.h5, "h5" },
                      { FormatStyleValue.h6, "h6" },
                      { FormatStyleValue.hr, "hr" },
                      { FormatStyleValue.html, "html" },
                      { FormatStyleValue.img, "img" },
                      { FormatStyleValue.s, "s" },
                      { FormatStyleValue.i, "i" },
                      { FormatStyleValue.label, "label" },
                      { FormatStyleValue.legend, "legend" },
                      { FormatStyleValue.br, "br" },
                      { FormatStyleValue.li, "li" },
                      { FormatStyleValue.ol, "ol" },
                      { FormatStyleValue.p, "p" },
                      { FormatStyleValue.pre, "pre" },
                      { FormatStyleValue.q, "q" },
                      { FormatStyleValue.samp, "samp" },
                      { FormatStyleValue.select, "select" },
                      { FormatStyleValue.small, "small" },
                      { FormatStyleValue.span, "span" },
                      { FormatStyleValue.strike, "strike" },
                      { FormatStyleValue.strong, "strong" },
                      { FormatStyleValue.sub, "sub" },
                      { FormatStyleValue.sup, "sup" },
                      { FormatStyleValue.table, "table" },
                      { FormatStyleValue.tbody, "tbody" },
                      { FormatStyleValue.col, "col" },
                      { FormatStyleValue.colgroup, "colgroup" },
                      { FormatStyleValue.td, "td" },
                      { FormatStyleValue.tfoot, "tfoot" },
                      { FormatStyleValue.thead, "thead" },
                      { FormatStyleValue.th, "th" },
                      { FormatStyleValue.tr, "tr" },
                      { FormatStyleValue.tt, "tt" },
                      { FormatStyleValue.title, "title" },
                      { FormatStyleValue.u, "u" },
                      { FormatStyleValue.ul, "ul" }
                  };
    }
}
