/*
 * Holds the point list of a SmartArt data model, tagged with a model id, as a logical markup node
 * that build-output visitors reach through Accept. It emits the same autoshape tags, context type
 * and purpose as a shape wrapper. Its points serve as the child list, and structure context is
 * requested only when one point is a ContentWrapper.
 */
using System.Collections;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper
{
    using BuildOutputVisitor;
    using Garletor.FileTypeSupport.Framework.NativeApi;
    using PlugInFilter.FileWriterAndPreviewFileWriter;
    using System.Text;
    using Factory;

    #region SmartArtDataWrapper

    internal class SmartArtDataWrapper : BaseComponentWrapper
    {
        private string _modelId;

        public string ModelId { get { return _modelId; } set { _modelId = value; } }

        /// <summary>
        /// Point child wrappers, returned as the child list and scanned for content; may be null.
        /// </summary>
        private ArrayList _pointCollection;

        public ArrayList PointCollection { get { return _pointCollection; } set { _pointCollection = value; } }

        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            if (null != wrapperVisitor)
            {
                wrapperVisitor.VisitSmartArtDataWrapper(this);
            }
        }

        /// <summary>
        /// The body is empty, so a dual visitor passed here is never called and the target argument
        /// is ignored.
        /// </summary>
        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgSmartArtDataWrapper)
        {
        }

        public override string GetStartTagContent()
        {
            // Gives the same <autoshape type="shape"> start tag as a shape, closed by the
            // </autoshape> from GetEndTagContent.
            StringBuilder sb = new StringBuilder("<autoshape").Append(" type=\"").Append("shape").Append("\"").Append(">");
            return sb.ToString();
        }

        /// <summary>
        /// Get the display text of the StartTag
        /// </summary>
        /// <returns>the display text of the StartTag</returns>
        public override string GetStartTagDisplayText()
        {
            return "autoshape";
        }

        /// <summary>
        /// Get the Content of the EndTag
        /// </summary>
        /// <returns>the EndTag Content</returns>
        public override string GetEndTagContent()
        {
            return "</autoshape>";
        }

        /// <summary>
        /// Get the display text of the EndTag
        /// </summary>
        /// <returns>the display text of the EndTag</returns>
        public override string GetEndTagDisplayText()
        {
            return "autoshape";
        }

        /// <summary>
        /// get method for the ChildWrapperList
        /// </summary>
        /// <returns>ArrayList containing the ChildWrappers</returns>
        public override ArrayList ReturnChildWrapperList()
        {
            // Returns the live list, not a copy; may be null.
            return _pointCollection;
        }

        public override string ContextType()
        {
            return "garletor:autoshape";
        }

        public override ContextPurpose ContextPurposeType()
        {
            return ContextPurpose.Information;
        }

        public override bool IsStructureContextRequired()
        {
            // A null or empty point list returns false without looping.
            if (_pointCollection != null && _pointCollection.Count > 0)
            {
                foreach (ResourceWrapper filterObject in _pointCollection)
                {
                    // Exact type-name match, returning true at the first ContentWrapper; each
                    // point must be a ResourceWrapper or the loop's cast throws
                    // InvalidCastException.
                    if (filterObject.GetType().Name.Equals("ContentWrapper"))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }

    #endregion
}
