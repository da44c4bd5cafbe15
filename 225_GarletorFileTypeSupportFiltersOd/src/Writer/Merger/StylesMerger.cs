using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Parser;
using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;

namespace Garletor.FileTypeSupport.Filters.Odf.Writer.Merger
{
    /// <summary>
    /// While a part is copied, gives the text properties of its styles the target language; a tag
    /// it has written itself is reported as changed so the copier leaves it out.
    /// </summary>
    internal class StylesMerger
    {
        private readonly ITagParser parser;
        private readonly NativeWriter writer;
        private readonly StylesManager styleManager;
        private readonly LanguageUtils languageUtils;
        private readonly bool hasTargetLanguage;

        public StylesMerger(ITagParser parser, NativeWriter writer, StylesManager styleManager, StylesUpdater styleUpdater)
        {
            this.parser = parser;
            this.writer = writer;
            this.styleManager = styleManager;
            languageUtils = new LanguageUtils(styleManager, styleUpdater);
            hasTargetLanguage = LanguageUtils.NetToOdf(styleManager.TargetLanguage).HasValue;
        }

        /// <summary>
        /// False when HandleStyle has written the current tag.
        /// </summary>
        public bool IsNotChangedPart { get; private set; }

        public void HandleStyle()
        {
            IsNotChangedPart = true;
            if (hasTargetLanguage && parser.TagID == Tags.StyleTextProperties)
            {
                writer.WriteString(languageUtils.ReplaceLanguage(parser.ParsedText, styleManager.TargetLanguage));
                IsNotChangedPart = false;
            }
        }
    }
}
