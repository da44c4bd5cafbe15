using System;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Sheet;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ContentStreamWrapper;

namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter.BCParserApi
{
    /// <summary>
    /// Turns a cell element of the intermediate XML into a CellWrapper and attaches it to the
    /// owning worksheet or macro sheet.
    /// </summary>
    internal class CellIterator : WriterIterator
    {
        #region IWriterIterator Members

        /// <summary>
        /// For Building the List
        /// </summary>
        /// <param name="parent">Using For Cell , the parent will always be the worksheet</param>
        /// <param name="xPathNavigator"></param>
        /// <param name="filterFactory"></param>
        public override void BuildObj(ResourceWrapper parent, XPathNavigator xPathNavigator, FilterFactory filterFactory)
        {
            // The parent is matched by exact runtime type name, so a subclass of WorksheetWrapper
            // or MacroSheetWrapper falls through to the exception below.
            if (parent.GetType().Name.Equals("WorksheetWrapper"))
            {
                CellWrapper cell = (CellWrapper)filterFactory.GetWrapper("CellWrapper");
                // Only worksheet cells are checked for the empty styled form; macro sheet cells
                // skip this check and can never be flagged empty here.
                CheckForEmptyCellType(cell, xPathNavigator);
                createCellContent(cell, xPathNavigator);
                // Runs after the cell content exists, so child elements can append their runs to
                // the paragraph created just above.
                IterateComponentList(cell, xPathNavigator, filterFactory);
                WorksheetWrapper worksheet = parent as WorksheetWrapper;
                if (worksheet != null)
                {
                    // Cells and shapes share this list, so their relative order is kept as read
                    // from the XML.
                    if (worksheet.CellShapeCollection == null)
                        worksheet.CellShapeCollection = new System.Collections.ArrayList();
                    worksheet.CellShapeCollection.Add(cell);
                    // Records that the last item added was a cell, for code that later inspects
                    // PreviousCollection.
                    worksheet.PreviousCollection = WriterConst.CELL_COLLECTION;
                }
            }
            else if (parent.GetType().Name.Equals("MacroSheetWrapper"))
            {
                CellWrapper cell = (CellWrapper)filterFactory.GetWrapper("CellWrapper");

                createCellContent(cell, xPathNavigator);

                //To Iterate the List
                IterateComponentList(cell, xPathNavigator, filterFactory);
                MacroSheetWrapper macroSheet = parent as MacroSheetWrapper;
                if (macroSheet != null)
                {
                    //Checks whether the MacroSheetWrapper Has cellCollection
                    if (macroSheet.CellCollection == null)
                        macroSheet.CellCollection = new System.Collections.ArrayList();
                    //adds to the cell collection
                    macroSheet.CellCollection.Add(cell);
                    //sets the previous collection property
                    macroSheet.PreviousCollection = WriterConst.CELL_COLLECTION;
                }
            }
            else
            {
                // Any other parent means the XML does not match the source structure, so writing
                // stops instead of dropping the cell.
                throw new Exception("The target document cannot be created because a mismatch with the source document has been detected.");
            }
        }
        
        /// <summary>
        /// Some formatted cells in worksheets are sent from BackEnd as 
        /// empty styled celltags. There should not be any content in the
        /// celltag. We are setting the the isEmpty flag to true.
        /// In case there is content, an exception is thrown because there 
        /// should not be any content in a styled celltag.
        /// </summary>
        /// <param name="cellWrapper">CellWrapper instance to set isEmpty flag in</param>
        /// <param name="xPathNavigator">XpathNavigator object corresponding to current cell tag in the xml</param>
        private static void CheckForEmptyCellType(CellWrapper cellWrapper, XPathNavigator xPathNavigator)
        {
            if (xPathNavigator != null)
            {
                // Reads the attribute through a clone so the caller's navigator stays on the cell
                // element.
                XPathNavigator xPathNavigatorClone = xPathNavigator.Clone();
                string cellType = xPathNavigatorClone.GetAttribute(WriterConst.ATTRIB_CELLTYPE, "");
                if (!string.IsNullOrEmpty(cellType))
                {
                    // A cell carrying a cell type attribute must have no children; if it has any,
                    // writing stops with the mismatch exception.
                    if (xPathNavigator.HasChildren == true)
                        throw new Exception("The target document cannot be created because a mismatch with the source document has been detected.");

                    cellWrapper.IsEmpty = true;
                }
            }
        }

        /// <summary>
        /// For setting the Character Property and Paragraph in the cellContent
        /// </summary>
        /// <param name="cellWrapper"></param>
        /// <param name="xPathNavigator"></param>
        private static void createCellContent(CellWrapper cellWrapper, XPathNavigator xPathNavigator)
        {
            // Reuses a paragraph the wrapper may already hold, so a repeat call appends runs
            // rather than replacing them.
            ParagraphWrapper para = (ParagraphWrapper)cellWrapper.CellContent;

            if (para == null)
                para = new ParagraphWrapper();

            if ( para.Run == null)
                para.Run = new System.Collections.ArrayList(); 
            
            //Creates a CharPropertyWrapper which denotes the CellStyle
            CharPropertyWrapper charPropertyWrapper  = null;
            //Sets the cellStyle Attributes at the CharPropertyWrapper which denotes the CellStyle
            if (charPropertyWrapper == null)
            {
                // Built directly from the cell element with no inherited properties, so it carries
                // the cell's own style.
                charPropertyWrapper = new CharPropertyWrapper(xPathNavigator, charPropertyWrapper,false);
            }
            // The cell style entry goes in first; CharacterIterator later takes index 0 of this
            // run list as the properties that nested runs inherit.
            para.Run.Add(charPropertyWrapper);
                                 
            //Adds the TextContent to the CellContent
            if (!xPathNavigator.HasChildren && (!string.IsNullOrEmpty(xPathNavigator.Value)))
            {
                // Only a leaf cell with plain text gets its text here; cells with children get
                // text through IterateComponentList.
                AddToContent(para.Run, xPathNavigator.Value);
            }
            cellWrapper.CellContent = para;
        }
        #endregion
    }
}
