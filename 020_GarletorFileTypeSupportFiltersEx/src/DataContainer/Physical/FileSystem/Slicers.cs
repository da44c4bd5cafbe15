/*
 * Collects the slicers of a slicers part. Each "Slicer" context gets a new Slicer component, and
 * the "SLICER_COLLECTION" table is a single lazily created OrderedDictionary that this instance
 * keeps across calls.
 */
using System;
using System.Collections.Specialized;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.util;


namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    public class Slicers : BaseFileSystem
    {
        #region Fields
        private OrderedDictionary _slicer;

        #endregion Fields

        #region Properties
        public OrderedDictionary Slicer
        {
            get { return this._slicer; }
            set { this._slicer = value; }
        }
        #endregion Properties
        #region Methods

        public override void SetContext(string contextName, Resource value)
        {
            if (contextName.Equals("Slicer"))
            {
                // The incoming value is replaced, so every "Slicer" call starts a fresh component
                // rather than reusing the previous one.
                value = new Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components.Slicer();
            }
            this._contextObj = value;
        }

        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            // Null or empty names return before the lookup, leaving the current context table
            // untouched; other unknown names install the caller's table.
            if (string.IsNullOrEmpty(listName))
            {
                return;
            }
            if (listName.Equals("SLICER_COLLECTION"))
            {
                if (this._slicer == null)
                {
                    this._slicer = new OrderedDictionary();
                }
                tblValue = this._slicer;
            }
            _contextTable = tblValue;
        }
        #endregion Methods
    }
}
