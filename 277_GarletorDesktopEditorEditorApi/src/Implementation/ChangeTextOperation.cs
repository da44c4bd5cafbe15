/*
 * Records one text edit on a text node and hands itself to an edit-operation visitor for double
 * dispatch. The text before the edit is passed in, but the text after is read from the node at
 * construction. The object must therefore be built after the node's text has already changed.
 */
namespace Garletor.DesktopEditor.EditorApi.Implementation 
{
    using Garletor.FileTypeSupport.Framework.BilingualApi;

    /// <summary>
    /// Extends <see cref="IChangeTextOperation"/>
    /// </summary>
    public class ChangeTextOperation : IChangeTextOperation
    {
        #region Private members

        private ITextNode _node;
        private string _textBefore;
        /// <summary>
        /// Fixed at construction, so reassigning TextBefore during consolidation leaves it alone.
        /// ToString then shows the earliest before-text next to this edit's after-text.
        /// </summary>
        private readonly string _textAfter;

        #endregion

        #region Constructors

        public ChangeTextOperation(ITextNode node, string textBefore)
        {
            _node = node;
            _textBefore = textBefore;
            _textAfter = node.Text.Properties.Text;
        }

        #endregion

        #region Public methods

        public override string ToString()
        {
            return "Change text from '" + _textBefore + "' to '" + _textAfter + "'";
        }

        public ITextNode Node
        {
            get { return _node; }
            set { _node = value; }
        }

        public string TextBefore
        {
            get { return _textBefore; }
            set { _textBefore = value; }
        }

        public void AcceptVisitor(IEditOperationVisitor visitor)
        {
            visitor.VisitChangeTextOperation(this);
        }

        #endregion
    }
}
