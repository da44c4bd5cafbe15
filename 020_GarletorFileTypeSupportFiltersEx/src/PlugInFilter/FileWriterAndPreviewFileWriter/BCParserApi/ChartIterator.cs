/*
 * Builds a chart object from a chart XML element and attaches it to the enclosing worksheet, chart
 * sheet or shape group. BuildObj gets a chart from the filter factory and makes sure it has a
 * summary. It then walks the element's children. Title and axis elements become label objects in
 * the matching summary collection. Nested shape elements go to the iterator the writer factory
 * returns for that name, and an alternativetext element sets text on the chart's last shape. The
 * finished chart is appended to the parent only after all children are processed.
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
	internal class ChartIterator:WriterIterator		
	{
		/// <summary>
		/// Parents are matched by exact runtime type name, so any other parent, including a derived
		/// type with another name, is ignored without error and no chart is added anywhere.
		/// </summary>
		public override void BuildObj(ResourceWrapper parent,System.Xml.XPath.XPathNavigator xPathNavigator, FilterFactory filterFactory)
		{
			if(parent.GetType().Name.Equals("WorksheetWrapper")
				|| parent.GetType().Name.Equals("ChartSheetWrapper")
				|| parent.GetType().Name.Equals("ShapeGroupWrapper"))
			{
				ChartWrapper chart = 
					(ChartWrapper)filterFactory.GetWrapper("ChartWrapper");

				// The summary is created before the loop because every label branch below writes
				// into one of its collections.
				if (chart.ChartSummary == null)
				{
					chart.ChartSummary = 
						new ChartSummaryWrapper();
				}

				ArrayList dummyList;

				// Selects every kind of child node, not only elements; nodes whose name matches no
				// branch, such as text or unknown elements, are skipped.
				System.Xml.XPath.XPathNodeIterator xmlIterator = xPathNavigator.SelectChildren(System.Xml.XPath.XPathNodeType.All);

				while(xmlIterator.MoveNext())
				{

					string currentElementName = xmlIterator.Current.Name;

					if(currentElementName.Equals("title"))
					{
						// Each collection is created only when first needed, so a chart with no
						// title element leaves it null, and repeated title elements each add one
						// more label.
						if(chart.ChartSummary.TitleRunCollection == null)
						{
							chart.ChartSummary.TitleRunCollection = 
								new ArrayList();
						}

						ChartLabelWrapper currentChartLabelWrapper = 
							new ChartLabelWrapper();

						currentChartLabelWrapper.Run = 
							new ArrayList();

						// The label's run list is passed to createshapeContent, and the list it
						// returns is then handed to ResetRunCollection; every label kind follows
						// this sequence.
						dummyList = 
							WriterIterator.createshapeContent(currentChartLabelWrapper.Run,
							xmlIterator.Current,
							filterFactory);

						currentChartLabelWrapper.ResetRunCollection(currentChartLabelWrapper, dummyList);

						chart.ChartSummary.TitleRunCollection.Add(
							currentChartLabelWrapper);
	
						// The label is added to the summary before its own child elements are
						// iterated with the label as parent.
						IterateComponentList(currentChartLabelWrapper, xmlIterator.Current, filterFactory);
					}
					else if(currentElementName.Equals("x-axis"))
					{
						if(chart.ChartSummary.XAxisRunCollection == null)
						{
							chart.ChartSummary.XAxisRunCollection =
								new ArrayList();
						}

						ChartLabelWrapper currentChartLabelWrapper = 
							new ChartLabelWrapper();

						currentChartLabelWrapper.Run = 
							new ArrayList();	

						dummyList = 
							WriterIterator.createshapeContent(currentChartLabelWrapper.Run,
							xmlIterator.Current,
							filterFactory);

						currentChartLabelWrapper.ResetRunCollection(currentChartLabelWrapper, dummyList);

						chart.ChartSummary.XAxisRunCollection.Add(
							currentChartLabelWrapper);

						IterateComponentList(currentChartLabelWrapper, xmlIterator.Current, filterFactory);
					}
					else if(currentElementName.Equals("y-axis"))
					{
						if(chart.ChartSummary.YAxisRunCollection == null)
						{
							chart.ChartSummary.YAxisRunCollection = 
								new ArrayList();
						}

						ChartLabelWrapper currentChartLabelWrapper = 
							new ChartLabelWrapper();

						currentChartLabelWrapper.Run = 
							new ArrayList();

						dummyList = 
							WriterIterator.createshapeContent(currentChartLabelWrapper.Run,
							xmlIterator.Current,
							filterFactory);

						currentChartLabelWrapper.ResetRunCollection(currentChartLabelWrapper, dummyList);

						currentChartLabelWrapper.Run = 
							dummyList;

						chart.ChartSummary.YAxisRunCollection.Add(
							currentChartLabelWrapper);
						IterateComponentList(currentChartLabelWrapper, xmlIterator.Current, filterFactory);
					}
					else if(currentElementName.Equals("z-axis"))
					{
						if(chart.ChartSummary.ZAxisRunCollection == null)
						{
							chart.ChartSummary.ZAxisRunCollection = 
								new ArrayList();
						}

						ChartLabelWrapper currentChartLabelWrapper = 
							new ChartLabelWrapper();

						currentChartLabelWrapper.Run = 
							new ArrayList();

						dummyList = 
							WriterIterator.createshapeContent(currentChartLabelWrapper.Run,
							xmlIterator.Current,
							filterFactory);

						currentChartLabelWrapper.ResetRunCollection(currentChartLabelWrapper, dummyList);

						chart.ChartSummary.ZAxisRunCollection.Add(
							currentChartLabelWrapper);
						IterateComponentList(currentChartLabelWrapper, xmlIterator.Current, filterFactory);
					}
					else if(currentElementName.Equals("axis"))
					{
						if(chart.ChartSummary.AxisRunCollection == null)
						{
							chart.ChartSummary.AxisRunCollection = 
								new ArrayList();
						}

						ChartLabelWrapper currentChartLabelWrapper = 
							new ChartLabelWrapper();

						currentChartLabelWrapper.Run = 
							new ArrayList();

						dummyList = 
							WriterIterator.createshapeContent(currentChartLabelWrapper.Run,
							xmlIterator.Current,
							filterFactory);

						currentChartLabelWrapper.ResetRunCollection(currentChartLabelWrapper, dummyList);

						chart.ChartSummary.AxisRunCollection.Add(
							currentChartLabelWrapper);
						IterateComponentList(currentChartLabelWrapper, xmlIterator.Current, filterFactory);
					}
					else if(currentElementName.Equals("autoshape")
						|| currentElementName.Equals("textbox")
						|| currentElementName.Equals("wordart")
						|| currentElementName.Equals("diagram")
						|| currentElementName.Equals("group")
						|| currentElementName.Equals("hyperlink")
						)
					{
						// Nested shapes are built by the iterator registered for the element name,
						// with the chart rather than the original parent as their parent.
						WriterIterator iterator = 
							WriterFactory.GetIterator(currentElementName);
						iterator.BuildObj(chart, xmlIterator.Current, filterFactory);
					}
					else if(currentElementName.Equals("alternativetext")
						&& (chart.ShapeCollection != null))
					{
                        // Alternative text applies to the most recently added entry of the chart's
                        // shape collection, so it must come after the shape it describes.
                        var lastShape = (BaseShapeWrapper)chart.ShapeCollection[chart.ShapeCollection.Count - 1];
						if (lastShape.AltText == null)
						{//currently only one alt text available in our gui
                            lastShape.AltText = new AltTextPropertyWrapper();
                            lastShape.AltText.Content = xmlIterator.Current.Value;
						}
					}
				}

				if(parent.GetType().Name.Equals("WorksheetWrapper"))
				{
					WorksheetWrapper worksheet = 
						parent as WorksheetWrapper;

					if(worksheet != null)
					{
						if(worksheet.CellShapeCollection == null)
						{
							worksheet.CellShapeCollection = 
								new ArrayList();
						}
	
						// Worksheet charts go into the same collection as cells, so a comment
						// element that follows finds this chart as the last entry and, since it is
						// not a cell, CommentIterator drops it.
						worksheet.CellShapeCollection.Add(chart);

						// The marker is set after each append so that it names the collection that
						// received the newest object.
						worksheet.PreviousCollection = "SHAPE_COLLECTION";
						
						return;
					}
				}

				else if(parent.GetType().Name.Equals("ChartSheetWrapper"))
				{
					ChartSheetWrapper chartSheet = 
						parent as ChartSheetWrapper;

					if(chartSheet != null)
					{
						if(chartSheet.ShapeCollection == null)
						{
							chartSheet.ShapeCollection = 
								new ArrayList();
						}

						chartSheet.ShapeCollection.Add(chart);

						chartSheet.PreviousCollection = "SHAPE_COLLECTION";
						
						return;
					}
				}

				else if(parent.GetType().Name.Equals("ShapeGroupWrapper"))
				{
					ShapeGroupWrapper shapeGroup = 
						parent as ShapeGroupWrapper;

					if(shapeGroup != null)
					{
						if(shapeGroup.ShapeCollection == null)
						{
							shapeGroup.ShapeCollection = 
								new ArrayList();
						}

						// Shape groups take the chart into their own shape collection, which lets
						// charts sit inside groups.
						shapeGroup.ShapeCollection.Add(chart);

						shapeGroup.PreviousCollection = "SHAPE_COLLECTION";
					}
				}
			}
		}

	}
}
