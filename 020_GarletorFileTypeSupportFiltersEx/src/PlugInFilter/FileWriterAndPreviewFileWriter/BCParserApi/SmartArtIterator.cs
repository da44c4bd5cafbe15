/*
 * Builds a SmartArt wrapper under a worksheet, shape group or macro sheet parent while the writer
 * walks the XPath tree. The parent's kind is decided by its simple type name, and any other parent
 * stops the build with an exception. The factory supplies the wrapper. IterateComponentList is
 * then given the wrapper, navigator and factory, so its inner content is handled first. Only after
 * that is the wrapper appended to the parent's list and the parent's PreviousCollection marker
 * updated.
 */
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Sheet;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using System.Collections;
using System;

using System.Xml.XPath;
namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter.BCParserApi
{
    /// <summary>
    /// Used to iterate the SmartArt.
    /// </summary>
   public class SmartArtIterator:WriterIterator
    {
       /// <summary>
       /// Recursively builds the objects for SmartArt.
       /// </summary>
       /// <param name="parent"> Parent ResourceWrapper Object.</param>
       /// <param name="xPathNavigator">XPathNavigator Object.</param>
       /// <param name="filterFactory">FilterFactory Object.</param>
       public override void BuildObj(ResourceWrapper parent, XPathNavigator xPathNavigator, FilterFactory filterFactory)
        {
        
            // Only the simple type name is compared, so a class derived from WorksheetWrapper, for
            // example, does not match and falls through to the exception below.
            if (parent.GetType().Name.Equals("WorksheetWrapper") || parent.GetType().Name.Equals("ShapeGroupWrapper") || parent.GetType().Name.Equals("MacroSheetWrapper"))
            {
                // The cast throws InvalidCastException if the factory returns something other than
                // a SmartArtWrapper for this key.
                SmartArtWrapper smartArtWrapper = (SmartArtWrapper)filterFactory.GetWrapper("SmartArtWrapper");
                // The SmartArt data list is created only when it is absent, so a list already on
                // the wrapper is kept and added to.
                if (smartArtWrapper.SmartArtDataWrapper == null)
                {
                    smartArtWrapper.SmartArtDataWrapper = new ArrayList();
                }
                // The wrapper's components are built here, before it is attached to any parent
                // list.
                IterateComponentList(smartArtWrapper, xPathNavigator, filterFactory);

                if (parent.GetType().Name.Equals("ShapeGroupWrapper"))
                {

                    // The name check already matched, so this cast yields null only for another
                    // type that shares the name, and the null check then skips attaching.
                    ShapeGroupWrapper shapeGroupWrapper = parent as ShapeGroupWrapper;

                    if (shapeGroupWrapper != null)
                    {
                        if (shapeGroupWrapper.ShapeCollection == null)
                        {
                            shapeGroupWrapper.ShapeCollection = new ArrayList();
                        }
                        // A shape group holds the SmartArt in its general shape list and sets the
                        // marker to SHAPE_COLLECTION.
                        shapeGroupWrapper.ShapeCollection.Add(smartArtWrapper);
                        shapeGroupWrapper.PreviousCollection = "SHAPE_COLLECTION";
                    }
                }
                if (parent.GetType().Name.Equals("ChartWrapper"))
                {
                    ChartWrapper chartWrapper = parent as ChartWrapper;
                    if (chartWrapper != null)
                    {
                        if (chartWrapper.ShapeCollection == null)
                        {
                            chartWrapper.ShapeCollection = new ArrayList();
                        }
                        chartWrapper.ShapeCollection.Add(smartArtWrapper);
                        chartWrapper.PreviousCollection = "SHAPE_COLLECTION";
                    }
                }

                else if (parent.GetType().Name.Equals("WorksheetWrapper"))
                {
                    // A worksheet keeps SmartArt in its cell shape list and sets the marker to
                    // SMARTART_COLLECTION, unlike the shape group case.
                    WorksheetWrapper worksheetWrapper = parent as WorksheetWrapper;
                    if (worksheetWrapper != null)
                    {
                        if (worksheetWrapper.CellShapeCollection == null)
                        {
                            worksheetWrapper.CellShapeCollection = new ArrayList();
                        }
                        worksheetWrapper.CellShapeCollection.Add(smartArtWrapper);
                        worksheetWrapper.PreviousCollection = "SMARTART_COLLECTION";
                    }

                }

                else if (parent.GetType().Name.Equals("MacroSheetWrapper"))
                {
                    // A macro sheet uses its plain shape list but, like a worksheet, sets the
                    // marker to SMARTART_COLLECTION.
                    MacroSheetWrapper macroSheetWrapper = parent as MacroSheetWrapper;
                    if (macroSheetWrapper != null)
                    {
                        if (macroSheetWrapper.ShapeCollection == null)
                        {
                            macroSheetWrapper.ShapeCollection = new ArrayList();
                        }
                        macroSheetWrapper.ShapeCollection.Add(smartArtWrapper);
                        macroSheetWrapper.PreviousCollection = "SMARTART_COLLECTION";
                    }

                }
            }
            else
            {
                // Any parent outside the accepted names ends the write here with a plain
                // Exception. The factory has not been asked for a wrapper at this point.
                throw (new Exception("The target document cannot be created because a mismatch with the source document has been detected."));
            }
        }
    }
}
