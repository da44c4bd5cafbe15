using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Makes paragraph units of the content a native parser reads. The inline content between structure tags is one
    /// localizable paragraph unit; a run of structure tags is a structure paragraph unit, each tag a placeholder in its
    /// source. A change of context ends the paragraph unit and gives the next ones their contexts. Tags without an id
    /// get one, unique in the file. Nothing is segmented. Locked content stays open across structure tags: each
    /// paragraph unit that starts inside it has its content locked, up to the end of the locked content.
    /// </summary>
    public class NativeToBilingualConverter : INativeExtractionContentHandler
    {
        private readonly Stack<IAbstractMarkupDataContainer> _containers = new Stack<IAbstractMarkupDataContainer>();
        private readonly List<ILockedContentProperties> _openLocks = new List<ILockedContentProperties>();
        private IParagraphUnit _unit;
        private IContextProperties _contexts;
        private ICommentProperties _pendingComments;
        private int _lastTagId;

        public IDocumentItemFactory ItemFactory { get; set; }

        public IBilingualContentHandler Output { get; set; }

        public void StructureTag(IStructureTagProperties tagInfo)
        {
            if (_unit != null && !_unit.IsStructure)
            {
                Flush();
            }
            if (_unit == null)
            {
                Start(LockTypeFlags.Structure);
            }
            _unit.Source.Add(ItemFactory.CreatePlaceholderTag(ToPlaceholderProperties(tagInfo)));
        }

        public void InlineStartTag(IStartTagProperties tagInfo)
        {
            GiveId(tagInfo);
            var tagPair = ItemFactory.CreateTagPair(tagInfo, null);
            CurrentContainer().Add(tagPair);
            _containers.Push(tagPair);
        }

        public void InlineEndTag(IEndTagProperties tagInfo)
        {
            var tagPair = CloseTo<ITagPair>();
            if (tagPair == null)
            {
                // An end tag with no start tag open stands alone.
                InlinePlaceholderTag(ToPlaceholderProperties(tagInfo));
                return;
            }
            if (string.IsNullOrEmpty(tagInfo.TagId.Id))
            {
                tagInfo.TagId = tagPair.StartTagProperties.TagId;
            }
            tagPair.EndTagProperties = tagInfo;
        }

        public void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            GiveId(tagInfo);
            CurrentContainer().Add(ItemFactory.CreatePlaceholderTag(tagInfo));
        }

        public void Text(ITextProperties textInfo)
        {
            CurrentContainer().Add(ItemFactory.CreateText(textInfo));
        }

        public void ChangeContext(IContextProperties newContexts)
        {
            Flush();
            _contexts = newContexts;
        }

        /// <summary>
        /// Nothing in the bilingual content keeps information meant for other native components.
        /// </summary>
        public void CustomInfo(ICustomInfoProperties info)
        {
        }

        public void LocationMark(LocationMarkerId markerId)
        {
            var marker = ItemFactory.CreateLocationMarker();
            marker.MarkerId = markerId;
            CurrentContainer().Add(marker);
        }

        /// <summary>
        /// Outside a localizable paragraph unit the locked content opens with the next one's content.
        /// </summary>
        public void LockedContentStart(ILockedContentProperties lockedContentInfo)
        {
            _openLocks.Add(lockedContentInfo);
            if (_unit != null && !_unit.IsStructure)
            {
                OpenLockedContent(lockedContentInfo);
            }
        }

        public void LockedContentEnd()
        {
            if (_openLocks.Count > 0)
            {
                _openLocks.RemoveAt(_openLocks.Count - 1);
            }
            CloseTo<ILockedContainer>();
        }

        public void RevisionStart(IRevisionProperties revisionInfo)
        {
            var marker = IsFeedback(revisionInfo.RevisionType) ? ItemFactory.CreateFeedback(revisionInfo) : ItemFactory.CreateRevision(revisionInfo);
            CurrentContainer().Add(marker);
            _containers.Push(marker);
        }

        public void RevisionEnd()
        {
            CloseTo<IRevisionMarker>();
        }

        public void CommentStart(ICommentProperties commentInfo)
        {
            var marker = ItemFactory.CreateCommentMarker(commentInfo);
            CurrentContainer().Add(marker);
            _containers.Push(marker);
        }

        public void CommentEnd()
        {
            CloseTo<ICommentMarker>();
        }

        /// <summary>
        /// Comments on the paragraph being read, or on the next one when none is.
        /// </summary>
        public void ParagraphComments(ICommentProperties commentInfo)
        {
            if (_unit != null && !_unit.IsStructure)
            {
                AddComments(_unit.Properties, commentInfo);
            }
            else if (_pendingComments == null)
            {
                _pendingComments = (ICommentProperties)commentInfo.Clone();
            }
            else
            {
                _pendingComments.AddComments(commentInfo);
            }
        }

        /// <summary>
        /// Hands on the paragraph unit being built, with any tag pair, locked content or marker still open closed.
        /// </summary>
        public void Flush()
        {
            var unit = _unit;
            _unit = null;
            _containers.Clear();
            if (unit != null)
            {
                Output.ProcessParagraphUnit(unit);
            }
        }

        private IAbstractMarkupDataContainer CurrentContainer()
        {
            if (_unit == null || _unit.IsStructure)
            {
                Flush();
                Start(LockTypeFlags.Unlocked);
            }
            return _containers.Peek();
        }

        private void Start(LockTypeFlags lockType)
        {
            _unit = ItemFactory.CreateParagraphUnit(lockType);
            _unit.Properties.Contexts = (IContextProperties)_contexts?.Clone();
            if (_pendingComments != null && lockType == LockTypeFlags.Unlocked)
            {
                AddComments(_unit.Properties, _pendingComments);
                _pendingComments = null;
            }
            _containers.Push(_unit.Source);
            if (lockType == LockTypeFlags.Unlocked)
            {
                foreach (var lockedContentInfo in _openLocks)
                {
                    OpenLockedContent((ILockedContentProperties)lockedContentInfo.Clone());
                }
            }
        }

        private void OpenLockedContent(ILockedContentProperties lockedContentInfo)
        {
            var lockedContent = ItemFactory.CreateLockedContent(lockedContentInfo);
            _containers.Peek().Add(lockedContent);
            _containers.Push(lockedContent.Content);
        }

        /// <summary>
        /// Closes the innermost open container of the type, and those opened inside it; null when none is open.
        /// </summary>
        private T CloseTo<T>() where T : class, IAbstractMarkupDataContainer
        {
            foreach (var container in _containers)
            {
                if (container is T match)
                {
                    while (!ReferenceEquals(_containers.Pop(), match))
                    {
                    }
                    return match;
                }
            }
            return null;
        }

        private void GiveId(IAbstractTagProperties tagProperties)
        {
            if (string.IsNullOrEmpty(tagProperties.TagId.Id))
            {
                tagProperties.TagId = new TagId((++_lastTagId).ToString(CultureInfo.InvariantCulture));
            }
        }

        private IPlaceholderTagProperties ToPlaceholderProperties(IAbstractTagProperties tagProperties)
        {
            var placeholder = ItemFactory.PropertiesFactory.CreatePlaceholderTagProperties(tagProperties.TagContent);
            TagPropertiesCopier.Copy(tagProperties, placeholder);
            return placeholder;
        }

        private static void AddComments(IParagraphUnitProperties properties, ICommentProperties comments)
        {
            if (properties.Comments == null)
            {
                properties.Comments = (ICommentProperties)comments.Clone();
            }
            else
            {
                properties.Comments.AddComments(comments);
            }
        }

        private static bool IsFeedback(RevisionType type)
        {
            return type == RevisionType.FeedbackComment || type == RevisionType.FeedbackAdded || type == RevisionType.FeedbackDeleted;
        }
    }
}
