/*
 * Holds a reference object's type and rId strings plus its OLE objects, and answers the
 * BaseFileSystem context callbacks. Each "OleObject" context gets a fresh OleObject. The
 * "OLE_OBJECT_COLLECTION" table is one lazily created OrderedDictionary owned by this instance, so
 * repeated calls keep filling the same table.
 */
using System;
using System.Collections.Specialized;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.util;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;

using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Flags;
using RWEscCharacter;
using Garletor.FileTypeSupport.Filters.Excel.Embedding;


namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    public class RefObject : BaseFileSystem
    {
       

        #region Fields
        private string _type;
        private string _rId;
        /// <summary>
        /// Created on the first request for OLE_OBJECT_COLLECTION and reused after that; the setter
        /// can replace it, and later table requests return whatever it then holds.
        /// </summary>
        OrderedDictionary _oleCollection;
        #endregion Fields
        #region Properties
        public OleObject[] OleObjects;


        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string RId
        {
            get { return _rId; }
            set { _rId = value; }
        }

        public OrderedDictionary OleCollection
        {
            get { return _oleCollection; }
            set { _oleCollection = value; }
        }
        #endregion Properties
        #region Methods

        public override void SetContext(string contextName, Resource value)
        {
            if (contextName.Equals("OleObject"))
            {
                // The caller's value is discarded here, so every "OleObject" call stores a new,
                // empty object as the current context; the comparison is case-sensitive, and a
                // null contextName throws.
                value = new OleObject();

            }
            _contextObj = value;


        }


        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            if (listName.Equals("OLE_OBJECT_COLLECTION"))
            {
                if (_oleCollection == null)
                {
                    _oleCollection = new OrderedDictionary();
                }
                tblValue = _oleCollection;
            }
            _contextTable = tblValue;
        }
        #endregion Methods


    }
}
