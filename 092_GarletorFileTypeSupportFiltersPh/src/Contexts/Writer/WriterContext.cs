using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Contexts.Writer
{
    /// <summary>
    /// The text layer being written: the formatting and size its paragraph unit started with, the target language
    /// (for font mapping) and the text portions made of the translation so far.
    /// </summary>
    internal class WriterContext
    {
        public IFormattingGroup ParagraphFormattingGroup { get; set; } = new FormattingGroup();

        public double? ParagraphFontSize { get; set; }

        public Language TargetLanguage { get; set; }

        public List<TextPortionInfo> TextPortions { get; } = new List<TextPortionInfo>();

        public bool TextPortionsAreEmpty() => TextPortions.Count == 0;

        public TextPortionInfo GetLastTextPortion() => TextPortions.LastOrDefault();
    }
}
