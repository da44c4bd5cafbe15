/*
 * Tracks which illustration the parser is inside and routes hyperlinks there, using one state
 * object per kind of location. The current state answers which file relationship ids resolve
 * against, which content id a hyperlink records, and which context receives the hyperlink.
 * Entering a diagram, a chart or a chart user shape pushes the current state onto a stack and
 * installs a new one; ExitCurrentLocation pops the previous one back. Every Set call must
 * therefore be paired with one exit, in reverse order.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks
{
    internal class IllustrationHyperlinkLocator
    {
        private readonly DrawingContext _drawingContext;
        private readonly DiagramParserContext _diagramParserContext;
        private readonly ChartsContext _chartsContext;

        /// <summary>
        /// Starts as the slide-level state and is replaced but never left null; the stack holds the
        /// states to return to.
        /// </summary>
        private IHyperlinkLocationState _hyperlinkLocationState;
        private readonly Stack<IHyperlinkLocationState> _states;

        /// <summary>
        /// slideContentLocator is not kept as a field, because only the initial regular state uses
        /// it.
        /// </summary>
        public IllustrationHyperlinkLocator(DrawingContext drawingContext,
            SlideContentLocator slideContentLocator,
            DiagramParserContext diagramParserContext,
            ChartsContext chartsContext)
        {
            _drawingContext = drawingContext;
            _diagramParserContext = diagramParserContext;
            _chartsContext = chartsContext;
            _states = new Stack<IHyperlinkLocationState>();
            _hyperlinkLocationState = new InRegularIllustration(_drawingContext, slideContentLocator);
        }

        public void SetLocationInDiagram(Diagram diagram)
        {
            PushState();
            _hyperlinkLocationState = new InDiagram(diagram, _diagramParserContext);
        }

        public void SetLocationInChart()
        {
            PushState();
            _hyperlinkLocationState = new InChart(_chartsContext);
        }

        /// <summary>
        /// The paths are captured now and returned unchanged until this location is exited.
        /// </summary>
        public void SetLocationInChartUserShape(string drawingFilePath, string drawingFileRelativePath)
        {
            PushState();
            _hyperlinkLocationState = new InChartUserShape(drawingFilePath, drawingFileRelativePath, _drawingContext);
        }

        /// <summary>
        /// Example: starting in the regular state, entering a chart and then a chart user shape
        /// leaves the stack as [regular, chart]; one exit restores the chart state and a second
        /// restores the regular one. Exiting with an empty stack makes Stack.Pop throw
        /// InvalidOperationException.
        /// </summary>
        public void ExitCurrentLocation()
        {
            PopState();
        }

        private void PushState()
        {
            _states.Push(_hyperlinkLocationState);
        }

        private void PopState()
        {
            // Pop restores the state saved by the matching Set call, and the replaced state object
            // is discarded.
            _hyperlinkLocationState = _states.Pop();
        }

        public void AddHyperlinkInsideTextBody(IllustrationHyperlink hyperlink)
        {
            _hyperlinkLocationState.AddHyperlinkInsideTextBody(hyperlink);
        }

        public void SetHyperlinkOverIllustration(IllustrationHyperlink hyperlink)
        {
            _hyperlinkLocationState.SetHyperlinkOverIllustration(hyperlink);
        }

        public string GetCurrentIllustrationFilePath()
        {
            return _hyperlinkLocationState.GetCurrentIllustrationFilePath();
        }

        public string GetCurrentIllustrationContentId()
        {
            return _hyperlinkLocationState.GetCurrentIllustrationContentId();
        }

        /// <summary>
        /// Each implementation answers these four questions for one kind of location;
        /// HyperlinkExtractor calls the two getters before it adds the hyperlink.
        /// </summary>
        private interface IHyperlinkLocationState
        {
            void AddHyperlinkInsideTextBody(IllustrationHyperlink hyperlink);
            void SetHyperlinkOverIllustration(IllustrationHyperlink hyperlink);
            string GetCurrentIllustrationFilePath();
            string GetCurrentIllustrationContentId();
        }

        /// <summary>
        /// Slide-level state. Its getters ask SlideContentLocator on every call, so they follow
        /// whichever slide content is current at that moment.
        /// </summary>
        private class InRegularIllustration : IHyperlinkLocationState
        {
            private readonly DrawingContext _drawingContext;
            private readonly SlideContentLocator _slideContentLocator;

            public InRegularIllustration(DrawingContext drawingContext, SlideContentLocator slideContentLocator)
            {
                _drawingContext = drawingContext;
                _slideContentLocator = slideContentLocator;
            }

            public void AddHyperlinkInsideTextBody(IllustrationHyperlink hyperlink)
            {
                _drawingContext.AddHyperlinkInsideTextBody(hyperlink);
            }

            public void SetHyperlinkOverIllustration(IllustrationHyperlink hyperlink)
            {
                _drawingContext.SetHyperlinkOverIllustration(hyperlink);
            }

            public string GetCurrentIllustrationFilePath()
            {
                return _slideContentLocator.GetCurrentSlideContentFilePath();
            }

            public string GetCurrentIllustrationContentId()
            {
                return _slideContentLocator.GetCurrentSlideContentId();
            }
        }

        /// <summary>
        /// Resolves relationship ids against the diagram's data file and records that file's
        /// relative path as the content id, while the hyperlinks themselves go to
        /// DiagramParserContext.
        /// </summary>
        private class InDiagram : IHyperlinkLocationState
        {
            private readonly Diagram _diagram;
            private readonly DiagramParserContext _diagramParserContext;

            public InDiagram(Diagram diagram, DiagramParserContext diagramParserContext)
            {
                _diagram = diagram;
                _diagramParserContext = diagramParserContext;
            }

            public void AddHyperlinkInsideTextBody(IllustrationHyperlink hyperlink)
            {
                _diagramParserContext.AddHyperlinkInsideTextBody(hyperlink);
            }

            public void SetHyperlinkOverIllustration(IllustrationHyperlink hyperlink)
            {
                _diagramParserContext.SetHyperlinkOverIllustration(hyperlink);
            }

            public string GetCurrentIllustrationFilePath()
            {
                return _diagram.DataFileFullPath; // .dgmData.xml file
            }

            public string GetCurrentIllustrationContentId()
            {
                return _diagram.DataFileRelativePath; // .dgmData.xml file
            }
        }

        /// <summary>
        /// The paths are read from ChartsContext on each call, so they reflect the chart currently
        /// set there.
        /// </summary>
        private class InChart : IHyperlinkLocationState
        {
            private readonly ChartsContext _chartsContext;

            public InChart(ChartsContext chartsContext)
            {
                _chartsContext = chartsContext;
            }

            public void AddHyperlinkInsideTextBody(IllustrationHyperlink hyperlink)
            {
                _chartsContext.AddHyperlinkInsideChart(hyperlink);
            }

            /// <summary>
            /// A hyperlink that reaches here has already been added to
            /// IllustrationHyperlinksContext by the extractor, but it is attached to no chart
            /// illustration.
            /// </summary>
            public void SetHyperlinkOverIllustration(IllustrationHyperlink hyperlink)
            {
                // Method not supported within a chart illustration.
            }

            public string GetCurrentIllustrationFilePath()
            {
                return _chartsContext.ChartFilePath;
            }

            public string GetCurrentIllustrationContentId()
            {
                return _chartsContext.ChartFileRelativePath;
            }
        }

        /// <summary>
        /// Hyperlinks go to DrawingContext as in the regular state, but the file paths are those of
        /// the drawing part given on entry rather than the slide's.
        /// </summary>
        private class InChartUserShape : IHyperlinkLocationState
        {
            private readonly string _drawingFilePath;
            private readonly string _drawingFileRelativePath;
            private readonly DrawingContext _drawingContext;

            public InChartUserShape(string drawingFilePath, string drawingFileRelativePath, DrawingContext drawingContext)
            {
                _drawingFilePath = drawingFilePath;
                _drawingFileRelativePath = drawingFileRelativePath;
                _drawingContext = drawingContext;
            }

            public void AddHyperlinkInsideTextBody(IllustrationHyperlink hyperlink)
            {
                _drawingContext.AddHyperlinkInsideTextBody(hyperlink);
            }

            public void SetHyperlinkOverIllustration(IllustrationHyperlink hyperlink)
            {
                _drawingContext.SetHyperlinkOverIllustration(hyperlink);
            }

            public string GetCurrentIllustrationFilePath()
            {
                return _drawingFilePath;
            }

            public string GetCurrentIllustrationContentId()
            {
                return _drawingFileRelativePath;
            }
        }
    }
}
