using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.XPath;

using ISettingsAware = Garletor.FileTypeSupport.Framework.IntegrationApi.ISettingsAware;
using ISettingsBundle = Garletor.Core.Settings.ISettingsBundle;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using IFileProperties = Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties;
using IFormatting = Garletor.FileTypeSupport.Framework.Formatting.IFormattingGroup;
using Formatting = Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting.FormattingGroup;
using EntitySettings = Garletor.FileTypeSupport.Native.Xml.FilterSettings.XmlEntitySettings;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;

using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using System.Drawing;
using System.Globalization;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// This is the core class for the Xml File-type Filter
    /// </summary>
    public class XmlParser : AbstractNativeFileParser, INativeContentCycleAware, ISettingsAware
    {
        public const string ORIGINAL_XML_DEPENDENCYFILEID = "http://www.garletor.com/Garletor.FileTypeSupport.Native.Xml/OriginalXmlFile";

        private IPersistentFileConversionProperties _FileConversionProperties = null;

        protected IPersistentFileConversionProperties FileConversionProperties
        {
            get { return _FileConversionProperties; }
            set { _FileConversionProperties = value; }
        }


        #region fields

        private XmlDocument _XmlDocument = new XmlDocument(); // source

        protected XmlDocument XmlDocument
        {
            get { return _XmlDocument; }
            set { _XmlDocument = value; }
        }
        private XmlParserSettings _XmlParserSettings = new XmlParserSettings(); // configuration


        // state affecting flags
        private Stack<bool> _TranslateStack = new Stack<bool>();

        protected Stack<bool> TranslateStack
        {
            get { return _TranslateStack; }
            set { _TranslateStack = value; }
        }
        private Stack<bool> _LockedContentStack = new Stack<bool>();

        protected Stack<bool> LockedContentStack
        {
            get { return _LockedContentStack; }
            set { _LockedContentStack = value; }
        }
        private Stack<string> _WithinTextStack = new Stack<string>();

        protected Stack<string> WithinTextStack
        {
            get { return _WithinTextStack; }
            set { _WithinTextStack = value; }
        }
        private bool _Translatable = true;

        protected bool Translatable
        {
            get { return _Translatable; }
            set { _Translatable = value; }
        }
        private string _WithinText = "no";

        protected string WithinText
        {
            get { return _WithinText; }
            set { _WithinText = value; }
        }

        // state affecting flags end

        private EntitySettings _LoadedEntitySettings = null;

        private bool _EndOfInlineTagReached = false;

        protected bool EndOfInlineTagReached
        {
            get { return _EndOfInlineTagReached; }
            set { _EndOfInlineTagReached = value; }
        }
        private CustomXmlNamespaceManager _XmlnsManager = null;

        protected CustomXmlNamespaceManager XmlnsManager
        {
            get { return _XmlnsManager; }
            set { _XmlnsManager = value; }
        }
        private int _TestSegmentCounter = 0;

        protected int TestSegmentCounter
        {
            get { return _TestSegmentCounter; }
            set { _TestSegmentCounter = value; }
        }
        private int _NumberOfElements = 0;

        protected int NumberOfElements
        {
            get { return _NumberOfElements; }
            set { _NumberOfElements = value; }
        }
        private int _NumberOfProcessedElements = 0;

        protected int NumberOfProcessedElements
        {
            get { return _NumberOfProcessedElements; }
            set { _NumberOfProcessedElements = value; }
        }
        private EntitySettings _ActiveEntitySettings = new EntitySettings();

        protected EntitySettings ActiveEntitySettings
        {
            get { return _ActiveEntitySettings; }
            set { _ActiveEntitySettings = value; }
        }
        private bool _HasDefaultNamespace = false;

        protected bool HasDefaultNamespace
        {
            get { return _HasDefaultNamespace; }
            set { _HasDefaultNamespace = value; }
        }

        private string _Whitespace = string.Empty;

        protected string Whitespace
        {
            get { return _Whitespace; }
            set { _Whitespace = value; }
        }
        private string _WhitespaceSetting = "InheritFromParent";

        protected string WhitespaceSetting
        {
            get { return _WhitespaceSetting; }
            set { _WhitespaceSetting = value; }
        }
        const string DEFAULT_NS_PREFIX = "garletor_default_ns_prefix";

        private List<XmlContextProperties> _XmlContextStack = new List<XmlContextProperties>();

        protected List<XmlContextProperties> XmlContextStack
        {
            get { return _XmlContextStack; }
            set { _XmlContextStack = value; }
        }
        private List<string> _TagContentList = new List<string>();

        protected List<string> TagContentList
        {
            get { return _TagContentList; }
            set { _TagContentList = value; }
        }
        #endregion

        public XmlParser()
        {
            _XmlParserSettings = GetParserSettingsObject();

            if (_LoadedEntitySettings != null)
            {
                _LoadedEntitySettings.ClearAllEntitySets();
            }

            // Default entity sets are filled at construction, so conversion works even when
            // EntitySets is never assigned.
            _ActiveEntitySettings.PopulateDefaultEntitySets();

        }

        /// <summary>
        /// The settings type of the file type; a derived parser supplies its own.
        /// </summary>
        protected virtual XmlParserSettings GetParserSettingsObject()
        {
            return new XmlParserSettings();
        }

        public XmlParserSettings ParserSettings
        {
            get { return _XmlParserSettings; }
            set { _XmlParserSettings = value; }
        }

        public EntitySettings EntitySets
        {
            get
            {
                return _LoadedEntitySettings;
            }
            set
            {
                _LoadedEntitySettings = value;
                // Assigning null throws here because the getter's value is dereferenced. The
                // loaded sets override the defaults, and the conversion switch is copied.
                _ActiveEntitySettings.OverrideDefaultSettings(_LoadedEntitySettings.EntitySets);
                _ActiveEntitySettings.ConvertEntities = _LoadedEntitySettings.ConvertEntities;
            }
        }

        /// <summary>
        /// Loads the parser rules and entity settings of the file type's configuration.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _XmlParserSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            EntitySettings entitySettings = new EntitySettings();
            entitySettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            EntitySets = entitySettings;
        }

        #region abstract overrides
        /// <summary>
        /// Called by parent class to get input file.
        /// </summary>
        public string XmlFilePath
        {
            get
            {
                if (_FileConversionProperties != null)
                {
                    return _FileConversionProperties.InputFilePath;
                }
                return null;
            }
        }

        /// <summary>
        /// Lets derived classes prepare for Parsing
        /// </summary>
        /// <returns></returns>
        protected override void BeforeParsing()
        {
            // Deserialize the XML Document to memory at once.

            OnProgress(0);

            _XmlDocument.RemoveAll();

            XmlReaderSettings settings = new XmlReaderSettings();

            settings.ConformanceLevel = ConformanceLevel.Auto;

            // No external resolver is used, so DTDs and entities are not fetched from outside.
            // DTDs are still allowed so documents that declare them can load.
            settings.XmlResolver = null;
            settings.ProhibitDtd = false;
            

            _XmlnsManager = new CustomXmlNamespaceManager(_XmlDocument.NameTable);
            _XmlnsManager.LookupCustomDictionary = true;

            foreach (XmlParserNamespace overrideNamespace in _XmlParserSettings.Namespaces)
            {
                _XmlnsManager.AddOverrideNamespace(overrideNamespace.Prefix, overrideNamespace.Uri);
            }
            if (_XmlParserSettings.NamespaceUsage == XmlParserSettings.NamespaceUse.KeepExisting)
            {
                _XmlnsManager.AllowDocumentUriOverride = true;
            }
            else
            {
                _XmlnsManager.AllowDocumentUriOverride = false;
            }

            // The file is read fully into memory and then released. Parsing later walks the DOM,
            // not the stream.
            System.IO.Stream inputStream = new System.IO.FileStream(XmlFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            bool fragment = false;
            using (inputStream)
            {
                XmlTextReader reader = null;
                // store the file sniffer values in the file conversion properties
                if (null != _FileConversionProperties.FileSnifferInfo)
                {
                    foreach (KeyValuePair<string, string> kvPair in _FileConversionProperties.FileSnifferInfo.Values)
                    {
                        _FileConversionProperties.StoreValue(kvPair.Key, kvPair.Value);
                    }
                }

                
                if (_FileConversionProperties.HasValue("IsFragment"))
                {
                    // Boolean.Parse throws on anything but "true" or "false", ignoring case, so a
                    // malformed IsFragment value stops the load.
                    fragment = Boolean.Parse(_FileConversionProperties.GetValue("IsFragment"));

                    if (fragment)
                    {
                        XmlParserContext parserContext = new XmlParserContext(null, _XmlnsManager, null, XmlSpace.Default);
                        reader = new XmlTextReader(inputStream, XmlNodeType.Element, parserContext);
                    }
                    else
                    {
                        XmlParserContext parserContext = new XmlParserContext(null, _XmlnsManager, null, XmlSpace.Default);
                        reader = new XmlTextReader(inputStream, XmlNodeType.Document, parserContext);
                    }
                }
                else
                {
                    XmlParserContext parserContext = new XmlParserContext(null, _XmlnsManager, null, XmlSpace.Default);
                    reader = new XmlTextReader(inputStream, XmlNodeType.Document, parserContext);
                }

                reader.ProhibitDtd = false;
                reader.XmlResolver = null;

                CustomProcessingXmlReader localXmlReader = new CustomProcessingXmlReader(reader, _XmlnsManager);

                using (localXmlReader)
                {
                    XPathDocument xmlDoc = new XPathDocument(localXmlReader, XmlSpace.Preserve);
                    XPathNavigator navigator = xmlDoc.CreateNavigator();

                    // load it as one document into a DOM that enables fast random access to context and content
                    _XmlDocument.PreserveWhitespace = true;						// we don't want this one to change
                    _XmlDocument.XmlResolver = null;

                    if (fragment)
                    {
                        // A fragment may have several top-level elements. Wrapping it in one root
                        // gives the DOM the single document element it needs.
                        XmlNode sdlroot = _XmlDocument.CreateElement("sdlroot");
                        sdlroot.InnerXml = OuterXmlAsRead(navigator);
                        _XmlDocument.AppendChild(sdlroot);
                    }
                    else
                    {
                        _XmlDocument.InnerXml = OuterXmlAsRead(navigator);
                    }
                    
                    // use them this element counter for
                    // calculating percentage of the progress bar
                    _NumberOfElements = localXmlReader.NumberOfElements;

                    // private flag to avoid comparing too often		
                    _HasDefaultNamespace = localXmlReader.HasDefaultNamespace;
                    reader.Close();
                    localXmlReader.Close();

                    OnProgress(20);

                    OutputDefaultFilterMessage();


                    base.BeforeParsing();
                }
            }
        }

        /// <summary>
        /// The navigator's XML as it was read: its OuterXml indents element content, which would add text to the
        /// document.
        /// </summary>
        private static string OuterXmlAsRead(XPathNavigator navigator)
        {
            StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
            using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(text, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Auto }))
            {
                navigator.WriteSubtree(writer);
            }
            return text.ToString();
        }

        private void OutputDefaultFilterMessage()
        {
            if (_FileConversionProperties != null)
            {
                if ((_FileConversionProperties.FileTypeDefinitionId != null))
                {
                    if ((_FileConversionProperties.FileTypeDefinitionId.Id != null))
                    {
                        // The general note is reported only for this exact filter id.
                        if ((_FileConversionProperties.FileTypeDefinitionId.Id.Equals("XML: Any v 1.0.0.0")))
                        {
                            base.ReportMessage(this, _FileConversionProperties.FileTypeDefinitionId.Id,
                                ErrorLevel.Note, XmlFilterResources.GeneralXmlFilterNote, "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets derived classes do work during Parsing
        /// </summary>
        /// <returns>
        /// true:	let base class only handle incoming and outgoing markup, no translatable text
        /// false:	let base class handle the text events as well
        /// </returns>
        protected override bool DuringParsing()
        {
            bool passTextEventsToBase = false;

            _XmlnsManager.LookupCustomDictionary = true;


            // Apply XPath - Expressions on this Document
            // The result is a list (XMLNodeList) of the nodes the xPath expression is pointing to.
            // Add every node to an index with the node itself as the key (for quick lookups) and its parserrule as value
            foreach (XmlParserRule pRule in ParserSettings.ParserRules.TranslateRules)
            {
                if (pRule.IsActive.ToLower() == "yes")
                {
                    try
                    {
                        string xpathstatement = pRule.XPathSelector;
                        // handles XML files without a DTD definition 
                        // or with a default namespace
                        if (_HasDefaultNamespace)
                        {
                            xpathstatement = PrepareXPathStatement(xpathstatement);
                        }
                        // Matches are computed once on the whole DOM and stored per rule, so
                        // RecurseNodes can test membership by node reference instead of
                        // re-evaluating XPath.
                        XmlNodeList nodeList = _XmlDocument.SelectNodes(xpathstatement, _XmlnsManager);
                        foreach (XmlNode node in nodeList)
                        {
                            // Dictionary.Add throws on a duplicate key, and the surrounding catch
                            // would then drop the rest of this rule's matches. This relies on
                            // MatchingNodes starting empty for each parse.
                            pRule.MatchingNodes.Add(node, node);
                        }
                    }
                    catch (Exception)
                    {
                        // nothing to do
                    }
                }
            }

            //Text rules are handled a little differently from the rest.
            XmlParserWithinTextRule wRule;

            // DEFAULT within text rule is inserted by us
            // to make sure that the default ITS within text rule always takes precedence
            if (_XmlParserSettings.WithinTextInheritance == XmlParserSettings.ItsWithinTextInheritance.UseDefaultStrategy)
            {
                // Inserted at index 0 so it has the lowest precedence in the backward search. Any
                // user within-text rule matching the same node therefore wins.
                wRule = new XmlParserWithinTextRule("//*", "no", "yes");
                wRule.IsDefaultITSRule = true;
                ParserSettings.ParserRules.WithinTextRules.Insert(0, wRule);
            }

            foreach (XmlParserRule pRule in ParserSettings.ParserRules.WithinTextRules)
            {
                if (pRule.IsActive.ToLower() == "yes")
                {
                    try
                    {
                        string xpathstatement = pRule.XPathSelector;
                        // handles XML files without a DTD definition 
                        // or with a default namespace
                        if (_HasDefaultNamespace)
                        {
                            xpathstatement = PrepareXPathStatement(xpathstatement);
                        }
                        XmlNodeList nodeList = _XmlDocument.SelectNodes(xpathstatement, _XmlnsManager);
                        foreach (XmlNode node in nodeList)
                        {
                            pRule.MatchingNodes.Add(node, node);
                        }
                    }
                    catch (Exception)
                    {
                        // nothing to do
                    }
                }
            }
           

            // recurse over the DOM tree
            if (_XmlDocument.HasChildNodes)

            {
                RecurseNodes(_XmlDocument.ChildNodes);
            }

            return passTextEventsToBase; // 'false', if not overridden
        }

        /// <summary>
        /// Allows derived classes to do work after parsing is complete
        /// </summary>
        protected override void AfterParsing()
        {
            base.AfterParsing();
        }

        #endregion abstract overrides

        #region INativeContentCycleAware members
        public void SetFileProperties(IFileProperties properties)
        {
            _FileConversionProperties = properties.FileConversionProperties;
        }

        /// <summary>
        /// Called when Parsing starts
        /// </summary>
        public void StartOfInput()
        {
            // add the original file as a dependency file
            IDependencyFileProperties dep = PropertiesFactory.CreateDependencyFileProperties(_FileConversionProperties.InputFilePath);
            dep.Id = ORIGINAL_XML_DEPENDENCYFILEID;
            dep.OriginalFilePath = _FileConversionProperties.InputFilePath;
            // The UTC write time of the source is recorded with the dependency so later changes to
            // the file can be detected.
            dep.OriginalLastChangeDate = File.GetLastWriteTimeUtc(_FileConversionProperties.InputFilePath);
            dep.ExpectedUsage = DependencyFileUsage.Extraction;
            dep.Description = Properties.Resources.OrignalXmlDescription;
            _FileConversionProperties.DependencyFiles.Add(dep);

            OutputWhitespaceSetting();
        }

        /// <summary>
        /// Called when Parsing stops
        /// </summary>
        public void EndOfInput()
        {
        }
        #endregion


        #region helper functions


        protected virtual void RecurseNodes(XmlNodeList list)
        {
            foreach (XmlNode node in list)
            {
                bool contextChanged = false;
                XmlContextProperties xmlContextProps = null;

                IFormatting formattingToUse = null;
                XmlParserRuleAdvancedTagProperties advTagProps = null;

                // Find out if the current parser rule, if any, changed the local translation flag
                bool localTranslationFlagSet = false;

                XmlElement currentElement = node as XmlElement;

                // Find out if current node should be translated
                for (int i = ParserSettings.ParserRules.TranslateRules.Count - 1; i >= 0; i--)
                {
                    XmlParserRule rule = ParserSettings.ParserRules.TranslateRules[i];
                    if (rule.MatchingNodes.ContainsKey(node) && rule.IsActive.ToLower() == "yes")
                    {
                        XmlParserTranslateRule translateRule = ParserSettings.ParserRules.TranslateRules[i];
                        if (translateRule != null)
                        {
                            // Only non-empty elements change the translate flag and context. An
                            // empty element, which has no content to translate, takes only the
                            // advanced tag properties. A non-element match stops the search
                            // without taking anything.
                            if (currentElement != null && currentElement.IsEmpty == false)
                            {
                                // "inherit" leaves the parent's flag in force. Any other value
                                // pushes the old flag so it can be restored when this node
                                // finishes.
                                if (translateRule.Translate.ToLower() != "inherit")
                                {
                                    TranslateStack.Push(_Translatable);
                                    localTranslationFlagSet = true;
                                    _Translatable = (translateRule.Translate.ToLower() == "yes") ? true : false;
                                }

                                xmlContextProps = translateRule.XmlContextProperties;
                                formattingToUse = translateRule.TagPairFormatting;
                                advTagProps = translateRule.AdvancedTagProperties;
                                _WhitespaceSetting = translateRule.WhitespaceSetting;

                                break;
                            }
                            else if (currentElement == null)
                            {
                                break;
                            }
                            advTagProps = translateRule.AdvancedTagProperties;
                            break;
                        }
                    }
                }

                bool withinTextRuleMatched = false;
                for (int i = ParserSettings.ParserRules.WithinTextRules.Count - 1; i >= 0; i--)
                {
                    XmlParserRule rule = ParserSettings.ParserRules.WithinTextRules[i];
                    if (rule.MatchingNodes.ContainsKey(node) && rule.IsActive.ToLower() == "yes")
                    {
                        XmlParserWithinTextRule withinTextRule = ParserSettings.ParserRules.WithinTextRules[i];
                        if (withinTextRule != null)
                        {
                            // The current value is pushed before being overwritten and popped at
                            // the end of this node, keeping within-text scoped to the subtree.
                            _WithinTextStack.Push(_WithinText);
                            withinTextRuleMatched = true;
                            _WithinText = withinTextRule.WithinText.ToLower();
                            // The default ITS rule only sets within-text to "no". It must not
                            // overwrite the context, formatting or whitespace that a translate
                            // rule chose for this node.
                            if (withinTextRule.IsDefaultITSRule)
                            {
                                break;
                            }
                            xmlContextProps = withinTextRule.XmlContextProperties;
                            formattingToUse = withinTextRule.TagPairFormatting;
                            advTagProps = withinTextRule.AdvancedTagProperties;
                            _WhitespaceSetting = withinTextRule.WhitespaceSetting;

                            break;
                        }
                    }
                }


                if (node.NodeType == XmlNodeType.ProcessingInstruction)
                {
                    // check if whitespace has to be handled
                    if (_Whitespace.Length > 0)
                    {
                        ITextProperties textProps = PropertiesFactory.CreateTextProperties(_Whitespace);
                        Output.Text(textProps);
                        _Whitespace = string.Empty;
                    }


                    IPlaceholderTagProperties insPtProps = PropertiesFactory.CreatePlaceholderTagProperties(Properties.Resources.ParserProcInstrTagDisplayName);
                    insPtProps.TagContent = node.OuterXml;
                    insPtProps.DisplayText = Properties.Resources.ParserProcInstrTagDisplayName;
                    insPtProps.SegmentationHint = SegmentationHint.Include;
                    Output.InlinePlaceholderTag(insPtProps);
                }

                if (node.NodeType == XmlNodeType.Comment)
                {
                    // Check if whitespace has to be handled
                    if (_Whitespace.Length > 0)
                    {
                            ITextProperties textProps = PropertiesFactory.CreateTextProperties(_Whitespace);
                            Output.Text(textProps);
                            _Whitespace = string.Empty;
                    }

                    //Output comment as a placeholder -> for tag preservation
                    IPlaceholderTagProperties commentPtProps = PropertiesFactory.CreatePlaceholderTagProperties(Properties.Resources.ParserCommentTagDisplayName);
                    commentPtProps.TagContent = node.OuterXml;
                    commentPtProps.DisplayText = Properties.Resources.ParserCommentTagDisplayName;
                    commentPtProps.SegmentationHint = SegmentationHint.Include;
                    Output.InlinePlaceholderTag(commentPtProps);
                }


                // outputs for elements
                bool isXElement = false;
                if (node.NodeType == XmlNodeType.Element)
                {
                    isXElement = true;

                    NumberOfProcessedElements++;
                    // NumberOfElements is zero when the reader counted no elements. Skipping here
                    // avoids a division by zero.
                    if (NumberOfElements != 0)
                    {
                        // the progress of the element processing lies between 20% - 100 %, so the value is
                        // calculated from the number of processed elements and then cast to byte
                        int progress = NumberOfProcessedElements * 80 / NumberOfElements + 20;

                        Byte Progress;

                        Progress = Convert.ToByte(progress);

                        OnProgress(Progress);
                    }

                    // "no" means the element is structural and becomes a structure tag. Otherwise
                    // it becomes inline markup inside the translatable text.
                    if (_WithinText == "no")
                    {
                        // check if whitespace has to be handled
                        if (_Whitespace.Length > 0)
                        {
                            ITextProperties textProps = PropertiesFactory.CreateTextProperties(_Whitespace);
                            Output.Text(textProps);
                            _Whitespace = string.Empty;
                        }

                        XmlElement elem = node as XmlElement;
                        if (elem.IsEmpty == false)
                        {
                            // The whitespace setting goes out only for elements that have content,
                            // the only ones whose text it can govern.
                            OutputWhitespaceSetting();
                        }

                        // output just structure tag with all contexts
                        IStructureTagProperties structureTagProps = PropertiesFactory.CreateStructureTagProperties(node.Name);


                        // Get the tags start content, and remove any unneccessary markup.
                        // Addjust the attribute positions, since we removed some markup.
                        string tagContent = this.GetTagContent(node);
                        tagContent = this.RemoveTemporaryNsDeclaration(tagContent);
                        this.RemoveNamespaces(ref tagContent);

                        // The uncleaned start tag of a non-empty element is stored.
                        // FindParentNamespace searches these strings for namespace declarations,
                        // so they must keep their xmlns attributes.
                        if (elem.IsEmpty == false)
                        {
                            _TagContentList.Add(this.GetTagContent(node));
                        }

                        structureTagProps.TagContent = tagContent;
                        
                        this.AddAttributes(node, structureTagProps, structureTagProps.TagContent);

                        if (_Translatable)
                        {
                            // Entering a translatable element inside locked content closes the
                            // lock and records false. The close step uses that false to reopen the
                            // outer lock.
                            if (localTranslationFlagSet && _LockedContentStack.Count > 0 && _LockedContentStack.Peek())
                            {
                                Output.LockedContentEnd();
                                _LockedContentStack.Push(false);
                                contextChanged = true;
                            }
                        }

                        Output.StructureTag(structureTagProps);

                        // The lock opens after the structure tag, so only the content is locked
                        // and not the tag itself. It opens only when this element switched the
                        // flag from translatable to not translatable.
                        if (!_Translatable)
                        {
                            // Peek is safe because localTranslationFlagSet means this node pushed
                            // onto TranslateStack.
                            if (localTranslationFlagSet && _TranslateStack.Peek())
                            {
                                ILockedContentProperties lcProps = PropertiesFactory.CreateLockedContentProperties(LockTypeFlags.Manual);
                                Output.LockedContentStart(lcProps);
                                _LockedContentStack.Push(true);
                                contextChanged = true;
                            }
                        }

                        // set structure context
                        if (elem.IsEmpty == false) // not an Empty Element Tag
                        {
                            // An element whose rule has no context items pushes nothing. Nulling
                            // xmlContextProps stops the close step from popping a parent's
                            // context.
                            if (xmlContextProps == null || xmlContextProps.Items.Length == 0)
                            {
                                xmlContextProps = null;
                            }
                            else
                            {
                                AddContextToStack(xmlContextProps, node);
                                OutputCurrentContexts();
                            }
                        }
                    }
                    else
                    {
                        // if _WithinText is "yes" the node content is handled as text in the translation process (this is ITS behavior)
                        // NOTICE: not compatible with word-processing XML formats - so for these a special exclude rule must be present! (Included by default)
                        // this means in our output we do not have structure tags
                        // and any text markup (such as <b>) is translatable

                        // check if whitespace has to be handled
                        if (_Whitespace.Length > 0)
                        {
                            ITextProperties textProps = PropertiesFactory.CreateTextProperties(_Whitespace);
                            Output.Text(textProps);
                            _Whitespace = string.Empty;
                        }
                        XmlElement elem = node as XmlElement;
                        if (elem.IsEmpty)
                        {
                            IPlaceholderTagProperties ph = PropertiesFactory.CreatePlaceholderTagProperties(node.Name);
                            ph.DisplayText = node.Name;

                            // Get the tags start content, and remove any unneccessary markup.
                            // Addjust the attribute positions, since we removed some markup.
                            string tagContent = this.GetTagContent(node);
                            tagContent = this.RemoveTemporaryNsDeclaration(tagContent);
                            this.RemoveNamespaces(ref tagContent);
                            ph.TagContent = tagContent;

                            if (advTagProps != null)
                            {
                                ph.IsWordStop = advTagProps.IsWordStop;
                                ph.IsSoftBreak = advTagProps.IsSoftBreak;
                                ph.CanHide = advTagProps.CanHide;
                                ph.TextEquivalent = advTagProps.TextEquivalent;
                                ph.SegmentationHint = advTagProps.SegmentationHint;
                            }

                            this.AddAttributes(node, ph, ph.TagContent);

                            Output.InlinePlaceholderTag(ph);
                        }
                        else
                        {
                            OutputWhitespaceSetting();

                            IStartTagProperties startTagProps = PropertiesFactory.CreateStartTagProperties(node.Name);
                            startTagProps.DisplayText = node.Name;

                            // Get the tags start content, and remove any unneccessary markup.
                            // Addjust the attribute positions, since we removed some markup.
                            string tagContent = this.GetTagContent(node);
                            tagContent = this.RemoveTemporaryNsDeclaration(tagContent);
                            this.RemoveNamespaces(ref tagContent);

                            _TagContentList.Add(this.GetTagContent(node));

                            startTagProps.TagContent = tagContent;


                            startTagProps.Formatting = formattingToUse;

                            if (advTagProps != null)
                            {
                                startTagProps.IsWordStop = advTagProps.IsWordStop;
                                startTagProps.IsSoftBreak = advTagProps.IsSoftBreak;
                                startTagProps.CanHide = advTagProps.CanHide;
                                startTagProps.SegmentationHint = advTagProps.SegmentationHint;
                            }

                            this.AddAttributes(node, startTagProps, startTagProps.TagContent);

                            // For inline elements, the lock changes are emitted before the start
                            // tag, so the tag itself falls inside the locked range.
                            if (!_Translatable)
                            {
                                if (localTranslationFlagSet && _TranslateStack.Peek())
                                {
                                    ILockedContentProperties lcProps = PropertiesFactory.CreateLockedContentProperties(LockTypeFlags.Manual);
                                    Output.LockedContentStart(lcProps);
                                    _LockedContentStack.Push(true);
                                    contextChanged = true;
                                }
                            }

                            if (_Translatable)
                            {
                                if (localTranslationFlagSet && _LockedContentStack.Count > 0 && _LockedContentStack.Peek())
                                {
                                    Output.LockedContentEnd();
                                    _LockedContentStack.Push(false);
                                    contextChanged = true;
                                }
                            }

                            Output.InlineStartTag(startTagProps);
                        }
                    }
                }
                // output the text node
                if (node.NodeType == XmlNodeType.Text)
                {
                    // Cleared for each text node, so the end-of-inline flag only describes the
                    // node just before.
                    EndOfInlineTagReached = false;

                    //Check for cdata markup in this node's content.
                    //Might be that a part is wrapped in cdata and a part is not.
                    bool isCDATA = false;
                    string textPart = "";
                    string unescapedText;//It is not possible to put the unescaped text in node.Value, so we make a local copy here and change that instead.

                    unescapedText = node.Value;

                    while (GetNextTextPart(out isCDATA, out textPart, ref unescapedText))
                    {
                        if (isCDATA)
                        {
                            // Create a context for the cdata section.
                            IContextInfo contextInfo = PropertiesFactory.CreateContextInfo("garletor:cdata");
                            IFormatting contextFormatting = new Formatting();
                            Bold boldStyle = new Bold(true);
                            contextFormatting.Add(boldStyle);
                            contextInfo.DefaultFormatting = contextFormatting;
                            contextInfo.DisplayCode = StandardContextTypes.StandardContextData["garletor:cdata"].Code;
                            contextInfo.DisplayColor = StandardContextTypes.StandardContextData["garletor:cdata"].Color;
                            contextInfo.Description = StandardContextTypes.StandardContextData["garletor:cdata"].Description;
                            contextInfo.DisplayName = StandardContextTypes.StandardContextData["garletor:cdata"].Name;
                            contextInfo.Purpose = ContextPurpose.Information;

                            // Create a context properties struct that holds the contexts for this node
                            IContextProperties contextProperties = PropertiesFactory.CreateContextProperties();

                            contextProperties.Contexts.Add(contextInfo);

                            // create an xmlcontextproperties wrapper object around IContextProperties and push it onto the stack
                            XmlContextProperties xmlContextProperties = new XmlContextProperties();
                            xmlContextProperties.ContextProperties = contextProperties;

                            // The CDATA context is pushed only around this part and removed right
                            // away. Surrounding text keeps the element's contexts.
                            XmlContextStack.Add(xmlContextProperties);

                            // Output this context.
                            OutputCurrentContexts();

                            ITextProperties localTextProperties = PropertiesFactory.CreateTextProperties(textPart);
                            Output.Text(localTextProperties);

                            // Remove the cdata context from the stack again.
                            XmlContextStack.RemoveAt(XmlContextStack.Count - 1);
                            OutputCurrentContexts();
                        }
                        else
                        {
                            // look for our entity refs in this text and
                            // convert any we find								
                            string spiltString = textPart;

                            // Checks for markers before and after mapping. Mapping can replace
                            // every marker with characters, and in that case the inner loop never
                            // runs and the whole mapped string is emitted as text.
                            if (GetFirstEscapedEntityRefText(spiltString).Length > 0)
                            {
                                string subSpiltString = spiltString;

                                subSpiltString = GetEntityMappedString(subSpiltString);

                                // Crawling through the string to look for markers
                                while (GetFirstEscapedEntityRefText(subSpiltString).Length > 0)
                                {
                                    // Output a segment of text in front of our found marker.
                                    string escapedText = GetPrecedingTextFromEntityRefString(subSpiltString);
                                    if (escapedText.Length > 0)
                                    {
                                        ITextProperties textPrecedingProps = PropertiesFactory.CreateTextProperties(escapedText);
                                        Output.Text(textPrecedingProps);
                                    }


                                    // Get our reference string and convert it to a regular one.
                                    string entityRefString = GetFirstEscapedEntityRefText(subSpiltString);
                                    string entityReference = GetEntityReferenceFromEscapedText(entityRefString);
                                    string normalEntityRefString = "&" + entityReference + ";";


                                    // Left over string
                                    subSpiltString = subSpiltString.Substring(GetEndEntityRefEscapedMarkerIndex(subSpiltString) + "]]]".Length);

                                    IPlaceholderTagProperties ptProp = PropertiesFactory.CreatePlaceholderTagProperties(normalEntityRefString);
                                    ptProp.DisplayText = normalEntityRefString;
                                    ptProp.TagContent = normalEntityRefString;
                                    ptProp.TextEquivalent = GetTextEquivalent(entityReference);
                                    Output.InlinePlaceholderTag(ptProp);
                                }

                                // Output the remaining string. This is the same as above.
                                if (subSpiltString.Length > 0)
                                {
                                    ITextProperties localTextProperties = PropertiesFactory.CreateTextProperties(subSpiltString);
                                    Output.Text(localTextProperties);
                                }
                            }
                            else
                            {
                                // we have to output a segment per table pair (or table start and end specified) and then
                                // one per considerable item (surrounded by image and other ph Tags 
                                // and note that spaces are protected
                                ITextProperties localTextProperties = PropertiesFactory.CreateTextProperties(textPart);
                                Output.Text(localTextProperties);

                                _TestSegmentCounter++;
                            }
                        }
                    }
                }

                // Whitespace from an earlier sibling is dropped unless a branch above has already
                // flushed it. Only a whitespace node itself carries its value into the next step.
                _Whitespace = "";
                if (node.NodeType == XmlNodeType.Whitespace || node.NodeType == XmlNodeType.SignificantWhitespace)
                {
                    _Whitespace = node.Value;
                }

                // Recurse into childnodes
                if (node.HasChildNodes)
                {
                    RecurseNodes(node.ChildNodes);
                }

                if (isXElement)
                {

                    if (WithinText == "no")
                    {
                        XmlElement elem = node as XmlElement;
                        if (elem.IsEmpty == false)
                        {
                            // Trailing whitespace inside the element is written before the closing
                            // structure tag so it stays inside the element.
                            if (_Whitespace.Length > 0)
                            {
                                ITextProperties textProps = PropertiesFactory.CreateTextProperties(_Whitespace);
                                Output.Text(textProps);
                                _Whitespace = string.Empty;
                            }


                            // We need to make sure that
                            // the outside inline tag (the outmost one for which
                            // container.ID == outmost.ID) knows that this (inner) one is not
                            // the very last one

                            _EndOfInlineTagReached = false;
                            // Keeps TagContentList aligned with the open non-empty elements by
                            // popping the entry this element pushed.
                            if (_TagContentList.Count > 0)
                            {
                                _TagContentList.RemoveAt(_TagContentList.Count - 1);
                            }

                            // output just structure tag with all contexts
                            IStructureTagProperties structureTagProps = PropertiesFactory.CreateStructureTagProperties(node.Name);
                            structureTagProps.TagContent = "</" + node.Name + ">";

                            // check if we have to close the context around the content first
                            if (contextChanged && _LockedContentStack.Peek())
                            {
                                Output.LockedContentEnd();
                                _LockedContentStack.Pop();
                                contextChanged = false;
                            }

                            Output.StructureTag(structureTagProps);


                            // check if we have to start a context around the content, the structure tag may not be part of it
                            if (contextChanged && !_LockedContentStack.Peek())
                            {
                                _LockedContentStack.Pop();
                                if (_LockedContentStack.Count > 0 && _LockedContentStack.Peek())
                                {
                                    ILockedContentProperties lcProps = PropertiesFactory.CreateLockedContentProperties(LockTypeFlags.Manual);
                                    Output.LockedContentStart(lcProps);
                                }
                            }

                            // update context stack
                            if (xmlContextProps != null && XmlContextStack.Count > 0)
                            {
                                XmlContextStack.RemoveAt(XmlContextStack.Count - 1);
                                OutputCurrentContexts();
                            }
                        }
                    }
                    else
                    {
                        // if _WithinText is "yes" the node content is handled as text in the translation process (this is ITS behavior)
                        // NOTICE: not compatible with word-processing XML formats - so for these a special exclude rule must be present! (Included by default)
                        // this means in our output we have NO structure tags
                        // and any text markup (such as <b>) is translatable

                        // check if whitespace has to be handled
                        if (_Whitespace.Length > 0)
                        {
                            ITextProperties textProps = PropertiesFactory.CreateTextProperties(_Whitespace);
                            Output.Text(textProps);
                            _Whitespace = string.Empty;
                        }
                        XmlElement elem = node as XmlElement;
                        if (elem.IsEmpty == false)
                        {
                            if (_TagContentList.Count > 0)
                            {
                                _TagContentList.RemoveAt(_TagContentList.Count - 1);
                            }

                            IEndTagProperties endTagProps = PropertiesFactory.CreateEndTagProperties(node.Name);
                            endTagProps.TagContent = "</" + node.Name + ">";
                            endTagProps.DisplayText = node.Name;

                            if (advTagProps != null)
                            {
                                endTagProps.IsWordStop = advTagProps.IsWordStop;
                                endTagProps.IsSoftBreak = advTagProps.IsSoftBreak;
                                endTagProps.CanHide = advTagProps.CanHide;
                            }

                            Output.InlineEndTag(endTagProps);

                            // Inline elements use the same lock bookkeeping as structural ones,
                            // but the end tag comes first, so the tag stays inside the lock.
                            if (contextChanged)
                            {
                                if (!_LockedContentStack.Peek())
                                {
                                    _LockedContentStack.Pop();
                                    if (_LockedContentStack.Count > 0 && _LockedContentStack.Peek())
                                    {
                                        ILockedContentProperties lcProps = PropertiesFactory.CreateLockedContentProperties(LockTypeFlags.Manual);
                                        Output.LockedContentStart(lcProps);
                                    }
                                }
                                else
                                {
                                    Output.LockedContentEnd();
                                    _LockedContentStack.Pop();
                                }
                            }
                        }

                        // We need to make sure that
                        // the outside inline tag (the outmost one for which
                        // container.ID == outmost.ID) knows that this (inner) one is not
                        // the very last one
                        _EndOfInlineTagReached = true;
                    }
                }

                // change translatable flag on stack, if neccessary
                if (localTranslationFlagSet)
                    _Translatable = _TranslateStack.Pop();

                // change within text on stack, if neccessary
                if (withinTextRuleMatched)
                    _WithinText = _WithinTextStack.Pop();
            }
        }

        protected void AddContextToStack(XmlContextProperties xmlContextProperties, XmlNode node)
        {
            if (xmlContextProperties == null || xmlContextProperties.Items.Length == 0)
            {
                return;
            }

            // create IContextProperties
            IContextProperties contextProperties = PropertiesFactory.CreateContextProperties();
            for (int i = 0; i < xmlContextProperties.Items.Length; i++)
            {
                XmlContextInfo iinfo = xmlContextProperties.Items[i];

                string contextPreferredDisplayName = iinfo.ContextType;
                // An "x-" type that is not a standard context gets the "garletor:" prefix instead.
                // "x-note" becomes "garletor:note".
                if (iinfo.IsStandardContext && !StandardContextTypes.StandardContextData.ContainsKey(iinfo.ContextType) &&
                    iinfo.ContextType.StartsWith("x-") && iinfo.ContextType.Length > 2)
                {
                    contextPreferredDisplayName = "garletor:" + iinfo.ContextType.Substring(2);
                }
                IContextInfo cinfo = PropertiesFactory.CreateContextInfo(contextPreferredDisplayName);
                if (iinfo.IsStandardContext == false)
                {
                    if (!string.IsNullOrEmpty(iinfo.DescriptionXPath))
                    {
                        try
                        {
                            // If the XPath finds no node, description is null and the catch falls
                            // back to the configured description. An invalid XPath is handled the
                            // same way.
                            XmlNode description = node.SelectSingleNode(iinfo.DescriptionXPath);
                            cinfo.Description = description.Value;
                        }
                        catch
                        {
                            cinfo.Description = iinfo.Description;
                        }
                    }
                    else
                    {
                        cinfo.Description = iinfo.Description;
                    }
                    cinfo.DisplayCode = iinfo.DisplayCode;

                    cinfo.DisplayName = iinfo.DisplayName;

                    ColorConverter converter = new ColorConverter();
                    // Color strings are parsed with the invariant culture, so values such as
                    // "#FF0000" or "Red" read the same on every machine. An unparseable value
                    // throws.
                    cinfo.DisplayColor = (Color)converter.ConvertFromString(null, CultureInfo.InvariantCulture, iinfo.DisplayColor);
                }
                cinfo.DefaultFormatting = iinfo.DefaultFormatting;
                cinfo.Purpose = (ContextPurpose)Enum.Parse(typeof(ContextPurpose), iinfo.ContextPurpose);
                contextProperties.Contexts.Add(cinfo);

                //  create the contextproperty

                // Set up a structure context if the current element was the last parser
                //  rule to create a context
                if (xmlContextProperties.StructureContextIndex == i)
                {
                    contextProperties.StructureInfo = PropertiesFactory.CreateStructureInfo(cinfo, xmlContextProperties.MustUseDisplayName, null);
                }
            }
            xmlContextProperties.ContextProperties = contextProperties;
            XmlContextStack.Add(xmlContextProperties);
        }

        protected void OutputCurrentContexts()
        {
            // With no open contexts, a null context change clears whatever context was active
            // before.
            if (XmlContextStack.Count == 0)
            {
                Output.ChangeContext(null);
                return;
            }

            IStructureInfo fcpStructureInfo = null;

            IContextProperties localContextProps = PropertiesFactory.CreateContextProperties();


            // Contexts are collected from the innermost outward. A level with InheritFromParent
            // false stops the walk, so outer contexts are hidden from it.
            for (int j = XmlContextStack.Count - 1; j >= 0; j--)
            {
                if (XmlContextStack[j].ContextProperties.StructureInfo != null)
                {
                    if (localContextProps.StructureInfo == null)
                    {
                        localContextProps.StructureInfo = XmlContextStack[j].ContextProperties.StructureInfo;
                        fcpStructureInfo = XmlContextStack[j].ContextProperties.StructureInfo;
                        // The structure infos found are chained child to parent. Each one's
                        // ParentStructure is reset first, so links left from an earlier call
                        // cannot survive.
                        fcpStructureInfo.ParentStructure = null;
                    }
                    else
                    {
                        fcpStructureInfo.ParentStructure = XmlContextStack[j].ContextProperties.StructureInfo;
                        fcpStructureInfo = XmlContextStack[j].ContextProperties.StructureInfo;
                        fcpStructureInfo.ParentStructure = null;
                    }


                }


                for (int p = 0; p < XmlContextStack[j].ContextProperties.Contexts.Count; p++)
                {
                    localContextProps.Contexts.Add(XmlContextStack[j].ContextProperties.Contexts[p]);
                }
                if (XmlContextStack[j].InheritFromParent == false)
                {
                    break;
                }
            }

            Output.ChangeContext(localContextProps);
        }

        protected virtual void AddAttributes(XmlNode node, IAbstractTagProperties tagProperties, string tagContent)
        {
            XmlAttributeCollection attributes = node.Attributes;

            if (attributes != null)
            {
                foreach (XmlAttribute attribute in attributes)
                {
                    // Only attributes whose highest-precedence matching rule resolves to "yes"
                    // become translatable sub-segments. The loop stops at the first match.
                    for (int i = ParserSettings.ParserRules.TranslateRules.Count - 1; i >= 0; i--)
                    {
                        if (ParserSettings.ParserRules.TranslateRules[i].MatchingNodes.ContainsKey(attribute))
                        {
                            XmlParserTranslateRule rule = ParserSettings.ParserRules.TranslateRules[i];
                            if (rule != null)
                            {
                                if (rule.Translate.ToLower() == "yes")
                                {
                                    int offset = 0;
                                    int length = 0;
                                    // Sub-segment offsets refer to the cleaned tag content that
                                    // the tag actually carries, so the caller must pass the same
                                    // string that was assigned to TagContent after namespace
                                    // removal.
                                    if (this.GetAttributeDetails(tagContent, attribute.Name, out offset, out length))
                                    {
                                        ISubSegmentProperties attributeSubSegmentProps = PropertiesFactory.CreateSubSegmentProperties(offset, length);
                                        tagProperties.AddSubSegment(attributeSubSegmentProps);
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets an node's start tag content from its OuterXml
        ///  by finding the first index of ">" which is the
        ///  indicator of the end of a tag START
        /// </summary>
        /// <param name="node">The node to get the start tag content from.</param>
        /// <returns>A string containing the node's start tag content.</returns>
        protected string GetTagContent(XmlNode node)
        {
            // Cuts OuterXml at the first '>', giving the start tag with its attributes. For "<p
            // a=\"1\">x</p>" this returns "<p a=\"1\">". A '>' inside an attribute value ends the
            // cut early, and a node whose OuterXml has no '>' yields an empty string because
            // IndexOf returns -1 and the length becomes 0.
            return node.OuterXml.Substring(0, node.OuterXml.IndexOf(">") + 1);
        }

        /// <summary>
        /// Extracts the offset and length of an attribute's value from a
        ///  given tag content string.
        /// </summary>
        /// <param name="tagContent">The tag content to get the attribute details from.</param>
        /// <param name="attributeName">The name of the attribute.</param>
        /// <param name="offset">The offset of the attribute's value relative to the given tag content string.</param>
        /// <param name="length">The length of the attribute's value.</param>
        /// <returns>Under normal circumstances true, unless no details were found.</returns>
        protected bool GetAttributeDetails(string tagContent, string attributeName, out int offset, out int length)
        {
            int startQuoteIndex = 0;
            int length2 = 0;
            bool hasAPostrophe = false;
            int startAttribute = FindAttributeNameIndex(tagContent, attributeName);
            // Both searches begin where the attribute name stands as a whole attribute, preceded
            // by whitespace and followed by '='. If the name is not found, startAttribute is -1
            // and IndexOf throws.
            int tickAfterStartAttribute = tagContent.IndexOf("'", startAttribute);
            int quoteAfterStartAttribute = tagContent.IndexOf("\"", startAttribute);
            int endIndex = 0;

            if (tickAfterStartAttribute == -1 && quoteAfterStartAttribute == -1)
            {
                offset = 0;
                length = 0;
                return false;
            }

            // Whichever quote character comes first after the name delimits the value, because XML
            // allows both single and double quotes around attribute values.
            if (tickAfterStartAttribute != -1)
            {
                if (quoteAfterStartAttribute != -1)
                {
                    if (tickAfterStartAttribute < quoteAfterStartAttribute)
                    {
                        hasAPostrophe = true;
                    }
                }
                else
                {
                    hasAPostrophe = true;
                }
            }

            if (hasAPostrophe)
            {
                startQuoteIndex = tickAfterStartAttribute + 1;
                endIndex = tagContent.IndexOf("'", tickAfterStartAttribute + 1);

                // The offset is the first character after the opening quote, and the length
                // excludes both quotes. For "<p a=\"hi\">" with name "a", the offset is 6 and the
                // length is 2.
                length2 = endIndex - startQuoteIndex;
            }
            else
            {
                startQuoteIndex = quoteAfterStartAttribute + 1;
                endIndex = tagContent.IndexOf("\"", quoteAfterStartAttribute + 1);

                length2 = endIndex - startQuoteIndex;
            }

            offset = startQuoteIndex;
            length = length2;

            return true;
        }

        /// <summary>
        /// Finds the quotes around the value of the attribute whose name starts at
        /// attributeIndex: the first ' or " after it opens the value, and the next one of the
        /// same kind closes it. False when either is missing.
        /// </summary>
        public static bool FindAttributeValueQuotes(string tagContent, int attributeIndex, out int openingQuote, out int closingQuote)
        {
            openingQuote = tagContent.IndexOfAny(new[] { '"', '\'' }, attributeIndex);
            closingQuote = openingQuote < 0 ? -1 : tagContent.IndexOf(tagContent[openingQuote], openingQuote + 1);
            return closingQuote >= 0;
        }

        private static int FindAttributeNameIndex(string tagContent, string attributeName)
        {
            int index = tagContent.IndexOf(attributeName);
            while (index > 0)
            {
                int after = index + attributeName.Length;
                while (after < tagContent.Length && char.IsWhiteSpace(tagContent[after]))
                {
                    after++;
                }
                if (char.IsWhiteSpace(tagContent[index - 1]) && after < tagContent.Length && tagContent[after] == '=')
                {
                    return index;
                }
                index = tagContent.IndexOf(attributeName, index + 1);
            }
            return tagContent.IndexOf(attributeName);
        }

        protected bool GetNextTextPart(out bool isCDATA, out string textPart, ref string nodeText)
        {
            // An empty remainder ends the caller's while loop. Each call consumes the returned
            // part from nodeText, so the loop always ends.
            if (nodeText.Length == 0)
            {
                isCDATA = false;
                textPart = "";

                return false;
            }

            int indexCDATA = nodeText.IndexOf("<![CDATA[");

            if (indexCDATA > -1)
            {
                // In case the node text does not start with the cdata block,
                //  get the first text part and return.
                if (indexCDATA > 0)
                {
                    // Text in front of a CDATA block comes out first as a separate non-CDATA part,
                    // so mixed content keeps its order.
                    textPart = nodeText.Substring(0, indexCDATA);
                    nodeText = nodeText.Substring(indexCDATA);
                    isCDATA = false;

                    return true;
                }

                // In case the node text starts with the cdata blog,
                //  get the full cdata block and return it as is.
                int indexCDATAEnd = nodeText.IndexOf("]]>");

                // The CDATA markers are expected inside a text node's Value. The part returned is
                // the text between "<![CDATA[" and "]]>". If "]]>" is missing, indexCDATAEnd is -1
                // and Substring throws.
                textPart = nodeText.Substring("<![CDATA[".Length, indexCDATAEnd - "<![CDATA[".Length);

                nodeText = nodeText.Substring(indexCDATAEnd + "]]>".Length);

                isCDATA = true;

                return true;
            }

            // In case no cdata block was found, the text is a normal
            //  text node, and return the whole text.
            textPart = nodeText;
            nodeText = "";
            isCDATA = false;

            return true;
        }
        protected string GetFirstEscapedEntityRefText(string text)
        {
            int indexOpen = GetBeginEntityRefEscapedMarkerIndex(text);

            if (indexOpen == -1)//BEGINMARKER
            {
                return "";
            }

            int indexClose = GetEndEntityRefEscapedMarkerIndex(text);//ENDMARKER

            // Returns the first marker including both ends, for example "[[SDLENTITYREF[amp]]]".
            // The end index comes from the first "]]]" anywhere in the text, so a "]]]" in plain
            // text before the marker would produce a negative length.
            return text.Substring(indexOpen, ((indexClose + "]]]".Length) - indexOpen));//"]]]".Length = ENDMARKER.Length
        }
        protected string GetEntityReferenceFromEscapedText(string text)
        {
            // Strips the 15-character begin marker and the 3-character end marker.
            // "[[SDLENTITYREF[amp]]]" gives "amp".
            return text.Substring("[[SDLENTITYREF[".Length, text.Length - "[[SDLENTITYREF[".Length - "]]]".Length);//BEGINMARKER.Length, ENDMARKER.Length
        }
        protected string GetPrecedingTextFromEntityRefString(string entRefString)
        {
            return entRefString.Substring(0, GetBeginEntityRefEscapedMarkerIndex(entRefString));
        }
        protected int GetBeginEntityRefEscapedMarkerIndex(string text)
        {
            return text.IndexOf("[[SDLENTITYREF[");
        }
        protected int GetEndEntityRefEscapedMarkerIndex(string text)
        {
            return text.IndexOf("]]]"); //Length = 3
        }
        /// <summary>
        /// Given an input string, any entity reference markers are filtered
        /// and converted as specified in the filter settings. The entity references
        /// may be converted into the corresponding utf-8 encoded character, the
        /// entity reference name or the entity reference number. If a entity reference
        /// is not defined in the filter settings, it is left in its original state.
        /// </summary>
        /// <param name="text">Input string that contains entity reference markers.</param>
        /// <returns>String with the entity references converted according to preference.</returns>
        protected string GetEntityMappedString(string text)
        {
            // If entity conversion is not enabled, return the original text
            //  without any conversion.
            if (!_ActiveEntitySettings.ConvertEntities)
            {
                return text;
            }

            if (GetFirstEscapedEntityRefText(text).Length > 0)
            {
                //For storing the converted text:
                string ConvertedString = "";

                //For looking through the text: 
                string ExtractString = text;

                while (GetFirstEscapedEntityRefText(ExtractString).Length > 0)
                {
                    // Output a segment of text in front of our found marker.
                    string precedingText = GetPrecedingTextFromEntityRefString(ExtractString);
                    if (precedingText.Length > 0)
                    {
                        ConvertedString = ConvertedString + precedingText;
                    }


                    // Get our reference string and convert it to a regular one.
                    string entityRefString = GetFirstEscapedEntityRefText(ExtractString);
                    string entityReference = GetEntityReferenceFromEscapedText(entityRefString);

                    // Now that we have an entity reference extracted from its marker,
                    //  go a look it up in the entity set to return its substitution string.

                    // In case we don't find the corresponding entity in any
                    //  active entity set, we return the original string!

                    bool bFoundEntityReference = false;

                    // The first active set whose mapping for this name is active wins. Unknown or
                    // inactive names keep their full marker, so the caller still emits them as
                    // placeholders.
                    foreach (EntitySet entitySet in _ActiveEntitySettings.ActiveEntitySets)
                    {
                        EntityMapping entityMapping = entitySet[entityReference];
                        if (entityMapping != null)
                        {
                            if (entityMapping.Active)
                            {
                                ConvertedString = ConvertedString + entityMapping.Char;
                                bFoundEntityReference = true;
                                break;//In case we found the Entity Mapping object we found what we were looking for                              
                            }
                        }
                    }

                    if (!bFoundEntityReference)
                    {
                        ConvertedString = ConvertedString + entityRefString;
                    }
                    // Left over string
                    ExtractString = ExtractString.Substring(GetEndEntityRefEscapedMarkerIndex(ExtractString) + "]]]".Length);

                }

                // Output the remaining string. This is the same as above.
                if (ExtractString.Length > 0)
                {
                    ConvertedString = ConvertedString + ExtractString;
                }

                return ConvertedString;
            }
            else
            {
                return text;
            }

        }
        protected string GetTextEquivalent(string entityRefName)
        {
            // A numeric reference such as "#65" or "#x41" gives "A". An unparseable or
            // out-of-range number falls back to the bare reference text.
            if (entityRefName.StartsWith("#"))
            {
                entityRefName = entityRefName.Replace("#", "");
                int i;
                bool parsed = (entityRefName.StartsWith("x") || entityRefName.StartsWith("X"))
                    ? Int32.TryParse(entityRefName.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out i)
                    : Int32.TryParse(entityRefName, NumberStyles.Integer, CultureInfo.InvariantCulture, out i);
                if (parsed && i >= 0 && i <= 0xFFFF)
                {
                    char c = Convert.ToChar(i);
                    return c.ToString();
                }
                if (parsed && i > 0xFFFF && i <= 0x10FFFF)
                {
                    return char.ConvertFromUtf32(i);
                }
                return entityRefName;
            }

            foreach (EntitySet entitySet in _ActiveEntitySettings.ActiveEntitySets)
            {
                EntityMapping entityMapping = entitySet[entityRefName];

                if (entityMapping != null)
                {
                    // Only mappings that are not active supply a text equivalent here. Active ones
                    // were already turned into characters by GetEntityMappedString, so they never
                    // reach this point as placeholders.
                    if (!entityMapping.Active)
                    {
                        return entityMapping.Char.ToString();
                    }
                }
            }

            // When nothing matches, the bare reference name serves as the text equivalent.
            return entityRefName;
        }

        public string PrepareXPathStatement(string xpathStatement)
        {
            string appendDoubleSlashes = string.Format("//{0}:", DEFAULT_NS_PREFIX);
            string appendSlashes = string.Format("/{0}:", DEFAULT_NS_PREFIX);
            string appendOnes = string.Format("{0}:", DEFAULT_NS_PREFIX);


            string processedString = null;
            StringBuilder builder = new StringBuilder(xpathStatement);


            // If the xpath statement equals our special cases, return it without
            //  modifying it.
            if (xpathStatement != "." && xpathStatement != ".." && RemoveXPathConditions(xpathStatement).IndexOf(":") <= -1)
            {



                // "para" becomes "garletor_default_ns_prefix:para". An expression such as "@id"
                // also gets the prefix, because only slash-free input takes this branch.
                if (builder.ToString().IndexOf("/") < 0)//expressions without any slash only get the prefix prepended
                {
                    StringBuilder prefixedBuilder = new StringBuilder();
                    prefixedBuilder.AppendFormat("{0}{1}", appendOnes, builder.ToString());
                    builder = prefixedBuilder;
                }
                else//expressions containing slashes need the prefix after every step
                {
                    // attribute steps are protected by placeholders so they
                    //  don't get a prefix, and '//' is handled separately from '/'.
                    builder.Replace("//@", "<<-##->>");
                    builder.Replace("/@", "<<-#->>");

                    builder.Replace("//", "<<-#ds#->>");

                    builder.Replace("/", appendSlashes);
                    builder.Replace("<<-#ds#->>", appendDoubleSlashes);

                    builder.Replace("<<-#->>", "/@");
                    builder.Replace("<<-##->>", "//@");

                    // A relative path such as "a/b" has already become "a/P:b" by this point, so
                    // its first step still needs the prefix. Paths starting with '/' or '.'
                    // already have their first step handled.
                    if (xpathStatement[0] != '/' && xpathStatement[0] != '.')
                    {
                        // Do not prepend a wildcard if the string starts with '.'
                        //  e.g. for "./SKIPME" do not prepend "garletor:./SKIPME".
                        string stringToPrepend = string.Format("{0}:{1}", DEFAULT_NS_PREFIX, builder.ToString());
                        builder = new StringBuilder(stringToPrepend);
                    }
                }
            }

            processedString = builder.ToString();

            return processedString;
        }
        protected string RemoveXPathConditions(string input)
        {
            while (input.Contains("["))
            {
                int startConditions = input.IndexOf('[');
                int endConditions = input.IndexOf(']', startConditions);

                // An unclosed '[' stops the stripping and returns what is left as it stands.
                if (endConditions == -1)
                {
                    return input;
                }

                // Cuts one predicate out per pass, using the first '[' and the first ']' after it.
                // For "a[@x='1']/b" this yields "a/b". Only the ':' test in PrepareXPathStatement
                // consumes the result.
                input = input.Substring(0, startConditions) + input.Substring(endConditions + 1);
            }
            return input;
        }

        protected void OutputWhitespaceSetting()
        {
            // create special codebase to store current setting
            ICustomInfoProperties codeInfo = PropertiesFactory.CreateCustomInfoProperties();
            codeInfo.NamespaceUri = "http://www.garletor.com/FileTypeSupport/FilterFramework/2.0/XmlParserRuleWhitespaceSetting";
            codeInfo.ValueXml = "<value>" + _WhitespaceSetting + "</value>";
            Output.CustomInfo(codeInfo);
        }
        /// <summary>
        /// Removes all namespace declarations within the given string.
        /// </summary>
        /// <param name="tagContent">String to remove namespaces from.</param>
        protected void RemoveNamespaces(ref string tagContent)
        {
            string processString = tagContent;
            while (processString.IndexOf("xmlns=") > -1)
            {
                // The loop searches for xmlns= but removal looks for xmlns=\". A single-quoted
                // default declaration gives an index of -1.
                int startIndex = processString.IndexOf("xmlns=\"");

                string ns;
                int endIndex;
                RemoveNamespaceDeclaration(ref tagContent, processString, startIndex, out ns, out endIndex);

                // processString keeps the original text for searching, while tagContent shrinks.
                // Offsets always come from processString, and removal in tagContent goes by
                // content.
                processString = processString.Substring(endIndex);
            }

            // Look for specific namespaces
            processString = tagContent;
            while (processString.IndexOf("xmlns:") > -1)
            {
                int startIndex = processString.IndexOf("xmlns:");

                string ns;
                int endIndex;
                if (!RemoveNamespaceDeclaration(ref tagContent, processString, startIndex, out ns, out endIndex))
                {
                    // A prefixed declaration that is not already declared on an ancestor is still
                    // removed if it matches a configured override namespace with the same prefix
                    // and URI.
                    Pair<string, string> prefixAndNamespace = ParseNamespaceDeclaration(ns);

                    // If we are to remove specific namespaces, check if
                    //  the current one is specified as an override namespace
                    //  with its own URI.
                    foreach (XmlParserNamespace xmlASSetting in _XmlParserSettings.Namespaces)
                    {
                        if (prefixAndNamespace.First.Equals(xmlASSetting.Prefix, StringComparison.InvariantCulture) &&
                            prefixAndNamespace.Second.Equals(xmlASSetting.Uri, StringComparison.InvariantCulture))
                        {
                            RemoveStringAndPrecedingWhitespace(ref tagContent, processString, ref startIndex, endIndex);
                            break;
                        }
                    }
                }

                processString = processString.Substring(endIndex);
            }
        }
        private Pair<string, string> ParseNamespaceDeclaration(string decl)
        {
            string prefix = string.Empty;

            // For a declaration such as xmlns:a=\"u\", this gives the prefix "a" and the URI "u".
            // Because of the +1, pfxStart is never negative, so a declaration without a colon
            // would give a negative Substring length.
            int pfxStart = decl.IndexOf(":") + 1;

            // If the prefix is not empty, the declaration is not the default
            //  namespace.
            if (pfxStart >= 0)
            {
                // Prefix is the string between the colon and the eq sign.
                int pfxEnd = decl.IndexOf("=");
                prefix = decl.Substring(pfxStart, pfxEnd - pfxStart);
            }

            // The rest is used for getting the URI.
            int uriStart = decl.IndexOf("\"") + 1;
            int uriEnd = decl.IndexOf("\"", uriStart);
            string uri = decl.Substring(uriStart, uriEnd - uriStart);

            return new Pair<string, string>(prefix, uri);
        }
        private bool RemoveNamespaceDeclaration(ref string tagContent, string processString, int startIndex, out string ns, out int endIndex)
        {
            // The declaration runs from "xmlns" to its closing double quote. For xmlns:a=\"u\"
            // this is the whole string xmlns:a=\"u\".
            int declarationStart = processString.IndexOf("\"", startIndex);
            endIndex = processString.IndexOf("\"", declarationStart + 1);
            endIndex = endIndex + 1;

            ns = processString.Substring(startIndex, endIndex - startIndex);

            // The declaration is dropped only when an open ancestor tag contains the exact same
            // text, because the child inherits it from there.
            if (FindParentNamespace(ns))
            {
                RemoveStringAndPrecedingWhitespace(ref tagContent, processString, ref startIndex, endIndex);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Helper method for removal of a string and its preceding whitespace.
        /// </summary>
        /// <param name="tagContent">The string from which we want to remove the string and its preceding whitespace.</param>
        /// <param name="processString">The string used for reference (the unmodified tag content).</param>
        /// <param name="startIndex">The start index of the string we want to remove (a bit tricky actually).</param>
        /// <param name="endIndex">The end index of the string we want to remove.</param>
        private static void RemoveStringAndPrecedingWhitespace(ref string tagContent, string processString, ref int startIndex, int endIndex)
        {
            bool foundWhitespace = false;

            // Moves back over whitespace before the declaration so that no double spaces are left.
            // For a declaration whose index is 0, the cut simply starts at 0.
            while (startIndex > 0 && !foundWhitespace)
            {
                switch (processString[startIndex - 1])
                {
                    case '\t':
                    case '\n':
                    case '\r':
                    case ' ':
                        startIndex--;
                        break;
                    default:
                        foundWhitespace = true;
                        break;
                }
            }

            string tempString = processString.Substring(startIndex, endIndex - startIndex);
            // The first textual occurrence is removed. That works only while the same declaration
            // text does not also appear earlier in the tag.
            tagContent = tagContent.Remove(tagContent.IndexOf(tempString), tempString.Length);
        }

        /// <summary>
        /// Removes any temporary inserted namespace declarations.
        /// </summary>
        /// <param name="input">XML fragment <code>String</code>.</param>
        /// <returns>XML fragment <code>String</code> without temporary namespace declarations.</returns>
        protected string RemoveTemporaryNsDeclaration(string input)
        {
            if (input == null || input.Length == 0)
            {
                return "";
            }
            
            int lastIndex = 0;

            bool hasUnvisitedTmpNsDecl = false;

            do
            {
                // Only declarations preceded by a space are visited. The loop ends when none are
                // left after lastIndex.
                int tmpNsIndex = input.IndexOf(" xmlns:", lastIndex);

                if (tmpNsIndex < 0)
                {
                    hasUnvisitedTmpNsDecl = false;

                    continue;
                }

                int tmpNsQuoteBeginIndex = input.IndexOf("=\"", tmpNsIndex);
                int tmpNsSecQuoteEndIndex = input.IndexOf("\"", tmpNsQuoteBeginIndex + 2);

                string tmpNs = input.Substring(tmpNsIndex, (tmpNsSecQuoteEndIndex - tmpNsIndex) + 1);

                // Temporary declarations carrying this marker URI are cut out. The search resumes
                // at the same index because the text after it has shifted left.
                if (tmpNs.Contains("http://sdlfalsensuri"))
                {
                    hasUnvisitedTmpNsDecl = true;
                    input = input.Replace(tmpNs, "");
                    lastIndex = tmpNsIndex;
                }
                else
                {
                    hasUnvisitedTmpNsDecl = true;
                    lastIndex = tmpNsSecQuoteEndIndex;
                }
            } while (hasUnvisitedTmpNsDecl);

            return input;
        }

        protected bool FindParentNamespace(string ns)
        {
            // Loop backwards through the tag content stack and see if the searched
            //  string exists in any tag content.
            // This means if you have a child node with a namespace declaration
            //  and that namespace is declared in a parent node too, then there will
            //  be no removal of the child node's namespace declaration.
            // If there was a result, the namespace is removed from the child's
            //  tag content.

            int i = _TagContentList.Count - 1;

            for (int j = i; j >= 0; j--)
            {
                // If we find that the string exists in any our parent tags, return true
                //  so our calling method knows.
                if (_TagContentList[j].Contains(ns))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
