using System.Collections;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper
{
    /// <summary>
    /// This class holds the information of header and footer worksheet
    /// that need to write into target by Task class
    /// </summary>
    public class HeaderFooterWrapper : BaseComponentWrapper
    {
        #region Declaration

        /// <summary>
        /// holds string value
        /// </summary>
        private string _type;

        /// <summary>
        /// holds the collection of HeaderFooterSummayWrapper object
        /// </summary>
        private ArrayList _childWrapperList;

        /// <summary>
        /// HeaderFooterSummayWrapper
        /// </summary>
        public HeaderFooterSummayWrapper HeaderFooterSummayWrapper;

        /// <summary>
        /// flag to represent a different first page
        /// </summary>
        private string _diffFirstPage;

        /// <summary>
        /// flag to represent different odd and even pages
        /// </summary>
        private string _diffOddEvenPage;

        /// <summary>
        /// true if header.
        /// </summary>
        private bool _isHeader;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Type property.
        /// </summary>
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Gets or sets the HFSummaryCollection property.
        /// </summary>
        public ArrayList HFSummaryCollection
        {
            get
            {
                return _childWrapperList;
            }
            set
            {
                _childWrapperList = value;
            }
        }

        /// <summary>
        /// Gets or sets the differentiate first page flag.
        /// </summary>
        public string DiffFirstPage
        {
            get
            {
                return _diffFirstPage;
            }
            set
            {
                _diffFirstPage = value;
            }
        }

        /// <summary>
        /// Gets or sets the DiffOddEvenPage flag property.
        /// </summary>
        public string DiffOddEvenPage
        {
            get
            {
                return _diffOddEvenPage;
            }
            set
            {
                _diffOddEvenPage = value;
            }
        }
        /// <summary>
        /// Set to true if header else false.
        /// </summary>
        public bool IsHeader
        {
            get
            {
                return _isHeader;
            }
            set
            {
                _isHeader = value;
            }
        }

        #endregion

        /// <summary>
        /// This method accept the IExcelBuildOutputVisitor to write the other 
        /// componentwrapper object.
        /// </summary>
        /// <param name="wrapperVisitor">
        /// Type of ExcelBuildOutputVisitor that will accept internally. 
        /// </param>
        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            if (wrapperVisitor != null)
            {
                wrapperVisitor.VisitHeaderFooter(this);
            }
        }

        /// <summary>
        /// This method accept the IDualVisitor to write the other 
        /// componentwrapper object.
        /// </summary>
        /// <param name="dualVisitor">
        /// Type of IDualVisitor that will accept internally. 
        /// </param>
        /// <param name="targetHeaderFooterWrapper">
        /// Type of IExcelLogicalMarkup that will accept internally. 
        /// </param>
        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup targetHeaderFooterWrapper)
        {
            if (dualVisitor != null)
            {
                dualVisitor.VisitHeaderFooter(this, targetHeaderFooterWrapper);
            }
        }

        /// <summary>
        /// This method return the start tag content of HeaderFooter.
        /// </summary>
        /// <returns>
        /// String - StarTagContent.
        /// </returns>
        public override string GetStartTagContent()
        {
            string tagContect = null;
            // The header and footer share one class. Only this flag picks between the two element
            // names in all four tag methods.
            if (_isHeader)
            {
                tagContect = "<header ";
            }
            else
            {
                tagContect = "<footer ";
            }
            // Type must be set before this is called, or this line throws. Its value goes into the
            // attribute without escaping, so a quote inside it would break the tag.
            tagContect = tagContect + "type=\"" + Type.ToString() + "\">";

            return tagContect;
        }

        /// <summary>
        /// This method returns the start tag display text.
        /// </summary>
        /// <returns>
        /// String - StarTagDisplayText.
        /// </returns>
        public override string GetStartTagDisplayText()
        {
            if (_isHeader)
            {
                return "header";
            }

            return "footer";            
        }

        /// <summary>
        /// This method returns the end tag content of HeaderFooter.
        /// </summary>
        /// <returns>
        /// String - EndTagContent.
        /// </returns>
        public override string GetEndTagContent()
        {
            if (_isHeader)
            {
               return "</header>";
            }

            return "</footer>";
        }

        /// <summary>
        /// This method returns the end tag display text.
        /// </summary>
        /// <returns>
        /// String - EndTagDisplayText.
        /// </returns>
        public override string GetEndTagDisplayText()
        {
            if (_isHeader)
            {
                return "header";
            }

            return "footer";
        }

        /// <summary>
        /// This method returns the ChildWrapperList
        /// </summary>
        /// <returns>
        /// ArrayList.
        /// </returns>
        public override ArrayList ReturnChildWrapperList()
        {
            // Returns the same list as HFSummaryCollection, so changes made through either one are
            // visible to both.
            return this._childWrapperList;
        }

        /// <summary>
        /// This method returns the context type 
        /// </summary>
        /// <returns>
        /// string
        /// </returns>
        public override string ContextType()
        {
            // Marks header and footer text with its own context type, separate from cell text.
            return "x-tm-header-footer";
        }

    }
}
