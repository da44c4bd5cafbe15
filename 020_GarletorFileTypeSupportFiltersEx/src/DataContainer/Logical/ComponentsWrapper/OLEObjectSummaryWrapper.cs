using System;
using System.Text;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper
{
    /// <summary>
    /// This class holds the information of OLEObject that need to
    /// written into target workbook.
    /// </summary>
    public class OLEObjectSummaryWrapper : BaseShapeWrapper
    {
        #region Variable
        /// <summary>
        /// OLEObjectSummary object
        /// </summary>
        private OLEObjectSummary _OLE;

        #endregion

        #region Properties

        /// <summary>
        /// This method gets or sets OLEObjectSummary property.
        /// </summary>
        public OLEObjectSummary OLE
        {
            get
            {
                return _OLE;
            }
            set
            {
                _OLE = value;
            }
        }

        #endregion

        /// <summary>
        /// This method accepts the IExcelBuildOutputVisitor to write
        /// the OLE object to the target.
        /// </summary>
        /// <param name="wrapperVisitor">
        /// Type of ExcelBuildOutputVisitor which accept this ExcelComponent object
        /// internally.
        /// </param>
        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            if (wrapperVisitor != null)
            {
                wrapperVisitor.VisitOLEObject(this);
            }
        }

        /// <summary>
        /// This method accepts the IDualVisitor interface ojbect to write
        /// the presentation component for target.
        /// </summary>
        /// <param name="dualVisitor">
        /// Type of IDualVisitor which accepts the OLE object inetrnally to
        /// process the component.
        /// </param>
        /// <param name="trgtOLEWrapper">
        /// Type of IExcelLogicalMarkup instance to pass to OLE object.
        /// </param>
        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgtOLEWrapper)
        {
            if (dualVisitor != null)
            {
                // The target is cast directly, so passing a target of any other markup type throws
                // InvalidCastException. A null target is passed on as null.
                dualVisitor.VisitOLEObject(this, (OLEObjectSummaryWrapper) trgtOLEWrapper);
            }
        }

        /// <summary>
        /// Constants for tag names of the sceleton tags
        /// </summary>
        private const string _OLEObjectTagName = "autoshape";

        /// <summary>
        /// Constants for type of component
        /// </summary>
        private const string _OLEObjectType = "oleobject";

        /// <summary>
        /// constant to represent group
        /// </summary>
        private const string _groupTagName = "group";


        /// <summary>
        /// This method returns the start tagcontent for OLE  object.
        /// </summary>
        /// <returns>
        /// String - StartTagContent.
        /// </returns>
        public override string GetStartTagContent()
        {
            //"<autoshape type=\"oleobject\">"
            StringBuilder startTagContnet =
                    new StringBuilder("<").Append(_OLEObjectTagName).Append(" type").Append("=\"").Append(
                            _OLEObjectType).Append("\"").Append(">");

            return startTagContnet.ToString();
        }

        /// <summary>
        /// This method returns the tagdisplay txt for OLE  object.
        /// </summary>
        /// <returns>
        /// String - StartTagDisplayText.
        /// </returns>
        public override string GetStartTagDisplayText()
        {
            // The start display text is "group", but the end display text is "autoshape". The two
            // sides of the tag show different labels.
            return _groupTagName;
        }

        /// <summary>
        /// This method returns the endtag for OLE  object.
        /// </summary>
        /// <returns>
        /// String - EndTagContent.
        /// </returns>
        public override string GetEndTagContent()
        {
            return "</autoshape>";
        }

        /// <summary>
        /// This method returns the endtagdisplay txt for OLE  object.
        /// </summary>
        /// <returns>
        /// String - EndTagDisplayText.
        /// </returns>
        public override string GetEndTagDisplayText()
        {
            return _OLEObjectTagName;
        }
    }
}
