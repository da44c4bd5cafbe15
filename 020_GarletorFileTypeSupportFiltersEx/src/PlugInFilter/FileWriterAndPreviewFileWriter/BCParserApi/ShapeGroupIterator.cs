/*
 * Builds a ShapeGroupWrapper from a group XML element and attaches it to the worksheet, chart or
 * enclosing group that contains it. BuildObj walks the element's children. Shape-like children go
 * to the iterator that WriterFactory returns for their name, nested group elements recurse, and
 * alternativetext is applied to the last collected shape. Only after all children are handled is
 * the group appended to the parent's collection and the parent's PreviousCollection set to
 * SHAPE_COLLECTION. A parent of any other class name is ignored.
 */
using System;
using System.Collections;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Sheet;
using Garletor.FileTypeSupport.Filters.Excel.Factory;

namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter.BCParserApi
{
    internal class ShapeGroupIterator : WriterIterator
    {
        #region Code from DocumentWriter
        // Iterating shape group element component
        public override void BuildObj(ResourceWrapper parent, XPathNavigator xPathNavigator, FilterFactory filterFactory)
        {
            //Shaper wrapper,worksheetwrapper,chartwrapper
            if (parent.GetType().Name.Equals("WorksheetWrapper") || parent.GetType().Name.Equals("ShapeGroupWrapper") || parent.GetType().Name.Equals("ChartWrapper"))
            {
                // The group wrapper is created before the loop so that child shapes and nested
                // groups can use it as their parent.
                ShapeGroupWrapper shapeGroupWrapper = (ShapeGroupWrapper)filterFactory.GetWrapper("ShapeGroupWrapper");
                XPathNodeIterator nodeIterator = xPathNavigator.SelectChildren(XPathNodeType.All);
                while (nodeIterator.MoveNext())
                {
                    // All six names take one path: the factory supplies the iterator for the name,
                    // and this group is passed as its parent.
                    if (nodeIterator.Current.Name == "autoshape" || nodeIterator.Current.Name == "textbox" || nodeIterator.Current.Name == "wordart"
                             || nodeIterator.Current.Name == "diagram" || nodeIterator.Current.Name == "hyperlink" || nodeIterator.Current.Name == "chartshape")
                    {
                        WriterIterator shapeGroupComponent = WriterFactory.GetIterator(nodeIterator.Current.Name);
                        shapeGroupComponent.BuildObj(shapeGroupWrapper, nodeIterator.Current, filterFactory);
                    }
                    else if (nodeIterator.Current.Name == "group")
                    {
                        // The recursive call sees this group as a ShapeGroupWrapper parent and
                        // takes that branch below, so the inner group lands in this group's
                        // ShapeCollection and nesting follows the XML.
                        BuildObj(shapeGroupWrapper, nodeIterator.Current, filterFactory);
                    }
                    else if (nodeIterator.Current.Name == "alternativetext" && shapeGroupWrapper.ShapeCollection != null)
                    {
                        //Previously handled shape receives the alternative text
                        BaseShapeWrapper baseComp = (BaseShapeWrapper)shapeGroupWrapper.ShapeCollection[shapeGroupWrapper.ShapeCollection.Count - 1];
                        // Alternative text goes to the last entry in ShapeCollection and is
                        // skipped while that collection is still null. Only the first
                        // alternativetext is kept, because a later one finds AltText already set.
                        if (baseComp.AltText == null)
                        {
                            baseComp.AltText = new Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ContentStreamWrapper.AltTextPropertyWrapper();
                            // Value is the concatenated text of the element and all its
                            // descendants.
                            baseComp.AltText.Content = nodeIterator.Current.Value;
                        }
                    }
                }
                // Adding to shape group, chart or worksheet.
                if (parent.GetType().Name.Equals("ShapeGroupWrapper"))
                {
                    // Here the group is attached to an enclosing group, the case reached through
                    // the recursion above.
                    ShapeGroupWrapper childShapeGroupWrapper = parent as ShapeGroupWrapper;
                    //Add object to its collection
                    if (childShapeGroupWrapper != null)
                    {
                        if (childShapeGroupWrapper.ShapeCollection == null)
                        {
                            childShapeGroupWrapper.ShapeCollection = new ArrayList();
                        }
                        childShapeGroupWrapper.ShapeCollection.Add(shapeGroupWrapper);
                        childShapeGroupWrapper.PreviousCollection = "SHAPE_COLLECTION";
                    }
                }
                else if (parent.GetType().Name.Equals("ChartWrapper"))
                {
                    // A chart keeps its groups in ShapeCollection, which is created on first use.
                    ChartWrapper childChartWrapper = parent as ChartWrapper;
                    //Add object to its collection
                    if (childChartWrapper != null)
                    {
                        if (childChartWrapper.ShapeCollection == null)
                        {
                            childChartWrapper.ShapeCollection = new ArrayList();
                        }
                        childChartWrapper.ShapeCollection.Add(shapeGroupWrapper);
                        childChartWrapper.PreviousCollection = "SHAPE_COLLECTION";
                    }
                }
                else if (parent.GetType().Name.Equals("WorksheetWrapper"))
                {
                    // A worksheet keeps its groups in CellShapeCollection rather than in a
                    // ShapeCollection.
                    WorksheetWrapper shapeWorksheet = parent as WorksheetWrapper;
                    if (shapeWorksheet != null)
                    {
                        if (shapeWorksheet.CellShapeCollection == null)
                        {
                            shapeWorksheet.CellShapeCollection = new ArrayList();
                        }
                        shapeWorksheet.CellShapeCollection.Add(shapeGroupWrapper);
                        // The marker is set only when the group is actually attached; if the cast
                        // fails, the parent keeps its previous value.
                        shapeWorksheet.PreviousCollection = "SHAPE_COLLECTION";
                    }
                }
            }
        }
        #endregion
    }
}
