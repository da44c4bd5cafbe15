/*
 * Markup builder for this format. It owns the unit metadata context, the attribute context and a
 * tag builder that shares this builder's container and property contexts. Before each paragraph
 * unit is handed to the base output, it tags the unit with a group id built from CurrentParaId and
 * copies the unit attributes onto every segment pair.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders.BuilderContext;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Contexts;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;


namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders
{
    internal class MXliffMarkupBuilder :  MarkupBuilder
    {
        /// <summary>
        /// Shared with the metadata consumers, which read and write it while they parse.
        /// </summary>
        internal readonly TranslationUnitMetadataContext TranslationUnitMetadataContext;
        internal MXliffMarkupTagBuilder TagBuilder;
        internal string CurrentParaId;
        internal TranslationUnitAttributesContext TranslationUnitAttributesContext;
        private readonly IDocumentItemFactory _documentItemFactory;

        public MXliffMarkupBuilder(Func<IBilingualContentHandler> output, Func<IDocumentItemFactory> documentItem,
                                         Func<IBilingualContentMessageReporter> messageReporter)
            :base(output,documentItem ,messageReporter)
        {
            // The factory delegate runs once here; the same factory is used by the tag builder and
            // by AddLockedAndConfirmed.
            _documentItemFactory = documentItem();
            var propertiesFactory = _documentItemFactory.PropertiesFactory;
            TranslationUnitMetadataContext = new TranslationUnitMetadataContext();
            TagBuilder = new MXliffMarkupTagBuilder(_documentItemFactory, propertiesFactory, ContainersContext,
                                                    PropertiesContext);
            TranslationUnitAttributesContext = new TranslationUnitAttributesContext();
        }

        internal override void OutputParagraphUnit()
        {
            // With no open paragraph unit, nothing is written.
            if(ContainersContext.CurrentParagraphUnit==null)return;
            // For example, CurrentParaId "12" gives "m-tgroup_12". The metadata is set before the
            // base output runs.
            PrimaryContext().SetMetaData("GroupIdMetadata", "m-tgroup_" + CurrentParaId);
            AddLockedAndConfirmed();
            base.OutputParagraphUnit();
        }

        private void AddLockedAndConfirmed()
        {
            foreach (var segmentPair in ContainersContext.CurrentParagraphUnit.SegmentPairs)
            {
                // Every segment pair in the unit gets the same locked, confirmed and origin
                // values.
                segmentPair.Properties.IsLocked = TranslationUnitAttributesContext.Locked;

                // Confirmed only raises the level to Translated; when it is false, the existing
                // level is kept.
                if (TranslationUnitAttributesContext.Confirmed)
                {
                    segmentPair.Properties.ConfirmationLevel = Garletor.Core.Globalization.ConfirmationLevel.Translated;
                }
                segmentPair.Properties.TranslationOrigin = _documentItemFactory.CreateTranslationOrigin();
                segmentPair.Properties.TranslationOrigin.OriginType = TranslationUnitAttributesContext.TranslationOriginType;
                // GrossScore is already scaled to a percentage by the attribute consumer, so 0.85
                // arrives here as 85.
                segmentPair.Properties.TranslationOrigin.MatchPercent = TranslationUnitAttributesContext.GrossScore;
            }
        }
    }
}
