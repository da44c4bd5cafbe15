/*
 * Rebuilds an XML file by reading the original input in step with the stream of structure, inline,
 * text and context events. Inline tags and entity-mapped text collect in a pending buffer.
 * Structure tags, CDATA boundaries and EndOfInput flush that buffer through the output code page
 * and write it raw. Meanwhile ProcessToNamedElement moves the reader forward and copies the XML
 * declaration, DOCTYPE, prolog whitespace and flagged text, none of which arrive as events.
 * GetProposedOutputFileInfo may set the encoding first; SetFileProperties must come before
 * StartOfInput, which opens the reader and writer; EndOfInput flushes and closes them. A stack of
 * open tag texts serves namespace lookups.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using ISettingsAware = Garletor.FileTypeSupport.Framework.IntegrationApi.ISettingsAware;
using ISettingsBundle = Garletor.Core.Settings.ISettingsBundle;
using Garletor.FileTypeSupport.Framework.NativeApi;
using IFileProperties = Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties;
using DefaultXmlEntitySettings = Garletor.FileTypeSupport.Filters.Common.Settings.DefaultWriterXmlEntitySettings;
using EntitySettings = Garletor.FileTypeSupport.Native.Xml.FilterSettings.XmlEntitySettings;
using FrameworkException = Garletor.FileTypeSupport.Framework.FileTypeSupportException;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using System.IO;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// This class implements all methods from INativeContentCycleAware interface.
    /// </summary>
    public class XmlWriter : AbstractNativeFileWriter, INativeContentCycleAware, ISettingsAware
    {
        /// <summary>
        /// Supplies the standalone, BOM, fragment and XML declaration flags and the dependency
        /// files. StartOfInput and ProcessToNamedElement use it without a null check, so
        /// SetFileProperties must run first.
        /// </summary>
        private IPersistentFileConversionProperties _FileConversionProperties = null;
        /// <summary>
        /// filter typed. Exposed to subclasses.
        /// </summary>
        protected IPersistentFileConversionProperties FileConversionProperties
        {
            get
            {
                return _FileConversionProperties;
            }
            set
            {
                _FileConversionProperties = value;
            }
        }

        /// <summary>
        /// Created by StartOfInput on the output path. Everything reaches it through WriteRaw, or
        /// through WriteStartDocument, WriteDocType and WriteWhitespace in ProcessToNamedElement.
        /// It is closed by EndOfInput or when a write fails.
        /// </summary>
        private XmlTextWriter _Writer;
        /// <summary>
        /// Stream wirter used to write output file.
        /// </summary>
        protected XmlTextWriter Writer
        {
            get
            {
                return _Writer;
            }
            set
            {
                _Writer = value;
            }
        }

        /// <summary>
        /// Reads the original input and is kept in step with the events; its current node is what
        /// AddNamespaceAttributes inspects.
        /// </summary>
        private XmlTextReader _Reader;
        /// <summary>
        /// XmlTextReader used to read input file.
        /// </summary>
        protected XmlTextReader Reader
        {
            get
            {
                return _Reader;
            }
            set
            {
                _Reader = value;
            }
        }

        /// <summary>
        /// Text flow.
        /// </summary>
        private StringBuilder _TextFlow = new StringBuilder();
        /// <summary>
        /// Pending inline content not yet written. OutputTextFlow replaces the builder on every
        /// call, so a subclass must go through this property each time rather than keep the old
        /// instance.
        /// </summary>
        protected StringBuilder TextFlow
        {
            set
            {
                _TextFlow = value;
            }
            get
            {
                return _TextFlow;
            }
        }
        /// <summary>
        /// Indicates that writer should write the source text when corresponding text section is finished.
        /// </summary>
        private bool _OutputNonTranslatableText = false;
        /// <summary>
        /// When true, the next input Text node that ProcessToNamedElement passes over is copied
        /// verbatim, once. Both that copy and any non-CDATA flush clear it.
        /// </summary>
        protected bool OutputNonTranslatableText
        {
			get
			{
				return _OutputNonTranslatableText;
			}
			set
			{
				_OutputNonTranslatableText = value;
			}
		}

        /// <summary>
        /// This flad inidicates writer is after root element tag started.
        /// </summary>
        private bool _AfterRootElement = false;

        /// <summary>
        /// This list storres structure tags to get parent namespaces when writing structure tags.
        /// </summary>
        private List<string> _TagContentList = new List<string>();
        /// <summary>
        /// Used as a stack of open tag texts. Opening structure tags and inline start tags push;
        /// closing tags pop, and only when the list is non-empty; self-closing structure tags leave
        /// it alone. FindParentNamespace searches it.
        /// </summary>
        protected List<string> TagContentList
        {
            get
            {
                return _TagContentList;
            }

            set
            {
                _TagContentList = value;
            }
        }

        /// <summary>
        /// Stores the information about output encoding.
        /// </summary>
        private Encoding _Encoding = Encoding.UTF8;
        /// <summary>
        /// Starts as UTF-8. GetProposedOutputFileInfo and StartOfInput replace it. Its code page
        /// drives the conversion in OutputTextFlow, and the XmlTextWriter is created with it.
        /// </summary>
        protected Encoding Encoding
        {
            get
            {
                return _Encoding;
            }

            set
            {
                _Encoding = value;
            }
        }

        /// <summary>
        /// Its WriteUtf8Bom string is read as one of "Preserve", "AddIfMissing" or
        /// "RemoveIfPresent"; any other value, null included, means a BOM is written.
        /// </summary>
        private FilterSettings.XmlWriterSettings _WriterSettings = new FilterSettings.XmlWriterSettings();
        public FilterSettings.XmlWriterSettings WriterSettings
        { 
            get
            {
                return _WriterSettings;
            }
            set
            {
                _WriterSettings = value;
            }
        }

        /// <summary>
        /// The loaded settings keep what was assigned through EntitySets. The active settings hold
        /// the default sets with those overrides applied, and only the active ones are consulted by
        /// MapEntitiesBack.
        /// </summary>
        private EntitySettings _LoadedEntitySettings;
        private EntitySettings _ActiveEntitySettings = new EntitySettings();
        
        /// <summary>
        /// While this is null, MapEntitiesBack builds a fresh default XML entity set on every call.
        /// </summary>
        private DefaultXmlEntitySettings _DefaultXmlEntitySettings;
        protected EntitySettings ActiveEntitySettings
        {
            get
            {
                return _ActiveEntitySettings;
            }
            set
            {
                _ActiveEntitySettings = value;
            }
        }

        /// <summary>
        /// Defaults are filled in here so entity mapping works even if EntitySets is never
        /// assigned.
        /// </summary>
        public XmlWriter()
        {
            this._ActiveEntitySettings.PopulateDefaultEntitySets();
        }

        /// <summary>
        /// Sets the Entity encoding settings to be used by the filter
        /// </summary>
        public EntitySettings EntitySets
        {
            // The value must not be null. Its sets are applied to the existing active instance
            // rather than to a new one, and its ConvertEntities flag is copied across.
            set
            {
                _LoadedEntitySettings = value;
                _ActiveEntitySettings.OverrideDefaultSettings(_LoadedEntitySettings.EntitySets);
                _ActiveEntitySettings.ConvertEntities   = _LoadedEntitySettings.ConvertEntities;
            }

            get
            {
                return _LoadedEntitySettings;
            }
        }
        /// <summary>
        /// Gets / sets DefaultXMLEntitySettings to be used by the filter.
        /// </summary>
        private DefaultXmlEntitySettings DefaultXmlEntitySettings
        {
            get
            {
                return _DefaultXmlEntitySettings;
            }
            set
            {
                _DefaultXmlEntitySettings = value;
            }
        }
        
        /// <summary>
        /// This method is called when a structure tag is processed
        /// Write structure's information into writer.
        /// </summary>
        /// <param name="tagInfo">All information of the processed structure tag</param>
        public override void StructureTag(IStructureTagProperties tagInfo)
        {
            // Pending inline text is flushed first so that it lands in the output ahead of this
            // tag.
            OutputTextFlow();

            // Processing instruction tags move the reader to the matching prolog processing
            // instruction, are written raw and never touch the tag stack.
            if (tagInfo.TagContent.StartsWith("<?"))
            {
                ProcessToNamedElement("", NodeType.PI, true);
                WriteContent(tagInfo.TagContent);
                return;
            }

            String elementName = GetElementName(tagInfo.TagContent);
            // A tag whose element name equals this literal produces no output and changes neither
            // the stack nor the reader.
            if (elementName != "sdlroot")
            {
                String tagContent = tagInfo.TagContent;

                // The checks use Contains. "<a>" pushes, "<b/>" changes nothing, and "</a>" pops
                // the top entry.
                if (tagInfo.TagContent.Contains("</"))
                {
                    if (_TagContentList.Count > 0)
                    {
                        _TagContentList.RemoveAt(_TagContentList.Count - 1);
                    }
                }
                else if (!tagInfo.TagContent.Contains("/>"))
                {
                    _TagContentList.Add(tagInfo.TagContent);
                }


                // The reader moves to the next start or end element with this name. For a start
                // tag it then sits on that element, so AddNamespaceAttributes can read its
                // attributes; an end element has none to copy.
                if (_LastCallType == LastCallType.Structure)
                {
                    ProcessToNamedElement(elementName, NodeType.Element, true);
                }
                else
                {
                    ProcessToNamedElement(elementName, NodeType.Element, true);
                }
                // Copies any namespace declarations that the input element has but the event's tag
                // text lacks.
                tagContent = AddNamespaceAttributes(tagContent);
                WriteContent(tagContent);
                // Recorded so that a CDATA context which follows directly can be matched against
                // the reader in ChangeContext.
                _LastCallType = LastCallType.Structure;
            }
        }
        /// <summary>
        /// This method is called when an inline placeholder tag is processed.
        /// Write tag's content into writer.
        /// </summary>
        /// <param name="tagInfo">All information of the processed tag.</param>
        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            String tagContent = tagInfo.TagContent;
            // Placeholders are only buffered; they are written at the next flush.
            _TextFlow.Append(tagContent);
            _LastCallType = LastCallType.Inline;
            // Before the root element, a comment or processing instruction must line up with its
            // prolog node. The reader is moved there first so any whitespace or DOCTYPE ahead of
            // it is written, then the buffer is flushed at once. The two checks are independent,
            // so tag text that holds both markers runs both.
            if (!_AfterRootElement && tagContent.Contains("<!--"))
            { 
                ProcessToNamedElement("", NodeType.Comment, true);
                OutputTextFlow();
            }
            if (!_AfterRootElement && tagContent.Contains("<?"))
            {
                ProcessToNamedElement("", NodeType.PI, true);
                OutputTextFlow();
            }
        }

        /// <summary>
        /// This method is called when an inline start tag is processed.
        /// Write tag's content into writer.
        /// </summary>
        /// <param name="tagInfo">All information of the processed tag.</param>
        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            String elementName = GetElementName(tagInfo.TagContent);
            String tagContent = tagInfo.TagContent;
            _TextFlow.Append(tagContent);
            // Inline start tags are pushed so that inline ancestors also count for
            // FindParentNamespace; the reader is not moved for inline tags.
            _TagContentList.Add(tagInfo.TagContent);
            _LastCallType = LastCallType.Inline;
        }

        /// <summary>
        /// This method is called when a closing tag is processed.
        /// Write the closing tag's content into writer.
        /// </summary>
        /// <param name="tagInfo">All information of the processed tag.</param>
        public override void InlineEndTag(IEndTagProperties tagInfo)
        {
            GetElementName(tagInfo.TagContent);
            _LastCallType = LastCallType.Inline;
            _TextFlow.Append(tagInfo.TagContent);
            // Pops the entry pushed by the matching start tag; an empty stack is left as it is.
            if (_TagContentList.Count > 0)
            {
                _TagContentList.RemoveAt(_TagContentList.Count - 1);
            }
        }

        /// <summary>
        /// This method is called when a text block is processed.
        /// </summary>
        /// <param name="textInfo">information of current text block</param>
        public override void Text(ITextProperties textInfo)
        {
            // Set before the early returns, so skipped whitespace still counts as the last call.
            _LastCallType = LastCallType.Text;
			// An empty string also counts as whitespace here, so it is dropped before the root;
			// after the root, whitespace-only text is kept.
			if (IsWholeStringWhitespace(textInfo.Text) && !_AfterRootElement) // skip whitespace that comes before the root element
			{
				return; 
			}

			// do not map entities back if text is CDATA. These characters will be read as entities from the _Reader.Value, that's why they
			// don't need mapping again
			if (IsCDATA)
			{
				_TextFlow.Append(textInfo.Text);
				return;
			}
            // WriteContent escapes nothing, so entity references have to be produced at this
            // point.
            _TextFlow.Append(MapEntitiesBack(textInfo.Text));
        }

        /// <summary>
        /// This method is called when a contextUpdate event is processed.
        /// 
        /// Called when entering or leaving a context.
        /// </summary>
        /// <param name="contexts">Context formation.</param>
        public override void ChangeContext(IContextProperties contexts)
        {
			// Null contexts mark a context exit. Only a CDATA exit writes anything: the pending
			// text is flushed raw and the section is closed. Clearing the flag makes later text
			// entity-mapped again. Outside CDATA, a null exit does nothing.
			if (contexts == null) // garletor:cdata context exit
			{
				if (_IsCDATA)
				{
					OutputTextFlow();
					WriteContent("]]>");
					_IsCDATA = false;
				}
				return;
			}

            // Only the first context is inspected; an empty list does nothing at all.
            if (contexts.Contexts.Count > 0)
            {
                if (contexts.Contexts[0].ContextType == "garletor:cdata")
                {
                    if (this._LastCallType == LastCallType.Structure && (this._TextFlow.Length == 0)) // resolve cdata element that are specified at the end of a structure element (e.g.: <xml><![CDATA[		<X>]]></xml> => <xml><![CDATA[		<X>]]></xml>
                    {
                        // The reader is moved onto the input's CDATA node. Setting the last call
                        // to Other sends a CDATA context that follows straight after down the
                        // flush branch instead.
                        ProcessToNamedElement("", NodeType.CDATA, true);
                        this._LastCallType = LastCallType.Other;
                    }
                    else
                    {
						OutputTextFlow();
                    }
                    // From here until the exit, Text appends unmapped characters and
                    // OutputTextFlow writes the buffer without code page conversion.
                    WriteContent("<![CDATA[");
					_IsCDATA = true;
                    return;
                }
                else
                {
                    // Any other context change only flushes pending text.
                    this.OutputTextFlow();
                }
            }
        }

        /// <summary>
        /// Stores the information whether the LastCallType was a structure, inline or text.
        /// </summary>
        protected enum LastCallType
        {
            Structure, Inline, Text, Other
        };

        /// <summary>
        /// These are the node kinds ProcessToNamedElement can be asked to stop at. XMLDeclaration
        /// has no case of its own, because reaching a declaration node ends the walk whatever was
        /// asked for.
        /// </summary>
        protected enum NodeType
        {
            Element, PI, CDATA, XMLDeclaration, Comment, Whitespace
        }
        /// <summary>
        /// This flag inidicates that previous tag is whether a structure, inline or text block.
        /// </summary>
        private LastCallType _LastCallType = new LastCallType();
        /// <summary>
        /// The field starts as new LastCallType(), which is the first member, Structure, so before
        /// any event the last call reads as Structure.
        /// </summary>
        protected LastCallType LastCallType1
        {
            get
            {
                return _LastCallType;
            }
            set
            {
                _LastCallType = value;
            }
        }

        private bool _IsCDATA = false;
        /// <summary>
        /// True between the CDATA opening marker and the matching context exit.
        /// </summary>
        protected bool IsCDATA
        {
            get
            {
                return _IsCDATA;
            }
            set
            {
                _IsCDATA = value;
            }
        }



        private bool _HasXmlDeclaration = false;
        /// <summary>
        /// Set in StartOfInput when the file properties hold "xmlDeclaration". For non-fragment
        /// input it decides whether the reader is moved to the declaration.
        /// </summary>
        protected bool HasXmlDeclaration
        {
            get
            {
                return _HasXmlDeclaration;
            }
            set
            {
                _HasXmlDeclaration = value;
            }
        }

        /// <summary>
        /// This method writes directly to the writer.
        /// </summary>
        /// <param name="content"></param>
        protected void WriteContent(string content)
        {
            // Writes raw with no escaping. The flag is set only inside the catch, so the finally
            // block closes the reader and writer only after a failure, and the wrapping exception
            // carries only the message. A normal call leaves both open.
            bool success = false;
            try
            {
                _Writer.WriteRaw(content);
            }
            catch (Exception e)
            {
                success = true;
                throw new FrameworkException(e.Message);
            }
            finally
            {
                if (success)
                {
                    if (_Reader != null)
                    {
                        _Reader.Close();
                    }
                    if (_Writer != null)
                    {
                        _Writer.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the TextFlow string.
        /// </summary>
        protected virtual void OutputTextFlow()
        {

			// An empty buffer writes nothing, but the builder is still replaced below.
			if (_TextFlow.Length > 0) // if not empty textflow
			{
				if (_IsCDATA)
				{
					WriteContent(_TextFlow.ToString());
				}
				else
				{
					// The text is encoded with the current output code page, using the fallback
					// objects given here for characters the code page cannot encode. The bytes are
					// then decoded with the plain code page, so WriteRaw receives text the
					// writer's encoding can take.
					Encoding enc = Encoding.GetEncoding(Encoding.CodePage, new CharReferenceEncoderFallback(), new CharReferenceDecoderFallback());
					byte[] bytes = enc.GetBytes(_TextFlow.ToString());
					string text = Encoding.GetEncoding(Encoding.CodePage).GetString(bytes);

					WriteContent(text);
					// Any non-CDATA flush clears the flag, so input text the reader passes later
					// is not copied.
					_OutputNonTranslatableText = false; // because translatable string is traversed
				}
			}
            // A new builder is made on every call, whether or not anything was written.
            _TextFlow = new StringBuilder();
        }

        /// <summary>
        /// This method Processes the input file stream until the named tag is the current node.
        /// The element named callingElementName is not written.
        /// </summary>
        /// <param name="elementName">Name of the named element to process to.</param>
        protected virtual void ProcessToNamedElement(string elementName, NodeType nodeType, bool ignoreWhitespace)
        {
            // Reads forward until a node matches the requested kind and name, and returns there.
            // Element, end element and text nodes are passed over without being written, apart
            // from one flagged text node. Reaching the end of input just returns. A failure closes
            // the reader and writer and is rethrown wrapped.
            bool success = false;
            try
            {
                while (_Reader.Read())
                {
                    switch (_Reader.NodeType)
                    {

                        case XmlNodeType.XmlDeclaration:
                            // Only the literal "yes" makes the declaration standalone; any other
                            // value gives standalone="no", and an absent property gives no
                            // standalone attribute.
                            if (_FileConversionProperties.HasValue("standalone"))
                            {
                                bool isStandalone = _FileConversionProperties.GetValue("standalone") == "yes" ? true : false;
                                _Writer.WriteStartDocument(isStandalone);
                            }
                            else
                            {
                                _Writer.WriteStartDocument();
                            }
                            return;

                        case XmlNodeType.Whitespace:
                            // Whitespace ends the walk when whitespace was asked for. Otherwise it
                            // is written when ignoreWhitespace is false or the root has not yet
                            // been reached. Every call in this class passes true, so whitespace
                            // between the declaration and the root is kept, while whitespace
                            // between elements later on is dropped.
                            if (nodeType == NodeType.Whitespace)
                            {
                                return;
                            }
                            else
                            {
                                if (!ignoreWhitespace || !_AfterRootElement)
                                {
                                    _Writer.WriteWhitespace(this._Reader.Value);
                                }
                            }
                            break;

                        case XmlNodeType.SignificantWhitespace:
                            if (nodeType == NodeType.Whitespace)
                            {
                                return;
                            }
                            else
                            {
                                if (!ignoreWhitespace || !_AfterRootElement)
                                {
                                    _Writer.WriteWhitespace(this._Reader.Value);
                                }
                            }
                            break;

                        case XmlNodeType.DocumentType:
                            string name = this._Reader.Name;
                            string docTypeValue = this._Reader.Value;
                            string sysid = "";
                            string public_id = "";

                            sysid = _Reader.GetAttribute("SYSTEM");
                            public_id = _Reader.GetAttribute("PUBLIC");

                            // Rebuilds the DOCTYPE from the reader's name, PUBLIC and SYSTEM ids,
                            // and internal subset, passing an empty string when the subset is
                            // empty.
                            _Writer.WriteDocType(_Reader.Name, public_id != null ? public_id : null, sysid != null ? sysid : null, _Reader.Value.Length > 0 ? _Reader.Value : "");
                            break;

                        case XmlNodeType.Element:
                            // The first element read marks the root as reached. Nothing in this
                            // class resets the flag, and it governs whitespace writing, prolog
                            // comment and PI matching, and Text skipping.
                            _AfterRootElement = true;
                            if (nodeType == NodeType.Element && _Reader.Name == elementName)
                            {
                                return;
                            }
                            break;
                        case XmlNodeType.Text:
                            // Input text is normally dropped because translatable text arrives
                            // through Text events; the flag allows a single verbatim copy.
                            if (_OutputNonTranslatableText)
                            {
                                WriteContent(_Reader.Value);
                                _OutputNonTranslatableText = false;
                            }
                            break;
                        case XmlNodeType.EndElement:
                            // End elements match on name whatever kind was asked for. An empty
                            // elementName never equals a named end element, so searches for a PI,
                            // comment, CDATA or declaration pass through them.
                            if (_Reader.Name == elementName)
                            {
                                return;
                            }
                            break;

                        

                        case XmlNodeType.CDATA:
                            if (nodeType == NodeType.CDATA)
                            {
                                return;
                            }
                            break;

                        case XmlNodeType.Comment:
                            // Comments and processing instructions match only in the prolog; once
                            // the root is reached they are passed over.
                            if (nodeType == NodeType.Comment && !_AfterRootElement)
                            {
                                return;
                            }
                            break;

                        case XmlNodeType.ProcessingInstruction:
                            if (nodeType == NodeType.PI && !_AfterRootElement)
                            {
                                return;
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                success = true;
                throw new FrameworkException(e.Message);
            }
            finally
            {
                if (success)
                {
                    if (_Reader != null)
                    {
                        _Reader.Close();
                    }
                    if (_Writer != null)
                    {
                        _Writer.Close();
                    }
                }
            }
        }

        /// <summary>
        /// This method adds namespace attributes to the tag.
        /// </summary>
        /// <param name="tagContent"></param>
        /// <returns></returns>
        protected string AddNamespaceAttributes(string tagContent)
        {
            // Looks at the attributes of the reader's current node. On an end element, or an
            // element with no attributes, the loop does not run and tagContent comes back
            // unchanged.
            bool moveSuccess = this._Reader.MoveToFirstAttribute();
            while (moveSuccess)
            {
                string attrName = this._Reader.Name;
                if (attrName.StartsWith("xmlns:"))
                {
                    // The check is a plain text search of the whole tag for the attribute name.
                    if (tagContent.Contains(attrName)) // if namespace attribute already exists leave as is
                    {
                        moveSuccess = this._Reader.MoveToNextAttribute();
                        continue;
                    }
                    else // add if missing
                    {
                        // The declaration goes in before the first '>', for example "<a>" becomes
                        // "<a xmlns:p=\"u\">". With a self-closing "<a/>" it goes before the
                        // slash.
                        int gtpos = tagContent.IndexOf(">");
                        if (gtpos > 0 && tagContent[gtpos - 1] == '/') gtpos--;
                        tagContent = tagContent.Substring(0, gtpos) + " " + attrName + "=\"" + _Reader.Value + "\"" + tagContent.Substring(gtpos);
                    }
                }
                else if (attrName.StartsWith("xmlns"))
                {
                    // A bare "xmlns" attribute is added only when the tag text has no "xmlns="
                    // anywhere.
                    if (tagContent.Contains("xmlns=")) // this namespace already exists do not process for now
                    {
                        moveSuccess = this._Reader.MoveToNextAttribute();
                        continue;
                    }
                    else // add attribute
                    {
                        int gtpos = tagContent.IndexOf(">");
                        if (gtpos > 0 && tagContent[gtpos - 1] == '/') gtpos--;
                        tagContent = tagContent.Substring(0, gtpos) + " xmlns=\"" + _Reader.Value + "\"" + tagContent.Substring(gtpos);
                    }
                }
                moveSuccess = this._Reader.MoveToNextAttribute();
            }

            return tagContent;
        }

        /// <summary>
        /// This method returns true if given text consists of only whitespace characters.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        protected bool IsWholeStringWhitespace(string text)
        {
            // Only space, LF, CR and tab count as whitespace, and an empty string returns true.
            bool isWS = true;

            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] != ' ' && text[i] != '\n' && text[i] != '\r' && text[i] != '\t') // not ws
                {
                    isWS = false;
                }
            }

            return isWS;
        }
        /// <summary>
        /// Takes the element name from raw tag text. "&lt;/abc&gt;" gives "abc", "&lt;br/&gt;"
        /// gives "br", "&lt;a x='1'/&gt;" and "&lt;a x='1'&gt;" give "a", and "&lt;p&gt;" gives
        /// "p". Text with no space and no '&gt;' gives "".
        /// </summary>
        protected string GetElementName(string tagContent)
        {
            if (tagContent.StartsWith("</"))
            {
                int elNameStart = tagContent.IndexOf("/") + 1;
                int elNameEnd = tagContent.IndexOf(">") - elNameStart;

                return tagContent.Substring(elNameStart, elNameEnd);
            }
            else if (tagContent.EndsWith("/>"))
            {
                int spacePos = tagContent.IndexOf(" ");
                if (spacePos > -1) // has attribute(s)
                {
                    return tagContent.Substring(1, spacePos - 1);
                }
                else
                {
                    int slashPos = tagContent.IndexOf("/");
                    return tagContent.Substring(1, slashPos - 1);
                }
            }
            else
            {
                int spacePos = tagContent.IndexOf(" ");
                if (spacePos > -1) // has attribute(s)
                {
                    return tagContent.Substring(1, spacePos - 1);
                }
                else
                {
                    int gtPos = tagContent.IndexOf(">");
                    if (gtPos > -1)
                    {
                        return tagContent.Substring(1, gtPos - 1);
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Drops declarations that an entry on the tag stack already contains. For example, with
        /// "&lt;r xmlns=\"u\"&gt;" on the stack, "&lt;c xmlns=\"u\"&gt;" becomes "&lt;c&gt;".
        /// Default declarations are handled first, then prefixed ones.
        /// </summary>
        protected void RemoveNamespaces(ref string tagContent)
        {
            string tempContent = tagContent;
            while (tempContent.IndexOf("xmlns=") > -1)
            {
                int nsPos = tempContent.IndexOf("xmlns=\"");
                int endQuotePos = tempContent.IndexOf("\"", nsPos);
                int nextQuotePos = tempContent.IndexOf("\"", endQuotePos + 1);
                string ns = tempContent.Substring(nsPos, nextQuotePos - nsPos + 1);
                if (FindParentNamespace(ns))
                {
                    // Removal also takes the character before the declaration, which is the
                    // separating space, and acts on the first occurrence of that text in
                    // tagContent.
                    tagContent = tagContent.Remove(tagContent.IndexOf(ns) - 1, ns.Length + 1);
                }
                // Scanning goes on in the copy after the closing quote, so removals from
                // tagContent do not shift the scan positions.
                tempContent = tempContent.Substring(nextQuotePos + 1);
            }

            tempContent = tagContent;
            while (tempContent.IndexOf("xmlns:") > -1)
            {
                int nsPos = tempContent.IndexOf("xmlns:");
                int endQuotePos = tempContent.IndexOf("\"", nsPos);
                int nextQuotePos = tempContent.IndexOf("\"", endQuotePos + 1);
                string ns = tempContent.Substring(nsPos, nextQuotePos - nsPos + 1);
                if (FindParentNamespace(ns))
                {
                    tagContent = tagContent.Remove(tagContent.IndexOf(ns) - 1, ns.Length + 1);
                }
                tempContent = tempContent.Substring(nextQuotePos + 1);
            }
            
        }

        /// <summary>
        /// Searches from the innermost stack entry outward, using text containment of the whole
        /// declaration; an empty stack returns false.
        /// </summary>
        protected bool FindParentNamespace(string ns)
        {
            for (int i = _TagContentList.Count - 1; i >= 0; i--) // for each ns in parents
            {
                if (_TagContentList[i].Contains(ns))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Turns characters back into entity references, one character at a time.
        /// </summary>
        protected string MapEntitiesBack(string text)
        {
            EntitySet entitySet;
            if (_DefaultXmlEntitySettings == null)
            {
                entitySet = EntitySettings.CreateXMLDEFAULTEntitySet();
            }
            else
            {
                entitySet = _DefaultXmlEntitySettings.EntitySettings.EntitySets["DefaultXMLEntitySet"];
            }
            StringBuilder newText = new StringBuilder();

            for (int i = 0; i < text.Length; i++)
            {
                bool mappedBack = false;
                // The default XML set is checked first. If it maps the character, that mapping
                // decides the result: "&name;" when active, the plain character otherwise. The
                // other sets are then not consulted.
                EntityMapping entToMap = entitySet[text[i]];
                if (entToMap != null)
                {
                    mappedBack = true;
                    if (entToMap != null && entToMap.Active)
                    {
                        newText.Append("&" + entToMap.Name + ";");
                    }
                    else
                    {
                        newText.Append(text[i]);
                    }
                }
                else if (_ActiveEntitySettings.ConvertEntities)
                {
                    // The first active set that maps the character wins. Numeric entities come out
                    // as "&#N;", for example 169 gives "&#169;".
                    foreach (EntitySet es in _ActiveEntitySettings.ActiveEntitySets)
                    {
                        EntityMapping em = es[text[i]];
                        if (em != null && em.Active)
                        {
                            mappedBack = true;
                            if (em.IsNumericEntity)
                            {
                                newText.Append("&#" + em.CharAsInt.ToString() + ";");
                                break;
                            }
                            else
                            {
                                newText.Append("&" + em.Name + ";");
                                break;
                            }
                        }
                    }
                }
                // Characters no set maps are copied unchanged; this includes every character
                // outside the default set when ConvertEntities is false.
                if (!mappedBack)
                {
                    newText.Append(text[i]);
                }
            }
            return newText.ToString();
		}

        /// <summary>
        /// Loads the writer and entity settings of the file type's configuration.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _WriterSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            EntitySettings entitySettings = new EntitySettings();
            entitySettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            // Assigning through EntitySets, not the field, is what applies the loaded sets to the
            // active settings.
            EntitySets = entitySettings;
        }

        #region INativeContentCycleAware Members

        public void SetFileProperties(IFileProperties properties)
        {
            // Must run before StartOfInput, which reads these properties without a null check.
            _FileConversionProperties = properties.FileConversionProperties;
        }


        /// <summary>
        /// Decides the output encoding and BOM, opens the input reader and output writer, and moves
        /// the reader to the XML declaration when one is expected.
        /// </summary>
        public void StartOfInput()
        {
            // Read the input file
            String bomSetting = _WriterSettings.WriteUtf8Bom;

            bool hasUtf8Bom = false;
            if (_FileConversionProperties.HasValue("HasUtf8Bom"))
            {
                hasUtf8Bom = bool.Parse(_FileConversionProperties.GetValue("HasUtf8Bom"));
            }

            bool useBom = true;
            // For example, "Preserve" with HasUtf8Bom "False", or with no such property, gives no
            // BOM, and "RemoveIfPresent" never gives one.
            switch (bomSetting)
            {
                case "Preserve":
                    if (!hasUtf8Bom)
                    {
                        useBom = false;
                    }
                    break;
                case "AddIfMissing":
                    useBom = true;
                    break;
                case "RemoveIfPresent":
                    useBom = false;
                    break;
                default:
                    useBom = true;
                    break;
            }

            // A valid, supported UTF-8 target is swapped for a UTF8Encoding that follows the BOM
            // choice. Other valid, supported encodings are used as they are.
            if (OutputProperties.Encoding != null && OutputProperties.Encoding.IsValid && OutputProperties.Encoding.IsSupported)
            {
                if (OutputProperties.Encoding.Encoding.EncodingName == Encoding.UTF8.EncodingName)
                {
                    _Encoding = new UTF8Encoding(useBom);
                    // recreate codepage to encapsulate the new UTF8Encoding with bom info. 
                    // Otherwise setting BomRequired property on Codepage to false afterwards will have no effect.
                    OutputProperties.Encoding = new Garletor.Core.Globalization.Codepage(_Encoding);
                }
                else
                {
                    _Encoding = OutputProperties.Encoding.Encoding;
                }
            }
            else if (OutputProperties.Encoding == null || !OutputProperties.Encoding.IsValid)
            {
                OutputProperties.Encoding = new Garletor.Core.Globalization.Codepage(_Encoding);
            }

            string inputFile = null;
            // The dependency file with this id is preferred; otherwise the first dependency file
            // is used.
            foreach (IDependencyFileProperties df in _FileConversionProperties.DependencyFiles)
            {
                if (df.Id == "http://www.garletor.com/Garletor.FileTypeSupport.Native.Xml/OriginalXmlFile")
                {
                    inputFile = df.CurrentFilePath;
                    break;
                }
            }

            if (string.IsNullOrEmpty(inputFile))
            {
                inputFile = _FileConversionProperties.DependencyFiles[0].CurrentFilePath;
            }

            string outputFile = OutputProperties.OutputFilePath;

            FileStream fs = new FileStream(inputFile, FileMode.Open, FileAccess.Read);

            XmlDocument xmldoc = new XmlDocument();
            bool success = false;
			try
			{
                // A fragment is read as element content, which allows several top-level elements.
                // Anything else is read as a whole document.
                if (_FileConversionProperties.HasValue("IsFragment")) // For standalone fragments that are converted to xml
                {
                    bool isFragment = bool.Parse(_FileConversionProperties.GetValue("IsFragment"));
                    if (isFragment)
                    {
                        CustomXmlNamespaceManager customMan = new CustomXmlNamespaceManager(xmldoc.NameTable);
                        XmlParserContext context = new XmlParserContext(null, customMan, null, System.Xml.XmlSpace.Default);
                        _Reader = new XmlTextReader(fs, XmlNodeType.Element, context);
                    }
                    else
                    {
                        CustomXmlNamespaceManager customMan = new CustomXmlNamespaceManager(xmldoc.NameTable);
                        XmlParserContext context = new XmlParserContext(null, customMan, null, System.Xml.XmlSpace.Default);
                        _Reader = new XmlTextReader(fs, XmlNodeType.Document, context);
                    }
                }
                else
                {
                    CustomXmlNamespaceManager customMan = new CustomXmlNamespaceManager(xmldoc.NameTable);
                    XmlParserContext context = new XmlParserContext(null, customMan, null, System.Xml.XmlSpace.Default);
                    _Reader = new XmlTextReader(fs, XmlNodeType.Document, context);
                }
                // DTDs are allowed so that DOCTYPE nodes can be read and rewritten, and the null
                // resolver keeps external resources from being fetched.
                _Reader.ProhibitDtd = false;
                _Reader.XmlResolver = null;
				// XmlTextWriter writes the encoding's preamble, which is why the BOM choice is
				// expressed through UTF8Encoding(useBom).
				_Writer = new XmlTextWriter(outputFile, _Encoding);
			}
			catch (Exception e)
			{
                success = true;
				throw new FrameworkException(e.Message);
			}
			finally
			{
				if (success)
				{
					if (_Reader != null)
					{
						_Reader.Close();
					}
					if (_Writer != null)
					{
						_Writer.Close();
					}
				}
			}

            if (_FileConversionProperties.HasValue("xmlDeclaration"))
            {
                _HasXmlDeclaration = true;
            }

            // Non-fragment input with a recorded declaration moves the reader to it. When
            // IsFragment is absent the reader always moves there, and the declaration is written
            // as it is reached.
            if (_FileConversionProperties.HasValue("IsFragment"))
            {
                bool isFragment = bool.Parse(_FileConversionProperties.GetValue("IsFragment"));
                if (!isFragment && _HasXmlDeclaration)
                {
                    ProcessToNamedElement("", NodeType.XMLDeclaration, true);
                }
            }
            else
            {
                ProcessToNamedElement("", NodeType.XMLDeclaration, true);
            }
        }


        public void EndOfInput()
        {
            // Pending text is flushed before the streams close, and the writer is flushed before
            // Close.
            OutputTextFlow();
            _Reader.Close();
            _Writer.Flush();
            _Writer.Close();
        }
        #endregion
        #region GARLETOR_PRESERVE
        /// <summary>
        /// Only remove temporary ns declarations if any.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        protected string RemoveTemporaryNsDeclaration(string input)
        {
            // Removes " xmlns:" declarations whose quoted value contains the marker text and keeps
            // all other declarations. Null or empty input returns "". The loop ends once no
            // further declaration is found.
            if (input == null || input.Length == 0) return "";
            int start = 0;
            bool nsFound = false;
            do
            {
                int nsStart = input.IndexOf(" xmlns:", start);
                if (nsStart < 0)
                {
                    nsFound = false;
                    continue;
                }
                int uriStart = input.IndexOf("=\"", nsStart);
                int uriEnd = input.IndexOf("\"", uriStart + 2);
                int nsLength = (uriEnd - nsStart) + 1;
                if (nsLength > 0)
                {
                    string ns = input.Substring(nsStart, nsLength);
                    if (ns.Contains("http://sdlfalsensuri"))
                    {
                        nsFound = true;
                        // Replace removes every identical occurrence, and the scan restarts at the
                        // same position because the following text has moved back into it.
                        input = input.Replace(ns, "");
                        start = nsStart;
                        continue;
                    }
                    nsFound = true;
                    start = uriEnd;
                    continue;

                }
            } while (nsFound);
            return input;
        }
        #endregion


        public override void GetProposedOutputFileInfo(Garletor.FileTypeSupport.Framework.NativeApi.IPersistentFileConversionProperties fileProperties, Garletor.FileTypeSupport.Framework.NativeApi.IOutputFileInfo proposedFileInfo)
        {
            // Uses the same BOM rules as StartOfInput. The encoding is taken from the preferred
            // target, then the original encoding, then UTF-8, and it is stored in _Encoding, which
            // StartOfInput later falls back on.
            string bomSetting = _WriterSettings.WriteUtf8Bom;

            bool hasUtf8Bom = false;
            if (fileProperties.HasValue("HasUtf8Bom"))
            {
                hasUtf8Bom = bool.Parse(fileProperties.GetValue("HasUtf8Bom"));
            }

            bool useBom = true;
            switch (bomSetting)
            {
                case "Preserve":
                    if (!hasUtf8Bom)
                    {
                        useBom = false;
                    }
                    break;
                case "AddIfMissing":
                    useBom = true;
                    break;
                case "RemoveIfPresent":
                    useBom = false;
                    break;
                default:
                    useBom = true;
                    break;
            }

            if (fileProperties.PreferredTargetEncoding != null && fileProperties.PreferredTargetEncoding.IsValid
                && fileProperties.PreferredTargetEncoding.IsSupported)
            {
                if (fileProperties.PreferredTargetEncoding.Encoding.EncodingName == Encoding.UTF8.EncodingName)
                {
                     _Encoding = new UTF8Encoding(useBom);
                }
                else
                {
                    _Encoding = fileProperties.PreferredTargetEncoding.Encoding;
                }
            }
            else if (fileProperties.OriginalEncoding != null && fileProperties.OriginalEncoding.IsValid && fileProperties.OriginalEncoding.IsSupported)
            {
                if (fileProperties.OriginalEncoding.Encoding.EncodingName == Encoding.UTF8.EncodingName)
                {
                    _Encoding = new UTF8Encoding(useBom);
                }
                else
                {
                    // use original encoding
                    _Encoding = fileProperties.OriginalEncoding.Encoding;
                }
            }
            else
            {
                // default is UTF-8 with or without BOM
                _Encoding = new UTF8Encoding(useBom);
            }

            // Encoding defines no == operator, so this matches the shared ASCII instance by
            // reference and swaps it for Encoding.UTF8, whose preamble is a BOM.
            if (_Encoding != null && _Encoding == Encoding.ASCII)
            {
                _Encoding = Encoding.UTF8;
            }

            // The proposal's encoding is set before the base implementation runs.
            proposedFileInfo.Encoding = new Garletor.Core.Globalization.Codepage(_Encoding);

            base.GetProposedOutputFileInfo(fileProperties, proposedFileInfo);
        }
    }
}
