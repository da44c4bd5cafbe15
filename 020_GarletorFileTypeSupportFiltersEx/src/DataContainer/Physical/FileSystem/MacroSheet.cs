/*
 * Holds a macro sheet's parsed content: rows, hidden column ranges, header and footer entries,
 * sheet hyperlinks and a keyed table of reference objects, plus a Function flag. During parsing,
 * SetContext creates a new component for the element being read. SetContextList and
 * SetContextTable bind the inherited context list or table to the matching collection, creating it
 * on first request so that later requests accumulate into it. Accept then passes the filled sheet
 * to the visitor's VisitMacroSheet.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using OpfResource=Garletor.FileTypeSupport.Filters.Excel.Factory.Resource;
using OpfResourceWrapper=Garletor.FileTypeSupport.Filters.Excel.Factory.ResourceWrapper;
using System.Collections.Specialized;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    /// <summary>
    /// This class is used to represent the macro sheet physical object.
    /// </summary>
    public class MacroSheet : BaseFileSystem
    {
        #region Member variables

        /// <summary>
        /// Each collection starts null and is created only when its list name is first requested,
        /// so a part that never appears stays null rather than empty.
        /// </summary>
        private ArrayList _rowCollection;
        private ArrayList _headerFooter;
        private ArrayList _sheetHyperlinkCollection;
        private OrderedDictionary _refObjectCollection;
        private ArrayList _columnHidden;

        /// <summary>
        /// Plain public arrays; nothing in this class fills them, unlike the ArrayList collections.
        /// </summary>
        public RefObject[] RefObjects;
        public ColumnIshidden[] ColumnIsHiddenValues;
        public ArrayList RowCollection
        {
            get { return _rowCollection; }
            set { _rowCollection = value; }
        }

        public ArrayList HeaderFooter
        {
            get { return _headerFooter; }
            set { _headerFooter = value; }
        }


        public ArrayList ColumnHidden
        {
            get { return _columnHidden; }
            set { _columnHidden = value; }
        }

        public OrderedDictionary RefObjectCollection
        {
            get { return _refObjectCollection; }
            set { _refObjectCollection = value; }
        }

        public ArrayList SheetHlinkCollection
        {
            get { return _sheetHyperlinkCollection; }
            set { _sheetHyperlinkCollection = value; }
        }

        /// <summary>
        /// Defaults to false; nothing in this class changes it.
        /// </summary>
        public bool Function
        {
            get { return _function; }
            set { _function = value; }
        }

        private bool _function = false;
        #endregion

        /// <summary>
        /// This implementation asks back to the physical to logical visitor to perform the job. This is known
        /// as double dispatch mechanism.
        /// </summary>
        ///<param name="plVisitor">Visitor object of the physical to logical conversion </param>
        ///<param name="objResource">The coresponding logical object of the visitor</param>
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, OpfResourceWrapper objResource)
        {
            // A null visitor means no conversion and no exception.
            if (plVisitor != null)
            {
                plVisitor.VisitMacroSheet(this, objResource);
            }
        }

        #region IResourceCreator Members

        public override void Accept()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void HasContent(bool value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetContext(string contextName, OpfResource value)
        {
            // Each recognised name yields a brand-new component, so repeated elements never share
            // state; unmatched names keep the caller's value.
            if (contextName.Equals("Row"))
            {
                value = new Row();
            }
            else if (contextName.Equals("CColumnHidden"))
            {
                value = new ColumnIshidden();
            }
            else if (contextName.Equals("HeaderFooter"))
            {
                value = new Components.HeaderFooter();
            }
            else if (contextName.Equals("SheetHyperlink"))
            {
                // The hyperlink component comes from the Property namespace, not from Components.
                value = new Property.SheetHyperlink();
            }
            else if (contextName.Equals("RefObject"))
            {
                value = new RefObject();
            }
            else if (contextName.Equals("DataValidation"))
            {
                // No list or table in this class is named for data validations; the component is
                // held only as the context object.
                value = new DataValidation();
            }
            _contextObj = value;
        }

        public override void SetContextList(string listName, ArrayList listValue)
        {
            // Example: two "RowCollection" calls return the same list, so rows added after either
            // call land in _rowCollection in order.
            if (listName.Equals("RowCollection"))
            {
                if (_rowCollection == null)
                {
                    _rowCollection = new ArrayList();
                }
                listValue = _rowCollection;
            }
            else if (listName.Equals("ColumnHiddenCollection"))
            {
                if (_columnHidden == null)
                {
                    _columnHidden = new ArrayList();
                }
                listValue = _columnHidden;
            }
            else if (listName.Equals("HeaderFooter"))
            {
                if (_headerFooter == null)
                {
                    _headerFooter = new ArrayList();
                }
                listValue = _headerFooter;
            }
            else if (listName.Equals("SheetHlinkCollection"))
            {
                if (_sheetHyperlinkCollection == null)
                {
                    _sheetHyperlinkCollection = new ArrayList();
                }
                listValue = _sheetHyperlinkCollection;
            }
            // Unmatched names pass the caller's list through, and the reassigned parameter stays
            // local.
            _contextList = listValue;
        }

        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            // The first request creates the reference table and every later one reuses it.
            if (listName.Equals("REF_OBJECT_COLLECTION"))
            {
                if (_refObjectCollection == null)
                {
                    _refObjectCollection = new OrderedDictionary();
                }
                tblValue = _refObjectCollection;
            }
            _contextTable = tblValue;
        }

        #endregion
    }
}
