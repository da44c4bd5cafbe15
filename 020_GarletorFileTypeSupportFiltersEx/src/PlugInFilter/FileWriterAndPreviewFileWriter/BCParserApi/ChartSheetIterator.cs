/*
 * Builds a chart sheet from its XML element and appends it to the document's chart sheet
 * collection, creating that collection on first use.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using Garletor.FileTypeSupport.Framework.BilViewer;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Sheet;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ContentStreamWrapper;

namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter.BCParserApi
{
	internal class ChartSheetIterator:WriterIterator		
	{
		public override void BuildObj(ResourceWrapper parent,System.Xml.XPath.XPathNavigator xPathNavigator, FilterFactory filterFactory)
		{
			// Only a document collection may own a chart sheet; any other parent throws, unlike
			// ChartIterator, which ignores unknown parents.
			if(parent.GetType().Name.Equals("DocumentCollectionWrapper"))
			{

				DocumentCollectionWrapper document = 
					(DocumentCollectionWrapper) parent;

				if(document.ChartSheetCollection == null)
				{
					document.ChartSheetCollection = 
						new ArrayList();
				}

				ChartSheetWrapper chartSheet = 
					(ChartSheetWrapper) filterFactory.GetWrapper("ChartSheetWrapper");

				// Child elements are iterated into the chart sheet before it is added to the
				// document, so it is complete when it joins the collection.
				IterateComponentList(chartSheet, xPathNavigator, filterFactory);

				document.ChartSheetCollection.Add(
					chartSheet);
			}

			else
			{
				throw new Exception(
					"The target document cannot be created because a mismatch with the source document has been detected.");
			}
		}

	}
}
