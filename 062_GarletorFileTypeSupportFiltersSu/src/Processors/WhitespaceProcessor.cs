using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

using Garletor.FileTypeSupport.Filters.Common.WhitespaceProcessing;
using Garletor.FileTypeSupport.Filters.Subtitles.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Processors
{
    /// <summary>
    /// Encapsulates all processing logic required for handling whitespaces for an item that gets generated for preview.
    /// </summary>
    public class WhitespaceProcessor
    {
        private readonly WhitespacesNormalizerVisitor _whitespacesNormalizer;

        /// <summary>
        /// Default constructor creates a new instance of <see cref="WhitespaceProcessor"/>.
        /// </summary>
        public WhitespaceProcessor()
        {
            _whitespacesNormalizer = new WhitespacesNormalizerVisitor();
        }

        /// <summary>
        /// Performs necessary transformations on the incoming <paramref name="paragraphUnit"/>
        /// before it goes for preview generation.
        /// </summary>
        /// <param name="paragraphUnit">Item that may need to get transformed so as to behave in ways desired of whitespaces.</param>
        /// <returns>Returns the transformed input <paramref name="paragraphUnit"/>.</returns>
        public IParagraphUnit ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // The metadata is read before normalising and removed afterwards. A second call on the
            // same unit therefore finds none and starts with an empty stack.
            var whitespaceMetadata = paragraphUnit.DefaultContext().GetMetaData("WhitespaceHandling");
            NormalizeParagraph(paragraphUnit.Source, whitespaceMetadata);
            paragraphUnit.DefaultContext().RemoveMetaData("WhitespaceHandling");

            // This is the same instance that was passed in, changed in place.
            return paragraphUnit;
        }

        /// <summary>
        /// Performs all required <paramref name="paragraph"/> whitespace processing to make sure
        /// no text to preview related errors result down the pipe.
        /// </summary>
        /// <param name="paragraph">Paragraph for which whitespace processing needs to be performed.</param>
        /// <param name="whitespaceMetadata">Existing whitespace metadata present on the paragraph unit, if any</param>
        private void NormalizeParagraph(IAbstractMarkupDataContainer paragraph, string whitespaceMetadata)
        {
            var entitiesWhitespaceSettingsStack = new Stack<EntityWhitespaceSetting>();
            // This pushes at most one entry, the paragraph-level setting, before the normaliser
            // walks the content.
            PushParagraphWhitespaceSettingMetadata(entitiesWhitespaceSettingsStack, whitespaceMetadata);

            _whitespacesNormalizer.NormalizeWhitespacesInside(paragraph, entitiesWhitespaceSettingsStack);
        }

        /// <summary>
        /// Metadata has the form "setting;flag". The first part is the setting, and the last part
        /// is parsed as a boolean. For example, "preserve;true" gives setting "preserve" with
        /// HasXmlSpaceAttribute true. Without a ';' both parts are the whole string, and
        /// Convert.ToBoolean throws unless that string is a boolean. Null or empty pushes nothing.
        /// </summary>
        private static void PushParagraphWhitespaceSettingMetadata(Stack<EntityWhitespaceSetting> initialWhitespacesStack, string whitespaceMetadata)
        {
            if (string.IsNullOrEmpty(whitespaceMetadata))
            {
                return;
            }

            var splitResult = whitespaceMetadata.Split(';');
            var tagWhitespaceSetting = new EntityWhitespaceSetting
            {
                WhitespaceSetting = splitResult.First(),
                HasXmlSpaceAttribute = Convert.ToBoolean(splitResult.Last(), CultureInfo.InvariantCulture)
            };

            initialWhitespacesStack.Push(tagWhitespaceSetting);
        }
    }
}
