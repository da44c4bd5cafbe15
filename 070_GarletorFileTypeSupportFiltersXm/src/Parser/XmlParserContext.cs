/*
 * Holds the mutable state of one XML parse: a stack of node context information, a stack of markup
 * containers whose top receives new content, a stack of comment lists flattened into the comments
 * for the current structure, and per-structure lists of sub-paragraph units and stored
 * sub-content. PrepareNewContainer starts each structure by resetting the containers to a single
 * base container and clearing the per-structure lists and node range. Content is then added to
 * whichever container is on top, with the Add and Set methods pushing and the Exit methods popping
 * as nested markup is entered and left.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Parser
{
    public class XmlParserContext
    {
        private readonly Stack<NodeContextInformation> _contextData;

        private readonly Stack<IAbstractMarkupDataContainer> _containers;

        private IAbstractMarkupDataContainer _baseContainer;

        private IList<IParagraphUnit> _attributeSubparagraphUnits;

        private IList<StoredSubContent> _storedSubContent;

        private readonly Stack<List<string>> _commentsStack;

        public INodeIdentifier FirstNodeIdInCurrentStructure { get; set; }

        public INodeIdentifier LastNodeIdInCurrentStructure { get; set; }

        public List<string> CommentsForCurrentStructure { get; set; }

        public IEnumerable<NodeContextInformation> Contexts
        {
            get { return _contextData; }
        }

        public Encoding SourceFileEncoding { get; set; }

        public EmbeddedContentProcessingSettings EmbeddedContentSettings { get; set; }

        public XmlParserContext()
        {
            _contextData = new Stack<NodeContextInformation>();
            _containers = new Stack<IAbstractMarkupDataContainer>();
            _commentsStack = new Stack<List<string>>();
            // Registers the code-page encodings provider so that Encoding.GetEncoding can resolve
            // code-page encodings beyond the built-in Unicode ones for SourceFileEncoding.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public void Push(NodeContextInformation context)
        {
            _contextData.Push(context);
        }

        public void RemoveContextInfo(INodeIdentifier nodeId)
        {
            // Pops only when the top entry belongs to nodeId, so a call for a node that is not the
            // innermost one leaves the stack unchanged.
            if (_contextData.Any() && _contextData.Peek().NodeIdentifier.Equals(nodeId))
            {
                _contextData.Pop();
            }
        }

        public void PrepareNewContainer(IAbstractMarkupDataContainer container)
        {
            _baseContainer = container;
            _containers.Clear();
            _containers.Push(container);
            // These lists are created only here, so AddSubparagraphUnit and StoreSubContent need a
            // prior PrepareNewContainer call.
            _storedSubContent = new List<StoredSubContent>();
            _attributeSubparagraphUnits = new List<IParagraphUnit>();
            FirstNodeIdInCurrentStructure = null;
            LastNodeIdInCurrentStructure = null;
        }

        public void PushComments(List<string> comments)
        {
            if (comments == null || comments.Count == 0)
            {
                return;
            }
            _commentsStack.Push(comments);
            // A stack enumerates from top to bottom, so the newest comments come first: pushing
            // [a] and then [b, c] gives [b, c, a].
            CommentsForCurrentStructure = _commentsStack
                .SelectMany(c => c)
                .ToList();
        }

        public void PopComments()
        {
            if (_commentsStack.Count == 0)
            {
                return;
            }
            _commentsStack.Pop();
            // Once the last list is popped, the current comments become null rather than an empty
            // list.
            CommentsForCurrentStructure = _commentsStack.Count == 0
                ? null
                : _commentsStack
                    .SelectMany(c => c)
                    .ToList();
        }

        public IAbstractMarkupDataContainer GetCurrentContainer()
        {
            return _containers.Any() ? _containers.Peek() : null;
        }

        public ITagPair GetCurrentTagPair()
        {
            if (!_containers.Any())
            {
                return null;
            }
            // Stack enumeration starts at the top, so this finds the innermost enclosing tag pair,
            // or null when none is open.
            return _containers.OfType<ITagPair>().FirstOrDefault();
        }

        public void AddToCurrentContainer(IAbstractMarkupData element)
        {
            IAbstractMarkupDataContainer currentContainer = GetCurrentContainer();
            if (currentContainer == null)
            {
                return;
            }
            currentContainer.Add(element);
        }

        public void AddAndSetAsCurrentContainer(IAbstractMarkupDataContainer container)
        {
            AddToCurrentContainer(container as IAbstractMarkupData);
            // Pushed after being added to its parent, so later content nests inside it.
            _containers.Push(container);
        }

        public void SetLockContentAsCurrentContainer(ILockedContent lockedContent)
        {
            GetCurrentContainer()?.Add(lockedContent);
            // The locked content itself goes into the parent, but its Content is what gets pushed,
            // so following elements land inside the locked region until it is exited.
            _containers.Push(lockedContent.Content);
        }

        public void ExitCurrentContainer()
        {
            // Peek needs a non-empty stack; a top that is not markup data stays in place.
            if (!(_containers.Peek() is IAbstractMarkupData))
            {
                return;
            }
            _containers.Pop();
        }

        public void ExitLockContentContainer()
        {
            // Pops only when the top is an ILockedContainer; any other container stays current.
            if (!(_containers.Peek() is ILockedContainer))
            {
                return;
            }
            _containers.Pop();
        }

        public void ExitCommentMarker()
        {
            if (!(_containers.Peek() is ICommentMarker))
            {
                return;
            }
            _containers.Pop();
        }

        public void AddSubparagraphUnit(IParagraphUnit paragraphUnit)
        {
            _attributeSubparagraphUnits.Add(paragraphUnit);
        }

        public IEnumerable<IParagraphUnit> GetSubparagraphUnits()
        {
            return _attributeSubparagraphUnits;
        }

        public void StoreSubContent(string content, string embeddedProcessorId, string paragraphUnitId)
        {
            _storedSubContent.Add(new StoredSubContent {Content = content, EmbeddedContentProcessorId = embeddedProcessorId});
        }

        public IEnumerable<StoredSubContent> GetStoredSubContent()
        {
            return _storedSubContent;
        }

        public IAbstractMarkupDataContainer GetBaseContainer()
        {
            return _baseContainer;
        }

        public void SetNodeIdForCurrentStructure(INodeIdentifier elementNode)
        {
            // The first id since PrepareNewContainer is kept, and every call moves the last id, so
            // visiting nodes A, B, C gives first A and last C.
            if (FirstNodeIdInCurrentStructure == null)
            {
                FirstNodeIdInCurrentStructure = elementNode;
            }
            LastNodeIdInCurrentStructure = elementNode;
        }
    }
}
