/*
 * Wraps a hyperlink block whose child wrappers live in a list assigned from outside through
 * HyperlinkProperties, and reports fixed "hlinkblock" start and end tags and display text. The
 * build output Accept passes the block to VisitHyperlinkPropertyBlock unless the visitor is null.
 */
using System;
using System.Collections;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical;


namespace Garletor.FileTypeSupport.Filters.Excel.ExcelFile.DataContainer.Logical.ComponentsWrapper
{
    public class HyperlinkBlockWrapper : ResourceWrapper
    {
        #region fields
        private ArrayList _hyperlinkProperties;
        #endregion

        #region methods

        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            if (wrapperVisitor != null)
            {
                wrapperVisitor.VisitHyperlinkPropertyBlock(this);
            }
        }

        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgPresentationWrapper)
        {
            throw new NotImplementedException();
        }     

        #endregion

        #region properties     

        public ArrayList HyperlinkProperties
        {
            get { return _hyperlinkProperties; }
            // Stores the given list reference as is; until it is assigned the list is null.
            set { _hyperlinkProperties = value; }
        }
        #endregion

        public override String GetStartTagContent()
        {
            return "<hlinkblock>";
        }

        public override string GetStartTagDisplayText()
        {
            return "hlinkblock";
        }

        public override string GetEndTagContent()
        {
            return "</hlinkblock>";
        }

        public override String GetEndTagDisplayText()
        {
            return "hlinkblock";
        }

        /// <summary>
        /// Returns the list last assigned through HyperlinkProperties, so child traversal sees
        /// exactly that list, including null when none was set.
        /// </summary>
        public override ArrayList ReturnChildWrapperList()
        {
            return (_hyperlinkProperties);
        }
    }
}
