/*
 * Builds a WordArt wrapper for a worksheet, shape group, macro sheet or chart parent and fills its
 * paragraph list before attaching it. The factory supplies the wrapper. Its paragraph list is
 * created if missing and passed with the navigator and factory to createshapeContent, and the
 * returned list replaces it. IterateComponentList then builds the remaining content. The finished
 * wrapper is appended to the parent's shape list, or to the cell shape list for a worksheet, and
 * PreviousCollection is set to SHAPE_COLLECTION.
 */
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Sheet;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using System.Collections;

using System.Xml.XPath;
namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter.BCParserApi
{
    /// <summary>
    /// Used to iterate the wordarts.
    /// </summary>
    class WordartIterator:WriterIterator
    {
        /// <summary>
        /// Recursively builds the objects for wordart.
        /// </summary>
        /// <param name="parent"> Parent ResourceWrapper Object.</param>
        /// <param name="xPathNavigator">XPathNavigator Object.</param>
        /// <param name="filterFactory">FilterFactory Object.</param>
        public override void BuildObj(ResourceWrapper parent, XPathNavigator xPathNavigator, FilterFactory filterFactory)
        {
            // Holds the list returned by createshapeContent, and stays null when the parent is not
            // one of the accepted kinds.
            ArrayList paragraphCollection = null;
            // Parents are matched by type name. If the parent is none of these four kinds, this
            // method returns without building or attaching anything and raises no exception.
            if (parent.GetType().Name.Equals("WorksheetWrapper") || parent.GetType().Name.Equals("ShapeGroupWrapper") || parent.GetType().Name.Equals("MacroSheetWrapper") || parent.GetType().Name.Equals("ChartWrapper"))
            {

                // The cast throws InvalidCastException if the factory's WordArtWrapper key yields
                // another type.
                WordArtWrapper wordArtWrapper = ((WordArtWrapper)filterFactory.GetWrapper("WordArtWrapper"));
                // This makes sure createshapeContent always receives a list rather than null as
                // its input.
                if (wordArtWrapper.ParagraphCollection == null)
                {
                    wordArtWrapper.ParagraphCollection = new ArrayList();
                }
                paragraphCollection = createshapeContent(wordArtWrapper.ParagraphCollection, xPathNavigator, filterFactory);
                // The returned list replaces the one passed in, so whatever createshapeContent
                // returns, even a different instance, becomes the wrapper's paragraph list.
                wordArtWrapper.ParagraphCollection = paragraphCollection;
                // Components are iterated only after the paragraph list has been set, and before
                // the wrapper is attached.
                IterateComponentList(wordArtWrapper, xPathNavigator, filterFactory);


                if (parent.GetType().Name.Equals("ShapeGroupWrapper"))
                {

                    // After the name check, this cast is null only for a same-named type from
                    // elsewhere, and in that case attaching is skipped.
                    ShapeGroupWrapper shapeGroupWrapper = parent as ShapeGroupWrapper;

                    if (shapeGroupWrapper != null)
                    {
                        if (shapeGroupWrapper.ShapeCollection == null)
                        {
                            shapeGroupWrapper.ShapeCollection = new ArrayList();
                        }
                        shapeGroupWrapper.ShapeCollection.Add(wordArtWrapper);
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
                        chartWrapper.ShapeCollection.Add(wordArtWrapper);
                        chartWrapper.PreviousCollection = "SHAPE_COLLECTION";
                    }
                }
                else if (parent.GetType().Name.Equals("WorksheetWrapper"))
                {
                    // Worksheet parents take WordArt in the cell shape list, while the other three
                    // parents use ShapeCollection.
                    WorksheetWrapper worksheetWrapper = parent as WorksheetWrapper;
                    if (worksheetWrapper != null)
                    {
                        if (worksheetWrapper.CellShapeCollection == null)
                        {
                            worksheetWrapper.CellShapeCollection = new ArrayList();
                        }
                        worksheetWrapper.CellShapeCollection.Add(wordArtWrapper);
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
                        macroSheetWrapper.ShapeCollection.Add(wordArtWrapper);
                        // Every branch here sets the marker to SHAPE_COLLECTION, including
                        // worksheets and macro sheets.
                        macroSheetWrapper.PreviousCollection = "SHAPE_COLLECTION";
                    }
                }
            }
        }
    }
}
