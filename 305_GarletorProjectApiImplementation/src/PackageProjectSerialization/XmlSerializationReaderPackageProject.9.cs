/*
 * Turns elements of a package project XML document into the project's Xml model objects: termbase
 * language mappings, termbases, termbase filters and servers, project configurations and the
 * generic item base types. Every reader method takes the same path over the shared XmlReader: it
 * optionally validates xsi:type and honors xsi:nil, hands off to a derived type's reader when
 * xsi:type names one, creates the object, takes its known attributes, then walks the child
 * elements against a fixed expected order. Nested objects and list items are read by calling
 * another ReadNN method while the reader sits on their start tag, so each method must leave the
 * reader just past the element it consumed. Names are matched against the idNN strings, and
 * anything unrecognized goes to UnknownNode without stopping the read.
 */
namespace Garletor.ProjectApi.Implementation.XmlSerialization.PackageProjectSerialization {
    
    
    public partial class XmlSerializationReaderPackageProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Reads one TermbaseLanguageIndexMapping element whose children are Language and then
        /// Index, both kept as plain strings. isNullable lets an xsi:nil element come back as null,
        /// and checkType turns on xsi:type validation. The reader must be on the element's start
        /// tag when this is called; on return it is past the matching end tag, or past the empty
        /// element.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping Read54_TermbaseLanguageIndexMapping(bool isNullable, bool checkType) {
            // xsi:type is read first, while the reader is still positioned on the start tag that
            // carries it; the steps below move the reader off that tag.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                // When the caller does not allow null, xsi:nil is never looked at, and a nil
                // element is read as an ordinary object.
                isNull = this.ReadNull();
            }
            // With checkType false, or with no xsi:type attribute present, no type check happens
            // at all.
            if (((checkType == true) 
                        && (xsiType != null))) {
                // No derived type is dispatched from here, so only an exact match of both name and
                // namespace passes and any other xsi:type throws.
                if (((xsiType.Name != this.id93_TermbaseLanguageIndexMapping) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // The null return comes after the type check, so an element carrying both xsi:nil and
            // a wrong xsi:type still throws.
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping o;
            o = new Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping();
            bool[] paramsRead = new bool[2];
            // This type has no attributes of its own: every attribute except namespace
            // declarations goes to UnknownNode, which reports it through the base reader's
            // unknown-node handling and does not stop the read.
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // The attribute loop leaves the reader on the last attribute; MoveToElement returns it
            // to the element node, which IsEmptyElement and ReadStartElement need.
            this.Reader.MoveToElement();
            // A self-closing element has no children and no end tag, so it is consumed whole and
            // the object keeps its constructor defaults.
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // whileIterations2 is the position in the expected child sequence: 0 expects Language,
            // 1 expects Index, and 2 means both steps are used up.
            int whileIterations2 = 0;
            this.Reader.MoveToContent();
            // whileIterations1 and readerCount1 are passed to CheckReaderCount on every pass, so
            // the base reader can tell whether the loop still moves the reader forward.
            int whileIterations1 = 0;
            int readerCount1 = this.ReaderCount;
            // The loop stops at the parent's end tag, or at None when the input runs out.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Worked example: for <Language>en</Language><Index>2</Index>, step 0 matches
                    // and sets Language to "en" (state 1), then step 1 matches and sets Index to
                    // "2" (state 2).
                    if ((whileIterations2 == 0)) {
                        // Names are compared by reference, which relies on the reader's names and
                        // the idNN fields being the same atomized strings from the reader's name
                        // table.
                        if ((((object)(this.Reader.LocalName) == (object)(this.id262_Language)) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            // ReadElementString consumes the whole element and returns its text;
                            // an element with child elements inside makes it throw.
                            o.Language = this.Reader.ReadElementString();
                        }
                        // The state advances even without a match, which makes the step optional:
                        // a non-matching element is not consumed here and is tested against the
                        // next step on the next pass.
                        whileIterations2 = 1;
                    }
                    else {
                        // Index is stored as text; nothing here checks that it is numeric.
                        if ((whileIterations2 == 1)) {
                            if ((((object)(this.Reader.LocalName) == (object)(this.id263_Index)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                o.Index = this.Reader.ReadElementString();
                            }
                            whileIterations2 = 2;
                        }
                        else {
                            // Out-of-order or surplus elements end up here. Example:
                            // <Index>2</Index><Language>en</Language> fails step 0 (state 1, not
                            // consumed), matches step 1 so Index becomes "2" (state 2), then
                            // Language arrives in this branch and is dropped, leaving Language at
                            // its default.
                            this.UnknownNode(((object)(o)));
                        }
                    }
                }
                else {
                    // Text and CDATA content reach this branch; whitespace and comments do not,
                    // because MoveToContent skips them.
                    this.UnknownNode(((object)(o)));
                }
                // MoveToContent skips whitespace, comments and processing instructions, so the
                // loop condition and the element test always see a content node.
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // The base class's ReadEndElement consumes the parent's end tag, leaving the reader
            // where the caller expects it.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a Termbase element with the optional children Name, SettingsXml, Filter and
        /// Enabled, in that order; Filter is a nested TermbaseFilter object and Enabled a boolean.
        /// It follows the same xsi:type, xsi:nil, attribute and empty-element handling as the
        /// termbase mapping reader, and has no attributes of its own.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.Termbase Read53_Termbase(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                // Termbase dispatches to no derived reader, so any other xsi:type throws.
                if (((xsiType.Name != this.id94_Termbase) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.Termbase o;
            o = new Garletor.ProjectApi.Implementation.Xml.Termbase();
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            // An empty <Termbase/> yields an object with Name, SettingsXml and Filter at their
            // defaults and Enabled at its default.
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // Sequence states: 0 Name, 1 SettingsXml, 2 Filter, 3 Enabled, 4 finished; any step
            // may be missing, but the ones present must keep this order.
            int whileIterations4 = 0;
            this.Reader.MoveToContent();
            // Counter and snapshot for CheckReaderCount, separate from the sequence state above.
            int whileIterations3 = 0;
            int readerCount3 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((whileIterations4 == 0)) {
                        if ((((object)(this.Reader.LocalName) == (object)(this.id69_Name)) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            o.Name = this.Reader.ReadElementString();
                        }
                        whileIterations4 = 1;
                    }
                    else {
                        if ((whileIterations4 == 1)) {
                            if ((((object)(this.Reader.LocalName) == (object)(this.id264_SettingsXml)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                // SettingsXml is taken with ReadElementString, so its content must
                                // be text or CDATA; markup nested as child elements makes the read
                                // throw.
                                o.SettingsXml = this.Reader.ReadElementString();
                            }
                            whileIterations4 = 2;
                        }
                        else {
                            if ((whileIterations4 == 2)) {
                                // Worked example: with <Name>T</Name><Enabled>true</Enabled>, Name
                                // matches at step 0; Enabled fails steps 1 and 2 without being
                                // consumed, moving the state to 3, then matches step 3.
                                if ((((object)(this.Reader.LocalName) == (object)(this.id265_Filter)) 
                                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                    // The nested reader is called with isNullable false, so
                                    // xsi:nil on Filter is not turned into null, and with
                                    // checkType true, so an xsi:type on Filter must name
                                    // TermbaseFilter. It consumes the whole Filter element
                                    // including its end tag.
                                    o.Filter = this.Read52_TermbaseFilter(false, true);
                                }
                                whileIterations4 = 3;
                            }
                            else {
                                if ((whileIterations4 == 3)) {
                                    if ((((object)(this.Reader.LocalName) == (object)(this.id228_Enabled)) 
                                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                        // XmlConvert.ToBoolean accepts the XML Schema forms true,
                                        // false, 1 and 0; any other text throws a FormatException
                                        // and ends the read.
                                        o.Enabled = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                                    }
                                    whileIterations4 = 4;
                                }
                                else {
                                    // A fifth element, or any element that arrives after its step
                                    // has passed, is reported and its value is not stored.
                                    this.UnknownNode(((object)(o)));
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a TermbaseFilter element with an integer Id followed by a string Name; it is the
        /// reader that Termbase uses for its Filter child. It accepts no attributes and dispatches
        /// to no derived type.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.TermbaseFilter Read52_TermbaseFilter(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                // Only an xsi:type naming TermbaseFilter itself is accepted.
                if (((xsiType.Name != this.id95_TermbaseFilter) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.TermbaseFilter o;
            o = new Garletor.ProjectApi.Implementation.Xml.TermbaseFilter();
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // Sequence states: 0 Id, 1 Name, 2 finished.
            int whileIterations6 = 0;
            this.Reader.MoveToContent();
            int whileIterations5 = 0;
            int readerCount5 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // If Name comes before Id, Name fails step 0, matches step 1, and a later Id
                    // is reported as unknown, so Id keeps its default.
                    if ((whileIterations6 == 0)) {
                        if ((((object)(this.Reader.LocalName) == (object)(this.id235_Id)) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            // XmlConvert.ToInt32 turns "42" into 42; text that is not an integer
                            // throws FormatException and a value outside the Int32 range, such as
                            // "3000000000", throws OverflowException.
                            o.Id = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        }
                        whileIterations6 = 1;
                    }
                    else {
                        if ((whileIterations6 == 1)) {
                            if ((((object)(this.Reader.LocalName) == (object)(this.id69_Name)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                o.Name = this.Reader.ReadElementString();
                            }
                            whileIterations6 = 2;
                        }
                        else {
                            // Elements after Name, including a repeated Id or Name, are reported
                            // and skipped.
                            this.UnknownNode(((object)(o)));
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a TermbaseServer element with a single optional child, ServerConnectionUri. Like
        /// the other termbase readers it takes no attributes and dispatches to no derived type.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.TermbaseServer Read51_TermbaseServer(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                // Any xsi:type other than TermbaseServer throws.
                if (((xsiType.Name != this.id96_TermbaseServer) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.TermbaseServer o;
            o = new Garletor.ProjectApi.Implementation.Xml.TermbaseServer();
            bool[] paramsRead = new bool[1];
            while (this.Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            // An empty element leaves ServerConnectionUri at its default.
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // Sequence states: 0 expects ServerConnectionUri, 1 means the single step is used.
            int whileIterations8 = 0;
            this.Reader.MoveToContent();
            int whileIterations7 = 0;
            int readerCount7 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((whileIterations8 == 0)) {
                        if ((((object)(this.Reader.LocalName) == (object)(this.id266_ServerConnectionUri)) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            // The value is stored as raw text; nothing here parses or checks it as
                            // a URI.
                            o.ServerConnectionUri = this.Reader.ReadElementString();
                        }
                        whileIterations8 = 1;
                    }
                    else {
                        // Once the single step has passed, every further element, including a
                        // second ServerConnectionUri, is reported and skipped.
                        this.UnknownNode(((object)(o)));
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations7, ref readerCount7);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a ProjectConfiguration element: four attributes (Guid, ExternalId,
        /// SettingsBundleGuid, LanguageResourceFilePath), then up to eight child steps, five of
        /// which are wrapper elements holding lists of items. An xsi:type naming Project hands the
        /// whole element to the Project reader instead. Each nested item and object is read by its
        /// own ReadNN method, which must consume exactly that item's element.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration Read61_ProjectConfiguration(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id113_ProjectConfiguration) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    // Project is accepted as a derived type; its reader gets checkType false
                    // because the type is already settled, and the same isNullable the caller
                    // passed.
                    if (((xsiType.Name == this.id114_Project) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        // The returned Project stands in for a ProjectConfiguration, which
                        // compiles only because Project is one.
                        return this.Read74_Project(isNullable, false);
                    }
                    // Any other unmatched xsi:type throws, even though the element might otherwise
                    // be readable.
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration o;
            // The five list properties are made non-null before anything is read, so even an empty
            // element or a missing wrapper leaves empty lists rather than null.
            o = new Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration();
            if ((o.LanguageDirections == null)) {
                o.LanguageDirections = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection> existingLanguageDirections = o.LanguageDirections;
            if ((o.SettingsBundles == null)) {
                o.SettingsBundles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle> existingSettingsBundles = o.SettingsBundles;
            if ((o.AnalysisBands == null)) {
                o.AnalysisBands = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand> existingAnalysisBands = o.AnalysisBands;
            if ((o.ManualTaskTemplates == null)) {
                o.ManualTaskTemplates = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> existingManualTaskTemplates = o.ManualTaskTemplates;
            if ((o.Users == null)) {
                o.Users = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.User>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.User> existingUsers = o.Users;
            // Only slots 0, 1, 2 and 11 are used here, one per attribute; once a slot is set, a
            // later attribute with the same name would go to UnknownNode instead of overwriting
            // the value.
            bool[] paramsRead = new bool[12];
            while (this.Reader.MoveToNextAttribute()) {
                if (((paramsRead[0] == false) 
                            && ((object)(this.Reader.LocalName) == (object)(this.id3_Guid)) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // XmlConvert.ToGuid throws a FormatException on malformed text, which ends the
                    // whole read.
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (((paramsRead[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id4_ExternalId)) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // ExternalId is taken as raw text with no conversion.
                        o.ExternalId = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((paramsRead[2] == false) 
                                    && ((object)(this.Reader.LocalName) == (object)(this.id5_SettingsBundleGuid)) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            o.SettingsBundleGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                            paramsRead[2] = true;
                        }
                        else {
                            if (((paramsRead[11] == false) 
                                        && ((object)(this.Reader.LocalName) == (object)(this.id6_LanguageResourceFilePath)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                // The path is stored as given; nothing here resolves or checks it.
                                o.LanguageResourceFilePath = this.Reader.Value;
                                paramsRead[11] = true;
                            }
                            else {
                                // Unknown attributes are reported along with the list of expected
                                // names; namespace declarations are passed over silently.
                                if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                                    this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :SettingsBundleGuid, :LanguageResourceFilePath");
                                }
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                // An empty <ProjectConfiguration/> returns with attributes applied and all five
                // lists empty.
                return o;
            }
            this.Reader.ReadStartElement();
            // Sequence states: 0 LanguageDirections, 1 TermbaseConfiguration, 2 SettingsBundles, 3
            // InitialTaskTemplate, 4 AnalysisBands, 5 ManualTaskTemplates, 6 Users, 7 CascadeItem,
            // 8 finished.
            int whileIterations10 = 0;
            this.Reader.MoveToContent();
            // Counter and snapshot for CheckReaderCount on the outer loop; each inner list loop
            // has its own pair.
            int whileIterations9 = 0;
            int readerCount9 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((whileIterations10 == 0)) {
                        // A matching wrapper does not advance the state, so several
                        // LanguageDirections wrappers in a row all append to the same list; the
                        // state moves to 1 only when a different element arrives, and that element
                        // is then retested against step 1.
                        if ((((object)(this.Reader.LocalName) == (object)(this.id16_LanguageDirections)) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            // A wrapper carrying xsi:nil adds nothing and leaves the existing list
                            // untouched.
                            if ((this.ReadNull() == false)) {
                                if ((o.LanguageDirections == null)) {
                                    o.LanguageDirections = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection> languageDirections = o.LanguageDirections;
                                // An empty wrapper such as <LanguageDirections/> adds no items.
                                if ((this.Reader.IsEmptyElement == true)) {
                                    this.Reader.Skip();
                                }
                                else {
                                    // The wrapper's start tag is consumed so the inner loop sees
                                    // its children.
                                    this.Reader.ReadStartElement();
                                    this.Reader.MoveToContent();
                                    int whileIterations12 = 0;
                                    int readerCount12 = this.ReaderCount;
                                    while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                        if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                            // Only LanguageDirection children become items, each
                                            // read with isNullable false and checkType true; the
                                            // inner reader consumes the item's element.
                                            if ((((object)(this.Reader.LocalName) == (object)(this.id17_LanguageDirection)) 
                                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                if ((languageDirections == null)) {
                                                    this.Reader.Skip();
                                                }
                                                else {
                                                    languageDirections.Add(this.Read38_LanguageDirection(false, true));
                                                }
                                            }
                                            else {
                                                // Other child elements and text inside the wrapper
                                                // are reported with the expected name, not added to
                                                // the list.
                                                this.UnknownNode(null, ":LanguageDirection");
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, ":LanguageDirection");
                                        }
                                        this.Reader.MoveToContent();
                                        this.CheckReaderCount(ref whileIterations12, ref readerCount12);
                                    }
                                    // Consumes the wrapper's end tag, returning the reader to the
                                    // level of the outer loop.
                                    this.ReadEndElement();
                                }
                            }
                        }
                        else {
                            // Worked example: for <LanguageDirections/><TermbaseConfiguration>…,
                            // the wrapper is consumed at state 0; TermbaseConfiguration then fails
                            // step 0 and only moves the state to 1, and is read on the next pass.
                            whileIterations10 = 1;
                        }
                    }
                    else {
                        if ((whileIterations10 == 1)) {
                            if ((((object)(this.Reader.LocalName) == (object)(this.id18_TermbaseConfiguration)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                // TermbaseConfiguration is a single-object step: it is read once
                                // if present and the state moves on either way.
                                o.TermbaseConfiguration = this.Read57_TermbaseConfiguration(false, true);
                            }
                            whileIterations10 = 2;
                        }
                        else {
                            if ((whileIterations10 == 2)) {
                                // SettingsBundles works like LanguageDirections: repeated wrappers
                                // append, a nil or empty wrapper adds nothing, and a different
                                // element moves the state to 3.
                                if ((((object)(this.Reader.LocalName) == (object)(this.id19_SettingsBundles)) 
                                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                    if ((this.ReadNull() == false)) {
                                        if ((o.SettingsBundles == null)) {
                                            o.SettingsBundles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle>();
                                        }
                                        System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle> settingsBundles = o.SettingsBundles;
                                        if ((this.Reader.IsEmptyElement == true)) {
                                            this.Reader.Skip();
                                        }
                                        else {
                                            this.Reader.ReadStartElement();
                                            this.Reader.MoveToContent();
                                            int whileIterations14 = 0;
                                            int readerCount14 = this.ReaderCount;
                                            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                    if ((((object)(this.Reader.LocalName) == (object)(this.id20_SettingsBundle)) 
                                                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                        if ((settingsBundles == null)) {
                                                            this.Reader.Skip();
                                                        }
                                                        else {
                                                            // Each SettingsBundle item is read with isNullable
                                                            // false and checkType true, so its xsi:type, if any,
                                                            // is checked by that reader.
                                                            settingsBundles.Add(this.Read44_SettingsBundle(false, true));
                                                        }
                                                    }
                                                    else {
                                                        this.UnknownNode(null, ":SettingsBundle");
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, ":SettingsBundle");
                                                }
                                                this.Reader.MoveToContent();
                                                this.CheckReaderCount(ref whileIterations14, ref readerCount14);
                                            }
                                            // Ends the SettingsBundles wrapper; the outer state
                                            // stays at 2 so another wrapper may follow.
                                            this.ReadEndElement();
                                        }
                                    }
                                }
                                else {
                                    whileIterations10 = 3;
                                }
                            }
                            else {
                                if ((whileIterations10 == 3)) {
                                    if ((((object)(this.Reader.LocalName) == (object)(this.id21_InitialTaskTemplate)) 
                                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                        // The InitialTaskTemplate element is read by the
                                        // ComplexTaskTemplate reader; it is a single step, like
                                        // TermbaseConfiguration.
                                        o.InitialTaskTemplate = this.Read3_ComplexTaskTemplate(false, true);
                                    }
                                    whileIterations10 = 4;
                                }
                                else {
                                    if ((whileIterations10 == 4)) {
                                        // AnalysisBands follows the same list pattern, with
                                        // AnalysisBand items.
                                        if ((((object)(this.Reader.LocalName) == (object)(this.id22_AnalysisBands)) 
                                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                            if ((this.ReadNull() == false)) {
                                                if ((o.AnalysisBands == null)) {
                                                    o.AnalysisBands = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand>();
                                                }
                                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand> analysisBands = o.AnalysisBands;
                                                if ((this.Reader.IsEmptyElement == true)) {
                                                    this.Reader.Skip();
                                                }
                                                else {
                                                    this.Reader.ReadStartElement();
                                                    this.Reader.MoveToContent();
                                                    int whileIterations16 = 0;
                                                    int readerCount16 = this.ReaderCount;
                                                    while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                                && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                                        if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                            if ((((object)(this.Reader.LocalName) == (object)(this.id23_AnalysisBand)) 
                                                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                                if ((analysisBands == null)) {
                                                                    this.Reader.Skip();
                                                                }
                                                                else {
                                                                    analysisBands.Add(this.Read58_AnalysisBand(false, true));
                                                                }
                                                            }
                                                            else {
                                                                this.UnknownNode(null, ":AnalysisBand");
                                                            }
                                                        }
                                                        else {
                                                            this.UnknownNode(null, ":AnalysisBand");
                                                        }
                                                        this.Reader.MoveToContent();
                                                        this.CheckReaderCount(ref whileIterations16, ref readerCount16);
                                                    }
                                                    this.ReadEndElement();
                                                }
                                            }
                                        }
                                        else {
                                            // Leaving the AnalysisBands step only happens on a
                                            // non-matching element, which is retested against
                                            // ManualTaskTemplates.
                                            whileIterations10 = 5;
                                        }
                                    }
                                    else {
                                        if ((whileIterations10 == 5)) {
                                            // ManualTaskTemplates follows the same list pattern,
                                            // with ManualTaskTemplate items.
                                            if ((((object)(this.Reader.LocalName) == (object)(this.id24_ManualTaskTemplates)) 
                                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                if ((this.ReadNull() == false)) {
                                                    if ((o.ManualTaskTemplates == null)) {
                                                        o.ManualTaskTemplates = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>();
                                                    }
                                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> manualTaskTemplates = o.ManualTaskTemplates;
                                                    if ((this.Reader.IsEmptyElement == true)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        this.Reader.ReadStartElement();
                                                        this.Reader.MoveToContent();
                                                        int whileIterations18 = 0;
                                                        int readerCount18 = this.ReaderCount;
                                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                                            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                                if ((((object)(this.Reader.LocalName) == (object)(this.id25_ManualTaskTemplate)) 
                                                                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                                    if ((manualTaskTemplates == null)) {
                                                                        this.Reader.Skip();
                                                                    }
                                                                    else {
                                                                        manualTaskTemplates.Add(this.Read9_ManualTaskTemplate(false, true));
                                                                    }
                                                                }
                                                                else {
                                                                    this.UnknownNode(null, ":ManualTaskTemplate");
                                                                }
                                                            }
                                                            else {
                                                                this.UnknownNode(null, ":ManualTaskTemplate");
                                                            }
                                                            this.Reader.MoveToContent();
                                                            this.CheckReaderCount(ref whileIterations18, ref readerCount18);
                                                        }
                                                        this.ReadEndElement();
                                                    }
                                                }
                                            }
                                            else {
                                                whileIterations10 = 6;
                                            }
                                        }
                                        else {
                                            if ((whileIterations10 == 6)) {
                                                // Users follows the same list pattern, with User
                                                // items.
                                                if ((((object)(this.Reader.LocalName) == (object)(this.id26_Users)) 
                                                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                    if ((this.ReadNull() == false)) {
                                                        if ((o.Users == null)) {
                                                            o.Users = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.User>();
                                                        }
                                                        System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.User> users = o.Users;
                                                        if ((this.Reader.IsEmptyElement == true)) {
                                                            this.Reader.Skip();
                                                        }
                                                        else {
                                                            this.Reader.ReadStartElement();
                                                            this.Reader.MoveToContent();
                                                            int whileIterations20 = 0;
                                                            int readerCount20 = this.ReaderCount;
                                                            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                                                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                                    if ((((object)(this.Reader.LocalName) == (object)(this.id27_User)) 
                                                                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                                        if ((users == null)) {
                                                                            this.Reader.Skip();
                                                                        }
                                                                        else {
                                                                            users.Add(this.Read60_User(false, true));
                                                                        }
                                                                    }
                                                                    else {
                                                                        this.UnknownNode(null, ":User");
                                                                    }
                                                                }
                                                                else {
                                                                    this.UnknownNode(null, ":User");
                                                                }
                                                                this.Reader.MoveToContent();
                                                                this.CheckReaderCount(ref whileIterations20, ref readerCount20);
                                                            }
                                                            this.ReadEndElement();
                                                        }
                                                    }
                                                }
                                                else {
                                                    // After the last list step, the next non-matching
                                                    // element is tested against CascadeItem.
                                                    whileIterations10 = 7;
                                                }
                                            }
                                            else {
                                                if ((whileIterations10 == 7)) {
                                                    // CascadeItem is the final step and is read at most
                                                    // once.
                                                    if ((((object)(this.Reader.LocalName) == (object)(this.id28_CascadeItem)) 
                                                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                        o.CascadeItem = this.Read37_CascadeItem(false, true);
                                                    }
                                                    // The state reaches 8 whether or not CascadeItem
                                                    // matched, so nothing after this point is stored.
                                                    whileIterations10 = 8;
                                                }
                                                else {
                                                    // Everything after the sequence is reported.
                                                    // Example: a LanguageDirections wrapper that appears
                                                    // after Users fails step 6 (state 7), fails step 7
                                                    // (state 8), then arrives here, and its items are
                                                    // not added.
                                                    this.UnknownNode(((object)(o)));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    // Text or CDATA directly inside ProjectConfiguration is reported; it never
                    // changes the sequence state.
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations9, ref readerCount9);
            }
            // Consumes the ProjectConfiguration end tag once the outer loop stops.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a GenericItemWithSettings element: three attributes (Guid, ExternalId,
        /// SettingsBundleGuid) and no child content. When xsi:type names ProjectConfiguration,
        /// Project, LanguageDirection or LanguageFile, the element is handed to that type's reader,
        /// and its result is returned as a GenericItemWithSettings. Adding a derived type needs a
        /// new branch in this chain, otherwise its xsi:type throws.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings Read50_GenericItemWithSettings(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                // The first branch whose name and namespace both match wins, and the derived
                // reader gets checkType false because the type is already settled.
                if (((xsiType.Name != this.id112_GenericItemWithSettings) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    if (((xsiType.Name == this.id113_ProjectConfiguration) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read61_ProjectConfiguration(isNullable, false);
                    }
                    if (((xsiType.Name == this.id114_Project) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read74_Project(isNullable, false);
                    }
                    if (((xsiType.Name == this.id17_LanguageDirection) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read38_LanguageDirection(isNullable, false);
                    }
                    if (((xsiType.Name == this.id115_LanguageFile) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read33_LanguageFile(isNullable, false);
                    }
                    // An xsi:type outside this list throws, including the names of types that
                    // derive from GenericItem only.
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings o;
            o = new Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings();
            // One flag per attribute, in the order Guid, ExternalId, SettingsBundleGuid.
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (((paramsRead[0] == false) 
                            && ((object)(this.Reader.LocalName) == (object)(this.id3_Guid)) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (((paramsRead[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id4_ExternalId)) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ExternalId = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((paramsRead[2] == false) 
                                    && ((object)(this.Reader.LocalName) == (object)(this.id5_SettingsBundleGuid)) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            // SettingsBundleGuid goes through XmlConvert.ToGuid, so malformed text
                            // throws and ends the read, just as for Guid.
                            o.SettingsBundleGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                            paramsRead[2] = true;
                        }
                        else {
                            // Unknown attributes are reported with the three expected names;
                            // namespace declarations are passed over silently.
                            if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                                this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :SettingsBundleGuid");
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            // The self-closing form is the usual shape for this type, since all of its data sits
            // in attributes.
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // Counter and snapshot for CheckReaderCount on the content loop.
            int whileIterations21 = 0;
            int readerCount21 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // This type defines no child elements, so every child element is reported with
                    // an empty list of expected names and the object's values come only from the
                    // attributes.
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    // Text and CDATA content are reported the same way as child elements.
                    this.UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations21, ref readerCount21);
            }
            // Consumes the end tag when the element was not self-closing.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a GenericItem element, the widest type handled here: only the Guid and ExternalId
        /// attributes and no child content. Its xsi:type chain covers eighteen derived types, from
        /// GenericItemWithSettings and Project to Task, TaskReport and Workflow, and any of them
        /// may be returned in place of a plain GenericItem. A new derived type needs a branch here,
        /// and in the chain of any intermediate base, or its xsi:type throws.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.GenericItem Read49_GenericItem(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                // Each branch hands the element to the derived type's reader with checkType false,
                // so that reader does not check xsi:type again, and passes isNullable through
                // unchanged.
                if (((xsiType.Name != this.id111_GenericItem) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    if (((xsiType.Name == this.id112_GenericItemWithSettings) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        // GenericItemWithSettings is listed here as well as in its own chain, so
                        // its subtypes reach their readers directly from this method.
                        return this.Read50_GenericItemWithSettings(isNullable, false);
                    }
                    if (((xsiType.Name == this.id113_ProjectConfiguration) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read61_ProjectConfiguration(isNullable, false);
                    }
                    if (((xsiType.Name == this.id114_Project) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read74_Project(isNullable, false);
                    }
                    if (((xsiType.Name == this.id17_LanguageDirection) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read38_LanguageDirection(isNullable, false);
                    }
                    if (((xsiType.Name == this.id115_LanguageFile) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read33_LanguageFile(isNullable, false);
                    }
                    if (((xsiType.Name == this.id116_ProjectListItem) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read48_ProjectListItem(isNullable, false);
                    }
                    if (((xsiType.Name == this.id117_Customer) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read45_Customer(isNullable, false);
                    }
                    if (((xsiType.Name == this.id20_SettingsBundle) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read44_SettingsBundle(isNullable, false);
                    }
                    if (((xsiType.Name == this.id118_ProjectTemplateListItem) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read43_ProjectTemplateListItem(isNullable, false);
                    }
                    if (((xsiType.Name == this.id32_ProjectFile) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read41_ProjectFile(isNullable, false);
                    }
                    if (((xsiType.Name == this.id119_FileVersion) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read24_FileVersion(isNullable, false);
                    }
                    if (((xsiType.Name == this.id120_Task) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        // Task, ManualTask and AutomaticTask each have their own branch; an
                        // xsi:type naming ManualTask goes straight to the ManualTask reader and
                        // not through the Task reader.
                        return this.Read23_Task(isNullable, false);
                    }
                    if (((xsiType.Name == this.id66_ManualTask) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read22_ManualTask(isNullable, false);
                    }
                    if (((xsiType.Name == this.id65_AutomaticTask) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read21_AutomaticTask(isNullable, false);
                    }
                    if (((xsiType.Name == this.id81_TaskFile) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read17_TaskFile(isNullable, false);
                    }
                    if (((xsiType.Name == this.id121_TaskReport) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read12_TaskReport(isNullable, false);
                    }
                    if (((xsiType.Name == this.id122_FilterDefinition) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read11_FilterDefinition(isNullable, false);
                    }
                    if (((xsiType.Name == this.id123_Workflow) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read10_Workflow(isNullable, false);
                    }
                    // Only names listed above are accepted; any other xsi:type throws before the
                    // element's content is touched.
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.GenericItem o;
            o = new Garletor.ProjectApi.Implementation.Xml.GenericItem();
            // One flag per attribute, in the order Guid, ExternalId.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (((paramsRead[0] == false) 
                            && ((object)(this.Reader.LocalName) == (object)(this.id3_Guid)) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // A malformed Guid throws a FormatException and ends the read.
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (((paramsRead[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id4_ExternalId)) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ExternalId = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        // Unknown attributes, including SettingsBundleGuid at this level, are
                        // reported with the two expected names.
                        if ((this.IsXmlnsAttribute(this.Reader.Name) == false)) {
                            this.UnknownNode(((object)(o)), ":Guid, :ExternalId");
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            // An empty element is consumed whole, with only the attributes applied.
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // Counter and snapshot for CheckReaderCount on the content loop.
            int whileIterations23 = 0;
            int readerCount23 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // GenericItem defines no child elements, so every child element is reported
                    // with an empty list of expected names.
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    // Text and CDATA content are reported the same way as child elements.
                    this.UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations23, ref readerCount23);
            }
            // Consumes the end tag, leaving the reader just past this element for the caller.
            this.ReadEndElement();
            return o;
        }
    }
}
