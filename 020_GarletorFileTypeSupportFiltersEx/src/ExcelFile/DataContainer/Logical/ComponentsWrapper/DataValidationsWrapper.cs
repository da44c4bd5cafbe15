/*
 * Wraps a data validations block as a resource wrapper: child wrappers are collected one at a time
 * into a list, and the block reports fixed "datavalidations" start and end tags and display text.
 * Each Accept overload passes the wrapper to the matching visitor method and does nothing when the
 * visitor is null.
 */
using System;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using System.Collections;
using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical;
namespace Garletor.FileTypeSupport.Filters.Excel.ExcelFile.DataContainer.Logical.ComponentsWrapper
{
    public class DataValidationsWrapper : ResourceWrapper
    {
        public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
        {
            if (wrapperVisitor != null)
            {
                wrapperVisitor.VisitDataValidationBlock(this);
            }
        }

        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgPresentationWrapper)
        {
            if (dualVisitor != null)
            {
                dualVisitor.VisitDataValidations(this, trgPresentationWrapper);
            }
        }

        private System.Collections.ArrayList _dataValidationList;

        public System.Collections.ArrayList DataValidationList
        {
            get { return _dataValidationList; }
        }

        public void AddDataValidationToList (ResourceWrapper obj)
        {
            // The list is created on the first add, so DataValidationList and
            // ReturnChildWrapperList return null until at least one child has been added.
            if (_dataValidationList == null)
            {
                _dataValidationList = new ArrayList();
            }
            _dataValidationList.Add(obj);

        }

        public override String GetStartTagContent()
        {
            return "<datavalidations>";
        }

        public override string GetStartTagDisplayText()
        {
            return "datavalidations";
        }

        public override String GetEndTagContent()
        {
            return "</datavalidations>";
        }

        public override string GetEndTagDisplayText()
        {
            return "datavalidations";
        }

        /// <summary>
        /// Returns the same list instance that AddDataValidationToList fills, not a copy, so
        /// children added later are visible to whoever holds it.
        /// </summary>
        public override System.Collections.ArrayList ReturnChildWrapperList()
        {
            return _dataValidationList;
        }
    }
}
