/*
 * Holds the workbook level of the logical tree: the worksheet, chart sheet and macro sheet wrapper
 * lists, plus document properties, default character properties and settings. The Add methods
 * create each list the first time they are called, and ReturnChildWrapperList later builds the
 * child order used for traversal: document properties first, then worksheets and chart sheets
 * merged according to SheetsInWorkBookOrder, then macro sheets. Accept passes the whole collection
 * to a build-output visitor's VisitLogicalCollection. GetCustomInfo turns the keys of
 * NodePartTable into a comma-terminated string.
 */
using System;
using System.Collections;
using System.Text;

using Garletor.FileTypeSupport.Filters.Excel.BuildOutputVisitor;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Sheet;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical;
using Garletor.FileTypeSupport.Filters.Excel.ExcelPlugInFilter;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical
{
	public class DocumentCollectionWrapper : ResourceWrapper
	{
		/// <summary>
		/// These lists stay null until the first matching Add call or a setter assigns them, and
		/// the merge methods in this class check for null before they read them.
		/// </summary>
		private ArrayList _workSheetCollection;
		private ArrayList _chartSheetCollection;
		private ArrayList _macroSheetCollection;
		private Settings _settings = null;
		private DocumentCollection _documentCollection = null;

		private CharPropertyWrapper _defaultCharProp;
		/// <summary>
		/// Defaults to ByIndex, so unless a caller changes it, worksheets and chart sheets are
		/// interleaved by each wrapper's SheetOrder.
		/// </summary>
		private ExtractionOrder _sheetsInWorkBookOrder = ExtractionOrder.ByIndex;

        private DocPropertyWrapper _docPropertyWrapper;

        /// <summary>
        /// The setter replaces the list reference outright, and later AddChartSheet calls append to
        /// whatever list was assigned here.
        /// </summary>
        public ArrayList ChartSheetCollection
        {
            get { return _chartSheetCollection; }
            set { _chartSheetCollection = value; }
        }

		public ArrayList WorkSheetCollection
		{
			get{return _workSheetCollection;}
            set { _workSheetCollection = value; }
		}

		public ExtractionOrder SheetsInWorkBookOrder
		{
			get{return _sheetsInWorkBookOrder;}
			set {_sheetsInWorkBookOrder = value;}
		}

		public ArrayList MacroSheetCollection
		{
			get{return _macroSheetCollection;}
            set { _macroSheetCollection = value; }
		}

		internal Settings Settings
		{
			get{return _settings;}
			set{_settings = value;}
		}

		public CharPropertyWrapper DefaultCharProp
		{
			get{return _defaultCharProp;}
			set{_defaultCharProp = value;}
		}

        public DocumentCollection DocumentCollection
        {
            get { return _documentCollection; }
            set { _documentCollection = value; }
        }
        
        /// <summary>
        /// Gets or Set doc pption wrapper
        /// </summary>
        public DocPropertyWrapper DocPropertyWrapper
        {
            get { return _docPropertyWrapper; }
            set { _docPropertyWrapper = value; }
        }

        /// <summary>
        /// Adds the new object to WorkSheetCollection
        /// </summary>

        /// <param name="newObject">The new object</param>
        public void AddWorkSheet(int workSheetOrder, ResourceWrapper newObject)
        {
            // Sheets are appended in call order; ByIndex ordering later comes from each wrapper's
            // SheetOrder, not from its position in this list.
            if (_workSheetCollection == null)
            {
                _workSheetCollection = new ArrayList();
            }
            _workSheetCollection.Add(newObject);
        }

        /// <summary>
        /// Adds the new object to ChartSheetCollection
        /// </summary>

        /// <param name="newObject">The new object</param>
        public void AddChartSheet(ResourceWrapper newObject)
        {
            if (_chartSheetCollection == null)
            {
                _chartSheetCollection = new ArrayList();
            }
            _chartSheetCollection.Add(newObject);
        } 

		/// <summary>
		/// Adds the new object to macroSheetCollection
		/// </summary>

		/// <param name="newObject">The new object</param>
		public void AddMacroSheet(int workSheetOrder, ResourceWrapper newObject)
		{
			// Goes through the property, which returns the same field, so this behaves like the
			// direct field checks in the other Add methods.
			if(MacroSheetCollection == null)
			{
				this._macroSheetCollection = new ArrayList();
			}

			_macroSheetCollection.Add(newObject);
		}

		/// <summary>
		/// Accepts an ILogicalFormatVisitor for traversing a DataContainer tree.
		/// </summary>
		/// <param name="wrapperVisitor"></param>
		public override void Accept(IExcelBuildOutputVisitor wrapperVisitor)
		{
			// A null visitor is ignored instead of causing an exception.
			if(wrapperVisitor != null)
			{
				wrapperVisitor.VisitLogicalCollection(this);
			}
		}

        /// <summary>
        /// Accepts an IDualVisitor for traversing a DataContainer tree.
        /// </summary>
        /// <param name="dualVisitor"></param>
        /// <param name="targetWrapper"></param>
        public override void Accept(IDualVisitor dualVisitor, IExcelLogicalMarkup trgPresentationWrapper)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Merges the worksheet and chartsheet collection as per the setting specified.
        /// </summary>
        /// <returns>Merged collection.</returns>
        public ArrayList MergeWorksheetAndChartsheetCollAsPerSetting()
        {
            // Starts empty, so an order value not handled below, or two null lists, gives an empty
            // list; the result is never null.
            ArrayList mergeList = new ArrayList();

            if (_sheetsInWorkBookOrder == ExtractionOrder.ByIndex)
            {
                // ByIndex interleaves both kinds by SheetOrder, while the other two orders keep
                // each kind's insertion order and only decide which block comes first. For
                // example, worksheets W1, W2 and chart sheet C1 give W1, W2, C1 under
                // ChartsheetAfterWorksheet and C1, W1, W2 under WorksheetAfterChartsheet.
                mergeList = MergeWorksheetAndChartsheetColl();
            }
            else if (_sheetsInWorkBookOrder == ExtractionOrder.ChartsheetAfterWorksheet)
            {
                if (WorkSheetCollection != null)
                {
                    // AddRange copies the references into the new list, so later changes to
                    // mergeList leave the stored collections untouched.
                    mergeList.AddRange(WorkSheetCollection);
                }

                if (ChartSheetCollection != null)
                {
                    mergeList.AddRange(ChartSheetCollection);
                }

            }
            else if (_sheetsInWorkBookOrder == ExtractionOrder.WorksheetAfterChartsheet)
            {
                if (ChartSheetCollection != null)
                {
                    mergeList.AddRange(ChartSheetCollection);
                }

                if (WorkSheetCollection != null)
                {
                    mergeList.AddRange(WorkSheetCollection);
                }

            }
            return mergeList;
        }

        /// <summary>
        /// Merges the worksheet and chartsheet collection.
        /// </summary>
        /// <returns>Merged collection.</returns>
        public ArrayList MergeWorksheetAndChartsheetColl()
        {
            // Works on a new combined list, so sorting it never reorders WorkSheetCollection or
            // ChartSheetCollection.
            ArrayList sheetList = new ArrayList();
            int count = 0, subCount = 0, countOrder = 0, subCountOrder = 0;

            ArrayList wrkSheetlist = WorkSheetCollection;
            ArrayList chkSheetlist = ChartSheetCollection;

            if (wrkSheetlist != null)
            {
                sheetList.AddRange(wrkSheetlist);
            }

            if (chkSheetlist != null)
            {
                sheetList.AddRange(chkSheetlist);
            }
            if (sheetList != null)
            {
                // Exchange sort into ascending SheetOrder: for each slot it scans every later
                // element and swaps whenever the slot's order is not smaller. For example, orders
                // 3, 1, 2 become 1, 3, 2 after slot 0 (3 swapped with 1), then 1, 2, 3 after slot
                // 1 (3 swapped with 2).
                for (; count < sheetList.Count; count++)
                {
                    subCount = count + 1;
                    while (subCount < sheetList.Count)
                    {
                        // Elements are told apart by their exact runtime type name, and anything
                        // not named WorksheetWrapper goes through the ChartSheetWrapper cast, so
                        // each element must be one of these two types. countOrder is read again on
                        // every pass, so after a swap the newly moved smaller element becomes the
                        // one compared.
                        if (sheetList[count].GetType().Name.Equals("WorksheetWrapper"))
                        {
                            WorksheetWrapper wks = (WorksheetWrapper)sheetList[count];
                            countOrder = wks.SheetOrder;
                        }
                        else
                        {
                            ChartSheetWrapper chk = (ChartSheetWrapper)sheetList[count];
                            countOrder = chk.SheetOrder;
                        }

                        if (sheetList[subCount].GetType().Name.Equals("WorksheetWrapper"))
                        {
                            WorksheetWrapper wks = (WorksheetWrapper)sheetList[subCount];
                            subCountOrder = wks.SheetOrder;
                        }
                        else
                        {
                            ChartSheetWrapper chk = (ChartSheetWrapper)sheetList[subCount];
                            subCountOrder = chk.SheetOrder;
                        }

                        // Because of >=, elements with equal SheetOrder are also swapped, so two
                        // sheets that both have order 2 come out in reverse of their input order.
                        if (countOrder >= subCountOrder)
                        {
                            object objTemp = sheetList[count];

                            sheetList[count] = sheetList[subCount];
                            sheetList[subCount] = objTemp;

                            subCount++;
                        }
                        else
                        {
                            subCount++;
                        }
                    }
                }
            }
            return sheetList;
        }

        /// <summary>
        /// Returns the collection of MacroSheetWrapper and Worksheet & ChartSheetWrappers(which are merged as per setting)
        /// </summary>
        /// <returns>Merged collection.</returns>
        public override ArrayList ReturnChildWrapperList()
        {
            // The merge always returns a fresh list, so the additions below never change the
            // stored collections.
            ArrayList mergedWrapperList = MergeWorksheetAndChartsheetCollAsPerSetting();

            if (MacroSheetCollection != null)
            {
                // Macro sheets always follow the merged worksheets and chart sheets, whatever the
                // extraction order.
                mergedWrapperList.AddRange(MacroSheetCollection);
            }

            if (DocPropertyWrapper != null)
            {
                // Inserting at index 0 after everything else has been added puts the document
                // properties ahead of all sheets; for example, W1, C1, M1 becomes DocProps, W1,
                // C1, M1.
                mergedWrapperList.Insert(0, DocPropertyWrapper);
            }
            return mergedWrapperList;
        }

        /// <summary>
        /// Gets the word art as the xml tag attribute value.
        /// </summary>
        /// <returns>String containing all the word art, separated by comma(,)</returns>
        public string GetWordArtPropertiesAttributes()
        {
            // Returns exactly what GetCustomInfo returns, including null when NodePartTable is
            // null.
            string strContent = GetCustomInfo();
            return strContent;
        }

        /// <summary>
        /// Get all the custom properties from node part table and write as an xml tag.
        /// </summary>
        /// <returns>String containing all the custom properties, separated by comma(,)</returns>
        public string GetCustomInfo()
        {
            // A null table gives null, while an empty table gives an empty string.
            if (NodePartTable == null)
            {
                return null;
            }
            StringBuilder strValue = new StringBuilder();
            ICollection customInfoNames = NodePartTable.Keys;
            // Each key is followed by a comma, in whatever order the table lists its keys, so keys
            // A and B give "A,B," with a trailing comma.
            foreach (object strKey in customInfoNames)
            {
                strValue.Append(strKey);
                strValue.Append(",");
            }
            return strValue.ToString();
        }
	}
}
