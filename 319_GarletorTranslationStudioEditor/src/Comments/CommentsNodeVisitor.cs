/*
 * Walks the nodes of an editor document and gathers their comments into the shared
 * IDocumentComments list passed in. Comment container nodes on either side, paragraph comments on
 * the source side and file comments on the target side each become one entry, with ids counted up
 * from 1. A comment whose properties object turns up again on a later node is not added twice: the
 * existing entry is turned into a range comment and given the extra node. Segment containers must
 * be visited before the comment containers inside them, because each comment takes the last seen
 * segment id.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
  {
    internal class CommentsNodeVisitor : INodeVisitor
    {
      private readonly IDocumentComments _comments;
      /// <summary>
      /// Holds, at each index, the properties object of the entry at the same index in _comments,
      /// so the two lists must grow together.
      /// </summary>
      private readonly List<ICommentProperties> _commentIdentities;
      private SegmentId _segmentId;
      private int _commentId;
      private readonly bool _isSource;
      private readonly ITranslatableDocument _document;
      private readonly IFrameworkEditControl _editor;
      private readonly IEqualityComparer<IDocumentComment> _comparer;

    public CommentsNodeVisitor(IDocumentComments comments, bool isSource, ITranslatableDocument document, IFrameworkEditControl editor)
    {
      _isSource = isSource;
      _comments = comments;
      _document = document;
      _editor = editor;
      // Comments met before any segment container carry segment id 0.
      _segmentId = new SegmentId(0L);
      _commentId = 0;
      _commentIdentities = new List<ICommentProperties>();
      _comparer = new DocumentCommentComparer();
    }

      /// <summary>
      /// Looks up by reference, not by value, and walks _comments.Count indices of
      /// _commentIdentities, so it relies on the two lists having the same length.
      /// </summary>
      private int Find(ICommentProperties comments)
        {
            for (var i = 0; i < _comments.Count; i++)
            {
              if (ReferenceEquals(comments, _commentIdentities[i]))
              {
                return i;
              }
            }

            return -1;
        }

      /// <summary>
      /// Returns false after recording an unseen properties object, which leaves the caller to add
      /// the matching comment. For example, a marker spanning two segments gives two nodes that
      /// share one properties object: the first creates a segment comment, and the second converts
      /// it to a range comment and adds itself.
      /// </summary>
      private bool CheckForRangesComment(ICommentProperties comments, IAbstractContainerNode node)
      {
        var index = Find(comments);
        if (index == -1)
        {
          _commentIdentities.Add(comments);
          return false;
        }

        if (_comments[index] is SegmentComment)
        {
          _comments[index] = CommentFactory.SegmentCommentToRangeComment(_comments[index]);
        }

        _comments[index].AddNode(node);
        
        return true;
      }

    public void VisitCommentContainerNode(ICommentContainerNode node)
      {
        var count = node.CommentMarker.Comments.Count;
        if (count > 0)
        {
          if (CheckForRangesComment(node.CommentMarker.Comments, node))
          {
            return;
          }
          // Ids are taken before creation, so the first comment gets 1.
          _commentId++;
          var comment = CommentFactory.CreateSegmentOrRangeComment(node, _commentId, _segmentId, _isSource, _document, _editor);
          _comments.Add(comment);
        }
      }

      public void VisitBookmarkNode(IBookmarkNode node)
      {
      }

      public void VisitFileContainerNode(IFileContainerNode node)
      {
        // Only the target side collects file comments.
        if (!_isSource && node.FileProperties.Comments != null)
        {
          if (CheckForRangesComment(node.FileProperties.Comments, node))
          {
            return;
          }
          _commentId++;
          var comment = CommentFactory.CreateFileComment(node, _commentId, _isSource, _document);
          // A file comment equal in creation date and text to one already listed is not added; its
          // id was already consumed, and its identity entry is dropped so _commentIdentities stays
          // in step with _comments.
          if (_comments.All(c => !_comparer.Equals(c, comment)))
          {
            _comments.Add(comment);
          }
          else
          {
            _commentIdentities.RemoveAt(_commentIdentities.Count - 1);
          }
        }
      }

      public void VisitDocumentContainerNode(IDocumentContainerNode node)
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
        // Only the source side collects paragraph comments.
        if (_isSource && node.ParagraphUnit.Properties.Comments != null)
        {
          if (CheckForRangesComment(node.ParagraphUnit.Properties.Comments, node))
          {
            return;
          }
          _commentId++;
          var comment = CommentFactory.CreateParagraphComment(node, _commentId, _isSource, _document, _editor);
          _comments.Add(comment);
        }
      }

      public void VisitPlaceholderTagNode(IPlaceholderTagNode node)
      {
      }

      public void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
      {
      }

      public void VisitSegmentContainerNode(ISegmentContainerNode node)
      {
        _segmentId = node.Segment.Properties.Id;
      }

      public void VisitStartEndNode(IStartEndNode node)
      {

      }

      public void VisitTagPairContainerNode(ITagPairContainerNode node)
      {
      }

      public void VisitTextNode(ITextNode node)
      {
      }

      /// <summary>
      /// Treats two comments as equal when their creation date and text match, and builds the hash
      /// from those same two fields so it agrees with Equals.
      /// </summary>
      internal class DocumentCommentComparer : IEqualityComparer<IDocumentComment>
      {
        public bool Equals(IDocumentComment x, IDocumentComment y)
        {
          return x.CreationDate == y.CreationDate && x.Text == y.Text;
        }

        public int GetHashCode(IDocumentComment obj)
        {
          var hash = 17;
          hash = hash * 31 + obj.CreationDate.GetHashCode();
          hash = hash * 31 + obj.Text.GetHashCode();
          return hash;
        }
      }
    }

 }
