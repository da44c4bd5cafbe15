/*
 * Holds a workbook's style details in one StyleDetail and hands it out as the current context
 * object when the "StyleDetail" context is set. The object is created on the first request and
 * reused afterwards, so repeated requests keep adding to the same style data. Any other context
 * name stores the caller's value as it is.
 */
using System;
using System.Collections.Specialized;
using System.Collections;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.util;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using Garletor.FileTypeSupport.Filters.Excel.Embedding;


namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    public class Style : BaseFileSystem
    {
        #region Fields
        /// <summary>
        /// Null until the first "StyleDetail" context or an explicit assignment through
        /// StyleCollection.
        /// </summary>
        private StyleDetail _styleCollection;

        #endregion Fields

        #region Properties
        public StyleDetail StyleCollection
        {
            get { return this._styleCollection; }
            set { this._styleCollection = value; }
        }
        #endregion Properties
        #region Methods


        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
        {
            
        }

        public override void Accept()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void HasContent(bool value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetContext(string contextName, Resource value)
        {
            // Unlike the slicer and OLE classes, which make a new object each time, this reuses
            // the single StyleDetail; the caller's value is ignored, and a null contextName
            // throws.
            if (contextName.Equals("StyleDetail"))
            {
                if (_styleCollection == null)
                {
                    _styleCollection = new StyleDetail();
                }
                value = _styleCollection;
            }
            _contextObj = value;
        }

        public override void SetContextList(string listName, ArrayList listValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion Methods
    }
}
