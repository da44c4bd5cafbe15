/*
 * Wraps a physical shape as a logical markup node. Visitors reach their shape-specific visit
 * methods through Accept, the tag methods give the fixed autoshape markup around its content, and
 * the paragraph list serves as its children. Structure context, typed as informational autoshape
 * context, is requested only when one of those children is a ContentWrapper.
 */
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

#region Using Directives

using System.Collections;

#endregion

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper
{
    using BuildOutputVisitor;
    using Garletor.FileTypeSupport.Framework.NativeApi;
    using PlugInFilter.FileWriterAndPreviewFileWriter;
    using System.Text;

    public class ShapeWrapper : BaseShapeWrapper
    {
        /// <summary>
        /// Paragraph child wrappers, returned by ReturnChildWrapperList and scanned by
        /// IsStructureContextRequired; may be null.
        /// </summary>
        private ArrayList _paraCollection;
        private ArrayList _levelCollection;

        private Physical.Components.Shape _shape;

        public Physical.Components.Shape Shape { get { return _shape; } set { _shape = value; } }

        public ArrayList ParaCollection { get { return _paraCollection; } set { _paraCollection = value; } }
        public ArrayList LevelCollection { get { return _levelCollection; } set { _levelCollection = value; } }

        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            // A null visitor is ignored, so no visit happens.
            if (null != wrapperVisitor)
            {
                wrapperVisitor.VisitShape(this);
            }
        }

        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgShapeWrapper)
        {
            if (null != dualVisitor)
            {
                // The cast throws InvalidCastException unless the target is a ShapeWrapper (or
                // null), so source and target must be paired shape wrappers.
                dualVisitor.VisitShape(this, (ShapeWrapper)trgShapeWrapper);
            }
        }

        public override string GetStartTagContent()
        {
            // Yields the fixed string <autoshape type="shape">, which GetEndTagContent closes with
            // </autoshape>.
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
            // Returns the field itself, not a copy, so a caller that changes the list changes this
            // wrapper's children; may be null.
            return _paraCollection;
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
            // A null or empty list means there is no content, so no structure context is needed.
            if (_paraCollection != null && _paraCollection.Count > 0)
            {
                foreach (ResourceWrapper filterObject in _paraCollection)
                {
                    // Compares the exact runtime type name, so a subclass with another name does
                    // not count; every element must be a ResourceWrapper or the loop's cast throws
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
}
