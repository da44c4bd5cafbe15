/*
 * Normalizes whitespace in the source of each paragraph unit that is not structure, has a context
 * list and is not CDATA, then passes every unit on to Output. The paragraph's starting rule is
 * read from its default context's metadata as a "setting;flag" string and pushed as the first
 * entry of the stack that WhitespacesNormalizerVisitor works from. After normalizing, that
 * metadata is removed from the default context and from every tag in the source. Initialize must
 * run first because it creates the normalizer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Common.WhitespaceProcessing;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Processors
{
    public class WhitespaceProcessor : AbstractBilingualContentProcessor
    {
        private const char WhitespaceHandlingSeparator = ';';
        private const string WhitespaceMetadataKey = "WhitespaceHandling";
        private const string CdataContextType = "garletor:cdata";
        private WhitespacesNormalizerVisitor _whitespacesNormalizer;

        /// <summary>
        /// This method is called when the export file is initialized.
        /// </summary>
        /// <param name="documentInfo">IDocumentPropetries object containing metadata from the original file.</param>
        public override void Initialize(IDocumentProperties documentInfo)
        {
            Output.Initialize(documentInfo);
            // ProcessParagraphUnit depends on this; if Initialize has not run,
            // _whitespacesNormalizer is null when a unit qualifies for normalizing.
            _whitespacesNormalizer = new WhitespacesNormalizerVisitor();
        }

        /// <summary>
        /// This method is called when a paragraph unit has been prepared.
        /// </summary>
        /// <param name="paragraphUnit">IParagraphUnit object containing the data.</param>
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            if (CanWhitespaceBeNormalized(paragraphUnit))
            {
                var initialWhitespacesStack = new Stack<EntityWhitespaceSetting>();
                PushParagraphWhitespaceSettingMetadata(initialWhitespacesStack, paragraphUnit);
                this._whitespacesNormalizer.NormalizeWhitespacesInside(paragraphUnit.Source, initialWhitespacesStack);
                // Metadata is stripped only from units that were normalized; skipped units reach
                // Output with their metadata intact.
                RemoveWhitespaceMetadata(paragraphUnit);
            }

            Output.ProcessParagraphUnit(paragraphUnit);
        }

        private static bool CanWhitespaceBeNormalized(IParagraphUnit paragraphUnit)
        {
            // The null-conditional on Contexts makes a unit without contexts return false instead
            // of throwing.
            return !paragraphUnit.IsStructure
                   && paragraphUnit.Properties.Contexts?.Contexts != null
                   && !IsCdata(paragraphUnit);
        }

        private static bool IsCdata(IParagraphUnit paragraphUnit)
        {
            return paragraphUnit.DefaultContext().ContextType == CdataContextType;
        }

        private void RemoveWhitespaceMetadata(IParagraphUnit paragraphUnit)
        {
            paragraphUnit.DefaultContext().RemoveMetaData(WhitespaceMetadataKey);
            RemoveWhitespaceMetadataFromTags(paragraphUnit.Source);
        }
        private void RemoveWhitespaceMetadataFromTags(IParagraph paragraphUnitSource)
        {
            foreach (var tag in paragraphUnitSource.AllSubItems.OfType<IAbstractTag>())
            {
                tag.TagProperties.RemoveMetaData(WhitespaceMetadataKey);
            }
        }

        private void PushParagraphWhitespaceSettingMetadata(Stack<EntityWhitespaceSetting> initialWhitespacesStack, IParagraphUnit paragraphUnit)
        {
            var whitespaceHandling = paragraphUnit.GetDefaultContextMetadata(WhitespaceMetadataKey);
            // With no metadata the stack stays empty and the visitor starts without an inherited
            // entry.
            if (string.IsNullOrEmpty(whitespaceHandling)) return;

            // The split mirrors WhitespaceHandlingHelper.BuildWhitespaceMetadata;
            // "AlwaysNormalize;True" gives setting "AlwaysNormalize" and flag true. Without a
            // separator, First and Last are the same string, and Convert.ToBoolean throws unless
            // it reads as a boolean.
            var whitespaceParts = whitespaceHandling.Split(WhitespaceHandlingSeparator);
            var whitespaceSetting = new EntityWhitespaceSetting
            {
                WhitespaceSetting = whitespaceParts.First(),
                HasXmlSpaceAttribute = Convert.ToBoolean(whitespaceParts.Last())
            };

            initialWhitespacesStack.Push(whitespaceSetting);
        }
    }
}
