using System;
using System.Collections;
using System.Collections.Specialized;
using Garletor.FileTypeSupport.Filters.Excel.Common;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    /// <summary>
    /// This class contains all the details about the worksheet
    /// </summary>
    public class WorkSheet : BaseFileSystem
    {
        /// <summary>
        /// Maintains the sheet rows
        /// </summary>
        private ArrayList _rowCollection;
        /// <summary>
        /// It maintains the worksheet header and footer entries
        /// </summary>
        private ArrayList _headerFooter;
        /// <summary>
        /// It maintains the worksheet Hyperlinks
        /// </summary>
        private ArrayList _sheetHyperlinkCollection;
        /// <summary>
        /// It maintains the Reference objects list
        /// </summary>
        private OrderedDictionary _refObjectCollection;
        /// <summary>
        /// Collection of columns hidden
        /// </summary>
        private ArrayList _columnHidden;
        /// <summary>
        /// It maintains the Tableparts of the sheet
        /// </summary>
        private OrderedDictionary _tableCollection;
        /// <summary>
        /// TRUE - If the sheet contains any formula else FALSE.
        /// </summary>
        private bool _function;
        /// <summary>
        /// Contains the Data Validation objects
        /// </summary>
        private ArrayList _dataValidations;
        /// <summary>
        /// Reference objects of the sheet
        /// </summary>
        public RefObject[] RefObjects;
        /// <summary>
        /// Column hidden values of the sheet
        /// </summary>
        public ColumnIshidden[] ColumnIsHiddenValues;
        /// <summary>
        /// Constructor
        /// </summary>
        public WorkSheet()
        {
        }

        /// <summary>
        /// Stores and Retrieves the Xml file name of worksheet
        /// </summary>
        public string SheetFileName { get; set; }

        /// <summary>
        /// Set from outside this class; nothing shown here reads it, and it defaults to false until
        /// the parser or converter assigns it.
        /// </summary>
        public bool HasPivotTable { get; set; }

        /// <summary>
        /// Stores and Retrieves the List of Row
        /// </summary>
        public ArrayList RowCollection
        {
            // Stays null until the parser asks for "RowCollection" through SetContextList, so
            // readers must handle a null list for a sheet with no rows.
            get { return _rowCollection; }
            set { _rowCollection = value; }
        }

        /// <summary>
        ///  Stores and Retrieves the List of HeaderFooter
        /// </summary>
        public ArrayList HeaderFooter
        {
            get { return _headerFooter; }
            set { _headerFooter = value; }
        }

        /// <summary>
        /// Stores and Retrieves the List of column IsHidden attributes
        /// </summary>
        public ArrayList ColumnHidden
        {
            // Filled through the "ColumnHiddenCollection" list name, which differs from the
            // property name; renaming either side breaks the binding.
            get { return _columnHidden; }
            set { _columnHidden = value; }
        }

        /// <summary>
        /// Stores and Retrieves the List of Reference objects
        /// </summary>
        public OrderedDictionary RefObjectCollection
        {
            // Keyed collection created lazily by SetContextTable under the name
            // "REF_OBJECT_COLLECTION"; null when the sheet has no reference objects.
            get { return _refObjectCollection; }
            set { _refObjectCollection = value; }
        }

        /// <summary>
        /// Stores and Retrieves the List of a Sheet HyperLink
        /// </summary>
        public ArrayList SheetHlinkCollection
        {
            get { return _sheetHyperlinkCollection; }
            set { _sheetHyperlinkCollection = value; }
        }

        /// <summary>
        /// TRUE - If the Sheet contains Formula
        /// </summary>
        public bool Function
        {
            get { return _function; }
            set { _function = value; }
        }

        /// <summary>
        /// Collecction of tableparts
        /// </summary>
        public OrderedDictionary TableCollection
        {
            // Created lazily under the lower-camel name "tableCollection"; the string must match
            // exactly, because Equals is case-sensitive.
            get { return _tableCollection; }
            set { _tableCollection = value; }
        }

        /// <summary>
        /// Collection of slicers
        /// </summary>
        public System.Collections.Generic.IList<Slicers> SlicerCollection { get; set; }

        /// <summary>
        /// Collection of Data validations
        /// </summary>
        public ArrayList DataValidations
        {
            get
            {
                return _dataValidations;
            }
            set
            {
                _dataValidations = value;
            }
        }

        /// <summary>
        /// Sheets can contain dtatapoints, refObject, dataValidation
        /// </summary>
        /// <param name="plVisitor"></param>
        /// <param name="objResource"></param>
        public override void Accept(IPhysicalToLogicalConversionVisitor plVisitor, ResourceWrapper objResource)
        {
            // A null visitor is ignored silently instead of throwing, so a missing converter just
            // yields no content for this sheet.
            if (plVisitor != null)
            {
                plVisitor.VisitWorkSheet(this, objResource);
            }
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        public override void Accept()
        {
            // Only the visitor overload is usable; any caller of this overload gets an exception.
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// Not implemented
        /// </summary>
        /// <param name="value"></param>
        public override void HasContent(bool value)
        {
            // Throws for either value, so the parser must not report content on the sheet object
            // itself.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Creates the new instance of resource to set the content in a internal fields
        /// </summary>
        /// <param name="contextName"></param>
        /// <param name="value"></param>
        public override void SetContext(string contextName, Resource value)
        {
            // A null contextName throws here, because Equals is called on it; an unknown name
            // falls through and keeps the caller's value unchanged.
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
                value = new HeaderFooter();
            }
            else if (contextName.Equals("SheetHyperlink"))
            {
                value = new SheetHyperlink();
            }
            else if (contextName.Equals("RefObject"))
            {
                value = new RefObject();
            }
            else if (contextName.Equals("TablePart"))
            {
                value = new TablePart();
            }
            else if (contextName.Equals("DataValidation"))
            {
                value = new DataValidation();
            }
            // Every branch replaces the incoming value, so the object the parser fills next is
            // always the fresh instance, never the argument passed in.
            _contextObj = value;
        }

        /// <summary>
        /// Sets the new instance of ArrayList to the listvalue
        /// </summary>
        /// <param name="listName"></param>
        /// <param name="listValue"></param>
        public override void SetContextList(string listName, ArrayList listValue)
        {
            // Each list is created once and then reused, so repeated calls for the same name keep
            // appending to one collection instead of dropping earlier rows.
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
            else if (listName.Equals("DataValidations"))
            {
                // Goes through the property instead of the field, with the same effect, because
                // the property writes straight to _dataValidations.
                if (this.DataValidations == null)
                {
                    this.DataValidations = new ArrayList();
                }
                listValue = this._dataValidations;
            }
            // An unrecognised list name leaves the caller's list as the active context list, so
            // items go into a list this sheet does not keep.
            _contextList = listValue;
        }

        /// <summary>
        /// Sets the new instance of OrderedDictionary to the listvalue
        /// </summary>
        /// <param name="listName"></param>
        /// <param name="tblValue"></param>
        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            if (listName.Equals("REF_OBJECT_COLLECTION"))
            {
                if (_refObjectCollection == null)
                {
                    _refObjectCollection = new OrderedDictionary();
                }
                tblValue = _refObjectCollection;
            }
            else if (listName.Equals("tableCollection"))
            {
                if (_tableCollection == null)
                {
                    _tableCollection = new OrderedDictionary();
                }
                tblValue = _tableCollection;
            }
            // As with lists, an unknown table name makes the passed dictionary the active target,
            // and this sheet does not keep it.
            _contextTable = tblValue;
        }

        /// <summary>
        /// Set the Attribute value for sheet field filelname
        /// </summary>
        /// <param name="attributeName"></param>
        /// <param name="attributeValue"></param>
        /// <param name="attributeType"></param>
        public override void SetAttribute(string attributeName, string attributeValue, string attributeType)
        {
            // Only the file name is handled here; every other attribute is passed to the base
            // class to handle.
            if (attributeName.Equals("SheetFileName"))
            {
                SheetFileName = attributeValue;
            }
            else
            {
                base.SetAttribute(attributeName, attributeValue, attributeType);
            }
        }
    }
}
