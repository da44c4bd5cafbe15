/*
 * Static helpers that walk the editor's node tree, in which each container keeps its children as a
 * chain of siblings between a start node and an end node. They find segments, paragraphs and files
 * by climbing Parent links or by depth-first descent. They also step to the next or previous
 * segment in document order, run node visitors over subtrees to collect text, read and change
 * letter case inside content ranges, search from an optional start position, and map segment nodes
 * to editor rows. No static state is kept: each recursive walk passes its own accumulator list,
 * ref flag or flag array down through its calls, so separate calls don't affect one another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Common.Files.Editing;
using CopyFragmentVisitor = Garletor.DesktopEditor.EditorApi.Implementation.CopyFragmentVisitor;

namespace Garletor.TranslationStudio.Common.Editing
{
    public static class FilterFrameworkUtilities
    {
        #region Methods

        /// <summary>
        /// Treats fileNumber as the count of files already finished and adds the current file's
        /// share on top. Example: fileNumber 1, totalFiles 4 and filePercentComplete 50 give a
        /// per-file share of 25, so 1*25 + 50*25/100 = 37.5, which is truncated to 37.
        /// </summary>
        public static int CalculatePercentComplete(int fileNumber, int totalFiles, byte filePercentComplete)
        {
            var percentPerFile = (double)100 / totalFiles;
            return (int)((fileNumber * percentPerFile) + ((filePercentComplete * percentPerFile) / 100));
        }

        public static IAbstractContainerNode FindRootContainerNode(IAbstractNode node)
        {
            // find root container node
            var rootNode = node;
            while (rootNode.Parent != null)
            {
                rootNode = rootNode.Parent;
            }

            // The cast throws InvalidCastException if the top-most node reached is not a
            // container.
            return (IAbstractContainerNode)rootNode;
        }

        public static ISegmentContainerNode FindFirstSegmentContainerNode(IAbstractContainerNode rootNode)
        {
            // Setting the flag to true before the walk makes the first segment met in pre-order
            // the result; the null current segment never equals a real node, so nothing is
            // skipped.
            var startNodeFound = true;
            return FindNextSegmentContainerNode(rootNode, null, ref startNodeFound);
        }

        public static ISegmentContainerNode FindLastSegmentContainerNode(IAbstractContainerNode rootNode)
        {
            // Passing false lets the walk consider the root itself and then descend from its last
            // child backwards, so the last segment in document order is reached.
            return FindPreviousSegmentContainerNode(rootNode, false);
        }

        public static ISegmentContainerNode FindNextSegmentContainerNode(ISegmentContainerNode currentSegmentNode)
        {
            // Passing true skips the current segment and its own children, so the search starts
            // with its following siblings and then with the following siblings of each ancestor.
            return FindNextSegmentContainerNode(currentSegmentNode, true);
        }

        public static ISegmentContainerNode FindPreviousSegmentContainerNode(ISegmentContainerNode currentSegmentNode)
        {
            // Passing true skips the current segment and its children, so the search starts with
            // its earlier siblings and then with the earlier siblings of each ancestor.
            return FindPreviousSegmentContainerNode(currentSegmentNode, true);
        }

        /// <summary>
        /// Gets the index of the file that contains the segment specified.
        /// </summary>
        public static int GetFileIndex(IFrameworkDocument document, string paragraphId, string segmentId)
        {
            // The files are collected in document order, so a file's position in this list is the
            // index this method reports.
            var fileContainerNodes = GetFileContainerNodes(document.RootContainer, null);

            // Both the segment id and the paragraph id must match, and the first match in
            // depth-first order wins.
            var segment = GetSegmentContainerNode(document.RootContainer, s =>
                                                                          s.Segment.Properties.Id.Id == segmentId &&
                                                                          s.Segment.ParentParagraphUnit.Properties.
                                                                              ParagraphUnitId.Id == paragraphId);
            IAbstractContainerNode node = segment;
            // Climbs from the found segment until a file container is met; node stays null when no
            // segment matched.
            while (node != null && !(node is IFileContainerNode))
            {
                node = node.Parent;
            }

            var parentFile = node as IFileContainerNode;
            if (parentFile == null)
            {
                // -1 is returned when no segment matched or when the segment has no file ancestor;
                // FindIndex also gives -1 if that file was not collected.
                return -1;
            }
            return fileContainerNodes.FindIndex(f => f == parentFile);
        }

        /// <summary>
        /// One list is shared across the whole recursion; passing null on the first call creates
        /// it. A file container, once found, is not descended into, so a file nested inside another
        /// file is not listed.
        /// </summary>
        private static List<IFileContainerNode> GetFileContainerNodes(IAbstractContainerNode root, List<IFileContainerNode> fileContainerNodes)
        {
            if (fileContainerNodes == null)
            {
                fileContainerNodes = new List<IFileContainerNode>();
            }

            foreach (var node in root)
            {
                var file = node as IFileContainerNode;
                if (file != null)
                {
                    fileContainerNodes.Add(file);
                }
                else
                {
                    var container = node as IAbstractContainerNode;
                    if (container != null)
                    {
                        GetFileContainerNodes(container, fileContainerNodes);
                    }
                }
            }

            return fileContainerNodes;
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first segment the predicate accepts.
        /// Segment nodes are tested but never descended into, so a segment nested inside another
        /// segment is not reached. Returns null when nothing matches.
        /// </summary>
        private static ISegmentContainerNode GetSegmentContainerNode(IAbstractContainerNode root, Predicate<ISegmentContainerNode> match)
        {
            foreach (var node in root)
            {
                var segment = node as ISegmentContainerNode;
                if (segment != null)
                {
                    if (match(segment))
                    {
                        return segment;
                    }
                }
                else
                {
                    var container = node as IAbstractContainerNode;
                    if (container != null)
                    {
                        var found = GetSegmentContainerNode(container, match);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Pre-order walk used by FindFirstSegmentContainerNode. The ref flag links all recursion
        /// levels: it flips to true when the current segment is met, and the next segment visited
        /// after that point is returned.
        /// </summary>
        private static ISegmentContainerNode FindNextSegmentContainerNode(IAbstractContainerNode node, ISegmentContainerNode currentSegmentNode, ref bool startNodeFound)
        {
            // recursively test all children 
            var segment = node as ISegmentContainerNode;
            if (segment != null)
            {
                // if this is the current segment find the start node, otherwise if we've found the start node return it
                if (segment == currentSegmentNode)
                {
                    startNodeFound = true;
                    // Returning null here without walking the current segment's children skips any
                    // segments nested inside it; the caller's loop goes on to later siblings with
                    // the flag now set.
                    return null;
                }
                if (startNodeFound)
                {
                    return segment;
                }
            }
            // Reached for non-segment containers and for segments met before the start, so those
            // are searched inside as well.
            foreach (var childNode in node)
            {
                var container = childNode as IAbstractContainerNode;
                if (container != null)
                {
                    var nextSegmentNode = FindNextSegmentContainerNode(container, currentSegmentNode, ref startNodeFound);
                    if (nextSegmentNode != null)
                    {
                        return nextSegmentNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the next segment in document order. With first false the node itself is returned
        /// if it is a segment, and otherwise the walk descends into it; with first true the node's
        /// own subtree is skipped. Each loop below returns the result for the first container it
        /// meets, and that recursive call keeps moving forward by itself when the container holds
        /// no segment.
        /// </summary>
        private static ISegmentContainerNode FindNextSegmentContainerNode(IAbstractContainerNode currentContainerNode, bool first)
        {
            if (currentContainerNode == null)
            {
                return null;
            }
            // check if current node is a segment node and return it if so (if not first)
            ISegmentContainerNode segmentNode;
            if (!first)
            {
                segmentNode = currentContainerNode as ISegmentContainerNode;
                if (segmentNode != null)
                {
                    return segmentNode;
                }
            }
            // move to children if different from first
            if (!first)
            {
                // firstly check start node's siblings
                for (var node = currentContainerNode.StartNode.NextSibling; node != null; node = node.NextSibling)
                {
                    var container = node as IAbstractContainerNode;
                    if (container != null)
                    {
                        return FindNextSegmentContainerNode(container, false);
                    }
                }
            }

            // then check siblings
            for (var node = currentContainerNode.NextSibling; node != null; node = node.NextSibling)
            {
                var container = node as IAbstractContainerNode;
                if (container != null)
                {
                    return FindNextSegmentContainerNode(container, false);
                }
            }

            // finally check the siblings of all parents 
            for (var currentParent = currentContainerNode.Parent; currentParent != null; currentParent = currentParent.Parent)
            {
                for (var node = currentParent.NextSibling; node != null; node = node.NextSibling)
                {
                    var container = node as IAbstractContainerNode;
                    if (container != null)
                    {
                        return FindNextSegmentContainerNode(container, false);
                    }
                }
            }

            // Null means the node is the last container in the tree.
            return null;
        }

        /// <summary>
        /// Mirror image of the forward search. It walks children from EndNode.PreviousSibling
        /// backwards, then earlier siblings, then the earlier siblings of each ancestor. A segment
        /// met with first false is returned at once, before its own children are considered.
        /// </summary>
        private static ISegmentContainerNode FindPreviousSegmentContainerNode(IAbstractContainerNode currentContainerNode, bool first)
        {
            if (currentContainerNode == null)
            {
                return null;
            }

            // check if current node is a segment node and return it if so (if not first)
            ISegmentContainerNode segmentNode;
            if (!first)
            {
                segmentNode = currentContainerNode as ISegmentContainerNode;
                if (segmentNode != null)
                {
                    return segmentNode;
                }
            }
            // move to children if different from first
            if (!first)
            {
                // firstly check the children, starting with the last one which is the end node's previous sibling
                for (var node = currentContainerNode.EndNode.PreviousSibling; node != null; node = node.PreviousSibling)
                {
                    var container = node as IAbstractContainerNode;
                    if (container != null)
                    {
                        return FindPreviousSegmentContainerNode(container, false);
                    }
                }
            }

            // then check siblings
            for (var node = currentContainerNode.PreviousSibling; node != null; node = node.PreviousSibling)
            {
                var container = node as IAbstractContainerNode;
                if (container != null)
                {
                    return FindPreviousSegmentContainerNode(container, false);
                }
            }

            // finally check the siblings of all parents 
            for (var currentParent = currentContainerNode.Parent; currentParent != null; currentParent = currentParent.Parent)
            {
                for (var node = currentParent.PreviousSibling; node != null; node = node.PreviousSibling)
                {
                    var container = node as IAbstractContainerNode;
                    if (container != null)
                    {
                        return FindPreviousSegmentContainerNode(container, false);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the node itself when it is a segment, otherwise the nearest segment ancestor;
        /// returns null when there is none or when node is null.
        /// </summary>
        public static ISegmentContainerNode FindParentSegmentContainerNode(IAbstractNode node)
        {
            if (node == null)
            {
                return null;
            }
            ISegmentContainerNode segmentNode = node as ISegmentContainerNode;
            for (var parent = node.Parent; segmentNode == null && parent != null; parent = parent.Parent)
            {
                segmentNode = parent as ISegmentContainerNode;
            }
            return segmentNode;
        }

        /// <summary>
        /// Same climb for paragraph units: a node that is itself a paragraph unit is returned as
        /// is.
        /// </summary>
        public static IParagraphUnitContainerNode FindParentParagraphUnitContainerNode(IAbstractNode node)
        {
            if (node == null)
            {
                return null;
            }
            IParagraphUnitContainerNode segmentNode = node as IParagraphUnitContainerNode;
            for (var parent = node.Parent; segmentNode == null && parent != null; parent = parent.Parent)
            {
                segmentNode = parent as IParagraphUnitContainerNode;
            }
            return segmentNode;
        }

        /// <summary>
        /// Checks the target segment's own node tree first. Only when that tree has no comment
        /// container does the method look up the segment with the same paragraph id and segment id
        /// in sourceDocument and check that one.
        /// </summary>
        public static bool DoesSegmentHaveComments(ISegmentContainerNode targetSegmentContainerNode, IFrameworkDocument sourceDocument)
        {
            if (targetSegmentContainerNode == null)
            {
                return false;
            }

            // first check comments of target segment node
            var commentsOnTarget = DoesSegmentHaveComments(targetSegmentContainerNode);
            if (commentsOnTarget)
            {
                return true;
            }
            
            // Without the segment and its paragraph there are no ids to look up, so the answer is
            // false.
            if (targetSegmentContainerNode.Segment == null || targetSegmentContainerNode.Segment.ParentParagraphUnit == null)
            {
                return false;
            }

            // now get the bilingual segment and check that, comments editor doesn't update target!
            var paragraphId = targetSegmentContainerNode.Segment.ParentParagraphUnit.Properties.ParagraphUnitId;
            var segmentId = targetSegmentContainerNode.Segment.Properties.Id;
            var bilingualSegment = sourceDocument.GetSegment(paragraphId, segmentId);
            if (bilingualSegment == null)
            {
                return false;
            }
            return DoesSegmentHaveComments(bilingualSegment);
        }

        /// <summary>
        /// True when the container itself, or any container below it, is a comment container; the
        /// recursion stops at the first hit. Child nodes that are not containers are ignored.
        /// </summary>
        public static bool DoesSegmentHaveComments(IAbstractContainerNode containerNode)
        {
            if (containerNode == null)
            {
                return false;
            }
            if (containerNode is ICommentContainerNode)
            {
                return true;
            }
            foreach (IAbstractNode node in containerNode)
            {
                var container = node as IAbstractContainerNode;
                if (container != null && DoesSegmentHaveComments(container))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when the definition is null or has no icon; otherwise the icon is requested
        /// at the system icon size.
        /// </summary>
        public static Icon GetFilterDefinitionIcon(IFileTypeDefinition definition)
        {
            if (definition == null)
            {
                return null;
            }
            Icon icon;
            if (definition.FileTypeInformation.Icon != null)
            {
                try
                {
                    icon = definition.FileTypeInformation.Icon.GetIcon(System.Windows.Forms.SystemInformation.IconSize);
                }
                catch (InvalidOperationException)
                {
                    var handle = ImageResources.no_icon.GetHicon();

                    var noIcon = Icon.FromHandle(handle);
                    icon = noIcon;
                }
            }
            else
            {
                return null;
            }

            return icon;
        }

        /// <summary>
        /// Pre-order walk: each node accepts the visitor before its children are visited, so a
        /// parent is reported ahead of its content. Items that are not INode are skipped together
        /// with their subtrees.
        /// </summary>
        public static void RecurseFrameworkNodeVisitor(IAbstractContainerNode container, INodeVisitor visitor)
        {
            foreach (var item in container)
            {
                var node = item as INode;
                if (node != null)
                {
                    node.AcceptNodeVisitor(visitor);
                    var childContainer = node as IAbstractContainerNode;
                    if (childContainer != null)
                    {
                        RecurseFrameworkNodeVisitor(childContainer, visitor);
                    }
                }
            }
        }

        /// <summary>
        /// Same pre-order walk over changeable containers; only children that are themselves
        /// changeable containers are descended into.
        /// </summary>
        public static void RecurseFrameworkNodeVisitor(IChangeableContainerNode container, INodeVisitor visitor)
        {
            var enumerator = container.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var node = enumerator.Current as INode;
                if (node != null)
                {
                    node.AcceptNodeVisitor(visitor);
                    var childContainer = node as IChangeableContainerNode;
                    if (childContainer != null)
                    {
                        RecurseFrameworkNodeVisitor(childContainer, visitor);
                    }
                }
            }
        }

        /// <summary>
        /// The container visit methods of TextNodeVisitor are empty, but the recursion still
        /// reaches text nodes nested inside any container, so their text is included in document
        /// order.
        /// </summary>
        public static string GetContainerNodeText(IAbstractContainerNode container)
        {
            var textVisitor = new TextNodeVisitor();
            RecurseFrameworkNodeVisitor(container, textVisitor);
            return textVisitor.Text;
        }

        public static string GetChangeableContainerNodeText(IChangeableContainerNode container)
        {
            var textVisitor = new TextNodeVisitor();
            RecurseFrameworkNodeVisitor(container, textVisitor);
            return textVisitor.Text;
        }

        /// <summary>
        /// Reversed ranges are normalized so that from holds the range's start and upTo its end.
        /// For a single node the text between the two offsets is returned, so "Hello" with offsets
        /// 1 and 4 gives "ell". Across nodes, the first node adds its text from its offset to the
        /// end, text nodes met by the iterator add their whole text, and the last node adds its
        /// text before its offset. Non-text nodes add nothing.
        /// </summary>
        public static string GetTextFromRange(ContentRange range)
        {
            var textBuilder = new StringBuilder();
            var from = range.IsReversed ? range.Upto : range.From;
            var upTo = range.IsReversed ? range.From : range.Upto;
            if (from.Node == upTo.Node)
            {
                var textNode = from.Node as ITextNode;
                if (textNode != null)
                {
                    textBuilder.Append(textNode.Text.Properties.Text.Substring((int)from.TextOffset, (int)upTo.TextOffset - (int)from.TextOffset));
                }
            }
            else
            {
                var nodeIterator = new ContentNodeIterator(from.Node, upTo.Node);
                var fromNode = nodeIterator.CurrentNode as ITextNode;
                if (fromNode != null)
                {
                    var fromText = fromNode.Text.Properties.Text;
                    textBuilder.Append(fromText.Substring((int)from.TextOffset, (int)(fromText.Length - from.TextOffset)));
                }
                while (nodeIterator.Next())
                {
                    var textNode = nodeIterator.CurrentNode as ITextNode;
                    if (textNode != null)
                    {
                        textBuilder.Append(textNode.Text.Properties.Text);
                    }
                }
                var toNode = upTo.Node as ITextNode;
                if (toNode != null)
                {
                    textBuilder.Append(toNode.Text.Properties.Text.Substring(0, (int)upTo.TextOffset));
                }
            }
            return textBuilder.ToString();
        }

        /// <summary>
        /// Suggests which case to switch to, based on the letters in the range. Example: "ABC",
        /// with only uppercase letters, gives Lowercase. "Abc", with any uppercase mixed with
        /// lowercase, gives Uppercase. "abc" starting at a word start gives Title. "abc" starting
        /// mid-word, empty text or text without letters gives Uppercase.
        /// </summary>
        public static TextCase SuggestTextCase(ContentRange textRange)
        {
            var text = GetTextFromRange(textRange);
            var lowerCaseLetters = 0;
            var upperCaseLetters = 0;
            if (text.Length > 0)
            {
                for (var i = 0; i < text.Length; i++)
                {
                    if (Char.IsLower(text, i))
                    {
                        lowerCaseLetters++;
                    }
                    else if (Char.IsUpper(text, i))
                    {
                        upperCaseLetters++;
                    }
                }
                if (upperCaseLetters > 0 && lowerCaseLetters == 0)
                {
                    return TextCase.Lowercase;
                }
                if (upperCaseLetters > 0)
                {
                    return TextCase.Uppercase;
                }
                if (lowerCaseLetters > 0 && IsWordStart(textRange.First))
                {
                    return TextCase.Title;
                }
            }
            return TextCase.Uppercase;
        }

        /// <summary>
        /// A null culture falls back to the invariant culture. Any value other than the three named
        /// cases, including Togglecase, goes through ToggleCase.
        /// </summary>
        public static string ConvertTextCase(TextCase textCase, CultureInfo culture, string text)
        {
            if (culture == null)
            {
                culture = CultureInfo.InvariantCulture;
            }
            switch (textCase)
            {
                case TextCase.Lowercase:
                    return text.ToLower(culture);
                case TextCase.Uppercase:
                    return text.ToUpper(culture);
                case TextCase.Title:
                    // Lowercasing first is needed because TextInfo.ToTitleCase leaves words
                    // written entirely in uppercase unchanged; "HELLO world" becomes "hello world"
                    // and then "Hello World".
                    text = text.ToLower(culture);
                    return culture.TextInfo.ToTitleCase(text);
                default:  // ToggleCase
                    return ToggleCase(culture, text);
            }
        }

        /// <summary>
        /// ß has no single-character uppercase form, so ToUpper keeps it. For Uppercase and
        /// Togglecase each ß is replaced by "SS", which makes the text one character longer per
        /// occurrence; for other cases the text is returned unchanged.
        /// </summary>
        public static string ChangeToUpperTextCaseAnomolies(string text, TextCase textCase)
        {
            if (textCase == TextCase.Uppercase || textCase == TextCase.Togglecase)
            {
                if (text.Contains("ß"))
                {
                    text = text.Replace("ß", "SS");
                }
            }

            return text;
        }

        /// <summary>
        /// Swaps the case of each character using the given culture. Characters that are neither
        /// lower nor upper case, such as digits and spaces, pass through, so "aB1" becomes "Ab1".
        /// </summary>
        private static string ToggleCase(CultureInfo culture, string text)
        {
            var convertedString = new StringBuilder();
            var charArray = text.ToCharArray();
            foreach (var c in charArray)
            {
                if (Char.IsLower(c))
                {
                    convertedString.Append(Char.ToUpper(c, culture).ToString());
                }
                else if(Char.IsUpper(c))
                {
                    convertedString.Append(Char.ToLower(c, culture).ToString());
                }
                else
                {
                    convertedString.Append(c.ToString());
                }
            }
            return convertedString.ToString();
        }

        /// <summary>
        /// A position counts as a word start when it is not in a text node, sits at offset 0, or
        /// follows a character that is neither a letter nor a digit. In "foo bar", offset 4 follows
        /// a space and is a start, while offset 5 follows 'b' and is not. An offset equal to the
        /// text length returns false.
        /// </summary>
        private static bool IsWordStart(Position position)
        {
            var textNode = position.Node as ITextNode;
            if (textNode != null && position.TextOffset > 0)
            {
                var text = textNode.Text.Properties.Text;
                return position.TextOffset < text.Length && !Char.IsLetterOrDigit(text, (int)(position.TextOffset - 1));
            }
            return true;
        }

        /// <summary>
        /// Builds the range over a segment's content, from its first child to its EndNode. Returns
        /// null for an empty segment, whose start node is followed directly by its end node.
        /// </summary>
        public static ContentRange GetInternalSegmentRange(ISegmentContainerNode segmentContainer)
        {
            IAbstractNode first = segmentContainer.StartNode.NextSibling;

            if (first == segmentContainer.EndNode)
            {
                return null;
            }

            // When the first child is a container rather than a content node, the range begins at
            // that container's start node so that both ends are content nodes. The cast below
            // throws if the first child is neither.
            if (!(first is IAbstractContentNode))
            {
                var stasrtEndNode = first as IAbstractContainerNode;
                if (stasrtEndNode != null)
                {
                    first = stasrtEndNode.StartNode;
                }
            }

            return new ContentRange((IAbstractContentNode)first, segmentContainer.EndNode);
        }

        /// <summary>
        /// With no start node, the whole tree under rootContainer is searched.
        /// </summary>
        public static IAbstractNode Search(IAbstractContainerNode rootContainer, Predicate<IAbstractNode> searchPredicate, Predicate<IAbstractContainerNode> containerSearchPredicate, bool forward)
        {
            return Search(rootContainer, null, searchPredicate, containerSearchPredicate, forward);
        }

        public static IAbstractNode Search(IAbstractContainerNode rootContainer, IAbstractNode startNode, Predicate<IAbstractNode> searchPredicate, Predicate<IAbstractContainerNode> containerSearchPredicate, bool forward)
        {
            // The stop delegate ends the walk as soon as one result is found, so the method
            // returns the first accepted node or null.
            var stopSearchDelegate = new StopSearchDelegate(resultNodes => resultNodes.Count >= 1);
            var startNodes = new List<IAbstractNode>();
            // The start path runs from the top-most ancestor down to startNode. Index 0 is taken
            // to be rootContainer itself, so matching starts at index 1 against rootContainer's
            // children. Example: for a start segment S in paragraph P under root R, the list is
            // [R, P, S]; R's children are skipped until P is reached, and P's children until S.
            if(startNode != null)
            {
                startNodes.Add(startNode);
                for (var currentParent = startNode.Parent; currentParent != null; currentParent = currentParent.Parent)
                {
                    startNodes.Insert(0, currentParent);
                }
            }
            var resultNodes = new List<IAbstractNode>();
            // One flag per depth records whether that depth's path node has been passed, so later
            // containers at the same depth are searched from their start.
            var startNodeFoundFlags = new bool[startNodes.Count];
            Search(rootContainer, startNodes, 1, searchPredicate, containerSearchPredicate, forward, resultNodes, stopSearchDelegate, startNodeFoundFlags);
            if(resultNodes.Count > 0)
            {
                return resultNodes[0];
            }
            return null;
        }

        /// <summary>
        /// Walks one container's children from StartNode forward or from EndNode backward,
        /// including both boundary nodes. Before this depth's path node is met nothing is tested;
        /// the path node itself and everything after it are tested. A container is searched inside
        /// before it is tested itself. containerSearchPredicate can skip a container's subtree, but
        /// the container is still tested. Returns false once the stop delegate says to stop, and
        /// every level passes that up at once.
        /// </summary>
        private static bool Search(IAbstractContainerNode containerNode,
                                   List<IAbstractNode> startNodes,
                                   int startNodeIndex,
                                   Predicate<IAbstractNode> searchPredicate,
                                   Predicate<IAbstractContainerNode> containerSearchPredicate,
                                   bool forward,
                                   List<IAbstractNode> results,
                                   StopSearchDelegate stopSearchDelegate,
                                   bool[] startNodeFoundFlags)
        {
            // Past the end of the path, or with no start node, there is no start node at this
            // depth, and every child is searched.
            var startNode = startNodeIndex < startNodes.Count ? startNodes[startNodeIndex] : null;
            IAbstractNode next = forward ? containerNode.StartNode : containerNode.EndNode;
            var foundStart = startNodeIndex >= startNodes.Count || startNodeFoundFlags[startNodeIndex];
            while (next != null)
            {
                if (!foundStart)
                {
                    foundStart = next == startNode;
                    startNodeFoundFlags[startNodeIndex] = foundStart;
                }
                if (foundStart)
                {
                    var nextNode = next as IAbstractContainerNode;
                    if (nextNode != null)
                    {
                        if (containerSearchPredicate == null || containerSearchPredicate(nextNode))
                        {
                            if (!Search(nextNode, startNodes, startNodeIndex + 1, searchPredicate, containerSearchPredicate, forward, results, stopSearchDelegate, startNodeFoundFlags))
                            {
                                return false;
                            }
                        }
                    }
                    if (searchPredicate(next))
                    {
                        results.Add(next);
                        if (stopSearchDelegate != null && stopSearchDelegate(results))
                        {
                            return false;
                        }
                    }
                }
                next = forward ? next.NextSibling : next.PreviousSibling;
            }
            return true;
        }

        /// <summary>
        /// Remove all formatting inside the range specified.
        /// </summary>
        /// <param name="frameworkDoc"></param>
        /// <param name="range"></param>
        public static void RemoveFormattingFromRange(IFrameworkDocument frameworkDoc, ContentRange range)
        {
             // Copy and Replace act on the active range, so it has to be moved to the given range
             // first.
             frameworkDoc.MoveActiveRange(range);
                using (var frag = frameworkDoc.Copy())
                {
                    using (var newFrag = frameworkDoc.CreateDocumentFragment())
                    {
                        // The visitor receives each copied node and writes a version without
                        // formatting into newFrag; its Fragment then replaces the selected
                        // content. Both fragments are disposed when the using blocks end.
                        var visitor = new RemoveFormattingVisitor(newFrag);
                        foreach (var node in frag)
                        {
                            ((INode)node).AcceptNodeVisitor(visitor);
                        }
                        frameworkDoc.Replace(visitor.Fragment);
                        return;
                    }
                }
        }

        public static ISegmentContainerNode GetSegmentContainerNode(IRowInfo rowInfo)
        {
            // Only a row that starts right after a segment's start marker maps to a segment. Rows
            // that start after an end marker or after any other node give null.
            var startNode = rowInfo.StartsAfter as IStartEndNode;
            if (startNode != null && startNode.IsStart)
            {
                return startNode.Parent as ISegmentContainerNode;  
            }
            return null;
        }

        /// <summary>
        /// Linear scan that returns the first row mapped to the segment, or null.
        /// </summary>
        public static IRowInfo GetRowInfo(ISegmentContainerNode segmentContainerNode, IList<IRowInfo> rows)
        {
            foreach (var rowInfo in rows)
            {
                if (GetSegmentContainerNode(rowInfo) == segmentContainerNode)
                {
                    return rowInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches rows by segment id. With a file name given, a row is also skipped when its
        /// file's original path does not end with a directory separator followed by that name, so
        /// "a.docx" matches a path ending in a separator and "a.docx" but not one ending in
        /// "ba.docx". A null anywhere in the path chain counts as a mismatch. When the segment has
        /// no paragraph, or the paragraph's parent is not a file container, the file filter is not
        /// applied.
        /// </summary>
        public static IRowInfo GetRowInfoForFile(IList<IRowInfo> rows, string segmentNumber, string fileName)
        {
            foreach (var row in rows)
            {
                var rowSegment = GetSegmentContainerNode(row);
                if (rowSegment != null)
                {
                    if (fileName != null)
                    {
                        var parent = GetParentParagraph(rowSegment);
                        if (parent != null)
                        {
                            var file = parent.Parent as IFileContainerNode;
                            if (file != null)
                            {
                                var x = file.FileProperties?.FileConversionProperties?.OriginalFilePath?.EndsWith(Path.DirectorySeparatorChar + fileName);
                                if (x != true)
                                {
                                    continue;
                                }
                            }
                        }
                    }
                    // possibility of same segment number in another file - can't do anything about that without a file reference
                    if (rowSegment.Segment.Properties.Id.Id == segmentNumber)
                    {
                        return row;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Cycles through the rows whose segment has the given id, for example one id that appears
        /// in several files. With three matching rows and the current segment at index 2, a forward
        /// step gives 3, which wraps to 0; a backward step from 0 gives -1, which wraps to 2. When
        /// the current segment is not among them, forward returns the first match and backward the
        /// last. Returns null when no row matches.
        /// </summary>
        public static IRowInfo GetNextRowInfo(IList<IRowInfo> rows, string segmentNumber, ISegmentContainerNode currentSegment, bool forward)
        {
            var rowSegments = rows.Select(row => (segment: GetSegmentContainerNode(row), row))
                .Where(item => item.segment != null && item.segment.Segment.Properties.Id.Id == segmentNumber)
                .ToArray();
            var rowsCount = rowSegments.Length;
            if (rowsCount < 1)
            {
                return null;
            }
            var segmentIndex = Array.FindIndex(rowSegments, item => item.segment == currentSegment);
            if (segmentIndex < 0)
            {
                segmentIndex = forward ? -1 : rowsCount;
            }
            var nextIndex = segmentIndex + (forward ? 1 : -1);
            if (nextIndex >= rowsCount)
            {
                nextIndex -= rowsCount;
            }
            else if (nextIndex < 0)
            {
                nextIndex += rowsCount;
            }
            return rowSegments[nextIndex].row;
        }
        public static IRowInfo GetRowInfo(IList<IRowInfo> rows, string paragraphId, string segmentNumber)
        {
            foreach (var rowInfo in rows)
            {
                var currentSegment = GetSegmentContainerNode(rowInfo);
                if (currentSegment != null)
                {
                    if (currentSegment.Segment.Properties.Id.Id == segmentNumber)
                    {
                        // always found for other than batch where we don't actually have a paragraph id
                        if (currentSegment.Segment.ParentParagraphUnit.Properties.ParagraphUnitId.Id == paragraphId)
                        {
                            return rowInfo;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the end of the selection that GetTextFromRange would treat as upTo, which is Upto,
        /// or From when the selection is reversed. Returns the centre of that position's nearest
        /// location rectangle, converted to screen coordinates.
        /// </summary>
        public static Point GetSelectionScreenPoint(IAbstractFrameworkEditControl editControl)
        {
            var rect = editControl.GetNearestLocation(editControl.Selection.IsReversed ? editControl.Selection.From : editControl.Selection.Upto);
            var relativePoint = new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
            return editControl.Control.PointToScreen(relativePoint);
        }

        /// <summary>
        /// Returns the properties of the nearest file ancestor; the segment itself is not checked.
        /// </summary>
        public static IFileProperties GetFilePropertiesForSegment(ISegmentContainerNode segmentContainerNode)
        {
            if (segmentContainerNode == null)
            {
                return null;
            }
            for (var parent = segmentContainerNode.Parent; parent != null; parent = parent.Parent)
            {
                var fileContainerNode = parent as IFileContainerNode;
                if (fileContainerNode != null)
                {
                    return fileContainerNode.FileProperties;
                }
            }
            return null;
        }

        /// <summary>
        /// The climb starts at the segment itself and returns the nearest paragraph unit on the way
        /// up, or null.
        /// </summary>
        private static IParagraphUnitContainerNode GetParentParagraph(ISegmentContainerNode segmentContainer)
        {
            for (IAbstractContainerNode node = segmentContainer; node != null; node = node.Parent)
            {
                var paragraph = node as IParagraphUnitContainerNode;
                if (paragraph != null)
                {
                    return paragraph;
                }
            }
            return null;
        }

        #endregion

        #region Helper Classes

        /// <summary>
        /// Collects the text of visited text nodes in the order they are visited. Every other visit
        /// method is empty, so tags, markers and container boundaries add nothing.
        /// RecurseFrameworkNodeVisitor still descends into containers, so nested text is reached.
        /// </summary>
        public class TextNodeVisitor : INodeVisitor
        {
            private readonly StringBuilder _text;

            public TextNodeVisitor()
            {
                _text = new StringBuilder();
            }

            /// <summary>
            /// Builds a new string on each read.
            /// </summary>
            public string Text
            {
                get { return _text.ToString(); }
            }

            public void VisitTextNode(ITextNode node)
            {
                // StringBuilder.Append(object) appends the result of the value's ToString.
                _text.Append(node.Text);
            }

            public void VisitCommentContainerNode(ICommentContainerNode node)
            {
            }

            public void VisitBookmarkNode(IBookmarkNode node)
            {
            }

            public void VisitDocumentContainerNode(IDocumentContainerNode node)
            {
            }

            public void VisitFileContainerNode(IFileContainerNode node)
            {
            }

            public void VisitLocationMarkerNode(ILocationMarkerNode node)
            {
            }

            public void VisitLockedContentContainerNode(ILockedContentContainerNode node)
            {
            }

            public void VisitMarkerContainerNode(IOtherMarkerContainerNode node)
            {
            }

            public void VisitParagraphUnitContainerNode(IParagraphUnitContainerNode node)
            {
            }

            public void VisitPlaceholderTagNode(IPlaceholderTagNode node)
            {
            }

            public void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
            {
            }

            public void VisitSegmentContainerNode(ISegmentContainerNode node)
            {
            }

            public void VisitStartEndNode(IStartEndNode node)
            {
            }

            public void VisitTagPairContainerNode(ITagPairContainerNode node)
            {
            }
        }

        /// <summary>
        /// Called after each result is added; returning true stops the whole search.
        /// </summary>
        public delegate bool StopSearchDelegate(List<IAbstractNode> resultNodes);

        #endregion
    }
}
