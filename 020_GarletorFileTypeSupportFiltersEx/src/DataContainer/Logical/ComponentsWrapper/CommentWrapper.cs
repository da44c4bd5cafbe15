using System.Collections;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper
{
    using Garletor.FileTypeSupport.Framework.NativeApi;
    using Garletor.FileTypeSupport.Framework.Formatting;
    using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
    using Physical.Components;
    using Logical.ContentStreamWrapper;

    /// <summary>
    /// This class represent the Comment object
    /// </summary>
    public class CommentWrapper : BaseComponentWrapper
    {
        private string _cellId;

        /// <summary>
        /// Its a collection of either paragraph or string wrapper 
        /// </summary>
        private BaseContentStreamWrapper _contentStreamCollection;

        /// <summary>
        /// Collects the paragraph properties
        /// </summary>
        private BaseContentStreamWrapper _paragraphProperty;

        /// <summary>
        /// Contains the actual comment object
        /// </summary>
        private CommentCollection _comment;

        private string _author;

        /// <summary>
        /// Collecting the cell id for comment wrapper
        /// </summary>
        public string CellId
        {
            get { return _cellId; }
            set { _cellId = value; }
        }

        /// <summary>
        /// Contains the content stream wrapper for the comment with either paragraph wrapper or string wrapper 
        /// </summary>
        public BaseContentStreamWrapper ContentStreamCollection
        {
            get { return _contentStreamCollection; }
            set { _contentStreamCollection = value; }
        }

        /// <summary>
        /// Collecting the paragraph properties
        /// </summary>
        public BaseContentStreamWrapper ParagraphProperty
        {
            get { return _paragraphProperty; }
            set { _paragraphProperty = value; }
        }

        /// <summary>
        /// Contains the actual comment object
        /// </summary>
        public CommentCollection Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// Collecting the author for comment wrapper
        /// </summary>
        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            if (wrapperVisitor != null)
            {
                wrapperVisitor.VisitComment(this);
            }
        }

        /// <summary>
        /// This method returns the start tag content for comment wrapper
        /// </summary>
        public override string GetStartTagContent()
        {
            return "<comment>";
        }

        /// <summary>
        /// This method return the start tag display text for comment wrapper
        /// </summary>
        public override string GetStartTagDisplayText()
        {
            return "comment";
        }

        /// <summary>
        /// This method return the end tag content for comment wrapper
        /// </summary>
        public override string GetEndTagContent()
        {
            return "</comment>";
        }

        /// <summary>
        /// Gets the end tag display text for comment wrapper
        /// </summary>
        public override string GetEndTagDisplayText()
        {
            return "comment";
        }

        /// <summary>
        /// This method returns the run collection from paragraph if it contains comment text
        /// </summary>
        public override ArrayList ReturnChildWrapperList()
        {
            // The match is on the exact runtime type name, so a subclass of ParagraphWrapper would
            // not match and would give null.
            if (_contentStreamCollection.GetType().Name.Equals("ParagraphWrapper"))
            {
                ParagraphWrapper paragraph = (ParagraphWrapper)_contentStreamCollection;
                if (paragraph != null)
                {
                    return paragraph.Run;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the context type for comment wrapper
        /// </summary>
        public override string ContextType()
        {
            return "garletor:comment";
        }

        /// <summary>
        /// Gets the context purpose for comment wrapper
        /// </summary>
        public override ContextPurpose ContextPurposeType()
        {
            return ContextPurpose.Information;
        }
    }
}
