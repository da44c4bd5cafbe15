/*
 * Builds a MacroSheetWrapper from a macro sheet XML element and attaches it to the document
 * collection. The parent must be a DocumentCollectionWrapper, matched by exact class name. The new
 * wrapper is filled through the inherited IterateComponentList before it is appended to
 * MacroSheetCollection. Any other parent aborts the build with an exception.
 */
using System;
using System.Collections;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Sheet;
using Garletor.FileTypeSupport.Filters.Excel.Factory;

namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter.BCParserApi
{
    internal class MacroSheetIterator : WriterIterator
    {
        #region Code from DocumentWriter
        // Iterating macro sheet element child component
        public override void BuildObj(ResourceWrapper parent, XPathNavigator xPathNavigator, FilterFactory filterFactory)
        {
            //Documentwrapper
            if (parent.GetType().Name.Equals("DocumentCollectionWrapper"))
            {
                DocumentCollectionWrapper documentWrapper = (DocumentCollectionWrapper)parent;
                // MacroSheetCollection is created for the first macro sheet, and later sheets are
                // appended in document order.
                if (documentWrapper.MacroSheetCollection == null)
                {
                    documentWrapper.MacroSheetCollection = new ArrayList();
                }
                MacroSheetWrapper macroSheetWrapper = (MacroSheetWrapper)filterFactory.GetWrapper("MacroSheetWrapper");
                // The children are processed first, so the sheet is appended only after its
                // content has been built.
                IterateComponentList(macroSheetWrapper, xPathNavigator, filterFactory);
                documentWrapper.MacroSheetCollection.Add(macroSheetWrapper);
            }
            else
            {
                throw new Exception("The target document cannot be created because a mismatch"
                    + " with the source document has been detected.");
            }
        }
        #endregion
    }
}
