/*
 * Reads XML into the termbase section of a project and into several shared base types, each method
 * reading one element into a new object of the matching type. Every reader takes the same steps.
 * It optionally honours an xsi:type override or an xsi:nil marker, builds the object, and reads
 * the attributes it knows. It then walks the child elements with a small state counter that
 * accepts each child only in a fixed order. Nested objects come from calls to sibling Read
 * methods, so the configuration reader pulls in the server, termbase, filter, mapping and
 * recognition-option readers in turn. All methods share the base class's Reader cursor: each
 * expects it on its own start element and leaves it past its end tag, and anything unrecognised
 * goes to the base class's unknown-node handling instead of stopping the read.
 */
namespace Garletor.ProjectApi.Implementation.XmlSerialization.ProjectSerialization {
    using System.Xml.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    using System;
    using System.Collections.Generic;
    
    
    public partial class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Reads one TermbaseConfiguration element. A true isNullable lets an xsi:nil marker
        /// produce null. A true checkType makes the method read xsi:type and reject any type other
        /// than TermbaseConfiguration in the id2_Item namespace. The nested readers called from
        /// here all get (false, true): nil is not honoured for them, but their xsi:type is checked.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.TermbaseConfiguration Read57_TermbaseConfiguration(bool isNullable, bool checkType) {
            // GetXsiType is consulted only when checkType is true; with false the type test below
            // is skipped entirely and the element is read as this type.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // ReadNull looks for an xsi:nil marker on the current element and, when it finds
                // one, consumes the element itself, so the early return below needs no further
                // reader work.
                isNull = this.ReadNull();
            }
            // Names are compared as object references, not by text, so a match needs the very same
            // string instance, which the reader's name table gives for atomized names; a string
            // with equal text built some other way would not match.
            if (((checkType 
                        && (xsiType != null))) 
                        && (((object)(xsiType.Name) != (object)(this.id13_TermbaseConfiguration)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                // An xsi:type naming anything else, including a type derived from this one, ends
                // the read with an exception, because this method dispatches to no other reader.
                throw this.CreateUnknownTypeException(xsiType);
            }
            // The nil case is handled only after the type check, so a nil element carrying a
            // foreign xsi:type still throws instead of returning null.
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.TermbaseConfiguration o = new Garletor.ProjectApi.Implementation.Xml.TermbaseConfiguration();
            // Both lists are created before any child is read, so a configuration with no
            // Termbases or LanguageIndexMappings children comes back with empty lists rather than
            // null ones.
            if (o.Termbases == null) {
                o.Termbases = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.Termbase>();
            }
            // a_1_0 refers to the object's own list, so each Add in the loop fills o.Termbases
            // directly; a_2_0 plays the same role for the mappings.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.Termbase> a_1_0 = o.Termbases;
            if (o.LanguageIndexMappings == null) {
                o.LanguageIndexMappings = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping> a_2_0 = o.LanguageIndexMappings;
            bool[] paramsRead = new bool[4];
            // No attributes are mapped for this element: every attribute except namespace
            // declarations is passed to UnknownNode.
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // MoveToElement brings the cursor back from the last attribute to the element node,
            // which is where IsEmptyElement gives a meaningful answer.
            this.Reader.MoveToElement();
            // A self-closing element has no end tag, so it is skipped and returned here with only
            // its empty lists; going on to ReadStartElement would run the child loop over whatever
            // follows it and make ReadEndElement consume an enclosing end tag.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // state records how far through the fixed child order the loop has got: 0 expects
            // TermbaseServer, 1 Termbases, 2 LanguageIndexMappings, 3 RecognitionOptions, and 4
            // accepts nothing more.
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations1 = 0;
            // ReaderCount is the base class's count of reader moves; CheckReaderCount at the end
            // of each pass compares against it, so a pass that leaves the reader where it was
            // cannot loop forever.
            int readerCount1 = this.ReaderCount;
            // The loop ends at the configuration's own end tag or at the end of input, where
            // NodeType is None.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        // A state advances even when the current element does not match it. The
                        // element is then left unconsumed, and the next pass tests the same
                        // element against the next state. Example: a lone RecognitionOptions child
                        // moves state 0 to 1, 1 to 2 and 2 to 3 without reading, and the fourth
                        // pass reads it and sets state 4.
                        case 0:
                            if (((object)(this.Reader.LocalName) == (object)(this.id89_TermbaseServer)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                o.TermbaseServer = this.Read51_TermbaseServer(false, true);
                            }
                            state = 1;
                            break;
                        // Repeated elements named by id248_Termbases keep the state at 1, and each
                        // one is read by Read53_Termbase and appended. The first other element
                        // moves on to state 2 without being consumed. Example: Termbases,
                        // Termbases, LanguageIndexMappings appends two termbases, switches to
                        // state 2 on the third element, then reads the mapping on the next pass.
                        case 1:
                            if (((object)(this.Reader.LocalName) == (object)(this.id248_Termbases)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                if ((a_1_0 == null)) {
                                    this.Reader.Skip();
                                }
                                else {
                                    // Read53_Termbase is called with checkType true, so an
                                    // xsi:type on a termbase child must name Termbase itself or
                                    // the whole read throws.
                                    a_1_0.Add(this.Read53_Termbase(false, true));
                                }
                            }
                            else {
                                state = 2;
                            }
                            break;
                        // Uses the same repeating pattern as state 1, for language index mappings,
                        // which are read by Read54_TermbaseLanguageIndexMapping and appended to
                        // a_2_0.
                        case 2:
                            if (((object)(this.Reader.LocalName) == (object)(this.id249_LanguageIndexMappings)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                if ((a_2_0 == null)) {
                                    this.Reader.Skip();
                                }
                                else {
                                    a_2_0.Add(this.Read54_TermbaseLanguageIndexMapping(false, true));
                                }
                            }
                            else {
                                state = 3;
                            }
                            break;
                        // RecognitionOptions is optional and accepted once. After it, state 4 lies
                        // past every case, so no earlier kind of child can follow.
                        case 3:
                            if (((object)(this.Reader.LocalName) == (object)(this.id250_RecognitionOptions)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                o.RecognitionOptions = this.Read56_TermbaseRecognitionOptions(false, true);
                            }
                            state = 4;
                            break;
                        // An element arriving after the last accepted position lands here and goes
                        // to UnknownNode instead of being read, as does one out of order, such as
                        // a TermbaseServer after RecognitionOptions.
                        default:
                            this.UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    // Text and any other non-element content inside the configuration is not
                    // mapped and goes to UnknownNode as well, which moves the reader past it.
                    this.UnknownNode(((object)(o)), null);
                }
                // MoveToContent skips whitespace, comments and processing instructions, so the
                // loop test sees only the next element, text or end tag.
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // ReadEndElement consumes the configuration's end tag, leaving the reader on whatever
            // follows for the caller to continue with.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the recognition options of a termbase configuration: four optional scalar
        /// children, in the order ShowWithNoAvailableTranslation, MinimumMatchValue, SearchDepth,
        /// SearchOrder. It uses the same type check, empty-element shortcut and state-counter walk
        /// as Read57_TermbaseConfiguration, but holds no lists, since every member is a single
        /// value.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.TermbaseRecognitionOptions Read56_TermbaseRecognitionOptions(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null))) 
                        && (((object)(xsiType.Name) != (object)(this.id85_TermbaseRecognitionOptions)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.TermbaseRecognitionOptions o = new Garletor.ProjectApi.Implementation.Xml.TermbaseRecognitionOptions();
            bool[] paramsRead = new bool[4];
            // Attributes are not mapped here either; any attribute that is not a namespace
            // declaration goes to UnknownNode.
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            // A self-closing options element returns an object with every member at its
            // constructor value and every Specified flag unset.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount2 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((object)(this.Reader.LocalName) == (object)(this.id251_ShowWithNoAvailableTranslation)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // The Specified flag records that the element was present, so a
                                // false read from the document can be told apart from a missing
                                // element. MinimumMatchValue and SearchDepth get no such flag
                                // here, so when absent they keep whatever the constructor set.
                                o.ShowWithNoAvailableTranslationSpecified = true;
                                // XmlConvert.ToBoolean accepts the XML Schema forms true, false, 1
                                // and 0 and throws for other text. ReadElementString also consumes
                                // the element, which is what moves the loop forward.
                                o.ShowWithNoAvailableTranslation = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object)(this.Reader.LocalName) == (object)(this.id208_MinimumMatchValue)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // XmlConvert.ToInt32 parses culture-invariant text: non-numeric or
                                // empty text throws FormatException, and a value outside the
                                // 32-bit range throws OverflowException, either of which abandons
                                // the whole read.
                                o.MinimumMatchValue = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                            }
                            state = 2;
                            break;
                        case 2:
                            if (((object)(this.Reader.LocalName) == (object)(this.id252_SearchDepth)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // SearchDepth follows the same integer parsing and failure rules
                                // as MinimumMatchValue.
                                o.SearchDepth = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                            }
                            state = 3;
                            break;
                        case 3:
                            if (((object)(this.Reader.LocalName) == (object)(this.id253_SearchOrder)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                o.SearchOrderSpecified = true;
                                // Read55_TermbaseSearchOrder turns the element text into the
                                // search order value, and SearchOrderSpecified marks it as
                                // present, as for ShowWithNoAvailableTranslation.
                                o.SearchOrder = this.Read55_TermbaseSearchOrder(this.Reader.ReadElementString());
                            }
                            state = 4;
                            break;
                        // Elements after SearchOrder, or any that appear out of the fixed order,
                        // go to UnknownNode rather than being assigned.
                        default:
                            this.UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one language-to-index mapping: two optional text children, Language then Index,
        /// both stored as raw strings with no conversion.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping Read54_TermbaseLanguageIndexMapping(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null))) 
                        && (((object)(xsiType.Name) != (object)(this.id86_TermbaseLanguageIndexMapping)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping o = new Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping();
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations3 = 0;
            int readerCount3 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((object)(this.Reader.LocalName) == (object)(this.id254_Language)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // ReadElementString returns the element's text and moves past it;
                                // an element that contains child elements makes it throw rather
                                // than return partial text.
                                o.Language = this.Reader.ReadElementString();
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object)(this.Reader.LocalName) == (object)(this.id255_Index)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // Index is stored as a string, and no numeric check is made on it
                                // here.
                                o.Index = this.Reader.ReadElementString();
                            }
                            state = 2;
                            break;
                        // Order matters for this pair. Example: with Index first, state 0 lets it
                        // pass unread, state 1 reads Index and sets state 2, and the Language that
                        // follows reaches this branch, goes to UnknownNode and stays unset.
                        default:
                            this.UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one termbase entry from four optional children in fixed order: Name, SettingsXml,
        /// a nested Filter, and Enabled.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.Termbase Read53_Termbase(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null))) 
                        && (((object)(xsiType.Name) != (object)(this.id87_Termbase)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.Termbase o = new Garletor.ProjectApi.Implementation.Xml.Termbase();
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations4 = 0;
            int readerCount4 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((object)(this.Reader.LocalName) == (object)(this.id62_Name)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                o.Name = this.Reader.ReadElementString();
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object)(this.Reader.LocalName) == (object)(this.id256_SettingsXml)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // SettingsXml is read with ReadElementString, so its content has
                                // to arrive as text, escaped or in a CDATA section; markup placed
                                // directly inside the element makes ReadElementString throw.
                                o.SettingsXml = this.Reader.ReadElementString();
                            }
                            state = 2;
                            break;
                        case 2:
                            if (((object)(this.Reader.LocalName) == (object)(this.id257_Filter)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // The filter is a nested element read by Read52_TermbaseFilter,
                                // which leaves the reader after the filter's end tag so the loop
                                // can go on to Enabled.
                                o.Filter = this.Read52_TermbaseFilter(false, true);
                            }
                            state = 3;
                            break;
                        case 3:
                            if (((object)(this.Reader.LocalName) == (object)(this.id220_Enabled)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // Enabled has no Specified flag, so an absent element cannot be
                                // told apart from the value the constructor gives.
                                o.Enabled = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                            }
                            state = 4;
                            break;
                        default:
                            // A second Name, or any child after Enabled, goes to UnknownNode, so
                            // only the first occurrence of each child is kept.
                            this.UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a termbase filter made of an integer Id followed by a text Name, both optional and
        /// both taken from child elements rather than attributes.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.TermbaseFilter Read52_TermbaseFilter(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null))) 
                        && (((object)(xsiType.Name) != (object)(this.id88_TermbaseFilter)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.TermbaseFilter o = new Garletor.ProjectApi.Implementation.Xml.TermbaseFilter();
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations5 = 0;
            int readerCount5 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((object)(this.Reader.LocalName) == (object)(this.id227_Id)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // Id is parsed with XmlConvert.ToInt32: text such as 12 becomes
                                // 12, while 12.0 or an empty element throws FormatException.
                                o.Id = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object)(this.Reader.LocalName) == (object)(this.id62_Name)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                o.Name = this.Reader.ReadElementString();
                            }
                            state = 2;
                            break;
                        // A Name placed before Id is consumed by state 1 only after state 0 has
                        // passed over it. Anything after Name arrives here and goes to
                        // UnknownNode.
                        default:
                            this.UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a termbase server element whose only mapped child is ServerConnectionUri. With a
        /// single state, the switch used by the other readers is reduced to an if.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.TermbaseServer Read51_TermbaseServer(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null))) 
                        && (((object)(xsiType.Name) != (object)(this.id89_TermbaseServer)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.TermbaseServer o = new Garletor.ProjectApi.Implementation.Xml.TermbaseServer();
            bool[] paramsRead = new bool[1];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations6 = 0;
            int readerCount6 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((state == 0)) {
                        if (((object)(this.Reader.LocalName) == (object)(this.id258_ServerConnectionUri)) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            // The connection address is kept as the raw string and is not parsed
                            // or checked as a URI here.
                            o.ServerConnectionUri = this.Reader.ReadElementString();
                        }
                        state = 1;
                    }
                    else {
                        // Once state is 1, any further element goes to UnknownNode, so only a
                        // ServerConnectionUri appearing as the first child is kept. A second one
                        // is not read, and neither is one that follows another element.
                        this.UnknownNode(((object)(o)), null);
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations6, ref readerCount6);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a GenericItemWithSettings, or, when xsi:type names a derived type, hands the whole
        /// element to that type's reader. The base form carries its data only in three attributes
        /// and has no mapped children.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings Read50_GenericItemWithSettings(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null))) 
                        && (((object)(xsiType.Name) != (object)(this.id105_GenericItemWithSettings)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                // The nested tests try each known derived type in turn: ProjectConfiguration,
                // Project, LanguageDirection, LanguageFile. The matching reader gets checkType
                // false, because the type is settled here, and the same isNullable. Example: an
                // xsi:type naming LanguageDirection fails the first two tests and returns
                // Read38_LanguageDirection's result; a name outside the list throws.
                if (((object)(xsiType.Name) != (object)(this.id106_ProjectConfiguration)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    if (((object)(xsiType.Name) != (object)(this.id1_Project)) 
                                || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                        if (((object)(xsiType.Name) != (object)(this.id12_LanguageDirection)) 
                                    || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                            if (((object)(xsiType.Name) != (object)(this.id107_LanguageFile)) 
                                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                throw this.CreateUnknownTypeException(xsiType);
                            }
                            else {
                                return this.Read33_LanguageFile(isNullable, false);
                            }
                        }
                        else {
                            return this.Read38_LanguageDirection(isNullable, false);
                        }
                    }
                    else {
                        return this.Read74_Project(isNullable, false);
                    }
                }
                else {
                    return this.Read61_ProjectConfiguration(isNullable, false);
                }
            }
            // This null return is reached only when no derived-type dispatch has already returned
            // above.
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings o = new Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings();
            // paramsRead holds one flag per mapped attribute, in the order Guid, ExternalId,
            // SettingsBundleGuid, so each is assigned at most once; a later attribute with the
            // same local name and namespace falls through to UnknownNode.
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0] 
                            && ((object)(this.Reader.LocalName) == (object)(this.id3_Guid))) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // XmlConvert.ToGuid parses the attribute text and throws FormatException if it
                    // is not a valid GUID, which abandons the whole item.
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1] 
                                && ((object)(this.Reader.LocalName) == (object)(this.id4_ExternalId))) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // ExternalId is taken as the raw attribute string with no conversion.
                        o.ExternalId = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((!paramsRead[2] 
                                    && ((object)(this.Reader.LocalName) == (object)(this.id5_SettingsBundleGuid))) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            // SettingsBundleGuid follows the same GUID parsing and failure rule as
                            // Guid.
                            o.SettingsBundleGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                            paramsRead[2] = true;
                        }
                        else {
                            if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                                // The second argument lists the expected attribute names, which
                                // the base class uses when it reports the unknown one.
                                this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :SettingsBundleGuid");
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            // A self-closing element is the usual form here, since all data sits in attributes; it
            // returns the object with only those attributes set.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations7 = 0;
            int readerCount7 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // No child elements are mapped, so every child node, element or not, goes to
                    // UnknownNode, and CheckReaderCount still makes sure each pass advances.
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations7, ref readerCount7);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a GenericItem, the widest polymorphic root here. An xsi:type naming any of
        /// eighteen derived types is routed to that type's reader. Only an exact GenericItem
        /// xsi:type, or none when type checking is on, reads the base object with its Guid and
        /// ExternalId attributes.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.GenericItem Read49_GenericItem(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null))) 
                        && (((object)(xsiType.Name) != (object)(this.id104_GenericItem)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                // The tests run from GenericItemWithSettings down to Workflow, and the first match
                // returns; each reader is called with checkType false.
                // Read50_GenericItemWithSettings therefore does not look at xsi:type again and
                // builds the base settings object. Example: an xsi:type naming ManualTask fails
                // twelve tests, matches the thirteenth, and returns Read22_ManualTask's result.
                if (((object)(xsiType.Name) != (object)(this.id105_GenericItemWithSettings)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    if (((object)(xsiType.Name) != (object)(this.id106_ProjectConfiguration)) 
                                || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                        if (((object)(xsiType.Name) != (object)(this.id1_Project)) 
                                    || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                            if (((object)(xsiType.Name) != (object)(this.id12_LanguageDirection)) 
                                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                if (((object)(xsiType.Name) != (object)(this.id107_LanguageFile)) 
                                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                    if (((object)(xsiType.Name) != (object)(this.id108_ProjectListItem)) 
                                                || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                        if (((object)(xsiType.Name) != (object)(this.id109_Customer)) 
                                                    || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                            if (((object)(xsiType.Name) != (object)(this.id15_SettingsBundle)) 
                                                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                                if (((object)(xsiType.Name) != (object)(this.id110_ProjectTemplateListItem)) 
                                                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                                    if (((object)(xsiType.Name) != (object)(this.id27_ProjectFile)) 
                                                                || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                                        if (((object)(xsiType.Name) != (object)(this.id111_FileVersion)) 
                                                                    || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                                            if (((object)(xsiType.Name) != (object)(this.id112_Task)) 
                                                                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                                                if (((object)(xsiType.Name) != (object)(this.id59_ManualTask)) 
                                                                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                                                    if (((object)(xsiType.Name) != (object)(this.id58_AutomaticTask)) 
                                                                                || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                                                        if (((object)(xsiType.Name) != (object)(this.id74_TaskFile)) 
                                                                                    || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                                                            if (((object)(xsiType.Name) != (object)(this.id113_TaskReport)) 
                                                                                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                                                                if (((object)(xsiType.Name) != (object)(this.id114_FilterDefinition)) 
                                                                                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                                                                    if (((object)(xsiType.Name) != (object)(this.id115_Workflow)) 
                                                                                                || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                                                                                        // A type outside the list, or a listed name in
                                                                                        // another namespace, throws here before any object
                                                                                        // is built.
                                                                                        throw this.CreateUnknownTypeException(xsiType);
                                                                                    }
                                                                                    else {
                                                                                        return this.Read10_Workflow(isNullable, false);
                                                                                    }
                                                                                }
                                                                                else {
                                                                                    return this.Read11_FilterDefinition(isNullable, false);
                                                                                }
                                                                            }
                                                                            else {
                                                                                return this.Read12_TaskReport(isNullable, false);
                                                                            }
                                                                        }
                                                                        else {
                                                                            return this.Read17_TaskFile(isNullable, false);
                                                                        }
                                                                    }
                                                                    else {
                                                                        return this.Read21_AutomaticTask(isNullable, false);
                                                                    }
                                                                }
                                                                else {
                                                                    return this.Read22_ManualTask(isNullable, false);
                                                                }
                                                            }
                                                            else {
                                                                return this.Read23_Task(isNullable, false);
                                                            }
                                                        }
                                                        else {
                                                            return this.Read24_FileVersion(isNullable, false);
                                                        }
                                                    }
                                                    else {
                                                        return this.Read41_ProjectFile(isNullable, false);
                                                    }
                                                }
                                                else {
                                                    return this.Read43_ProjectTemplateListItem(isNullable, false);
                                                }
                                            }
                                            else {
                                                return this.Read44_SettingsBundle(isNullable, false);
                                            }
                                        }
                                        else {
                                            return this.Read45_Customer(isNullable, false);
                                        }
                                    }
                                    else {
                                        return this.Read48_ProjectListItem(isNullable, false);
                                    }
                                }
                                else {
                                    return this.Read33_LanguageFile(isNullable, false);
                                }
                            }
                            else {
                                return this.Read38_LanguageDirection(isNullable, false);
                            }
                        }
                        else {
                            return this.Read74_Project(isNullable, false);
                        }
                    }
                    else {
                        return this.Read61_ProjectConfiguration(isNullable, false);
                    }
                }
                else {
                    return this.Read50_GenericItemWithSettings(isNullable, false);
                }
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.GenericItem o = new Garletor.ProjectApi.Implementation.Xml.GenericItem();
            // Only Guid and ExternalId are mapped here; a SettingsBundleGuid attribute on a plain
            // GenericItem goes to UnknownNode, unlike in Read50_GenericItemWithSettings.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0] 
                            && ((object)(this.Reader.LocalName) == (object)(this.id3_Guid))) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // A malformed Guid attribute makes XmlConvert.ToGuid throw, abandoning the
                    // whole read.
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1] 
                                && ((object)(this.Reader.LocalName) == (object)(this.id4_ExternalId))) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // ExternalId is stored as the raw attribute string.
                        o.ExternalId = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                            this.UnknownNode(((object)(o)), ":Guid, :ExternalId");
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations8 = 0;
            int readerCount8 = this.ReaderCount;
            // As in the settings variant, the body has no mapped children, and all of its content
            // goes to UnknownNode node by node.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations8, ref readerCount8);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a TaskTemplate. An xsi:type of ManualTaskTemplate is routed to
        /// Read9_ManualTaskTemplate and AutomaticTaskTemplate to Read4_AutomaticTaskTemplate. The
        /// base form reads Id, Name and Description from attributes only.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.TaskTemplate Read5_TaskTemplate(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null))) 
                        && (((object)(xsiType.Name) != (object)(this.id100_TaskTemplate)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                if (((object)(xsiType.Name) != (object)(this.id20_ManualTaskTemplate)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    if (((object)(xsiType.Name) != (object)(this.id101_AutomaticTaskTemplate)) 
                                || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                    else {
                        // The derived reader gets checkType false, since the type is settled here,
                        // and the same isNullable as this call.
                        return this.Read4_AutomaticTaskTemplate(isNullable, false);
                    }
                }
                else {
                    return this.Read9_ManualTaskTemplate(isNullable, false);
                }
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.TaskTemplate o = new Garletor.ProjectApi.Implementation.Xml.TaskTemplate();
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0] 
                            && ((object)(this.Reader.LocalName) == (object)(this.id227_Id))) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // Id is kept as the raw attribute string here, not parsed as a number as it is
                    // in Read52_TermbaseFilter.
                    o.Id = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1] 
                                && ((object)(this.Reader.LocalName) == (object)(this.id62_Name))) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Name = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((!paramsRead[2] 
                                    && ((object)(this.Reader.LocalName) == (object)(this.id61_Description))) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            o.Description = this.Reader.Value;
                            paramsRead[2] = true;
                        }
                        else {
                            if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                                // Only namespace declarations are exempt; any other unrecognised
                                // attribute is reported together with the three expected names.
                                this.UnknownNode(((object)(o)), ":Id, :Name, :Description");
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations9 = 0;
            int readerCount9 = this.ReaderCount;
            // No child content is mapped for a task template, so everything inside it goes to
            // UnknownNode, with CheckReaderCount guarding each pass.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations9, ref readerCount9);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads word-count statistics: two attributes, a file timestamp and a status, and two
        /// nested count blocks, Total then Repetitions. An xsi:type naming AnalysisStatistics is
        /// routed to Read28_AnalysisStatistics instead.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.WordCountStatistics Read27_WordCountStatistics(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null))) 
                        && (((object)(xsiType.Name) != (object)(this.id28_WordCountStatistics)) 
                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                if (((object)(xsiType.Name) != (object)(this.id98_AnalysisStatistics)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
                else {
                    return this.Read28_AnalysisStatistics(isNullable, false);
                }
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.WordCountStatistics o = new Garletor.ProjectApi.Implementation.Xml.WordCountStatistics();
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[2] 
                            && ((object)(this.Reader.LocalName) == (object)(this.id187_WordCountFileTimeStamp))) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    // XmlSerializationReader.ToDateTime parses the XML Schema dateTime text. The
                    // Specified flag then marks the timestamp as present, so a missing attribute
                    // can be told apart from a default DateTime.
                    o.WordCountFileTimeStamp = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                    o.WordCountFileTimeStampSpecified = true;
                    paramsRead[2] = true;
                }
                else {
                    if (((!paramsRead[3] 
                                && ((object)(this.Reader.LocalName) == (object)(this.id188_WordCountStatus))) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Read26_ValueStatus converts the status text. Unlike the timestamp, no
                        // Specified flag is set for it, so an absent attribute leaves the
                        // constructor's value.
                        o.WordCountStatus = this.Read26_ValueStatus(this.Reader.Value);
                        paramsRead[3] = true;
                    }
                    else {
                        if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                            this.UnknownNode(((object)(o)), ":WordCountFileTimeStamp, :WordCountStatus");
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            // A self-closing statistics element keeps any attributes already read but leaves Total
            // and Repetitions unassigned.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations10 = 0;
            int readerCount10 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((object)(this.Reader.LocalName) == (object)(this.id191_Total)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // Total and Repetitions share the Read25_CountData reader, each
                                // call consuming its own child element, and both are read with
                                // xsi:type checking on.
                                o.Total = this.Read25_CountData(false, true);
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object)(this.Reader.LocalName) == (object)(this.id192_Repetitions)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                o.Repetitions = this.Read25_CountData(false, true);
                            }
                            state = 2;
                            break;
                        // Order decides what is kept. Example: with children Repetitions then
                        // Total, state 0 passes Repetitions on unread, state 1 reads it into
                        // Repetitions, and Total then arrives here, goes to UnknownNode and stays
                        // unset.
                        default:
                            this.UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations10, ref readerCount10);
            }
            // Consumes the statistics element's end tag so the caller continues with the next
            // sibling.
            this.ReadEndElement();
            return o;
        }
    }
}
