using System;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.IO;

using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;

using Garletor.FileTypeSupport.Framework;

using href.Utils;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// Decides whether a file belongs to this XML file type. It tries a full-document parse first,
    /// then a fragment parse, then matches doctype, root element, schema location, namespaces and
    /// XPath rules.
    /// </summary>
    public class XmlFileSniffer : INativeFileSniffer
    {
        private XmlFileSnifferSettings _SnifferSettings;
        private XmlFileSnifferVerifier _FileSnifferVerifier;


        private Encoding _Encoding;
        private Stream _rdr;
        private XmlDocument _xdoc;
        private CustomXmlNamespaceManager _mgr;
        private XmlParserContext _ctx;
        private XmlTextReader _reader;
        private List<string> _ExceptionMessages = new List<string>();

        INativeTextLocationMessageReporter _messageReporter;
        ISettingsGroup _settingsGroup;

        public XmlFileSniffer()
        {
            _SnifferSettings = GetFileSnifferSettingsObject();
        }

        /// <summary>
        /// The settings type of the file type; a derived sniffer supplies its own.
        /// </summary>
        protected virtual XmlFileSnifferSettings GetFileSnifferSettingsObject()
        {
            return new XmlFileSnifferSettings();
        }

        public XmlFileSnifferSettings FileSnifferSettings
        {
            set { _SnifferSettings = value; }
            get { return _SnifferSettings; }
        }


        public XmlFileSnifferVerifier FileSnifferVerifier
        {
            get { return _FileSnifferVerifier; }
            set { _FileSnifferVerifier = value; }
        }

        #region INativeFileSniffer Members
        /// <summary>
        /// Returns null when no sniffer settings are set or the file does not exist. Otherwise it
        /// returns a SniffInfo whose IsSupported stays false unless one of the handlers accepts the
        /// file.
        /// </summary>
        public SniffInfo Sniff(string nativeFilePath, Garletor.Core.Globalization.Language language, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
        {
            if (null == _SnifferSettings)
            {
                return null;
            }

            _messageReporter = messageReporter;
            _settingsGroup = settingsGroup;
            if (settingsGroup != null)
            {
                _SnifferSettings.PopulateFromSettingsBundle(settingsGroup.SettingsBundle, settingsGroup.Id);
            }

            if (File.Exists(nativeFilePath))
            {
                Initialize(nativeFilePath);

                SniffInfo info = new SniffInfo();
                info.IsSupported = false;

                // first of all, try to read this file as if it's a valid XML document
                // with XML declaration
                bool bIsStandardDoc = false;

                bool bRunStandard = false;
                try
                {
                    // This pass only checks that the whole file is a well-formed document; the
                    // node values are ignored. Any exception sends the file to the fragment pass.
                    while (_reader.Read())
                    {
                        // currently we don't use the values read from the file
                    }
                    bIsStandardDoc = true;

                    bRunStandard = true;
                }
                catch (XmlException e)
                {
                    // Messages are kept and reported only if the fragment pass fails as well.
                    _ExceptionMessages.Add(e.Message);
                }
                catch (Exception e)
                {
                    _ExceptionMessages.Add(e.Message);
                }
                // The shared manager records the namespaces it sees. Clearing it stops a failed
                // pass from counting as a namespace match later.
                _mgr.ClearNamespaceList();

                // Closes the reader and the stream before the file is opened again.
                _reader.Close();

                // Close the open handle on the underlying stream
                _rdr.Close();

                if (bIsStandardDoc)
                {
                    // now do what we need to do with these files
                    return HandleStandardDoc(nativeFilePath, info);
                }

                ///////////////////////
                // no standard (complete) XML doc 
                // so we have to re-open the stream
                _rdr = new FileStream(nativeFilePath, FileMode.Open, FileAccess.Read);

                // XmlNodeType.Element makes the reader accept fragment content, such as several
                // top-level elements with no single root. It shares the parser context and
                // namespace manager with the other readers.
                _reader = new XmlTextReader(_rdr, XmlNodeType.Element, _ctx);

                // With no resolver, no external DTD or entity is fetched.
                _reader.XmlResolver = null;

                // Test to see if it's a fragment or something completely different...
                bool bRunFragment = false;
                try
                {
                    while (_reader.Read())
                    {
                        // currently we don't use the values read from the file
                    }
                    bIsStandardDoc = false;

                    bRunFragment = true;
                }
                catch (XmlException e)
                {
                    _ExceptionMessages.Add(e.Message);
                }
                catch (Exception e)
                {
                    _ExceptionMessages.Add(e.Message);
                }
                
                _mgr.ClearNamespaceList();

                _reader.Close();

                // Close the open handle on the underlying stream
                _rdr.Close();

                if (bRunFragment)
                {
                    // now do what we need to do with these files
                    return HandleFragmentDoc(nativeFilePath, info);
                }
                // Do the error handling out here with our flags
                else
                {
                    // Messages from both passes are reported, so a file that is neither a document
                    // nor a fragment shows the document error too.
                    for (int i = 0; i < _ExceptionMessages.Count; i++)
                    {
                        messageReporter.ReportMessage(this, XmlFilterResources.XmlFilterName, ErrorLevel.Error, _ExceptionMessages[i], null);
                    }
                }
                ///////////////////////

                return info;
            }

            return null;
        }
        #endregion

        /// <summary>
        /// Creates the name table, namespace manager and parser context used by every reader in
        /// this sniff. The manager collects the namespaces that FindNamespace checks later.
        /// </summary>
        private void Initialize(string nativeFilePath)
        {
            _rdr = new FileStream(nativeFilePath, FileMode.Open, FileAccess.Read);
            _xdoc = new XmlDocument();
            _mgr = new CustomXmlNamespaceManager(_xdoc.NameTable);
            _ctx = new XmlParserContext(null, _mgr, null, XmlSpace.Default);
            _reader = new XmlTextReader(_rdr, XmlNodeType.Document, _ctx);
            _reader.XmlResolver = null;
        }


        /// <summary>
        /// Handles a well-formed document. It returns info unchanged (unsupported) unless a
        /// detection rule matches and validation passes. Then it fills in encoding, BOM, fragment
        /// flag, schema location and source language.
        /// </summary>
        private SniffInfo HandleStandardDoc(string nativeFilePath, SniffInfo info)
        {
            // first/reset stream again
            _rdr = new FileStream(nativeFilePath, FileMode.Open, FileAccess.Read);
            _reader = new XmlTextReader(_rdr, XmlNodeType.Document, _ctx);
            _reader.XmlResolver = null;

            bool foundDocType = false;
            bool foundRootNodeOrAttribute = false;
            bool foundSchemaLocation = false;
            bool foundNamespace = false;
            bool foundFirstElement = false;

            string langAttributeValue = string.Empty;
            bool langAttributeIsFromFirstElement = false;

            // now read document...
            while (_reader.Read())
            {
                switch (_reader.NodeType)
                {
                    case XmlNodeType.DocumentType:
                        // Matches the doctype name against the configured DocTypeName exactly,
                        // case included.
                        if (_reader.Name == _SnifferSettings.DocTypeName)
                        {
                            foundDocType = true;
                        }
                        break;

                    case XmlNodeType.Element:
                        // A configured root name counts only on the depth-0 element.
                        if (_SnifferSettings.RootElementNames.HasRootElement(_reader.Name))
                        {
                            if (_reader.Depth == 0)
                            {
                                foundRootNodeOrAttribute = true;
                            }
                        }
                        // gnah, a bit dirty; but... we first want to check whether
                        // from a general point of view we want to check any root element
                        if (_SnifferSettings.RootElementNames.HasRootElement("*"))
                        {
                            foundRootNodeOrAttribute = true;
                        }

                        // Reflects only the current element, so an xml:lang taken from a nested
                        // element is recorded as not coming from the first element.
                        if (_reader.Depth == 0)
                        {
                            foundFirstElement = true;
                        }
                        else
                        {
                            foundFirstElement = false;
                        }

                        if (_reader.HasAttributes)
                        {
                            while (_reader.MoveToNextAttribute())
                            {
                                // Read the attribute name and value
                                string vAttributeName = _reader.Name;
                                // Substring match, because schemaLocation may hold several
                                // namespace/location pairs. An empty configured SchemaLocation
                                // never matches.
                                if ((vAttributeName == "xsi:schemaLocation") ||
                                    (vAttributeName == "xsi:noNamespaceSchemaLocation"))
                                {
                                    if ((_SnifferSettings.SchemaLocation.Length > 0) &&
                                        (_reader.Value.Contains(_SnifferSettings.SchemaLocation)))
                                    {
                                        foundSchemaLocation = true;
                                    }
                                }
                                if (vAttributeName == "xml:lang")
                                {
                                    // The first xml:lang found wins; later ones are ignored.
                                    if ((string.IsNullOrEmpty(langAttributeValue)))
                                    {
                                        //This is one way of doing it.
                                        langAttributeIsFromFirstElement = foundFirstElement;
                                        langAttributeValue = _reader.Value;
                                    }
                                }

                            }
                        }
                        break;

                    case XmlNodeType.XmlDeclaration:

                        // Recorded whenever a declaration exists, even one without an encoding.
                        info.StoreValue("xmlDeclaration", "true");

                        string codepageValue = _reader.GetAttribute("encoding");
                        if ((codepageValue != null) && (codepageValue.Length > 0))
                        {
                            // The reader's encoding is taken only when the declaration names one.
                            // Otherwise _Encoding stays null and the BOM or content decides later.
                            _Encoding = _reader.Encoding;

                            info.DetectedEncoding.First = new Codepage(_Encoding);
                            info.DetectedEncoding.Second = DetectionLevel.Certain;
                        }

                        string standaloneValue = _reader.GetAttribute("standalone");
                        if ((standaloneValue != null) && (standaloneValue.Length > 0))
                        {
                            info.StoreValue("standalone", standaloneValue);
                        }
                        break;
                }

                // Stops reading early. Namespaces declared after this point are not recorded for
                // the namespace check, and later xml:lang attributes are never seen.
                if (foundDocType || foundSchemaLocation)
                {
                    break;
                }
            } //while...

            //ok, done reading, let's do something with it...
            foreach (string ns in _SnifferSettings.Namespaces.Namespaces)
            {
                // Uses only the namespaces the manager recorded while this read ran.
                if (_mgr.FindNamespace(ns))
                {
                    foundNamespace = true;
                    break;
                }
            }

            // clear list
            _mgr.ClearNamespaceList();

            _reader.Close();

            // Close the open handle on the underlying stream
            _rdr.Close();


            // HasXPath comes last in the expression, so its costly full load is skipped once any
            // cheaper rule has matched.
            bool isSupported = foundDocType || foundSchemaLocation || foundRootNodeOrAttribute || foundNamespace ||
                HasXPath(false, nativeFilePath, _SnifferSettings.XPaths.XPaths);

            // finalize...
            if (!isSupported)
            {
                return info;
            }

            // Before we can support a file, we want to check if it's valid
            if (_FileSnifferVerifier != null)
            {
                // Validation runs only after a rule matched, so a matching but invalid file is
                // still rejected.
                _FileSnifferVerifier.Initialize(_messageReporter, _settingsGroup);

                _FileSnifferVerifier.Verify(nativeFilePath);

                if (_FileSnifferVerifier.HasErrors == true)
                {
                    return info; // File not supported.
                }
            }

            // Even if we have encoding UTF-8 specified 
            // the utf-8 byte order mark may be present inside the xml file. 
            // To be sure we have to manually test the encoding here! 
            if (_Encoding == null)
            {
                // Only when the declaration named no encoding.
                DetectEncoding(info, nativeFilePath);
            }

            // The BOM flag is stored separately, even when the declaration already fixed the
            // encoding.
            if (HasUtf8Bom(nativeFilePath) == true)
            {
                info.StoreValue("HasUtf8Bom", "true");
            }
            else
            {
                info.StoreValue("HasUtf8Bom", "false");
            }


            info.StoreValue("IsFragment", "false");
            info.IsSupported = true;
            if (!foundSchemaLocation)
            {
                // When the document did not match the schema location, the configured one is
                // stored for later use.
                info.StoreValue("SchemaLocation", _SnifferSettings.SchemaLocation);
            }
            if (!string.IsNullOrEmpty(langAttributeValue))
            {
                Garletor.Core.Globalization.Language docuLanguage = new Language(langAttributeValue);
                if (docuLanguage.IsValid && docuLanguage.IsSupported)
                {
                    // now, what is interesting? If we have country-specific language, then we want to know...
                    // if not, language-level is also interesting...
                    if (docuLanguage.CultureInfo.IsNeutralCulture == true)
                    {
                        // A neutral culture is replaced with the culture built from its
                        // KeyboardLayoutId, so a specific culture is reported instead.
                        docuLanguage = new Language(new System.Globalization.CultureInfo(docuLanguage.CultureInfo.KeyboardLayoutId));
                    }


                    if (langAttributeIsFromFirstElement == true)
                    {
                        // Certain only when xml:lang sat on the depth-0 element; a nested one may
                        // not apply to the whole file, so it is only Likely.
                        info.DetectedSourceLanguage = new Pair<Language, DetectionLevel>(docuLanguage, DetectionLevel.Certain);
                    }
                    else
                    {
                        // can still be somewhere deeper in the XML document, so: 
                        info.DetectedSourceLanguage = new Pair<Language, DetectionLevel>(docuLanguage, DetectionLevel.Likely);
                    }
                }
                else
                {
                    if (_messageReporter != null)
                    {
                        // An unrecognised language only produces a warning; the file is still
                        // supported.
                        string tagString = string.Format(XmlFilterResources.FileSniffer_UnrecognizedLanguageMessage, langAttributeValue);
                        _messageReporter.ReportMessage(this, XmlFilterResources.XmlFilterName, ErrorLevel.Warning, tagString, null);
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// Fragment counterpart of HandleStandardDoc. No declaration is read here, no schema
        /// location is checked, and the namespace and XPath checks always run after the element
        /// scan.
        /// </summary>
        private SniffInfo HandleFragmentDoc(string nativeFilePath, SniffInfo info)
        {
            string langAttributeValue = string.Empty;
            bool langAttributeIsFromFirstElement = false;

            bool bFoundFirstElement = false; // necessary for lang attribute checking...

            bool bHasRootNodeOrNamespaceOrAttribute = false;
            _rdr = new FileStream(nativeFilePath, FileMode.Open, FileAccess.Read);
            _reader = new XmlTextReader(_rdr, XmlNodeType.Element, _ctx);
            _reader.XmlResolver = null;

            // now read document
            while (_reader.Read())
            {
                if (_reader.NodeType == XmlNodeType.Element)
                {
                    if (_SnifferSettings.RootElementNames.HasRootElement(_reader.Name))
                    {
                        if (_reader.Depth == 0)
                        {
                            bHasRootNodeOrNamespaceOrAttribute = true;
                        }
                    }
                    // gnah, a bit dirty; but... we first want to check whether
                    // from a general point of view we want to check any root element
                    if (_SnifferSettings.RootElementNames.HasRootElement("*"))
                    {
                        bHasRootNodeOrNamespaceOrAttribute = true;
                    }

                    // used for language attributes; 
                    if (_reader.Depth == 0)
                    {
                        bFoundFirstElement = true;
                    }
                    else
                    {
                        bFoundFirstElement = false;
                    }


                    if (_reader.HasAttributes)
                    {
                        while (_reader.MoveToNextAttribute())
                        {
                            // read the attribute name and value
                            string vAttributeName = _reader.Name;
                            if (vAttributeName == "xml:lang")
                            {
                                if ((string.IsNullOrEmpty(langAttributeValue)))
                                {
                                    //This is one way of doing it.
                                    langAttributeIsFromFirstElement = bFoundFirstElement;
                                    langAttributeValue = _reader.Value;
                                }
                            }
                        } // while...
                    } // if(_reader.HasAttributes)
                } // if(NodeType, switch

                // Stops at the first root match, so a later xml:lang is never read.
                if (bHasRootNodeOrNamespaceOrAttribute)
                {
                    break;
                }
            }

            foreach (string ns in _SnifferSettings.Namespaces.Namespaces)
            {
                if (_mgr.FindNamespace(ns))
                {
                    bHasRootNodeOrNamespaceOrAttribute = true;
                    break;
                }
            }

            _reader.Close();

            // Close the open handle on the underlying stream
            _rdr.Close();

            // now do some other checks...
            // this can be very expensive performance- and resource-wise
            if (HasXPath(true, nativeFilePath, _SnifferSettings.XPaths.XPaths))
            {
                bHasRootNodeOrNamespaceOrAttribute = true;
            }

            // finalize...
            if (!bHasRootNodeOrNamespaceOrAttribute)
            {
                return info;
            }


            // Before we can support a file, we want to check if it's valid
            if (_FileSnifferVerifier != null)
            {
                _FileSnifferVerifier.Initialize(_messageReporter, _settingsGroup);

                _FileSnifferVerifier.Verify(nativeFilePath);

                if (_FileSnifferVerifier.HasErrors == true)
                {
                    return info;// File not supported.
                }
            }

            // For fragments we always have to retest the encoding
            DetectEncoding(info, nativeFilePath);


            // Even if we have encoding UTF-8 specified 
            // the utf-8 byte order mark may be present inside the xml file. 
            // To be sure we have to manually test the encoding here! 
            // See also http://www.w3.org/TR/2003/PR-xml-fragment-20030212/
            // which specifies this analogous to XML 1.0
            // Section: Alternative Encodings; for XML 1.0, this is in 4.3. Character Encoding in Entities of XML 1.0, 
            // at http://www.w3.org/TR/2004/REC-xml-20040204/

            if (HasUtf8Bom(nativeFilePath) == true)
            {
                info.StoreValue("HasUtf8Bom", "true");
            }
            else
            {
                info.StoreValue("HasUtf8Bom", "false");
            }

            info.StoreValue("IsFragment", "true");

            if (!string.IsNullOrEmpty(langAttributeValue))
            {
                Garletor.Core.Globalization.Language docuLanguage = new Language(langAttributeValue);
                if (docuLanguage.IsValid && docuLanguage.IsSupported)
                {
                    // now, what is interesting? If we have country-specific language, then we want to know...
                    // if not, language-level is also interesting...
                    if (docuLanguage.CultureInfo.IsNeutralCulture == true)
                    {
                        docuLanguage = new Language(new System.Globalization.CultureInfo(docuLanguage.CultureInfo.KeyboardLayoutId));
                    }

                    if (langAttributeIsFromFirstElement == true)
                    {
                        info.DetectedSourceLanguage = new Pair<Language, DetectionLevel>(docuLanguage, DetectionLevel.Certain);
                    }
                    else
                    {
                        // can still be somewhere deeper in the XML document, so: 
                        info.DetectedSourceLanguage = new Pair<Language, DetectionLevel>(docuLanguage, DetectionLevel.Likely);
                    }
                }
                else
                {
                    if (_messageReporter != null)
                    {
                        string tagString = string.Format(XmlFilterResources.FileSniffer_UnrecognizedLanguageMessage, langAttributeValue);
                        _messageReporter.ReportMessage(this, XmlFilterResources.XmlFilterName, ErrorLevel.Warning, tagString, null);
                    }
                }
            }

            info.IsSupported = true;
            return info;
        }


        /// <summary>
        /// Returns true when any configured XPath selects at least one node. It loads the whole
        /// file into memory twice (XPathDocument and XmlDocument), and returns false at once for an
        /// empty list.
        /// </summary>
        private bool HasXPath(bool isFragment, string xmlFilePath, List<string> xpaths)
        {
            bool hasXpath = false;

            // no xpath no nothing...
            if (xpaths.Count == 0)
            {
                return hasXpath;
            }


            // we need to replace our sdlroot element, so we cannot read it directly from file
            XmlDocument document = new XmlDocument();
            CustomXmlNamespaceManager namespaceManager = new CustomXmlNamespaceManager(document.NameTable);
            namespaceManager.LookupCustomDictionary = true;
            namespaceManager.AllowDocumentUriOverride = false;
            Stream fileStream = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read);
            XmlTextReader textReader = null;
            // A fragment is read as element content and later wrapped in a single root, so XPath
            // sees one document element.
            if (isFragment)
            {
                // the NodeType argument avoids incorrect whitespace normalizing beforehand
                XmlParserContext parserContext = new XmlParserContext(null, namespaceManager, null, XmlSpace.Default);
                textReader = new XmlTextReader(fileStream, XmlNodeType.Element, parserContext);
            }
            else
            {
                XmlParserContext parserContext = new XmlParserContext(null, namespaceManager, null, XmlSpace.Default);
                textReader = new XmlTextReader(fileStream, XmlNodeType.Document, parserContext);
            }

            // When we do not load DTDs to resolve entities, xml:SPACE attribute is not added to
            // matching elements
            textReader.ProhibitDtd = false;
            textReader.XmlResolver = null;

            CustomProcessingXmlReader processingReader = new CustomProcessingXmlReader(textReader, namespaceManager);
            XPathDocument xpdoc = new XPathDocument(processingReader, XmlSpace.Preserve);
            XPathNavigator xnav = xpdoc.CreateNavigator();
            document.PreserveWhitespace = true;
            if (isFragment)
            {
                // a bit odd, but well...
                // NOTE: sdlroot must *ALWAYS* be in the default namespace really
                //       because we pre-process all XPATH statements to add a
                //       manufactured prefix.
                XmlNode root = document.CreateElement(XmlFilterNames.GarletorRootName); // sdlroot

                root.InnerXml = xnav.OuterXml;
                document.AppendChild(root);
            }
            else
            {
                document.InnerXml = xnav.OuterXml;
            }

            // Find out whether a processing Xml filter found a default namespace...
            bool processingFilterFoundDefaultNS = processingReader.HasDefaultNamespace;

            textReader.Close();
            processingReader.Close();

            foreach (string xpath in xpaths)
            {
                try
                {
                    string cooked_xpath = xpath;
                    // In XPath 1.0 an unprefixed step never matches an element in a default
                    // namespace, so steps get the manufactured prefix, which namespaceManager must resolve.
                    if (processingFilterFoundDefaultNS == true)
                    {
                        cooked_xpath = PrepareXPathStatement(cooked_xpath);
                    }
                    XmlNodeList xnl = document.SelectNodes(cooked_xpath, namespaceManager);
                    if (xnl.Count > 0)
                    {
                        hasXpath = true;
                        break;
                    }
                }
                catch (Exception)
                {
                }
            }
            return hasXpath;
        }

        // THIS CODE CONVERTS A XPath statement containing "/" or "//" into one that supports a default, nameless prefix
        //
        public string PrepareXPathStatement(string xpathStatement)
        {
            // Adds the default-namespace prefix p to every step. For example, "//item/name"
            // becomes "//p:item/p:name", "a/@id" becomes "p:a/@id" and "title" becomes "p:title".
            // Left unchanged are ".", "..", and any statement holding ":" outside predicates.
            // Slashes inside predicates are rewritten as well: "a[b/c]" becomes "p:a[b/p:c]".
            string searchedwith_do = string.Format("//{0}:", XmlFilterNames.XmlDefaultNamespacePrefix);
            string searchedwith_sgl = string.Format("/{0}:", XmlFilterNames.XmlDefaultNamespacePrefix);
            string frontimagine = string.Format("{0}:", XmlFilterNames.XmlDefaultNamespacePrefix);

            string converted_statement = null;

            StringBuilder xpathStmt = new StringBuilder(xpathStatement);
            if (xpathStatement != "." && xpathStatement != ".."
              && RemoveXPathConditions(xpathStatement).IndexOf(":") <= -1
              )
            {
                int i = xpathStmt.ToString().IndexOf("/");
                if (i >= 0)
                {
                    // we have a single or a double slash
                    // XPath is case sensitive, so we can use this procedure
                    // to substitute all double slashes instead of single ones
                    xpathStmt.Replace(@"//@", @"<<-##->>");
                    xpathStmt.Replace(@"/@", @"<<-#->>");
                    xpathStmt.Replace(@"//", @"<<-#ds#->>");

                    xpathStmt.Replace(@"/", searchedwith_sgl);
                    xpathStmt.Replace(@"<<-#ds#->>", searchedwith_do);

                    xpathStmt.Replace(@"<<-#->>", @"/@");
                    xpathStmt.Replace(@"<<-##->>", @"//@");

                    if (xpathStatement[0] != '/'
                        && xpathStatement[0] != '.'
                        )
                        // a relative statement also needs the prefix on its first step
                    {
                        string tempstatement = string.Format("{0}:{1}", XmlFilterNames.XmlDefaultNamespacePrefix, xpathStmt.ToString());
                        xpathStmt = new StringBuilder(tempstatement);
                    }

                }
                else
                {
                    StringBuilder tempSB = new StringBuilder();
                    tempSB.AppendFormat("{0}{1}", frontimagine, xpathStmt.ToString());
                    xpathStmt = tempSB;
                }
            }

            converted_statement = xpathStmt.ToString();
            return converted_statement;
        }



        // this is to remove the stuff inside braces [...]
        // so we can check where the slashes are...
        protected string RemoveXPathConditions(string input)
        {
            // Cuts from each "[" to the first "]" after it. For example, "a[@x:y='1']/b" becomes
            // "a/b". Nested brackets leave text behind ("a[b[c]]" gives "a]"), and an unclosed "["
            // returns the string as it stands.
            while (input.Contains("["))
            {
                int start = input.IndexOf('[');
                int end = input.IndexOf(']', start);
                if (end == -1)
                {
                    // no condition, no braces ending, return input
                    return input;
                }

                input = input.Substring(0, start) + input.Substring(end + 1);
            }

            return input;

        }

        /// <summary>
        /// Checks only the first bytes. A file shorter than three bytes leaves zeros in the buffer
        /// and returns false; a stream that cannot seek also returns false.
        /// </summary>
        protected bool HasUtf8Bom(string FilePath)
        {
            FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            if (fs.CanSeek == true)
            {
                byte[] bytes = new byte[4];
                fs.Read(bytes, 0, 4);
                fs.Flush();
                fs.Dispose();
                fs.Close();
                //UTF-8 BOM
                if ((bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Order matters: UTF-32LE (FF FE 00 00) is tested before UTF-16LE (FF FE), which is its
        /// prefix. Code pages: 65001 UTF-8, 12001 UTF-32BE, 12000 UTF-32LE, 1200 UTF-16LE, 1201
        /// UTF-16BE.
        /// </summary>
        protected void DetectEncoding(SniffInfo info, string FilePath)
        {
            FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            if (fs.CanSeek == true)
            {
                byte[] bytes = new byte[4];
                fs.Read(bytes, 0, 4);
                fs.Flush();
                fs.Dispose();
                fs.Close();

                // Analyze the BOM
                //UTF-8 BOM
                if ((bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF))
                {
                    info.DetectedEncoding.First = new Codepage(Encoding.GetEncoding(65001));
                    info.DetectedEncoding.Second = DetectionLevel.Certain;
                    return;
                }
                //UTF-32BE BOM
                if (bytes[0] == 0x0 && bytes[1] == 0x0 && bytes[2] == 0xFE && bytes[3] == 0xFF)
                {
                    info.DetectedEncoding.First = new Codepage(Encoding.GetEncoding(12001));
                    info.DetectedEncoding.Second = DetectionLevel.Certain;
                    return;
                }
                //UTF-32LE BOM
                if (bytes[0] == 0xFF && bytes[1] == 0xFE && bytes[2] == 0x0 && bytes[3] == 0x0)
                {
                    info.DetectedEncoding.First = new Codepage(Encoding.GetEncoding(12000));
                    info.DetectedEncoding.Second = DetectionLevel.Certain;
                    return;
                }
                //UTF-16LE BOM
                if (bytes[0] == 0xFF && bytes[1] == 0xFE)
                {
                    info.DetectedEncoding.First = new Codepage(Encoding.GetEncoding(1200));
                    info.DetectedEncoding.Second = DetectionLevel.Certain;
                    return;
                }
                //UTF-16BE BOM
                if (bytes[0] == 0xFE && bytes[1] == 0xFF)
                {
                    info.DetectedEncoding.First = new Codepage(Encoding.GetEncoding(1201));
                    info.DetectedEncoding.Second = DetectionLevel.Certain;
                    return;
                }


                // no BOM so auto-detect Encoding
                info.DetectedEncoding.First = new Codepage(href.Utils.EncodingTools.GetMostEfficientEncoding(href.Utils.EncodingTools.ReadTextFile(FilePath)));
                info.DetectedEncoding.Second = DetectionLevel.Likely;
            }
        }
    }
}
