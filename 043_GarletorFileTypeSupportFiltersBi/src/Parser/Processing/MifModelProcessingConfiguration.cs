/*
 * Builds the table that tells processing which routes handle each MIF object model type, resolving
 * every route instance from an Autofac container. The class implements IRoutesProvider: a caller
 * first invokes InitializeRoutes and then reads Routes, which is keyed by the object-model type
 * given as AddRoute's type argument. Routes are resolved when InitializeRoutes runs, not at
 * construction, so every listed route type must be registered in the container by then. Several
 * types, such as Marker and MarkerParagraphDetails, are given more than one route, which the
 * list-valued dictionary allows.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Variable;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.AutoNumberDefinition;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Elements;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Frames;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Math;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine.Markers;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.TextInsets;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Variable;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Unconditional = Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional.Unconditional;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing
{
    internal class MifModelProcessingConfiguration : IRoutesProvider
    {
        /// <summary>
        /// Container the routes are resolved from; it is kept so that resolution can wait until
        /// InitializeRoutes runs.
        /// </summary>
        private readonly IComponentContext _diContainer;

        public MifModelProcessingConfiguration(IComponentContext diContainer)
        {
            _diContainer = diContainer;
        }

        /// <summary>
        /// Stays null until InitializeRoutes runs, so reading it earlier yields null; the private
        /// setter means only this class assigns it.
        /// </summary>
        public Dictionary<Type, List<IFilterRoute>> Routes { get; private set; }

        public void InitializeRoutes()
        {
            // A non-null Routes means initialization already ran, so repeated calls return here
            // without resolving or adding routes a second time. Because Routes is assigned before
            // any route is resolved, a throw partway through leaves it set, and a later call also
            // returns here with only the routes added before the throw.
            if (Routes != null)
            {
                return;
            }
            Routes = new Dictionary<Type, List<IFilterRoute>>();

            // Resolve on an Autofac container throws when the requested type is not registered, so
            // one missing registration stops the whole initialization at that point.
            this.AddRoute<Para>(_diContainer.Resolve<MifPara.ProcessParaRoute>());

            // Marker is passed to AddRoute twice, once with the plain marker route and once with
            // the conditional marker route.
            this.AddRoute<Marker>(_diContainer.Resolve<ParaLine.ProcessMarkerRoute>());
            this.AddRoute<Marker>(_diContainer.Resolve<ParaLine.ProcessConditionalMarkerRoute>());
            this.AddRoute<FNoteReference>(_diContainer.Resolve<ParaLine.ProcessFNoteRoute>());

            // MarkerParagraphDetails is passed to AddRoute three times in this block, with the
            // ConditionalParas route in between, so the text, hyperlink and index-entry routes
            // share one key.
            this.AddRoute<MarkerParagraphDetails>(_diContainer.Resolve<ParaLine.Markers.OutputMarkerTextRoute>());
            this.AddRoute<ConditionalParas>(_diContainer.Resolve<ParaLine.Markers.OutputHiddenConditionalContentRoute>());
            this.AddRoute<MarkerParagraphDetails>(_diContainer.Resolve<ParaLine.Markers.OutputHyperlinkMarkerTextRoute>());
            this.AddRoute<MarkerParagraphDetails>(_diContainer.Resolve<ParaLine.Markers.OutputIndexEntryMarkerTextRoute>());

            // Frame and its nested ObjectAttribute type are distinct keys, so each one gets its
            // own route.
            this.AddRoute<MifObjectModel.Frame>(_diContainer.Resolve<Frames.ProcessFrameRoute>());
            this.AddRoute<MifObjectModel.Frame.ObjectAttribute>(_diContainer.Resolve<Frames.ProcessObjectAttributeRoute>());
            this.AddRoute<TextLine>(_diContainer.Resolve<Frames.ProcessTextLineRoute>());
            this.AddRoute<TextRectangle>(_diContainer.Resolve<ProcessTextRectRoute>());

            this.AddRoute<MifString>(_diContainer.Resolve<ParaLine.ProcessMifStringRoute>());
            this.AddRoute<MifChar>(_diContainer.Resolve<ParaLine.ProcessMifCharRoute>());
            this.AddRoute<Font>(_diContainer.Resolve<ParaLine.ProcessFontRoute>());

            this.AddRoute<AFrame>(_diContainer.Resolve<ParaLine.ProcessParaLineAFrameRoute>());
            this.AddRoute<UnsupportedContent>(_diContainer.Resolve<ParaLine.ProcessUnsupportedContentRoute>());

            this.AddRoute<VariableFormat>(_diContainer.Resolve<Variable.ProcessVariableFormatRoute>());
            this.AddRoute<MifObjectModel.Variable.Variable>(_diContainer.Resolve<Variable.ProcessVariableRoute>());

            this.AddRoute<PdfDocInfoEntry>(_diContainer.Resolve<ProcessPdfDocInfoEntryRoute>());
            this.AddRoute<MifObjectModel.AutoNumberDefinition>(_diContainer.Resolve<AutoNumberDefinition.ProcessAutoNumberDefinitionRoute>());

            // Element begin and element end are separate types with separate routes, and the
            // math-container route is registered between them.
            this.AddRoute<ElementBegin>(_diContainer.Resolve<Elements.ProcessElementBeginRoute>());
            this.AddRoute<MathContainer>(_diContainer.Resolve<Math.ProcessMathEquationsRoute>());
            this.AddRoute<ElementEnd>(_diContainer.Resolve<Elements.ProcessElementEndRoute>());
            this.AddRoute<Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents.Attribute>(_diContainer.Resolve<Elements.ProcessAttributeRoute>());

            this.AddRoute<Table>(_diContainer.Resolve<ParaLine.Tables.ProcessTableContentRoute>());
            this.AddRoute<ATable>(_diContainer.Resolve<ParaLine.Tables.ProcessTableReferenceRoute>());

            this.AddRoute<MifObjectModel.Conditional.Conditional>(_diContainer.Resolve<Conditional.ProcessConditionalRoute>());
            this.AddRoute<Unconditional>(_diContainer.Resolve<Conditional.ProcessUnconditionalRoute>());

            this.AddRoute<ElementDef>(_diContainer.Resolve<ElementDefinitions.ProcessElementDefRoute>());
            this.AddRoute<ContextFormatRule>(_diContainer.Resolve<ProcessContextFormatRuleRoute>());
            this.AddRoute<ElementAffix>(_diContainer.Resolve<ProcessElementAffixRoute>());

            this.AddRoute<ContextInfoUpdateDetails>(_diContainer.Resolve<ContextInfoUpdateRoute>());

            this.AddRoute<CrossReference>(_diContainer.Resolve<ParaLine.ProcessCrossReferenceRoute>());
            this.AddRoute<ExternalCrossReferenceContent>(_diContainer.Resolve<ParaLine.ProcessExternalCrossReferenceContentRoute>());
            this.AddRoute<ExternalCrossReferenceWithElement>(_diContainer.Resolve<ParaLine.ProcessExternalCrossReferenceElementRoute>());

            this.AddRoute<TextInset>(_diContainer.Resolve<ProcessTextInsetRoute>());
            this.AddRoute<TextInsetEnd>(_diContainer.Resolve<ProcessTextInsetEndRoute>());
            this.AddRoute<CrossReferenceFormat>(_diContainer.Resolve<ParaLine.ProcessCrossReferenceFormatRoute>());
        }
    }
}
