namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper
{
    using Garletor.FileTypeSupport.Framework.NativeApi;
    using Garletor.FileTypeSupport.Framework.Formatting;
    using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
    using Physical.Components;
    using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;
    using System.Text;

    /// <summary>
    /// This class represent ConnectionShape
    /// </summary>
   public class ConnectionShapeWrapper : BaseShapeWrapper
    {
        private ConnectionShape _connectionShape;
        public ConnectionShape ConnectionShape
        {
            get { return _connectionShape; }
            set { _connectionShape = value; }
        }

        /// <summary>
        /// The target wrapper is passed along so the visitor can handle the source and target
        /// connection shapes together.
        /// </summary>
        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgPresentationWrapper)
        {
            if (dualVisitor != null)
            {
                dualVisitor.VisitConnectionShape(this, trgPresentationWrapper);
            }
        }

        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            if (wrapperVisitor != null)
            {
                wrapperVisitor.VisitConnectionShape(this);
            }
        }

        /// <summary>
        /// Gets the start tag content for connectionshape wrapper
        /// </summary>
        public override string GetStartTagContent()
        {
            StringBuilder startTagContent = new StringBuilder("<autoshape").Append(" type=\"").Append("connectionshape").Append("\"").Append(">");
            return startTagContent.ToString();
        }

        /// <summary>
        /// Gets the start tag display text for connectionshape wrapper
        /// </summary>
        public override string GetStartTagDisplayText()
        {
            return "autoshape";
        }

        /// <summary>
        /// This method gets the end tag content for connectionshape wrapper
        /// </summary>
        public override string GetEndTagContent()
        {
            return "</autoshape>";
        }

        /// <summary>
        /// This method gets the end tag display text for connectionshape wrapper
        /// </summary>
        public override string GetEndTagDisplayText()
        {
            return "autoshape";
        }
    }
}
