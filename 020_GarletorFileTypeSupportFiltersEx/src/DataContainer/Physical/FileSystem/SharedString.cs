/*
 * Keeps a workbook part's shared-string entries in one ArrayList and hands that list out as the
 * current context list when it is asked for by name. The list is created on the first matching
 * request and reused after that, so every later request with the same name appends into the same
 * collection. Any other list name just stores the caller's list unchanged.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.util;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.Embedding;


namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    public class SharedString : BaseFileSystem
    {
        #region Fields
        /// <summary>
        /// Stays null until SetContextList sees the matching name or the setter assigns it.
        /// </summary>
        private System.Collections.ArrayList _stringObjectCollection;

        #endregion Fields

        #region Properties

        public ArrayList StringObjectCollection
        {
            get { return this._stringObjectCollection; }
            set { this._stringObjectCollection = value; }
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
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetContextList(string listName, ArrayList listValue)
        {
            // The match is exact and case-sensitive, so only the spelling "StringobjectCollection"
            // selects the owned list; a null listName throws before any state changes.
            if (listName.Equals("StringobjectCollection"))
            {
                if (StringObjectCollection == null)
                {
                    StringObjectCollection = new ArrayList();

                }
                listValue = StringObjectCollection;
            }

            _contextList = listValue;
        }

        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion Methods
    }
}
