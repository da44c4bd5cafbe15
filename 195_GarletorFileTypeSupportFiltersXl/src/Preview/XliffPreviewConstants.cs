/*
 * Holds the label text, CSS class name, embedded resource paths, and XLIFF element and attribute
 * names that the preview code uses.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff.Preview
{
    static class XliffPreviewConstants
    {
        /// <summary>
        /// The label texts end in a space so that a value can follow them directly.
        /// </summary>
        public const string AlternativeTrans = @"Alternative translation for paragraph: ";
        public const string DefaultSigClass = @"inactiveSegment";
        public const string Language = @"Language: ";
        /// <summary>
        /// Embedded resource names take the form namespace, then folder, then file name, joined by
        /// dots.
        /// </summary>
        public const string CssPath = @"Garletor.FileTypeSupport.Filters.Xliff.Preview.Resources.styles.css";
        public const string JsPath = @"Garletor.FileTypeSupport.Filters.Xliff.Preview.Resources.script.js";

        /// <summary>
        /// Plain XLIFF element and attribute names without a prefix; xml:lang keeps the standard
        /// xml prefix.
        /// </summary>
        public const string AltTransXliffElemName = "alt-trans";
        public const string TransUnitXliffElemName = "trans-unit";
        public const string SegSourceXliffElemName = "seg-source";
        public const string SourceXliffElemName = "source";
        public const string TargetXliffElemName = "target";
        public const string MatchQualityAttributeName = "match-quality";
        public const string XmlLangAttribute = "xml:lang";
        public const string MidAttributeName = "mid";
        public const string MrkName = "mrk";
        public const string MtypeAttributeName = "mtype";
    }
}
