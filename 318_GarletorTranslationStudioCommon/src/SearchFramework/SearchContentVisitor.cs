/*
 * Collects the text of editor content through the visitor callbacks, searches it as plain text,
 * glob or regular expression, and maps a match's character indices back to editor positions. The
 * Visit methods fill two lists in visit order: one holds only text nodes, and the other also keeps
 * tag and placeholder nodes. Text and TextWithNonText join these lists, in reverse when IsReversed
 * is set, and cut them at the bounds of Range. Find turns every criterion into a regular
 * expression for FindRegex, and the returned match indexes into Text, so FindContainingRange can
 * walk the same node list to rebuild a ContentRange. Nodes must be visited and Range set before
 * searching, and nothing clears the lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Common.SearchFramework
{
    public class SearchContentVisitor : Garletor.DesktopEditor.EditorApi.INodeVisitor
    {
        /// <summary>
        /// Stands in for each tag or placeholder node in TextWithNonText. This means spaces on
        /// either side of a tag do not read as one run.
        /// </summary>
        private const string NonTextTag = "<NONTEXT/>";
        private readonly List<Garletor.DesktopEditor.EditorApi.ITextNode> _textNodes = new List<Garletor.DesktopEditor.EditorApi.ITextNode>();
        /// <summary>
        /// Also keeps start/end tag and placeholder nodes, and is read only by TextWithNonText.
        /// </summary>
        private readonly List<Garletor.DesktopEditor.EditorApi.IAbstractContentNode> _textWithNonTextNodes = new List<Garletor.DesktopEditor.EditorApi.IAbstractContentNode>();

        /// <summary>
        /// Any type other than Glob or Regexp is searched as plain text. The result is null when
        /// the first pass finds nothing; otherwise it is FindRegex's match.
        /// </summary>
        public System.Text.RegularExpressions.Match Find(string criterion, Garletor.DesktopEditor.EditorApi.IFindProperties properties) 
        {
            switch (properties.Type)
            {
                case Garletor.DesktopEditor.EditorApi.FindType.Glob:
                    return this.FindGlob(criterion, properties);
                case Garletor.DesktopEditor.EditorApi.FindType.Regexp:
                    return this.FindRegex(criterion, properties);
                default:
                    return this.FindText(criterion, properties);
            }
             
        }

        public string Text
        {
            get
            {
                StringBuilder textBuilder = new StringBuilder();
                // Works on a copy, so reversing it for a backward search leaves the visit order
                // intact for later calls.
                List<Garletor.DesktopEditor.EditorApi.ITextNode> textNodes = new List<Garletor.DesktopEditor.EditorApi.ITextNode>(_textNodes);

                if (IsReversed)
                {
                    textNodes.Reverse();
                }

                // In a backward search the range ends are swapped to suit the reversed node order,
                // which makes Range.From the cut-off point below.
                Garletor.DesktopEditor.EditorApi.ContentRange range = IsReversed ? 
                    new Garletor.DesktopEditor.EditorApi.ContentRange(Range.Upto, Range.From) : 
                    new Garletor.DesktopEditor.EditorApi.ContentRange(Range.From, Range.Upto);

                foreach (Garletor.DesktopEditor.EditorApi.ITextNode node in textNodes)
                {
                    string nodeText = node.Text.ToString();
                    int uptoOffset = (int) range.Upto.TextOffset;
                    // Only the node holding the range end is cut, at that end's offset. For
                    // example, an end at offset 3 in "abcdef" keeps "abc". Text before the range
                    // start is kept here; a forward search skips it through SearchStartOffset
                    // instead.
                    if (node == range.Upto.Node)
                    {
                        nodeText = nodeText.Substring(0, uptoOffset);
                    }
                    textBuilder.Append(nodeText);
                }

                return textBuilder.ToString();
            }
        }

        /// <summary>
        /// Like Text, except that every non-text node contributes NonTextTag and the node holding
        /// the range start is also cut at its offset.
        /// </summary>
        private string TextWithNonText
        {
            get
            {
                StringBuilder textBuilder = new StringBuilder();
                List<Garletor.DesktopEditor.EditorApi.IAbstractContentNode> textNodes = new List<Garletor.DesktopEditor.EditorApi.IAbstractContentNode>(_textWithNonTextNodes);

                if (IsReversed)
                {
                    textNodes.Reverse();
                }
                
                Garletor.DesktopEditor.EditorApi.ContentRange range = IsReversed ? 
                    new Garletor.DesktopEditor.EditorApi.ContentRange(Range.Upto, Range.From) : 
                    new Garletor.DesktopEditor.EditorApi.ContentRange(Range.From, Range.Upto);

                foreach (Garletor.DesktopEditor.EditorApi.IAbstractContentNode node in textNodes)
                {
                    string nodeText;
                    Garletor.DesktopEditor.EditorApi.ITextNode textNode = node as Garletor.DesktopEditor.EditorApi.ITextNode;
                    if (textNode != null)
                    {
                        nodeText = textNode.Text.ToString();
                    }
                    else
                    {
                        nodeText = NonTextTag;
                    }

                    int baseOffset = (int) range.From.TextOffset;
                    int uptoOffset = (int) range.Upto.TextOffset;

                    // When start and end share one node, the end offset shifts by the removed
                    // prefix. For example, start 3 and end 8 in a single node keep characters 3 to
                    // 7.
                    if (node == range.From.Node)
                    {
                        nodeText = nodeText.Substring(baseOffset);
                        uptoOffset -= baseOffset;
                    }

                    if (node == range.Upto.Node)
                    {
                        nodeText = nodeText.Substring(0, uptoOffset);
                    }

                    textBuilder.Append(nodeText);
                }

                return textBuilder.ToString();
            }
        }

        public Garletor.DesktopEditor.EditorApi.ContentRange Range { get; set; }

        /// <summary>
        /// A forward search begins at the range start's offset. A backward search or an empty
        /// visitor gives 0, and FindRegex replaces that with the text length when reversed.
        /// </summary>
        private int SearchStartOffset
        {
            get
            {
                if ((_textNodes.Count == 0) || IsReversed)
                {
                    return 0;
                }
                return (int) Range.From.TextOffset;
            }
        }

        /// <summary>
        /// True when a segment container was visited after the last text node, because each text
        /// visit resets it.
        /// </summary>
        public bool SegmentMark { get; private set; }

        public bool IsReversed { get; set; }

        private System.Text.RegularExpressions.Match FindText(string criterion, Garletor.DesktopEditor.EditorApi.IFindProperties properties)
        {
            // Escapes the regex metacharacters so the criterion matches literally: a.b becomes
            // a\.b.
            criterion = System.Text.RegularExpressions.Regex.Replace(criterion, @"([\.\?\*\+\^\$\[\]\(\)\{\}\|\\])", @"\$1");
            return this.FindRegex(criterion, properties);
        }

        private System.Text.RegularExpressions.Match FindGlob(string criterion, Garletor.DesktopEditor.EditorApi.IFindProperties properties)
        {
            // Escapes the same characters except ? and *. These then act as wildcards, with ?
            // matching any one character and * matching a lazy run, so f?o* becomes f.o.*?.
            criterion = System.Text.RegularExpressions.Regex.Replace(criterion, @"([\.\+\^\$\[\]\(\)\{\}\|\\])", @"\$1");
            criterion = criterion.Replace('?', '.');
            criterion = criterion.Replace("*", ".*?");
            return this.FindRegex(criterion, properties);
        }

        private System.Text.RegularExpressions.Match FindRegex(string criterion, Garletor.DesktopEditor.EditorApi.IFindProperties properties)
        {
            // Checked before whole-word wrapping, so only the bare criterion is tested.
            bool isMultipleSpacesPattern = MultipleSpacesPattern(criterion,properties);

            // A whitespace-run pattern is first tried against the tagged text, so a tag between
            // spaces breaks the run.
            string textToSearch = isMultipleSpacesPattern ? TextWithNonText : Text;

            if (properties.MatchWholeWord)
            {
                criterion = criterion.Trim();
                // Trims the criterion and requires a word boundary, whitespace or the text edge on
                // each side. The lookarounds keep those characters out of the match.
                criterion = @"(?<=(?:\b|\s|^))" + criterion + @"(?=(?:\b|\s|$))";
            }

            // Singleline lets . and the glob's .*? cross line breaks.
            RegexOptions regexOptions = RegexOptions.Singleline;
            if (!properties.CaseSensitive)
            {
                regexOptions |= RegexOptions.IgnoreCase;
            }

            if (IsReversed)
            {
                // RightToLeft, started at the text length, finds the last match before the end.
                regexOptions |= RegexOptions.RightToLeft;
            }

            int searchStart = SearchStartOffset;
            // The tagged text is scanned from 0 because its tag placeholders shift offsets away
            // from those measured in Text.
            int startIndex = IsReversed ? textToSearch.Length : (isMultipleSpacesPattern ? 0 : searchStart);

            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(criterion, regexOptions);
            System.Text.RegularExpressions.Match match = regex.Match(textToSearch, startIndex);

            if (!match.Success)
            {
                return null;
            }

            // The tagged pass only shows that a run exists. The match returned comes from a second
            // search of Text from searchStart, so its Index and Length line up with
            // FindContainingRange, and its Success is not checked here.
            if (isMultipleSpacesPattern)
            {
                string text = Text;
                match = regex.Match(text, (IsReversed ? text.Length : searchStart));
            }

            return match;
        }
     
        /// <summary>
        /// Flags criteria that look for whitespace runs. These are: all spaces and longer than one
        /// character; " .*?" or " .", which the globs " *" and " ?" become; and, for Regexp only, a
        /// pattern of \s tokens alone, such as \s\s, or one whitespace token with a count, such as
        /// \s{2} or \s{2,}.
        /// </summary>
        private static bool MultipleSpacesPattern(string criterion, IFindProperties properties)
        {
            string trimmed = criterion.Trim(' ');
            if (trimmed == string.Empty && criterion.Length > 1)
            {
                return true;
            }
            if (criterion.StartsWith(" "))
            {
                if (trimmed == ".*?" || trimmed == ".")
                {
                    return true;
                }
            }
            if (properties.Type != FindType.Regexp)
            {
                return false;
            }
            if (criterion.Replace("\\s", "") == string.Empty)
            {
                return true;
            }

            var regexPattern = @"^\s*(\\s|\s+)\{\d+(\,[\d]*|)\}\s*$";
            var regex = new Regex(regexPattern, RegexOptions.Singleline);
            var match = regex.Match(trimmed);
                
            return match.Success;

        }

        /// <summary>
        /// Maps an inclusive start index and exclusive end index in Text back to positions, walking
        /// the text nodes in the same order Text joins them. Take nodes "Hello" and " world" with
        /// indices 6 and 11. The start becomes (second node, 1). Because 11 is that node's end, the
        /// end moves to the next content node if one follows, and otherwise becomes (second node,
        /// 6). The result is null when either index lies past the text.
        /// </summary>
        public Garletor.DesktopEditor.EditorApi.ContentRange FindContainingRange(int startIndex, int endIndex)
        {
            int currentIndex = 0;
            Garletor.DesktopEditor.EditorApi.Position from = null;
            Garletor.DesktopEditor.EditorApi.Position upto = null;

            List<Garletor.DesktopEditor.EditorApi.ITextNode> textNodes = new List<Garletor.DesktopEditor.EditorApi.ITextNode>(_textNodes);

            if (IsReversed)
            {
                textNodes.Reverse();
            }

            Garletor.DesktopEditor.EditorApi.ContentRange range = IsReversed ? 
                new Garletor.DesktopEditor.EditorApi.ContentRange(Range.Upto, Range.From) : 
                new Garletor.DesktopEditor.EditorApi.ContentRange(Range.From, Range.Upto);

            foreach (Garletor.DesktopEditor.EditorApi.ITextNode textNode in textNodes)
            {
                int newIndex = currentIndex + (textNode.Text.ToString().Length);
                // Strict greater-than puts a start that falls on a node boundary at offset 0 of
                // the next node.
                if (from == null && (newIndex > startIndex))
                {
                    from = new Garletor.DesktopEditor.EditorApi.Position(textNode, (startIndex - currentIndex));
                }
                if (newIndex >= endIndex)
                {
                    if (newIndex == endIndex)
                    {
                        // Selection ends at end of text node, include the next content node.
                        Garletor.DesktopEditor.EditorApi.IAbstractNode nextSibling = textNode.NextSibling;
                        IAbstractContentNode nextContent = nextSibling as IAbstractContentNode;

                        if (nextContent == null)
                        {
                            // A container sibling is not itself a content node, so its start node
                            // stands in as the range end.
                            ITagPairContainerNode tagPairContainerNode = nextSibling as ITagPairContainerNode;
                            IRevisionMarkerContainerNode revisionMarkerContainerNode = nextSibling as IRevisionMarkerContainerNode;
                            ILockedContentContainerNode contentContainerNode = nextSibling as ILockedContentContainerNode;
                            ICommentContainerNode commentContainerNode = nextSibling as ICommentContainerNode;

                            if (tagPairContainerNode != null)
                            {
                                nextContent = tagPairContainerNode.StartNode;
                            }
                            else if (revisionMarkerContainerNode != null)
                            {
                                nextContent = revisionMarkerContainerNode.StartNode;
                            }
                            else if (contentContainerNode != null)
                            {
                                nextContent = contentContainerNode.StartNode;
                            }
                            else if (commentContainerNode != null)
                            {
                                nextContent = commentContainerNode.StartNode;
                            }
                            else
                            {
                                // Any other sibling is skipped until a content node is found. If
                                // none follows, upto is set at the end of the text node.
                                while (nextSibling != null && !(nextSibling is IAbstractContentNode))
                                {
                                    nextSibling = nextSibling.NextSibling;
                                }

                                nextContent = nextSibling as IAbstractContentNode;
                            }
                        }

                        if (nextContent != null)
                        {
                            upto = new Garletor.DesktopEditor.EditorApi.Position(nextContent);
                            break;
                        }
                    }
                    // Reached when the end falls inside this node or no content node follows it.
                    // The offset counts from this node's start.
                    upto = new Garletor.DesktopEditor.EditorApi.Position(textNode, endIndex - currentIndex);
                    break;
                }
                currentIndex += (textNode.Text.ToString().Length);
            }

            if ((from == null) || (upto == null))
            {
                return null;
            }

            // range is a freshly built ContentRange, so setting its ends leaves Range unchanged.
            range.From = from;
            range.Upto = upto;

            return range;
        }

        /// <summary>
        /// Each text node goes into both lists, and visit order decides text order.
        /// </summary>
        public void VisitTextNode(Garletor.DesktopEditor.EditorApi.ITextNode node)
        {
            SegmentMark = false;
            _textNodes.Add(node);
            _textWithNonTextNodes.Add(node);
        }

        public void VisitSegmentContainerNode(Garletor.DesktopEditor.EditorApi.ISegmentContainerNode node)
        {
            SegmentMark = true;
        }

        /// <summary>
        /// Tag start/end and placeholder nodes enter only the tagged list, where they read as
        /// NonTextTag.
        /// </summary>
        public void VisitStartEndNode(Garletor.DesktopEditor.EditorApi.IStartEndNode node)
        {
            _textWithNonTextNodes.Add(node);
        }

        /// <summary>
        /// This and the remaining empty callbacks add nothing to either list, so those nodes leave
        /// no trace in either text.
        /// </summary>
        public void VisitBookmarkNode(Garletor.DesktopEditor.EditorApi.IBookmarkNode node)
        {
        }


        public void VisitPlaceholderTagNode(Garletor.DesktopEditor.EditorApi.IPlaceholderTagNode node)
        {
            _textWithNonTextNodes.Add(node);
        }

        public void VisitLocationMarkerNode(Garletor.DesktopEditor.EditorApi.ILocationMarkerNode node)
        {
        }

        public void VisitLockedContentContainerNode(Garletor.DesktopEditor.EditorApi.ILockedContentContainerNode node)
        {
        }

        public void VisitDocumentContainerNode(Garletor.DesktopEditor.EditorApi.IDocumentContainerNode node)
        {
        }

        public void VisitFileContainerNode(Garletor.DesktopEditor.EditorApi.IFileContainerNode node)
        {
        }

        public void VisitTagPairContainerNode(Garletor.DesktopEditor.EditorApi.ITagPairContainerNode node)
        {
        }

        public void VisitMarkerContainerNode(Garletor.DesktopEditor.EditorApi.IOtherMarkerContainerNode node)
        {
        }

        public void VisitCommentContainerNode(Garletor.DesktopEditor.EditorApi.ICommentContainerNode node)
        {
        }

        public void VisitRevisionMarkerContainerNode(Garletor.DesktopEditor.EditorApi.IRevisionMarkerContainerNode node)
        {
        }

        public void VisitParagraphUnitContainerNode(Garletor.DesktopEditor.EditorApi.IParagraphUnitContainerNode node)
        {
        }
    }
}
