using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// Knows in which illustration the text being output lies, and so which part it must be
    /// written back to: the slide's own part for shapes and tables, a diagram's data part, a
    /// chart's part or a chart's drawing. Locations nest; each is left when its content is done.
    /// </summary>
    internal class IllustrationContentLocator
    {
        private const string DiagramDataFileRelativePathKey = "DiagramDataFileRelativePathKey";
        private const string ChartFileKey = "ChartFile";
        private const string UserShapesFileRelativePathKey = "UserShapesFileRelativePath";

        private readonly SlideContentLocator _slideContentLocator;
        private readonly Stack<Location> _locations = new Stack<Location>();

        /// <summary>
        /// The processing contexts are given as the registrar gives them; the location is kept on
        /// this locator's own stack, entered and left by the processors.
        /// </summary>
        public IllustrationContentLocator(IllustrationProcessorContext illustrationProcessorContext, DiagramProcessorContext diagramProcessorContext,
            ChartProcessorContext chartProcessorContext, Hyperlinks.IllustrationHyperlinksContext illustrationHyperlinksContext,
            SlideContentLocator slideContentLocator, Core.Services.ContextInfoService contextInfoService)
        {
            _slideContentLocator = slideContentLocator;
        }

        public void SetLocationInIllustration(PowerPointIllustration illustration)
        {
            var parent = _locations.Count == 0 ? null : _locations.Peek();
            var fileLocation = parent?.FileLocation ?? _slideContentLocator.GetFileLocationMetadata();
            _locations.Push(new Location(fileLocation, illustration.HyperlinksInsideTextBody));
        }

        public void SetLocationInTable()
        {
            var parent = _locations.Count == 0 ? null : _locations.Peek();
            _locations.Push(new Location(parent?.FileLocation ?? _slideContentLocator.GetFileLocationMetadata(), parent?.HyperlinksInsideTextBody));
        }

        public void SetLocationInDiagram(Diagram diagram, GraphicFrame parentFrame)
        {
            _locations.Push(new Location(new KeyValuePair<string, string>(DiagramDataFileRelativePathKey, diagram.DataFileRelativePath),
                parentFrame?.HyperlinksInsideTextBody));
        }

        public void SetLocationInChart(Chart chart)
        {
            _locations.Push(new Location(new KeyValuePair<string, string>(ChartFileKey, chart.ChartFileRelativePath), chart.HyperlinksInsideChart));
        }

        public void SetLocationInChartUserShapes(UserShapesCollection userShapes)
        {
            _locations.Push(new Location(new KeyValuePair<string, string>(UserShapesFileRelativePathKey, userShapes.DrawingFileRelativePath), null));
        }

        public void ExitCurrentLocation()
        {
            _locations.Pop();
        }

        /// <summary>
        /// The metadata that names the part the current content is written back to.
        /// </summary>
        public KeyValuePair<string, string> GetFileLocationMetadata()
        {
            return _locations.Count == 0 ? _slideContentLocator.GetFileLocationMetadata() : _locations.Peek().FileLocation;
        }

        /// <summary>
        /// The hyperlinks found in the text of the current illustration.
        /// </summary>
        public IEnumerable<IllustrationHyperlink> GetHyperlinksInsideTextBody()
        {
            return _locations.Count == 0 ? Enumerable.Empty<IllustrationHyperlink>() : _locations.Peek().HyperlinksInsideTextBody;
        }

        private class Location
        {
            public Location(KeyValuePair<string, string> fileLocation, IEnumerable<IllustrationHyperlink> hyperlinksInsideTextBody)
            {
                FileLocation = fileLocation;
                HyperlinksInsideTextBody = hyperlinksInsideTextBody ?? Enumerable.Empty<IllustrationHyperlink>();
            }

            public KeyValuePair<string, string> FileLocation { get; }

            public IEnumerable<IllustrationHyperlink> HyperlinksInsideTextBody { get; }
        }
    }
}
