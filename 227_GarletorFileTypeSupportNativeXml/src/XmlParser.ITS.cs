/*
 * Adds ITS handling to the XML parser. Before parsing, it imports ITS rules for the file,
 * registers them with the parser settings and swaps in an ITS-aware document. During parsing, it
 * evaluates each active translate and withinText rule as XPath against the loaded document and
 * stamps the matched nodes, then applies local ITS translate attributes on top. A recursive walk
 * then emits structure tags for elements whose withinText is "no" and inline tags for all others,
 * and wraps regions where translation switches off in externalized locked content. Translatable,
 * WithinText and the lock state are saved on stacks when an element changes them and restored
 * after its children, so each setting applies only to that element's subtree.
 */
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// Every rule and setting below is stored on CustomItsXmlElement and CustomItsXmlAttribute
    /// nodes, and the casts pass over any other node type, so marks reach only nodes of those two
    /// types.
    /// </summary>
    public class ItsXmlParser : XmlParser
    {
        /// <summary>
        /// Created in BeforeParsing and read again in DuringParsing for the ITS namespace prefixes,
        /// so DuringParsing must run after BeforeParsing on the same instance.
        /// </summary>
        private ItsFileImporter _ItsFileImporter = null;

        public ItsXmlParser()
        {
        }

        /// <summary>
        /// Imports the rules and adds them to the settings before the base implementation loads the
        /// document, so the rule lists are complete when DuringParsing reads them. An import error
        /// is only reported as a warning, and parsing continues with whatever rules the importer
        /// holds.
        /// </summary>
        protected override void BeforeParsing()
        {
            //load its namespaces and rules
            _ItsFileImporter = new ItsFileImporter(XmlFilePath);
            // A null or empty error string means the import produced no message, so nothing is
            // reported.
            if (_ItsFileImporter.ErrorString != null && _ItsFileImporter.ErrorString.Length > 0)
            {
                ReportMessage(this, XmlFilterResources.XmlFilterName, Framework.NativeApi.ErrorLevel.Warning, _ItsFileImporter.ErrorString, XmlFilterResources.ITSWarningLocation);
            }

            // add predefined namespaces and rules
            ParserSettings.AddParserRules(_ItsFileImporter.Rules);

            // Assigned before base.BeforeParsing so the base call loads into the ITS document type
            // that the casts in DuringParsing and RecurseNodes expect.
            XmlDocument = new CustomItsXmlDocument();

            //now call normal implementation to load up the document
            base.BeforeParsing();
        }

        /// <summary>
        /// Marking runs in three passes whose order sets precedence: translate rules, then
        /// withinText rules, then local ITS translate attributes. The attribute pass runs last, so
        /// it overwrites any rule result on the same element. Output is produced only after all
        /// marks are set, by the recursive walk started at the end.
        /// </summary>
        protected override bool DuringParsing()
        {
            bool processingCancelled = false;

            // Set the namespace manager to lookup custom dictionary 
            // first since we prefer to use translate/withinText rule
            // supplied by the user
            XmlnsManager.LookupCustomDictionary = true;

            // iterate through all translate rules and
            // mark the selected XmlElement and XmlAttribute
            // objects with "translate" property
            for (int i = ParserSettings.ParserRules.TranslateRules.Count - 1; i >= 0; i--)
            {
                // Rules are walked from last to first, so when several rules select the same node,
                // the rule nearest the start of the list is applied last and its value stands.
                // Example: with [A: //p translate no, B: //p translate yes], B is applied first,
                // then A, and every p ends as "no".
                XmlParserTranslateRule rule = ParserSettings.ParserRules.TranslateRules[i];

                // The comparison ignores case, so "Yes" and "YES" also activate the rule; any
                // other value, including "no", skips it.
                if (rule.IsActive.ToLower() == "yes")
                {
                    // A selector that fails to compile or evaluate throws; the catch skips only
                    // that rule, and the loop continues with the rest.
                    try
                    {
                        string xPath = rule.XPathSelector;
                        if (HasDefaultNamespace)
                        {
                            // In XPath 1.0 an unprefixed name matches only elements in no
                            // namespace, so when the document has a default namespace,
                            // PrepareXPathStatement rewrites the selector before selection.
                            xPath = PrepareXPathStatement(xPath);
                        }

                        System.Xml.XmlNodeList nodeList = XmlDocument.SelectNodes(xPath, XmlnsManager);

                        foreach (System.Xml.XmlNode node in nodeList)
                        {
                            // A selector may return elements, attributes or other nodes; only the
                            // two ITS node types receive the value, and nodes such as text are
                            // ignored.
                            CustomItsXmlElement tempXmlElement = node as CustomItsXmlElement;
                            if (tempXmlElement != null)
                            {
                                // The rule's value is copied as it is. RecurseNodes treats "not
                                // specified" as unset, exactly "yes" as translatable and any other
                                // value as not translatable; AddAttributes compares attribute
                                // values ignoring case.
                                tempXmlElement.Translate = rule.Translate;
                            }
                            else
                            {
                                CustomItsXmlAttribute tempXmlAttribute = node as CustomItsXmlAttribute;
                                if (tempXmlAttribute != null)
                                {
                                    // Attribute marks are read in AddAttributes, which turns
                                    // attributes marked "yes" into sub-segments of their tag.
                                    tempXmlAttribute.Translate = rule.Translate;
                                }
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        continue;
                    }
                }
            }

            // iterate through all within text rules and
            // mark the selected XmlElement objects with
            // withinText property
            // add a final rule to the within text rules 
            // that marks all xml elements that haven't 
            // been excplitly marked with withinText=no, 
            // as withinText=yes
            ParserSettings.ParserRules.WithinTextRules.Add(new XmlParserWithinTextRule("//*", "no", "yes"));

            for (int i = ParserSettings.ParserRules.WithinTextRules.Count - 1; i >= 0; i--)
            {
                XmlParserWithinTextRule rule = ParserSettings.ParserRules.WithinTextRules[i];

                if (rule.IsActive.ToLower() == "yes")
                {
                    try
                    {
                        string xPath = rule.XPathSelector;
                        if (HasDefaultNamespace)
                        {
                            xPath = PrepareXPathStatement(xPath);
                        }

                        System.Xml.XmlNodeList nodeList = XmlDocument.SelectNodes(xPath, XmlnsManager);
                        foreach (System.Xml.XmlNode node in nodeList)
                        {
                            // Only elements take a withinText value; attributes or other nodes
                            // selected here are ignored.
                            CustomItsXmlElement tempXmlElement = node as CustomItsXmlElement;
                            if (tempXmlElement != null)
                            {
                                tempXmlElement.WithinText = rule.WithinText;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        continue;
                    }
                }
            }

            // Local ITS attributes are read for each prefix the importer found, after all rules,
            // so a local translate attribute overrides any rule result for its element.
            foreach (string prefix in _ItsFileImporter.ItsNamespacePrefixes)
            {
                string xPath = "//*/@" + prefix + ":translate|" + "//" + prefix + ":span/@translate";
                System.Xml.XmlNodeList nodeList = XmlDocument.SelectNodes(xPath, XmlnsManager);

                foreach (System.Xml.XmlNode node in nodeList)
                {
                    System.Xml.XmlAttribute tempXmlAttribute = node as System.Xml.XmlAttribute;
                    if (tempXmlAttribute != null)
                    {
                        // Attributes on ITS translateRule elements belong to rule definitions, not
                        // to local markup, so they are skipped. Only an owner that is both in the
                        // ITS namespace and named translateRule is excluded.
                        if (tempXmlAttribute.OwnerElement.NamespaceURI != "http://www.w3.org/2005/11/its" ||
                            tempXmlAttribute.OwnerElement.LocalName != "translateRule")
                        {
                            CustomItsXmlElement tempXmlElement = tempXmlAttribute.OwnerElement as CustomItsXmlElement;
                            if (tempXmlElement != null)
                            {
                                // The value is stored on the owner element, not on the attribute,
                                // so it sets the translate state of that element and, through
                                // RecurseNodes, of its subtree.
                                tempXmlElement.Translate = tempXmlAttribute.Value;
                            }
                        }
                    }
                }
            }

            if (XmlDocument.HasChildNodes)
            {
                // Starts the walk at the document's top-level nodes; the marks set above are read
                // on the way down.
                RecurseNodes(XmlDocument.ChildNodes);
            }

            return processingCancelled;
        }

        /// <summary>
        /// Walks nodes in document order. Each node gets its opening output, then its children,
        /// then its closing output. An element's Translatable and WithinText are pushed before any
        /// output and popped as the last step, so its children see its values and its siblings see
        /// the parent's. Lock state is shared through LockedContentStack: true marks a lock this
        /// walk opened, false marks a lock it ended and must reopen afterwards.
        /// </summary>
        protected override void RecurseNodes(System.Xml.XmlNodeList list)
        {
            foreach (System.Xml.XmlNode node in list)
            {
                // Records whether this element pushed onto LockedContentStack, so its closing
                // section knows an entry of its own is on top.
                bool isLocked = false;
                XmlContextProperties xmlContextProperties = null;
                Framework.Formatting.IFormattingGroup documentDefaultFormatting = null;
                XmlParserRuleAdvancedTagProperties advancedTagProps = null;

                // Record whether this node pushed onto TranslateStack or WithinTextStack, so the
                // pops at the end of the iteration match its pushes one for one.
                bool translateChanged = false;
                bool withinTextChanged = false;

                CustomItsXmlElement itsXmlNode = node as CustomItsXmlElement;

                if (itsXmlNode != null)
                {
                    // "not specified" means the node carries no translate mark. Empty elements
                    // never change the state, since they have no content to lock or unlock.
                    // Example: a non-empty element marked "no" sets Translatable false for itself
                    // and everything under it until its iteration ends.
                    if (itsXmlNode.Translate != "not specified" &&
                        !itsXmlNode.IsEmpty)
                    {
                        TranslateStack.Push(Translatable);
                        translateChanged = true;

                        // Only the exact value "yes" makes the element translatable; any other
                        // marked value turns translation off.
                        Translatable = (itsXmlNode.Translate == "yes");
                    }

                    if (itsXmlNode.WithinText != "not specified")
                    {
                        WithinTextStack.Push(WithinText);
                        withinTextChanged = true;

                        WithinText = itsXmlNode.WithinText;
                    }
                }

                // Processing instructions, like comments below, become placeholder tags that carry
                // the node's raw markup, with segmentation hint Include.
                if (node.NodeType == System.Xml.XmlNodeType.ProcessingInstruction)
                {
                    Framework.NativeApi.IPlaceholderTagProperties pi = PropertiesFactory.CreatePlaceholderTagProperties(Properties.Resources.ParserProcInstrTagDisplayName);
                    pi.TagContent = node.OuterXml;
                    pi.DisplayText = Properties.Resources.ParserProcInstrTagDisplayName;
                    pi.SegmentationHint = Framework.NativeApi.SegmentationHint.Include;
                    Output.InlinePlaceholderTag(pi);
                }

                if (node.NodeType == System.Xml.XmlNodeType.Comment)
                {
                    Framework.NativeApi.IPlaceholderTagProperties comment = PropertiesFactory.CreatePlaceholderTagProperties(Properties.Resources.ParserCommentTagDisplayName);
                    comment.TagContent = node.OuterXml;
                    comment.DisplayText = Properties.Resources.ParserCommentTagDisplayName;
                    comment.SegmentationHint = Framework.NativeApi.SegmentationHint.Include;
                    Output.InlinePlaceholderTag(comment);
                }

                bool isElement = false;
                
                // Remembered so the closing section after the children runs only for elements.
                if (node.NodeType == System.Xml.XmlNodeType.Element)
                {
                    isElement = true;

                    // report progress to host: range from 0 - 20 for initial (document) processing, range 20 - 100 for node processing
                    NumberOfProcessedElements++;
                    if (NumberOfElements != 0)
                    {
                        // Maps progress into 20 to 100 with integer division. For example, 50 of
                        // 200 elements gives 50*80/200+20 = 40, and the last element gives 100,
                        // which fits a byte. A zero element count skips reporting, so there is no
                        // division by zero.
                        int processingProgress = NumberOfProcessedElements * 80 / NumberOfElements + 20;
                        byte progress = System.Convert.ToByte(processingProgress);
                        OnProgress(progress);
                    }
                    // end report progress

                    
                    if (WithinText == "no")
                    {
                        // handle preceding whitespace which would otherwise be lost
                        if (Whitespace.Length > 0)
                        {
                            // block level tag has whitespace preceding it, output whitespace
                            // as plain text
                            Framework.NativeApi.ITextProperties whiteSpaceProperties = PropertiesFactory.CreateTextProperties(Whitespace);
                            Output.Text(whiteSpaceProperties);
                            // reset whitespace variable
                            Whitespace = string.Empty;
                        }
                        // Only an element with an end tag gets the whitespace setting; an empty
                        // element gets no closing output below.
                        System.Xml.XmlElement xmlElement = node as System.Xml.XmlElement;
                        if (!xmlElement.IsEmpty)
                        {
                            OutputWhitespaceSetting();
                        }

                        // With WithinText "no" the element becomes a structure tag, which splits
                        // the text around it; any other value takes the inline branch, where the
                        // element stays part of the text run.
                        Framework.NativeApi.IStructureTagProperties blockLevelProperties = PropertiesFactory.CreateStructureTagProperties(node.Name);

                        // The host sees the start tag with temporary namespace declarations and
                        // namespaces stripped, while TagContentList receives the unprocessed
                        // content. For non-empty elements the list entry is removed when the end
                        // tag is written.
                        string blockLevelTagContent = GetTagContent(node);
                        blockLevelTagContent = RemoveTemporaryNsDeclaration(blockLevelTagContent);
                        RemoveNamespaces(ref blockLevelTagContent);

                        TagContentList.Add(GetTagContent(node));

                        blockLevelProperties.TagContent = blockLevelTagContent;

                        // Sub-segment positions are found in this processed content, since the
                        // same string is passed to AddAttributes.
                        AddAttributes(node, blockLevelProperties, blockLevelProperties.TagContent);

                        if (Translatable)
                        {
                            // Handles an element that turns translation back on inside a locked
                            // region. The lock is ended before the structure tag and false is
                            // pushed, so the element's tags and content stay outside the lock, and
                            // the closing section knows to reopen it.
                            if (translateChanged && LockedContentStack.Count > 0 && LockedContentStack.Peek() == true)
                            {
                                Output.LockedContentEnd();
                                LockedContentStack.Push(false);
                                isLocked = true;
                            }
                        }

                        Output.StructureTag(blockLevelProperties);

                        if (!Translatable)
                        {
                            // Handles an element that turns translation off while its parent was
                            // translatable, which shows as true saved on TranslateStack. The lock
                            // starts after the start structure tag, so the block's own tags stay
                            // outside the locked content. A non-translatable child of a
                            // non-translatable parent finds false saved and opens no second lock.
                            if (translateChanged && TranslateStack.Peek() == true)
                            {
                                Framework.NativeApi.ILockedContentProperties lockedContentProperties = PropertiesFactory.CreateLockedContentProperties(Framework.NativeApi.LockTypeFlags.Externalized);
                                Output.LockedContentStart(lockedContentProperties);
                                LockedContentStack.Push(true);
                                isLocked = true;
                            }
                        }

                        if (xmlContextProperties == null || xmlContextProperties.Items.Length == 0)
                        {
                            xmlContextProperties = null;
                        }
                        else
                        {
                            AddContextToStack(xmlContextProperties, node);
                        }
                    }
                    // Inline level element handling
                    else
                    {
                        // handle preceding whitespace which would otherwise be lost
                        if (Whitespace.Length > 0)
                        {
                            // inline whitespace
                            Framework.NativeApi.ITextProperties whiteSpaceProperties = PropertiesFactory.CreateTextProperties(Whitespace);
                            Output.Text(whiteSpaceProperties);
                            // reset whitespace variable
                            Whitespace = string.Empty;
                        }

                        System.Xml.XmlElement xmlElement = node as System.Xml.XmlElement;
                        // An empty inline element becomes a single placeholder, so it needs no end
                        // tag, no lock handling and no TagContentList entry.
                        if (xmlElement.IsEmpty)
                        {
                            // inline tag is empty output it as a placeholder
                            Framework.NativeApi.IPlaceholderTagProperties emptyTag = PropertiesFactory.CreatePlaceholderTagProperties(node.Name);
                            emptyTag.DisplayText = node.Name;

                            string inlineEmptyTagContent = GetTagContent(node);
                            inlineEmptyTagContent = RemoveTemporaryNsDeclaration(inlineEmptyTagContent);
                            RemoveNamespaces(ref inlineEmptyTagContent);

                            emptyTag.TagContent = inlineEmptyTagContent;

                            if (advancedTagProps != null)
                            {
                                emptyTag.IsWordStop = advancedTagProps.IsWordStop;
                                emptyTag.IsSoftBreak = advancedTagProps.IsSoftBreak;
                                emptyTag.CanHide = advancedTagProps.CanHide;
                                emptyTag.TextEquivalent = advancedTagProps.TextEquivalent;
                                emptyTag.SegmentationHint = advancedTagProps.SegmentationHint;
                            }

                            AddAttributes(node, emptyTag, emptyTag.TagContent);
                            Output.InlinePlaceholderTag(emptyTag);
                        }
                        // inline tag is part of a text run so handle it as such
                        else
                        {
                            // A non-empty inline element opens a start tag that the closing
                            // section pairs with an end tag after its children.
                            OutputWhitespaceSetting();

                            Framework.NativeApi.IStartTagProperties startTag = PropertiesFactory.CreateStartTagProperties(node.Name);
                            startTag.DisplayText = node.Name;

                            string inlineStartTagContent = GetTagContent(node);
                            inlineStartTagContent = RemoveTemporaryNsDeclaration(inlineStartTagContent);
                            RemoveNamespaces(ref inlineStartTagContent);

                            TagContentList.Add(GetTagContent(node));

                            startTag.TagContent = inlineStartTagContent;

                            startTag.Formatting = documentDefaultFormatting;

                            if (advancedTagProps != null)
                            {
                                startTag.IsWordStop = advancedTagProps.IsWordStop;
                                startTag.IsSoftBreak = advancedTagProps.IsSoftBreak;
                                startTag.CanHide = advancedTagProps.CanHide;
                                startTag.SegmentationHint = advancedTagProps.SegmentationHint;
                            }

                            AddAttributes(node, startTag, startTag.TagContent);

                            // Inline order differs from the block case: a new lock opens before
                            // the start tag, and a resumed region ends the lock before it. The tag
                            // pair is therefore written in the same lock state as its content, and
                            // the pair never crosses a lock boundary.
                            if (!Translatable)
                            {
                                if (translateChanged && TranslateStack.Peek() == true)
                                {
                                    Framework.NativeApi.ILockedContentProperties lockedContentProperties = PropertiesFactory.CreateLockedContentProperties(Framework.NativeApi.LockTypeFlags.Externalized);
                                    Output.LockedContentStart(lockedContentProperties);
                                    LockedContentStack.Push(true);
                                    isLocked = true;
                                }
                            }

                            if (Translatable)
                            {
                                if (translateChanged && LockedContentStack.Count > 0 && LockedContentStack.Peek() == true)
                                {
                                    Output.LockedContentEnd();
                                    LockedContentStack.Push(false);
                                    isLocked = true;
                                }
                            }

                            Output.InlineStartTag(startTag);
                        }
                    }
                }

                if (node.NodeType == System.Xml.XmlNodeType.Text)
                {
                    // Text in block content outputs the current contexts first; right after an
                    // inline end tag this is skipped, since the text continues the same run. The
                    // flag is then cleared, so only the first text node after an inline end tag is
                    // affected.
                    if (WithinText == "no" && !EndOfInlineTagReached)
                    {
                        OutputCurrentContexts();
                    }
                    EndOfInlineTagReached = false;

                    bool isSpecialMarker = false;
                    string displayText = "";
                    string nodeValue = node.Value;
                    // GetNextTextPart consumes nodeValue, which is passed by reference, one part
                    // at a time, giving each part's display text and whether it is a special
                    // marker, until it returns false.
                    while (GetNextTextPart(out isSpecialMarker, out displayText, ref nodeValue))
                    {
                        if (isSpecialMarker)
                        {
                            // A marker part is output inside a temporary cdata context with bold
                            // default formatting. The context is pushed and the contexts output,
                            // the text is written, then the context is removed and the contexts
                            // output again, so following text returns to the surrounding contexts.
                            Framework.NativeApi.IContextInfo contextInfo = PropertiesFactory.CreateContextInfo("garletor:cdata");

                            Framework.Formatting.IFormattingGroup formatting = new Framework.Core.Utilities.Formatting.FormattingGroup();
                            Framework.Formatting.Bold boldProperty = new Framework.Formatting.Bold(true);

                            formatting.Add(boldProperty);

                            contextInfo.DefaultFormatting = formatting;
                            contextInfo.DisplayCode = Framework.Core.Utilities.NativeApi.StandardContextTypes.StandardContextData["garletor:cdata"].Code;
                            contextInfo.DisplayColor = Framework.Core.Utilities.NativeApi.StandardContextTypes.StandardContextData["garletor:cdata"].Color;
                            contextInfo.Description = Framework.Core.Utilities.NativeApi.StandardContextTypes.StandardContextData["garletor:cdata"].Description;
                            contextInfo.DisplayName = Framework.Core.Utilities.NativeApi.StandardContextTypes.StandardContextData["garletor:cdata"].Name;
                            contextInfo.Purpose = Framework.NativeApi.ContextPurpose.Information;

                            Framework.NativeApi.IContextProperties contextProps = PropertiesFactory.CreateContextProperties();
                            contextProps.Contexts.Add(contextInfo);
                            XmlContextProperties contextPropertiesInternal = new XmlContextProperties();
                            contextPropertiesInternal.ContextProperties = contextProps;

                            XmlContextStack.Add(contextPropertiesInternal);
                            OutputCurrentContexts();
                            Framework.NativeApi.ITextProperties textProps = PropertiesFactory.CreateTextProperties(displayText);
                            Output.Text(textProps);
                            XmlContextStack.RemoveAt(XmlContextStack.Count - 1);
                            OutputCurrentContexts();
                        }
                        else
                        {
                            string textPartToOutput = displayText;
                            //Escaping of entity references occur on 'entity mapped' text after processing for 
                            // occurrences of entity references in source document
                            if (GetFirstEscapedEntityRefText(textPartToOutput).Length > 0)
                            {
                                string remainingDisplayText = textPartToOutput;
                                // The part is entity-mapped once. Each loop pass then peels off
                                // one escaped entity reference: preceding text goes out as plain
                                // text, the reference as a placeholder "&name;" with its text
                                // equivalent, and the text after the three-character "]]]" closing
                                // marker is kept for the next pass.
                                remainingDisplayText = GetEntityMappedString(remainingDisplayText);

                                while (GetFirstEscapedEntityRefText(remainingDisplayText).Length > 0)
                                {
                                    string textBeforeEntityReference = GetPrecedingTextFromEntityRefString(remainingDisplayText);
                                    if (textBeforeEntityReference.Length > 0)
                                    {
                                        Framework.NativeApi.ITextProperties textBeforeTagProperties = PropertiesFactory.CreateTextProperties(textBeforeEntityReference);
                                        Output.Text(textBeforeTagProperties);
                                    }

                                    string entityRefPart = GetFirstEscapedEntityRefText(remainingDisplayText);
                                    string entityRef = GetEntityReferenceFromEscapedText(entityRefPart);
                                    string entityDisplayText = "&" + entityRef + ";";

                                    // truncate the remaining display text to get the text following the entity reference
                                    remainingDisplayText = remainingDisplayText.Substring(GetEndEntityRefEscapedMarkerIndex(remainingDisplayText) + "]]]".Length);

                                    Framework.NativeApi.IPlaceholderTagProperties entityRefProperties = PropertiesFactory.CreatePlaceholderTagProperties(entityDisplayText);
                                    entityRefProperties.DisplayText = entityDisplayText;
                                    entityRefProperties.TagContent = entityDisplayText;
                                    entityRefProperties.TextEquivalent = GetTextEquivalent(entityRef);
                                    Output.InlinePlaceholderTag(entityRefProperties);
                                }

                                // Text after the last reference is written as plain text; when the
                                // part ends with a reference, nothing more is written.
                                if (remainingDisplayText.Length > 0)
                                {
                                    Framework.NativeApi.ITextProperties textRightOfAllTagsProperties = PropertiesFactory.CreateTextProperties(remainingDisplayText);
                                    Output.Text(textRightOfAllTagsProperties);
                                }
                            }
                            else
                            {
                                // Parts without an escaped entity reference are written unchanged.
                                Framework.NativeApi.ITextProperties textFreeFromSpecialMarkersProperties = PropertiesFactory.CreateTextProperties(displayText);
                                Output.Text(textFreeFromSpecialMarkersProperties);
                                TestSegmentCounter++;
                            }
                        }
                    }
                }

                // Cleared for every node and set only by whitespace nodes, so it carries at most
                // the whitespace node just before the next element or end tag. After the children,
                // it holds the last child's whitespace, which is written before the parent's end
                // tag.
                Whitespace = string.Empty;
                if (node.NodeType == System.Xml.XmlNodeType.Whitespace ||
                    node.NodeType == System.Xml.XmlNodeType.SignificantWhitespace)
                {
                    Whitespace = node.Value;
                }

                if (node.HasChildNodes)
                {
                    // Children run with this element's Translatable and WithinText already in
                    // effect, before its closing output.
                    RecurseNodes(node.ChildNodes);
                }

                if (isElement)
                {
                    // Closing uses the WithinText still in effect for this element, since its
                    // children restored their own, so the start and end handling choose the same
                    // branch.
                    if (WithinText == "no")
                    {
                        System.Xml.XmlElement xmlElement = node as System.Xml.XmlElement;
                        if (!xmlElement.IsEmpty)
                        {
                            // handle whitespace which came before end tag
                            if (Whitespace.Length > 0)
                            {
                                // block level elements have whitespace following them, output whitespace
                                // as plain text
                                Framework.NativeApi.ITextProperties whiteSpaceProperties = PropertiesFactory.CreateTextProperties(Whitespace);
                                Output.Text(whiteSpaceProperties);
                                // reset whitespace variable
                                Whitespace = string.Empty;
                            }

                            // Cleared so text after a block end tag outputs contexts again.
                            EndOfInlineTagReached = false;

                            if (TagContentList.Count > 0)
                            {
                                TagContentList.RemoveAt(TagContentList.Count - 1);
                            }

                            Framework.NativeApi.IStructureTagProperties blockLevelProperties = PropertiesFactory.CreateStructureTagProperties(node.Name);
                            // End tag content is built from node.Name rather than from the
                            // processed start tag content.
                            blockLevelProperties.TagContent = "</" + node.Name + ">";

                            // A lock this element opened, shown by true on top, is ended before
                            // the end structure tag, so the block's end tag stays outside the
                            // lock. isLocked is cleared so the next check does not run.
                            if (isLocked)
                            {
                                if (LockedContentStack.Peek() == true)
                                {
                                    Output.LockedContentEnd();
                                    LockedContentStack.Pop();
                                    isLocked = false;
                                }
                            }

                            Output.StructureTag(blockLevelProperties);

                            // A lock this element ended, shown by false on top, is popped after
                            // the end tag. If the enclosing entry is an open lock it is restarted,
                            // so the parent's remaining content stays locked. Example: in <a
                            // translate="no"><b translate="yes">x</b>y</a>, the lock ends before b
                            // and restarts after b's end tag, so y is locked.
                            if (isLocked)
                            {
                                if (LockedContentStack.Peek() == false)
                                {
                                    LockedContentStack.Pop();
                                    if (LockedContentStack.Count > 0 && LockedContentStack.Peek() == true)
                                    {
                                        Framework.NativeApi.ILockedContentProperties lockedContentProperties = PropertiesFactory.CreateLockedContentProperties(Framework.NativeApi.LockTypeFlags.Externalized);
                                        Output.LockedContentStart(lockedContentProperties);
                                    }
                                }
                            }
                            if (xmlContextProperties != null && XmlContextStack.Count > 0)
                            {
                                XmlContextStack.RemoveAt(XmlContextStack.Count - 1);
                            }
                        }
                    }
                    else
                    {
                        // handle whitespace which came before end tag
                        if (Whitespace.Length > 0)
                        {
                            // block level elements have whitespace following them, output whitespace
                            // as plain text
                            Framework.NativeApi.ITextProperties whiteSpaceProperties = PropertiesFactory.CreateTextProperties(Whitespace);
                            Output.Text(whiteSpaceProperties);
                            // reset whitespace variable
                            Whitespace = string.Empty;
                        }

                        System.Xml.XmlElement xmlElement = node as System.Xml.XmlElement;
                        // As at the start, an empty inline element was written as one placeholder
                        // and gets no end tag.
                        if (!xmlElement.IsEmpty)
                        {
                            if (TagContentList.Count > 0)
                            {
                                TagContentList.RemoveAt(TagContentList.Count - 1);
                            }

                            Framework.NativeApi.IEndTagProperties endTag = PropertiesFactory.CreateEndTagProperties(node.Name);
                            endTag.TagContent = "</" + node.Name + ">";
                            endTag.DisplayText = node.Name;

                            Output.InlineEndTag(endTag);

                            // Same unwinding as the block case, except the end tag is written
                            // first, so an inline pair opened inside a lock also closes inside it,
                            // and one written after a lock ended closes before the lock restarts.
                            if (isLocked)
                            {
                                if (LockedContentStack.Peek() == false)
                                {
                                    LockedContentStack.Pop();
                                    if (LockedContentStack.Count > 0 && LockedContentStack.Peek() == true)
                                    {
                                        Framework.NativeApi.ILockedContentProperties lockedContentProperties = PropertiesFactory.CreateLockedContentProperties(Framework.NativeApi.LockTypeFlags.Externalized);
                                        Output.LockedContentStart(lockedContentProperties);
                                    }
                                }
                                else
                                {
                                    Output.LockedContentEnd();
                                    LockedContentStack.Pop();
                                }
                            }
                        }
                        // Flags that an inline end tag was just written, so the next text node in
                        // block content does not re-output contexts.
                        EndOfInlineTagReached = true;
                    }
                }

                // Restored last, after the children and closing output, so the element's values
                // stay in effect for its own end-tag handling.
                if (translateChanged)
                {
                    Translatable = TranslateStack.Pop();
                }

                if (withinTextChanged)
                {
                    WithinText = WithinTextStack.Pop();
                }
            }
        }

        /// <summary>
        /// Adds one sub-segment per attribute marked "yes" in any case, spanning the value's start
        /// and end positions in tagContent as found by GetAttributeDetails. Attributes that aren't
        /// ITS attributes, that carry another mark, or whose value isn't found are skipped, and a
        /// node with a null attribute collection adds nothing.
        /// </summary>
        protected override void AddAttributes(System.Xml.XmlNode node, Framework.NativeApi.IAbstractTagProperties tagProperties, string tagContent)
        {
            System.Xml.XmlAttributeCollection attributeCollection = node.Attributes;

            if (attributeCollection != null)
            {
                foreach (System.Xml.XmlAttribute attribute in attributeCollection)
                {
                    CustomItsXmlAttribute itsAttribute = attribute as CustomItsXmlAttribute;

                    if (itsAttribute != null && itsAttribute.Translate.ToLower() == "yes")
                    {
                        int matchedAttributeValueStartPosition = 0;
                        int matchedAttributeValueEndPosition = 0;

                        // search for this attribute's value within tag content
                        if (GetAttributeDetails(tagContent, attribute.Name, out matchedAttributeValueStartPosition, out matchedAttributeValueEndPosition))
                        {
                            // If attribute content was found then add a sub-segment, else ignore it
                            Framework.NativeApi.ISubSegmentProperties subSegmentProperties = PropertiesFactory.CreateSubSegmentProperties(matchedAttributeValueStartPosition, matchedAttributeValueEndPosition);
                            tagProperties.AddSubSegment(subSegmentProperties);
                        }
                    }
                }
            }
        }
    }
}
