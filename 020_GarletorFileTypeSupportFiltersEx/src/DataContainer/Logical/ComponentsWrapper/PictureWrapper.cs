using System;
using System.Text;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper
{
    /// <summary>
    /// This class holds the information of Pciture that need to
    /// written into target workbook.
    /// </summary>
    public class PictureWrapper : BaseShapeWrapper
    {
        #region Declaration

        /// <summary>
        /// Picture object
        /// </summary>
        private Picture _picture;

        #endregion

        #region Properties

        /// <summary>
        /// This method gets or sets Picture property.
        /// </summary>
        public Picture Picture
        {
            get
            {
                return _picture;
            }
            set
            {
                _picture = value;
            }
        }

        #endregion

        /// <summary>
        /// This method accepts the IDualVisitor interface ojbect to write
        /// the presentation component for target.
        /// </summary>
        /// <param name="dualVisitor">
        /// Type of IDualVisitor which accepts the Picture object inetrnally to
        /// process the component.
        /// </param>
        /// <param name="targetPresentationWrapper">
        /// Type of IExcelLogicalMarkup instance to pass to Picture object.
        /// </param>
        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup targetPresentationWrapper)
        {
            if (dualVisitor != null)
            {
                // The target is cast directly, so a target of any other type throws
                // InvalidCastException.
                dualVisitor.VisitPicture(this, (PictureWrapper)targetPresentationWrapper);
            }
        }

        /// <summary>
        /// This method accepts the IExcelBuildOutputVisitor to write
        /// the Picture object to the target.
        /// </summary>
        /// <param name="wrapperVisitor">
        /// Type of ExcelBuildOutputVisitor which accept this ExcelComponent object
        /// internally.
        /// </param>
        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            if (wrapperVisitor != null)
            {
                wrapperVisitor.VisitPicture(this);
            }
        }

        /// <summary>
        /// Constants for tag names of the sceleton tags
        /// </summary>
        private const string _PicTagName = "autoshape";

        /// <summary>
        /// Constants for type of component
        /// </summary>
        private const string _PicType = "picture";

        /// <summary>
        /// constant to represent group
        /// </summary>
        private const string _groupTagName = "group";

        /// <summary>
        /// This method returns the start tag for Pcture component.
        /// </summary>
        /// <returns>
        /// String - StartTagContent.
        /// </returns>
        
        public override string GetStartTagContent()
        {
            //"<autoshape type=\"picture\">"
            StringBuilder startTagContnet =
                    new StringBuilder("<").Append(_PicTagName).Append(" type").Append("=\"").Append(
                            _PicType).Append("\"").Append(">");

            return startTagContnet.ToString();
        }

        /// <summary>
        /// This method returns the display tag text for Pcture Component.
        /// </summary>
        /// <returns>
        /// String - StartTagDisplayText.
        /// </returns>
        
        public override string GetStartTagDisplayText()
        {
            return _groupTagName;
        }

        /// <summary>
        /// This method returns the end tag for Pcture Component.
        /// </summary>
        /// <returns>
        /// String - EndTagContent.
        /// </returns>

        public override string GetEndTagContent()
        {
            return "</autoshape>";
        }

        /// <summary>
        /// This method returns the end tag Display Text for Pcture Component.
        /// </summary>
        /// <returns>
        /// String - EndTagDisplayText.
        /// </returns>

        public override string GetEndTagDisplayText()
        {
            return _PicTagName;
        }

        /// <summary>
        /// Checks whether the Picture tag also should have a structure context,
        /// which is the case when it has an alternative text.
        /// </summary>
        /// <returns>
        /// true if the alternative text is not empty.
        /// </returns>
        public override bool IsStructureContextRequired()
        {
            // AltText must be non-null here, because only its Content is checked. Both null and
            // empty content mean no structure context.
            if (string.IsNullOrEmpty(this.AltText.Content))
            {
                return false;
            }

            return true;
        }
    }
}
