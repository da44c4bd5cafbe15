/*
 * Builds a text box wrapper and attaches it to a worksheet, shape group, chart or macro sheet
 * parent during the writer's walk over the XPath tree. The wrapper comes from the factory, and
 * createshapeContent makes sure its paragraph list exists. IterateComponentList is then given the
 * wrapper, so its nested content is built before it is attached. A worksheet receives the text box
 * in its cell shape list and the other parents in their shape list. Every branch sets
 * PreviousCollection to SHAPE_COLLECTION, and other parent kinds raise an exception.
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
    ///Used to Iterate the TextBox.
    /// </summary>
    public class TextBoxIterator:WriterIterator
    {
        /// <summary>
        /// Recursively builds the objects for TextBox.
        /// </summary>
        /// <param name="parent"> Parent ResourceWrapper Object.</param>
        /// <param name="xPathNavigator">XPathNavigator Object.</param>
        /// <param name="filterFactory">FilterFactory Object.</param>
        public override void BuildObj(ResourceWrapper parent, XPathNavigator xPathNavigator, FilterFactory filterFactory)
        {
            // Chart parents are accepted here as well. Matching is by simple type name only, so
            // derived types do not pass.
            if (parent.GetType().Name.Equals("WorksheetWrapper") || parent.GetType().Name.Equals("ShapeGroupWrapper") || parent.GetType().Name.Equals("ChartWrapper") || parent.GetType().Name.Equals("MacroSheetWrapper"))
            {

                // The cast throws InvalidCastException if the factory's TextBoxWrapper key yields
                // another type.
                TextBoxWrapper textBoxWrapper = ((TextBoxWrapper)filterFactory.GetWrapper("TextBoxWrapper"));
                // This runs before IterateComponentList, so the wrapper already has a non-null
                // paragraph list when its components are built.
                createshapeContent(textBoxWrapper, xPathNavigator);
                IterateComponentList(textBoxWrapper, xPathNavigator, filterFactory);

                if (parent.GetType().Name.Equals("ShapeGroupWrapper"))
                {

                    // After the name check, this cast is null only for a same-named type from
                    // elsewhere, and in that case nothing is attached.
                    ShapeGroupWrapper shapeGroupWrapper = parent as ShapeGroupWrapper;

                    if (shapeGroupWrapper != null)
                    {
                        if (shapeGroupWrapper.ShapeCollection == null)
                        {
                            shapeGroupWrapper.ShapeCollection = new ArrayList();
                        }
                        shapeGroupWrapper.ShapeCollection.Add(textBoxWrapper);
                        shapeGroupWrapper.PreviousCollection = "SHAPE_COLLECTION";
                    }
                }
                else if (parent.GetType().Name.Equals("ChartWrapper"))
                {
                    ChartWrapper chartWrapper = parent as ChartWrapper;
                    if (chartWrapper != null)
                    {
                        if (chartWrapper.ShapeCollection == null)
                        {
                            chartWrapper.ShapeCollection = new ArrayList();
                        }
                        chartWrapper.ShapeCollection.Add(textBoxWrapper);
                        // For charts, as for shape groups and macro sheets, the text box goes into
                        // ShapeCollection and the marker is set to SHAPE_COLLECTION.
                        chartWrapper.PreviousCollection = "SHAPE_COLLECTION";
                    }
                }
                else if (parent.GetType().Name.Equals("WorksheetWrapper"))
                {
                    // Worksheets hold text boxes in the cell shape list, not in a ShapeCollection
                    // as the other parents do.
                    WorksheetWrapper worksheetWrapper = parent as WorksheetWrapper;

                    if (worksheetWrapper != null)
                    {
                        if (worksheetWrapper.CellShapeCollection == null)
                        {
                            worksheetWrapper.CellShapeCollection = new ArrayList();
                        }
                        worksheetWrapper.CellShapeCollection.Add(textBoxWrapper);
                        worksheetWrapper.PreviousCollection = "SHAPE_COLLECTION";
                    }
                }
                else if (parent.GetType().Name.Equals("MacroSheetWrapper"))
                {
                    MacroSheetWrapper macroSheetWrapper = parent as MacroSheetWrapper;
                    if (macroSheetWrapper != null)
                    {
                        if (macroSheetWrapper.ShapeCollection == null)
                        {
                            macroSheetWrapper.ShapeCollection = new ArrayList();
                        }
                        macroSheetWrapper.ShapeCollection.Add(textBoxWrapper);
                        macroSheetWrapper.PreviousCollection = "SHAPE_COLLECTION";
                    }
                }
            }
            else
            {
                // This is reached for any parent kind not named above. No wrapper has been
                // requested or attached by then.
                throw (new Exception("The target document cannot be created because a mismatch with the source document has been detected."));
            }
        }

        /// <summary>
        /// Creates Shape Content Of TextBoxWrapper.
        /// </summary>
        /// <param name="textBoxWrapper">object of TextBoxWrapper</param>
        /// <param name="xPathNavigator">XPathNavigator Object.</param>
        private static void createshapeContent(TextBoxWrapper textBoxWrapper, XPathNavigator xPathNavigator)
        {
            // An empty paragraph list is created only when none is set. An existing list is left
            // untouched, so a second call changes nothing.
            if (textBoxWrapper.ParagraphCollection == null)
            {
                textBoxWrapper.ParagraphCollection = new ArrayList();
            }
        }
    }
}
