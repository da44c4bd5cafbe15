/*
 * Collects the fixed strings used for Memsource XLIFF: its namespace, m:-prefixed element and
 * attribute names, unprefixed metadata keys, a file type identifier and an embedded stylesheet
 * resource path.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff
{
    internal static class MXliffConstants
    {
        internal const string MXliffNamespace = "http://www.memsource.com/mxlf/2.0";
        internal const string OriginalTagText = "OriginalTagText";
        internal const string MXliffSourceMetadataName = "m:tunit-metadata";
        internal const string MXliffTargetMetadataName = "m:tunit-target-metadata";
        /// <summary>
        /// Unlike the m:-prefixed names, this key and the group and formatting keys below carry no
        /// namespace prefix.
        /// </summary>
        internal const string TagIdMetadataKey = "TagId";
        internal const string MetadataMark = "m:mark";
        internal const string FileTypeId = "Memsource Xliff v 1.0.0.0";
        internal const string GroupIdMetadata = "GroupIdMetadata";
        internal const string IsDefaultFormattingTagPair = "IsDefaultFormattingTagPair";
        /// <summary>
        /// Dotted embedded-resource name for a stylesheet in the Preview Resources folder, separate
        /// from the general preview stylesheet.
        /// </summary>
        public const string CssPath = @"Garletor.FileTypeSupport.Filters.Xliff.Preview.Resources.stylesAlternativeTranslation.css";

        /// <summary>
        /// These attribute names use the same m: prefix as the metadata element names above.
        /// </summary>
        internal const string ConfirmedAttributeName = "m:confirmed";
        internal const string LockedAttributeName = "m:locked";
        internal const string GrossScoreAttributeName = "m:gross-score";
        internal const string TransOrigAttributeName = "m:trans-origin";
        internal const string ScoreAttributeName = "m:score";
    }
}
