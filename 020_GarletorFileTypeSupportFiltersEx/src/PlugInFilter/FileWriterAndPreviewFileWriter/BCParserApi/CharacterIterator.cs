/*
 * Turns character-level XML (cf elements, text, line breaks, fields, symbols and equation
 * references) into entries appended in document order to a run list owned by the parent wrapper
 * being built. BuildObj picks that list from the parent's runtime type name and hands it to
 * CreateCharacterWrapper. CreateCharacterWrapper takes a base CharPropertyWrapper, either the
 * list's first entry or one made from the current node, and passes it to IterateChar. IterateChar
 * walks the child nodes; each nested cf goes through BuildInternalObj, which calls IterateChar
 * again, so the recursion follows the XML nesting and each inner style is built from its enclosing
 * one.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.ExcelFile.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ContentStreamWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentsWrapper;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.ComponentWrappers;

namespace Garletor.FileTypeSupport.Filters.Excel.PlugInFilter.FileWriterAndPreviewFileWriter.BCParserApi
{
    internal class CharacterIterator : WriterIterator
    {
        #region IWriterIterator Members

        /// <summary>
        /// Builds the List
        /// </summary>
        /// <param name="parent">here it could be preceding run of char 
        /// or paragraph or HeaderFooter</param>
        /// <param name="xPathNavigator"></param>
        /// <param name="filterFactory"></param>
        public override void BuildObj(ResourceWrapper parent, XPathNavigator xPathNavigator, FilterFactory filterFactory)
        {
            // Matching is on the exact runtime type name, so a subclass of these wrappers, or any
            // other parent type, matches no branch and the call silently adds nothing.
            if (parent.GetType().Name.Equals("ParagraphWrapper"))
            {
                ParagraphWrapper para = parent as ParagraphWrapper;
                if (para != null)
                {
                    if (para.Run == null)
                        para.Run = new System.Collections.ArrayList();
                    // Paragraph, cell and header/footer parents pass isShape false; shape, text
                    // box, word art, chart and chart label parents pass true to the property
                    // factory.
                    CreateCharacterWrapper(para.Run, xPathNavigator, filterFactory, false);
                }
            }
            else if (parent.GetType().Name.Equals("CellWrapper"))
            {
                CellWrapper cell = (CellWrapper)parent;
                // If CellContent is not a ParagraphWrapper, for example when it is still null,
                // nothing is added for this cell. CellIterator fills CellContent with a
                // ParagraphWrapper whose run starts with a CharPropertyWrapper, and that entry
                // becomes the base style in CreateCharacterWrapper.
                ParagraphWrapper para = cell.CellContent as ParagraphWrapper;
                if (para != null)
                {
                    //Checks whether the ParagraphWrapper Has Run
                    if (para.Run == null)
                        para.Run = new System.Collections.ArrayList();
                    CreateCharacterWrapper(para.Run, xPathNavigator, filterFactory, false);
                }
            }
            else if (parent.GetType().Name.Equals("HeaderFooterSummayWrapper"))
            {
                HeaderFooterSummayWrapper headerFooterSummayWrapper = parent as HeaderFooterSummayWrapper;
                if (headerFooterSummayWrapper != null)
                {
                    //Checks whether the HeaderFooterWrapper Has ContentStreamCollection
                    if (headerFooterSummayWrapper.ContentStreamCollection == null)
                        headerFooterSummayWrapper.ContentStreamCollection = new System.Collections.ArrayList();
                    CreateCharacterWrapper(headerFooterSummayWrapper.ContentStreamCollection, xPathNavigator, filterFactory, false);
                }
            }
            else if (parent.GetType().Name.Equals("ShapeWrapper"))
            {
                ShapeWrapper shape = (ShapeWrapper)parent;
                CreateCharacterWrapper(shape.ParaCollection, xPathNavigator, filterFactory, true);
            }
            else if (parent.GetType().Name.Equals("TextBoxWrapper"))
            {
                CreateCharacterWrapper(((TextBoxWrapper)parent).ParagraphCollection, xPathNavigator, filterFactory, true);
            }
            else if (parent.GetType().Name.Equals("WordArtWrapper"))
            {
                CreateCharacterWrapper(((WordArtWrapper)parent).ParagraphCollection, xPathNavigator, filterFactory, true);
            }
            //Only for ChartWrapper
            else if (parent.GetType().Name.Equals("ChartWrapper"))
            {
                ChartWrapper chartWrapper = parent as ChartWrapper;
                if (chartWrapper != null && chartWrapper.ChartSummary != null)
                {
                    // PreviousRunCollection must already be set to say which chart text (title, an
                    // axis or the axes) the runs belong to. If it holds any other value, the runs
                    // are dropped.
                    if (chartWrapper.ChartSummary.PreviousRunCollection == WriterConst.TITLE_RUN_COLLECTION)
                        CreateCharacterWrapper(chartWrapper.ChartSummary.TitleRunCollection, xPathNavigator, filterFactory, true);
                    else if (chartWrapper.ChartSummary.PreviousRunCollection == WriterConst.XAXIS_RUN_COLLECTION)
                        CreateCharacterWrapper(chartWrapper.ChartSummary.XAxisRunCollection, xPathNavigator, filterFactory, true);
                    else if (chartWrapper.ChartSummary.PreviousRunCollection == WriterConst.YAXIS_RUN_COLLECTION)
                        CreateCharacterWrapper(chartWrapper.ChartSummary.YAxisRunCollection, xPathNavigator, filterFactory, true);
                    else if (chartWrapper.ChartSummary.PreviousRunCollection == WriterConst.ZAXIS_RUN_COLLECTION)
                        CreateCharacterWrapper(chartWrapper.ChartSummary.ZAxisRunCollection, xPathNavigator, filterFactory, true);
                    else if (chartWrapper.ChartSummary.PreviousRunCollection == WriterConst.AXIS_RUN_COLLECTION)
                        CreateCharacterWrapper(chartWrapper.ChartSummary.AxisRunCollection, xPathNavigator, filterFactory, true);
                }
            }
            else if (parent.GetType().Name.Equals(FactoryConst.CHART_LABEL_WRAPPER))
            {
                CreateCharacterWrapper(((ChartLabelWrapper)parent).Run, xPathNavigator, filterFactory, true);
            }
        }

        /// <summary>
        /// BuildInternalObj that deals with :
        /// 1. Create CharPropertyWrapper and Sets the CellStyle Attribute
        /// 2. Gets the CharacterContent and Adds to it
        /// This Helps to create the basicStructure as separated instance 
        /// and the reuses by the respective collection
        /// </summary>
        /// <param name="paraRun"></param>
        /// <param name="commonCharPropertyWrapper"></param>
        /// <param name="xPathNavigator"></param>
        /// <param name="filterFactory"></param>
        public void BuildInternalObj(System.Collections.ArrayList paraRun, CharPropertyWrapper commonCharPropertyWrapper, XPathNavigator xPathNavigator, FilterFactory filterFactory, bool isShape)
        {                     
            // create charpropertywrapper, intial loading is done here, 
            // after that it would have been inherited
            CharPropertyWrapper charPropertyWrapper = (CharPropertyWrapper)filterFactory.GetWrapper(xPathNavigator, commonCharPropertyWrapper, WriterConst.CHAR_PROPERTY_WRAPPER, isShape);
            //adds a inner cellstyle in between , if if the source has one, example uniqueid
            if (xPathNavigator.HasAttributes)
            {
                // The uniqueid attribute is read from a copy of the navigator, so the navigator
                // handed to IterateChar below still points at the cf element.
                XPathNavigator xpath = xPathNavigator.Clone();
                string attributValue = xpath.GetAttribute(WriterConst.ATTRIB_UNIQUEID, "");
                if (!string.IsNullOrEmpty(attributValue))
                {
                    // Tags the style of the new wrapper with the source uniqueid, so this inner
                    // style stays separate from the inherited one.
                    charPropertyWrapper.CellStyle.UniqueId = attributValue;                    
                }
            }
            // The property wrapper is added before its children are walked, so in the list each
            // style entry comes before the text it governs.
            paraRun.Add(charPropertyWrapper);
          
            //Common methods is been used for the recursive look up to built the nested stucture
            IterateChar(paraRun, charPropertyWrapper, xPathNavigator, filterFactory, isShape);
        }
        
        /// <summary>
        /// Create the List for 
        /// 1. ParagraphWrapper
        /// 2. HeaderFooterWrapper
        /// 3. ContentStreamCollection of CellWrapper
        /// using recursion(The method calls a recursive Iteration Method)
        /// </summary>
        /// <param name="paraRun"></param>
        /// <param name="xPathNavigator">xPathNavigator</param>
        /// <param name="filterFactory">filterFactory object</param>
        private static void CreateCharacterWrapper(System.Collections.ArrayList paraRun, XPathNavigator xPathNavigator, FilterFactory filterFactory, bool isShape)
        {
            CharPropertyWrapper paraRunCharacterWrapper = null;
            CharPropertyWrapper charPropertyWrapper = null;
            // A CharPropertyWrapper at index 0 is the run's base style. New wrappers are built
            // from it. For a cell, that is the entry CellIterator put there.
            if (paraRun != null && paraRun.Count > 0 && paraRun[0].GetType().Name.Equals("CharPropertyWrapper"))
                paraRunCharacterWrapper = (CharPropertyWrapper)paraRun[0];

            // The navigator here has child nodes, so a property wrapper is built for this node and
            // its content comes in through the child walk below.
            if (xPathNavigator.HasChildren)
            {
                // When the list has no base style yet, this new wrapper becomes the base for the
                // child walk.
                charPropertyWrapper = (CharPropertyWrapper)filterFactory.GetWrapper(xPathNavigator, paraRunCharacterWrapper, WriterConst.CHAR_PROPERTY_WRAPPER, isShape);

                //sets the paraRun
                if (paraRunCharacterWrapper == null)
                    paraRunCharacterWrapper = charPropertyWrapper;
                
                //Indicates, there are char attributes, specifically cell style attributes.
                if (charPropertyWrapper != null && charPropertyWrapper.CellStyle != null && paraRun != null)
                    paraRun.Add(charPropertyWrapper);
            }
            //Adds the TextContent to the ParagraphContent
            if (!xPathNavigator.HasChildren && (!string.IsNullOrEmpty(xPathNavigator.Value)))
            {
                // Reached only when the node has no child nodes but a non-empty string value. That
                // value is added straight to the list.
                AddToContent(paraRun, xPathNavigator.Value);
                IterateChar(paraRun, paraRunCharacterWrapper, xPathNavigator, filterFactory, isShape);
            }
            else
            {
                // The child walk uses the most specific style available: the node's own wrapper if
                // one was built, otherwise the list's base.
                if (charPropertyWrapper == null)
                {
                    IterateChar(paraRun, paraRunCharacterWrapper, xPathNavigator, filterFactory, isShape);
                }
                else
                {
                    // This wrapper is used here even when its CellStyle was null and it was
                    // therefore not added to the list above.
                    IterateChar(paraRun, charPropertyWrapper, xPathNavigator, filterFactory, isShape);
                }
            }
        }

        /// <summary>
        /// Iterate Paragraph Run helps to build object
        /// No iteration for xpathcontent
        /// </summary>
        /// <param name="paragraphRun"> Char PropertyWrapper Collection</param>
        /// <param name="commonCharProppertyWrapper">CharProppertyWrapper </param>
        /// <param name="xPathNavigator">XPathNavigator for xml TextContent</param>
        /// <param name="filterFactory">Filter factory method</param>
        private static void IterateChar(System.Collections.ArrayList paragraphRun, CharPropertyWrapper commonCharProppertyWrapper,
            XPathNavigator xPathNavigator, FilterFactory filterFactory, bool isShape)
        {
            // XPathNodeType.All includes text nodes. Their Name is empty, so they reach the last
            // branch of the loop.
            XPathNodeIterator pNodeIterator = xPathNavigator.SelectChildren(XPathNodeType.All);
            while (pNodeIterator.MoveNext())
            {
                //In specific the cellstyle node is been used here
                string strName = pNodeIterator.Current.Name;                
                if (strName.Equals("cf"))
                {
                    // A nested cf is built by an iterator from WriterFactory. BuildInternalObj
                    // calls back into IterateChar with the new wrapper, so the nesting can go to
                    // any depth.
                    CharacterIterator characterIterator = (CharacterIterator)WriterFactory.GetIterator(strName);
                    characterIterator.BuildInternalObj(paragraphRun, commonCharProppertyWrapper, pNodeIterator.Current, filterFactory, isShape);
                }
                else if (strName.Equals(WriterConst.BR))
                {
                    //To set a new line in CellContent
                    if ((!pNodeIterator.Current.HasAttributes))
                    {
                        // A br without attributes becomes a "\r\n" line break in the current
                        // style. A br with attributes becomes a ParagraphPropertyWrapper entry
                        // instead.
                        AddToContent(paragraphRun, "\r\n", commonCharProppertyWrapper);
                    }
                    else
                    {
                        ParagraphPropertyWrapper paraPropertyWrapper = (ParagraphPropertyWrapper)filterFactory.GetWrapper(pNodeIterator.Current, WriterConst.PARAGRAPH_PROPERTY_WRAPPER);
                        paragraphRun.Add(paraPropertyWrapper);
                    }
                }                
                //field
                else if (strName.Equals(WriterConst.FIELD))
                {
                    // Field, symbol and equation nodes without attributes are skipped and add
                    // nothing to the list.
                    if (pNodeIterator.Current.HasAttributes)
                    {
                        XPathNavigator fieldNvg = pNodeIterator.Current.Clone();
                        // If the value attribute is missing, MoveToAttribute returns false and
                        // leaves the copy on the field element, so Content gets that element's
                        // string value.
                        fieldNvg.MoveToAttribute(WriterConst.ATTRIB_VALUE,"");
                        InsetPropertyWrapper insetPropertyWrappper = new InsetPropertyWrapper();
                        insetPropertyWrappper.Content = fieldNvg.Value;
                        paragraphRun.Add(insetPropertyWrappper);
                    }
                }
                //symbol
                else if (strName.Equals(WriterConst.SYMBOL))
                {
                    if (pNodeIterator.Current.HasAttributes)
                    {
                        SymbolPropertyWrapper symbolPropertyWrapper = new SymbolPropertyWrapper();
                        // The symbol wrapper reads its own attributes from the symbol node.
                        symbolPropertyWrapper.SetAttributes(pNodeIterator.Current);                        
                        paragraphRun.Add(symbolPropertyWrapper);
                    }
                }
                else if (strName.Equals(WriterConst.EQUATIONREFERENCE))
                {
                    if (pNodeIterator.Current.HasAttributes)
                    {
                        XPathNavigator fieldNvg = pNodeIterator.Current.Clone();
                        // If the id attribute is missing, MoveToAttribute returns false and leaves
                        // the copy on the element, so Id gets the element's string value.
                        fieldNvg.MoveToAttribute(WriterConst.ATTRIB_ID,"");
                        EquationWrapper equation = new EquationWrapper();
                        equation.Id = fieldNvg.Value;
                        paragraphRun.Add(equation);
                    }
                }
                else if (string.IsNullOrEmpty(strName) && !string.IsNullOrEmpty(pNodeIterator.Current.Value))
                {
                    // Plain text under a node is added in the style passed down from the enclosing
                    // cf or the run's base style.
                    AddToContent(paragraphRun, pNodeIterator.Current.Value, commonCharProppertyWrapper);                  
                }
            }
        }
        #endregion
    }
}
