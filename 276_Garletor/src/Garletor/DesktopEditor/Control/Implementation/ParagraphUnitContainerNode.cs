/*
 * Tree node pairing a paragraph with its paragraph unit and holding two flags, one for revisions
 * and one for TQAs, which ParagraphRevisionsCommand sets and restores. Node visitors are routed to
 * a paragraph-unit-specific callback, while markup-data visitors get no callback at all. The
 * paragraph and unit are fixed at construction and only exposed read-only.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.Control.Implementation
{
    internal partial class ParagraphUnitContainerNode : FrameworkContainerNode, IChangeableParagraphUnitContainerNode
    {
        #region Constructors
        /// <summary>
        /// Both references are stored as given, with no null check, so the getters return whatever
        /// was passed in.
        /// </summary>
        internal ParagraphUnitContainerNode(IParagraph paragraph, IParagraphUnit paragraphUnit) : base(0)
        {
            _Paragraph = paragraph;
            _ParagraphUnit = paragraphUnit;
        }
        #endregion

        #region Methods
        public override void AcceptNodeVisitor(INodeVisitor visitor)
        {
            visitor.VisitParagraphUnitContainerNode(this);
        }

        /// <summary>
        /// The empty body means markup-data visitors pass over this node without any callback.
        /// </summary>
        public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
        {
        }
        #endregion

        #region Properties
    
        public virtual IParagraph Paragraph
        {
            get
            {
                return _Paragraph;
            }
        }

    
        public virtual IParagraphUnit ParagraphUnit
        {
            get { return _ParagraphUnit; }
        }

    
        public virtual bool ContainsRevisions
        {
            get
            {
                return _ContainsRevisions;
            }
            // The setter is a plain store with no notification, so it takes effect only when
            // callers such as ParagraphRevisionsCommand.Do and Undo call it.
            set
            {
                _ContainsRevisions = value;
            }
        }

    
        public virtual bool ContainsTQAs
        {
            get
            {
                return _ContainsTQAs;
            }
            set
            {
                _ContainsTQAs = value;
            }
        }
        #endregion
    }
}
