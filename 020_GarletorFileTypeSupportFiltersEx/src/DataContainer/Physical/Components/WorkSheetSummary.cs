using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PhysicalToLogical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Presentation;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components
{
	public class WorkSheetSummary : Component
	{
		public WorkSheetSummary()
		{

		}
		/// <summary>
		/// Get or set the file name
		/// </summary>
		private string _fileName;
		public string FileName
		{
			get
			{
				return this._fileName;
			}
			set
			{
				this._fileName = value;
			}
		}

		/// <summary>
		/// Get or set the type of worksheets
		/// </summary>
		private string _type;
		public string Type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		/// <summary>
		/// Get or set the name of the sheet
		/// </summary>
		private string _sheetName;
		public string SheetName
		{
			get
			{
				return this._sheetName;
			}
			// Renaming a sheet also renames each referenced pivot cache definition that already
			// has a non-empty sheet name. Definitions with an empty name keep it.
			set
			{
                this._sheetName = value;
                if (RefPivotCacheDefinitionList != null)
                {
                    IEnumerator<PivotCacheDefinition> refPivotCacheDefinitionEnu = RefPivotCacheDefinitionList.GetEnumerator();

                    while (refPivotCacheDefinitionEnu.MoveNext())
                    {
                        if (!string.IsNullOrEmpty(refPivotCacheDefinitionEnu.Current.Sheetname))
                        {
                            refPivotCacheDefinitionEnu.Current.Sheetname = this._sheetName; 
                        }
                    }
                }
			}
        }

		/// <summary>
		/// Get or set the order of the sheet
		/// </summary>
		private int _sheetOrder;
		public int SheetOrder
		{
			get
			{
				return this._sheetOrder;
			}
			set
			{
				this._sheetOrder = value;
			}
		}

		/// <summary>
		/// Get or set the rId
		/// </summary>
		private string _rId;
		public string RId
		{
			get
			{
				return this._rId;
			}
			set
			{
				this._rId = value;
			}
		}

        /// <summary>
        /// Gets or sets the ref pivot cacheDefinition list.
        /// </summary>
        /// <value>The ref pivot cacheDefinition list.</value>
        public IList<PivotCacheDefinition> RefPivotCacheDefinitionList { get; set; }

        private bool _isHidden = false;

        public bool IsHidden
        {
            get { return this._isHidden; }
            set { this._isHidden = value; }
        }

		/// <summary>
		/// Populate the WorkSheetSummary
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="hide"></param>
		/// <param name="strType"></param>
		/// <param name="sheetname"></param>
		/// <param name="sheetorder"></param>
		/// <param name="rid"></param>
		public void SetAttribute(string filename, bool hide, string strType, string sheetname, int sheetorder, string rid)
		{
			if (filename != null)
			{
				this._fileName = filename;
			}
			this.IsHidden = hide;
			if (strType != null)
			{
				this.Type = strType;
			}
			if (sheetname != null)
			{
				this._sheetName = sheetname;
			}
			this._sheetOrder = sheetorder;
			if (rid != null)
			{
				this._rId = rid;
			}

		}

	}

}
