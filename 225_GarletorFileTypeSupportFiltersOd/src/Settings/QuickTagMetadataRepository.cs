/*
 * Maps each quick-insert identifier to its tag text and a formatting group built once at
 * construction. The constructor fills a dictionary by pairing each identifier with a user
 * formatting type's tag content and a matching item from the formatting factory. Each item is
 * wrapped in its own group, and callers read entries through a Try-style lookup. Paired entries
 * (bold, italic, underline, subscript, superscript) and single-placed entries (no-bold, normal
 * position, normal case and the like) share the same shape.
 */
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Odf.Settings
{
    class QuickTagMetadataRepository
    {
        private IFormattingItemFactory formattingItemFactory;
        Dictionary<QuickInsertIds, QuickInsertMetadata> quickInsertMetaData;

        public QuickTagMetadataRepository()
        {
            // The factory must be assigned before the dictionary initializer runs, because every
            // entry's item and every CreateQuickInsertMetadata call use it; swapping these two
            // statements would throw a NullReferenceException.
            formattingItemFactory = new FormattingItemFactory();
            quickInsertMetaData = new System.Collections.Generic.Dictionary<QuickInsertIds, QuickInsertMetadata>()
            {
                {QuickInsertIds.PairedFormattingBold, CreateQuickInsertMetadata(UserFormattingType.Bold.GetTagContent(), formattingItemFactory.Bold())},
                {QuickInsertIds.PairedFormattingItalic, CreateQuickInsertMetadata(UserFormattingType.Italic.GetTagContent(), formattingItemFactory.Italic())},
                {QuickInsertIds.PairedFormattingUnderline, CreateQuickInsertMetadata(UserFormattingType.Underline.GetTagContent(), formattingItemFactory.Underline())},
                {QuickInsertIds.PairedFormattingSubscript, CreateQuickInsertMetadata(UserFormattingType.Subscript.GetTagContent(), formattingItemFactory.TextPosition("Subscript"))},
                {QuickInsertIds.PairedFormattingSuperscript, CreateQuickInsertMetadata(UserFormattingType.Superscript.GetTagContent(), formattingItemFactory.TextPosition("Superscript"))},
                {QuickInsertIds.SinglePlacedFormattingNoBold, CreateQuickInsertMetadata(UserFormattingType.NoBold.GetTagContent(), formattingItemFactory.NoBold())},
                {QuickInsertIds.SinglePlacedFormattingNoItalic, CreateQuickInsertMetadata(UserFormattingType.NoItalic.GetTagContent(), formattingItemFactory.NoItalic())},
                {QuickInsertIds.SinglePlacedFormattingNoUnderline, CreateQuickInsertMetadata(UserFormattingType.NoUnderline.GetTagContent(), formattingItemFactory.NoUnderline())},
                {QuickInsertIds.SinglePlacedFormattingNormalPosition, CreateQuickInsertMetadata(UserFormattingType.NormalPosition.GetTagContent(), formattingItemFactory.TextPosition("Normal"))},
                {QuickInsertIds.SinglePlacedFormattingNormalCase, CreateQuickInsertMetadata(UserFormattingType.NormalCase.GetTagContent(), formattingItemFactory.Other("Capitalization", "Normal"))}
            };
        }

        private QuickInsertMetadata CreateQuickInsertMetadata(string tagContent, IFormattingItem formatting)
        {
            // Each call creates a new group holding exactly one item, so no two entries share a
            // group instance.
            var formattingGroup = formattingItemFactory.CreateFormatting();
            formattingGroup.Add(formatting);

            return new QuickInsertMetadata(tagContent, formattingGroup);
        }

        public bool TryGetMetadataForQuickInsertId(QuickInsertIds quickTagId, out QuickInsertMetadata quickInsert)
        {
            // An identifier with no entry returns false and leaves quickInsert null.
            return quickInsertMetaData.TryGetValue(quickTagId, out quickInsert);
        }
    }

    /// <summary>
    /// Read-only pairing of tag text with formatting, set once in the constructor.
    /// </summary>
    class QuickInsertMetadata
    {
        public string TagContent { get; }
        public IFormattingGroup Formatting { get; }

        public QuickInsertMetadata(string tagContent, IFormattingGroup formatting)
        {
            TagContent = tagContent;
            Formatting = formatting;
        }
    }
}
