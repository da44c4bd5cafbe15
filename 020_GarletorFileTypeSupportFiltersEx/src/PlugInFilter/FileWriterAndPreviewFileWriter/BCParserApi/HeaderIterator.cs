/*
 * Builds the header part of a sheet's logical model from an XML header element. BuildObj accepts a
 * worksheet, macro sheet or chart sheet wrapper. It asks the FilterFactory for a
 * HeaderFooterWrapper, records the element's type attribute and passes the wrapper to
 * IterateheaderSegments. That method turns each leftheader, centerheader or rightheader child into
 * a HeaderFooterSummayWrapper tagged Left, Center or Right. Each summary is filled by
 * IterateContent, which reads character properties from the segment's first child and then hands
 * the segment to the inherited IterateComponentList. The finished header is appended to the
 * sheet's HeaderCollection.
 */
using System;
using System.Collections;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.Sheet;
using Garletor.FileTypeSupport.Filters.Excel.Factory;

namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter.BCParserApi
{
    /// <summary>
    /// Summary description for HeaderIterator.
    /// </summary>
    internal class HeaderIterator : WriterIterator
    {
        #region Code from DocumentWriter
        // Iterating worksheet header child componenet
        public override void BuildObj(ResourceWrapper parent, XPathNavigator xPathNavigator, FilterFactory filterFactory)
        {
            //worksheet wrapper,chartsheetwrapper,macrosheetwrapper

            if (parent.GetType().Name.Equals("WorksheetWrapper") || parent.GetType().Name.Equals("ChartSheetWrapper") || parent.GetType().Name.Equals("MacroSheetWrapper"))
            {
                // The parent is matched by exact runtime class name, so a subclass with a
                // different name reaches the exception below. The three branches differ only in
                // which sheet type the parent is cast to.
                if (parent.GetType().Name.Equals("WorksheetWrapper"))
                {
                    // A wrapper is requested from the factory for each header element, and it is
                    // appended to the sheet only once, after its segments are filled.
                    HeaderFooterWrapper headerFooterWrapper = (HeaderFooterWrapper)filterFactory.GetWrapper("HeaderFooterWrapper");
                    WorksheetWrapper worksheetWrapper = parent as WorksheetWrapper;
                    if (worksheetWrapper != null)
                    {
                        // HeaderCollection is created the first time a header is added to this
                        // sheet, and later headers reuse it.
                        if (worksheetWrapper.HeaderCollection == null)
                        {
                            worksheetWrapper.HeaderCollection = new ArrayList();
                        }
                        // GetAttribute returns an empty string when the element has no type
                        // attribute, so Type is not null after this line.
                        headerFooterWrapper.Type = xPathNavigator.GetAttribute("type", "");
                        // The summary list must exist before IterateheaderSegments runs, because
                        // that method adds to it without checking for null.
                        if (headerFooterWrapper.HFSummaryCollection == null)
                        {
                            headerFooterWrapper.HFSummaryCollection = new ArrayList();
                        }
                        IterateheaderSegments(headerFooterWrapper, xPathNavigator, filterFactory);
                        worksheetWrapper.HeaderCollection.Add(headerFooterWrapper);
                    }
                }
                else if (parent.GetType().Name.Equals("MacroSheetWrapper"))
                {
                    // Same steps as the worksheet branch, applied to a macro sheet's
                    // HeaderCollection.
                    HeaderFooterWrapper headerFooterWrapper = (HeaderFooterWrapper)filterFactory.GetWrapper("HeaderFooterWrapper");
                    MacroSheetWrapper worksheetWrapper = parent as MacroSheetWrapper;
                    if (worksheetWrapper != null)
                    {
                        if (worksheetWrapper.HeaderCollection == null)
                        {
                            worksheetWrapper.HeaderCollection = new ArrayList();
                        }
                        headerFooterWrapper.Type = xPathNavigator.GetAttribute("type", "");
                        if (headerFooterWrapper.HFSummaryCollection == null)
                        {
                            headerFooterWrapper.HFSummaryCollection = new ArrayList();
                        }
                        IterateheaderSegments(headerFooterWrapper, xPathNavigator, filterFactory);
                        worksheetWrapper.HeaderCollection.Add(headerFooterWrapper);
                    }
                }
                else if (parent.GetType().Name.Equals("ChartSheetWrapper"))
                {
                    // Same steps again, for a chart sheet's HeaderCollection.
                    HeaderFooterWrapper headerFooterWrapper = (HeaderFooterWrapper)filterFactory.GetWrapper("HeaderFooterWrapper");
                    ChartSheetWrapper worksheetWrapper = parent as ChartSheetWrapper;
                    if (worksheetWrapper != null)
                    {
                        if (worksheetWrapper.HeaderCollection == null)
                        {
                            worksheetWrapper.HeaderCollection = new ArrayList();
                        }
                        headerFooterWrapper.Type = xPathNavigator.GetAttribute("type", "");
                        if (headerFooterWrapper.HFSummaryCollection == null)
                        {
                            headerFooterWrapper.HFSummaryCollection = new ArrayList();
                        }
                        IterateheaderSegments(headerFooterWrapper, xPathNavigator, filterFactory);
                        worksheetWrapper.HeaderCollection.Add(headerFooterWrapper);
                    }
                }
            }
            else
            {
                // Any other parent, for example a DocumentCollectionWrapper, means the XML does
                // not fit the expected model, and the whole build is aborted.
                throw new Exception("The target document cannot be created because a mismatch"
                  + " with the source document has been detected.");
            }
        }

        // Iterating worksheet header child segments component
        private void IterateheaderSegments(ResourceWrapper parent, XPathNavigator xPathNavigator, FilterFactory filterFactory)
        {
            // All child nodes are visited. Text and comment nodes have an empty Name, so they
            // match no segment and are skipped.
            XPathNodeIterator xPathNodeIterator = xPathNavigator.SelectChildren(XPathNodeType.All);
            while (xPathNodeIterator.MoveNext())
            {
                string strSegment = xPathNodeIterator.Current.Name;
                // When parent is not a HeaderFooterWrapper, the cast gives null and every child is
                // ignored.
                HeaderFooterWrapper headerFooterWrapper = parent as HeaderFooterWrapper;
                if (headerFooterWrapper != null)
                {
                    // Names are compared exactly and case-sensitively, so a prefixed or
                    // differently cased element is ignored. For example, a header with only a
                    // centerheader child ends with one summary, tagged Center.
                    if (strSegment.Equals("leftheader"))
                    {
                        HeaderFooterSummayWrapper headerFooterSummayWrapper = (HeaderFooterSummayWrapper)filterFactory.GetWrapper("HeaderFooterSummayWrapper");
                        headerFooterSummayWrapper.Segment = "Left";
                        // Current is the segment element itself, so IterateContent works on that
                        // segment's children.
                        IterateContent(headerFooterSummayWrapper, xPathNodeIterator.Current, filterFactory);
                        headerFooterWrapper.HFSummaryCollection.Add(headerFooterSummayWrapper);
                    }
                    else if (strSegment.Equals("centerheader"))
                    {
                        HeaderFooterSummayWrapper headerFooterSummayWrapper = (HeaderFooterSummayWrapper)filterFactory.GetWrapper("HeaderFooterSummayWrapper");
                        headerFooterSummayWrapper.Segment = "Center";
                        IterateContent(headerFooterSummayWrapper, xPathNodeIterator.Current, filterFactory);
                        headerFooterWrapper.HFSummaryCollection.Add(headerFooterSummayWrapper);
                    }
                    else if (strSegment.Equals("rightheader"))
                    {
                        HeaderFooterSummayWrapper headerFooterSummayWrapper = (HeaderFooterSummayWrapper)filterFactory.GetWrapper("HeaderFooterSummayWrapper");
                        headerFooterSummayWrapper.Segment = "Right";
                        IterateContent(headerFooterSummayWrapper, xPathNodeIterator.Current, filterFactory);
                        headerFooterWrapper.HFSummaryCollection.Add(headerFooterSummayWrapper);
                    }
                }
            }
        }
        // Iterate segment content
        private void IterateContent(ResourceWrapper parent, XPathNavigator xPathNavigator, FilterFactory filterFactory)
        {
            CharPropertyWrapper charPropertyWrapper = null;
            ArrayList replacePatterns = new ArrayList();
            XPathNodeIterator xPathNodeIterator = xPathNavigator.SelectChildren(XPathNodeType.All);
            // Moves to the segment's first child, which is the node the factory reads the
            // character properties from.
            xPathNodeIterator.MoveNext();
            // The factory gets the current node, a null existing wrapper, the type name and the
            // false flag, and returns the CharPropertyWrapper checked below.
            CharPropertyWrapper charProperty = (Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ContentStreamWrapper.CharPropertyWrapper)filterFactory.GetWrapper(xPathNodeIterator.Current, charPropertyWrapper, "CharPropertyWrapper", false);
            if (charProperty.CellStyle != null)
            {
                // Only character properties that carry a cell style go into the local
                // replacePatterns list.
                replacePatterns.Add(charProperty);
            }
            // The whole segment node, not just its first child, goes to the inherited
            // IterateComponentList, with the summary wrapper as parent.
            IterateComponentList(parent, xPathNavigator, filterFactory);
        }
        #endregion
    }
}
