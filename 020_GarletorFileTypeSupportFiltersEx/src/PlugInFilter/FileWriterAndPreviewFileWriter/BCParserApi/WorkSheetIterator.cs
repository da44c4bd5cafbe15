/*
 * Adds one worksheet wrapper to a document collection parent while walking the XPath tree. The
 * factory supplies the wrapper, IterateComponentList builds its contents, and the wrapper is then
 * appended to the collection's worksheet list, so sheets appear in the order they are visited. Any
 * other parent raises an exception.
 */
using System;
using System.Collections;

using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Sheet;
namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter.BCParserApi
{
    /// <summary>
    /// this class is used to iterate the worksheets.
    /// </summary>
    class WorkSheetIterator:WriterIterator
    {
       /// <summary>
       /// Recursively builds the objects for worksheet.
       /// </summary>
       /// <param name="parent"> Parent ResourceWrapper Object.</param>
        /// <param name="xPathNavigator">XPathNavigator Object.</param>
        /// <param name="filterFactory">FilterFactory Object.</param>
        public override void BuildObj(ResourceWrapper parent, XPathNavigator xPathNavigator, FilterFactory filterFactory)
        {
            if (parent.GetType().Name.Equals("DocumentCollectionWrapper"))
            {
                // This is reached only after the name check. A type that is merely named
                // DocumentCollectionWrapper would throw InvalidCastException here.
                DocumentCollectionWrapper documentCollectionWrapper = (DocumentCollectionWrapper)parent;
                if (documentCollectionWrapper.WorkSheetCollection == null)
                {
                    // The list is created on the first worksheet, and later sheets are appended to
                    // the same list.
                    documentCollectionWrapper.WorkSheetCollection = new ArrayList();
                }
                WorksheetWrapper worksheetWrapper = (WorksheetWrapper)filterFactory.GetWrapper("WorksheetWrapper");
                // The sheet's contents are built completely before the sheet is added to the
                // collection.
                IterateComponentList(worksheetWrapper, xPathNavigator,filterFactory);
                documentCollectionWrapper.WorkSheetCollection.Add(worksheetWrapper);
            }
            else
            {
                throw (new Exception("The target document cannot be created because a mismatch with the source document has been detected."));
            }

        }
    }
}
