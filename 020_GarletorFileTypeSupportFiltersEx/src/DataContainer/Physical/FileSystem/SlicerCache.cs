/*
 * Stores a slicer cache's name, source name and ordered cache fields, and lets callers read the
 * source name through the generic attribute lookup.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.util;


namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem
{
    public class SlicerCache : BaseFileSystem
    {

       #region For Extensible Slicer element

		/// <summary>
		/// This is only set from outside; nothing here creates or fills it, so it stays null until
		/// assigned.
		/// </summary>
		public ArrayList OrderedCacheFields { get; set; }
		

		#endregion

        #region Fields
        private string _sourceName;
        private string _name;

        #endregion Fields

        #region Properties
        public String SourceName
        {
            get { return _sourceName; }
            set { _sourceName = value; }
        }
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }
        #endregion Properties
        #region Methods


        public override void SetContext(string contextName, Resource value)
        {

        }

        public override void SetContextTable(string listName, OrderedDictionary tblValue)
        {
            // A null or empty list name leaves the previous context table in place instead of
            // clearing it; any other name installs the caller's table as it is.
            if (string.IsNullOrEmpty(listName))
            {
                return;
            }
            _contextTable = tblValue;
        }

        public override string GetAttributeValue(string attributeName)
        {
            // Only the exact, case-sensitive "SourceName" is answered here; every other name, Name
            // included, goes to the base lookup.
            if (attributeName.Equals("SourceName"))
            {
                return SourceName;
            }
            return base.GetAttributeValue(attributeName);
        }


        #endregion Methods
    }
}
