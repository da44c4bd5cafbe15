/*
 * Keeps a running line and column for the writer's output. Each piece of written text goes through
 * UpdateWriterPosition, which counts its line breaks, recomputes the column and reports the
 * position to the writer context as a node identifier. Lines start at 1 and columns at 0. The
 * Track methods advance the position for the XML declaration, DOCTYPE and processing instructions,
 * using text supplied by the tracking context. Because the state accumulates, text must be passed
 * in the order it is written.
 */
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Xml.Core.Writer;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services {
    public class TextLocationTracker {
        private readonly XmlWriterContext _xmlWriterContext;
        private readonly INodeIdentifierFactory _nodeIdFactory;
        private readonly TextLocationTrackingContext _textLocationTrackingContext;
        private int _lineNumber;
        private int _columnIndex;

        public TextLocationTracker(XmlWriterContext xmlWriterContext, INodeIdentifierFactory nodeIdFactory, TextLocationTrackingContext textLocationTrackingContext) {
            _xmlWriterContext = xmlWriterContext;
            _nodeIdFactory = nodeIdFactory;
            _textLocationTrackingContext = textLocationTrackingContext;
            _lineNumber = 1;
        }

        public void UpdateWriterPosition(string writtenText) {
            int previousLineNumber = _lineNumber;

            // Both "\r\n" and "\n" count as one break. A lone "\r" is not counted.
            MatchCollection matches = Regex.Matches(writtenText, @"\r?\n");
            _lineNumber += matches.Count;

            ComputeColumnIndex(writtenText, previousLineNumber, matches);

            _xmlWriterContext.UpdateTargetLocation(_nodeIdFactory.Create(_lineNumber, _columnIndex));
        }

        private void ComputeColumnIndex(string writtenText, int previousLineNumber, MatchCollection matches) {
            // Example: the column is 5 and "ab\ncd" is written. There is one break, so the line
            // increases by 1 and the column resets to 0. The column then adds 5 − (2 + 1) = 2,
            // giving 2. Writing "xyz" with no break instead adds 3, giving 8.
            if (previousLineNumber < _lineNumber) {
                _columnIndex = 0;
            }

            Match lastLineBreakMatch = GetLastLineBreakMatch(matches);

            if (lastLineBreakMatch != null) {
                _columnIndex += (writtenText.Length - (lastLineBreakMatch.Index + lastLineBreakMatch.Length));
            } else {
                _columnIndex += writtenText.Length;
            }
        }

        /// <summary>
        /// Returns null when the text had no line break, which selects the whole-length branch
        /// above.
        /// </summary>
        private static Match GetLastLineBreakMatch(MatchCollection matches) {
            Match lastMatch = null;

            foreach (Match match in matches) {
                lastMatch = match;
            }

            return lastMatch;
        }

        public void TrackProcessingInstruction(string name, string text) {
            UpdateWriterPosition(_textLocationTrackingContext.GetProcessingInstructionMock(name, text));
        }

        public void TrackXmlDeclaration() {
            UpdateWriterPosition(_textLocationTrackingContext.XmlDeclarationText);
        }

        public void TrackDoctype(string name, string pubid, string sysid, string subset) {
            UpdateWriterPosition(_textLocationTrackingContext.GetDoctypeMock(name, pubid, sysid, subset));
        }
    }
}
