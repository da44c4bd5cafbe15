/*
 * Turns a comment XML element into a comment object holding one paragraph and attaches it to the
 * cell most recently added to a worksheet.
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
	internal class CommentIterator:WriterIterator		
	{
		public override void BuildObj(ResourceWrapper parent,System.Xml.XPath.XPathNavigator xPathNavigator, FilterFactory filterFactory)
		{
			// A non-worksheet parent throws; a worksheet whose collection is missing, or whose
			// last entry is not a cell, such as a chart, gets no comment and no error.
			if(parent.GetType().Name.Equals("WorksheetWrapper"))
			{
				WorksheetWrapper worksheet =
					(WorksheetWrapper)parent;

				if(worksheet.CellShapeCollection != null)
				{
					//currently comments can only be assigned to a cell
					CellWrapper cell = 
						worksheet.CellShapeCollection[worksheet.CellShapeCollection.Count - 1] as CellWrapper;

					if(cell != null)
					{
						CommentWrapper comment = 
							(CommentWrapper)filterFactory.GetWrapper("CommentWrapper");

						IterateComment(comment, xPathNavigator, filterFactory);

						cell.CommentWrapper = comment;
					}
				}
			}

			else
			{
				throw new Exception(
					"The target document cannot be created because a mismatch with the source document has been detected.");
			}
		}

		/// <summary>
		/// Builds one paragraph whose run may start with the character properties read from the
		/// comment node, then lets IterateComponentList process the node's children with the
		/// paragraph as parent, and stores the paragraph as the comment's content.
		/// </summary>
		private void IterateComment(ResourceWrapper parent, XPathNavigator xPathNavigator, FilterFactory filterFactory)
		{
			ParagraphWrapper paragraph = 
				(ParagraphWrapper) filterFactory.GetWrapper("ParagraphWrapper");
			CharPropertyWrapper oldProperties = null;

			paragraph.Run = new ArrayList();

			// Read with null previous properties; properties without a cell style are not added to
			// the run.
			CharPropertyWrapper newProperties = 
				(CharPropertyWrapper)filterFactory.GetWrapper(xPathNavigator, oldProperties, "CharPropertyWrapper", false);

			if(newProperties.CellStyle != null)
			{
				paragraph.Run.Add(
					newProperties);
			}

			IterateComponentList(paragraph, xPathNavigator, filterFactory);

			((CommentWrapper)parent).ContentStreamCollection = paragraph;
		}		
	}
}
