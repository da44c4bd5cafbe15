/*
 * Reads an XML tree into PackageOperations objects by recursive descent. Read73_PackageOperations
 * walks four wrapper elements in a fixed order and hands each item element to a reader for its
 * type. Read66_ReturnPackageImport in turn reads attributes, its Tasks and Files lists and an
 * optional Result, going down through Read15_ExecutionResult, Read14_ExecutionMessage and
 * Read64_TaskFileRef. Every element reader shares this.Reader: it starts on its own start element
 * and leaves the reader just past its end, so callers can keep looping over siblings.
 * Read13_MessageLevel and Read65_PackageStatus turn attribute text into enum values.
 */
#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.XmlSerialization.PackageProjectSerialization {
    using System;
    using System.Xml.Serialization;
    
    
    public partial class XmlSerializationReaderPackageProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Builds a PackageOperations from the current element. Its four lists are filled from
        /// wrapper elements that must appear in the order their states test them:
        /// ProjectPackageCreation, ProjectPackageImport, ReturnPackageCreation, then
        /// ReturnPackageImport. Each wrapper holds item elements, and each item is parsed by its
        /// own reader. The returned object always has four non-null lists, even for an empty
        /// element. The only exceptions are a nil element when isNullable is true, which returns
        /// null, and a failing xsi:type check, which throws.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.PackageOperations Read73_PackageOperations(bool isNullable, bool checkType) {
            // The xsi:type attribute is fetched only when the caller asks for type checking. A
            // null here means no xsi:type was present, and that case is accepted.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            // ReadNull tests the element for an xsi:nil marker. It is only consulted when the
            // caller allows a null result, so with isNullable false a nil element is still read as
            // an object.
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if ((object)(xsiType) == null) {
                }
                else {
                    // The (object) casts make this a reference comparison rather than a string
                    // comparison. A name matches only when the reader returns the same string
                    // instance held in the id field. A declared type that differs in name or
                    // namespace throws instead of being read as PackageOperations.
                    if ((((object)xsiType.Name != (object)this.id35_PackageOperations) 
                                || ((object)xsiType.Namespace != (object)this.id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            if ((isNull == true)) {
                return null;
            }
            // Each list is created up front and kept in a local. This means callers see empty
            // lists, not null, when the element is empty, nil-marked inside, or omits a wrapper.
            global::Garletor.ProjectApi.Implementation.Xml.PackageOperations o = new global::Garletor.ProjectApi.Implementation.Xml.PackageOperations();
            if ((o.ProjectPackageCreationOperations == null)) {
                o.ProjectPackageCreationOperations = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation>();
            }
            System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation> a_0 = o.ProjectPackageCreationOperations;
            if ((o.ProjectPackageImportOperations == null)) {
                o.ProjectPackageImportOperations = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport>();
            }
            System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport> a_1 = o.ProjectPackageImportOperations;
            if ((o.ReturnPackageCreationOperations == null)) {
                o.ReturnPackageCreationOperations = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation>();
            }
            System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation> a_2 = o.ReturnPackageCreationOperations;
            if ((o.ReturnPackageImportOperations == null)) {
                o.ReturnPackageImportOperations = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport>();
            }
            System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport> a_3 = o.ReturnPackageImportOperations;
            bool[] paramsRead = new bool[4];
            // PackageOperations maps no attributes. Every attribute except namespace declarations
            // is handed to UnknownNode instead of being stored.
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // The attribute loop leaves the reader on the last attribute. It has to return to the
            // element node before IsEmptyElement and ReadStartElement can be used.
            this.Reader.MoveToElement();
            // A self-closing element such as <x/> is consumed whole and returns the object with
            // its four empty lists. A form like <x></x> is not IsEmptyElement, so it goes through
            // ReadStartElement and the loop below stops at once on the end tag.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // The state value records which list may still be read, and it only increases. An
            // element that fails the test for the current state advances the state without being
            // consumed, so the same element is tested again against the next state. Example: if
            // the first child is the wrapper for ReturnPackageImportOperations, it fails states 0,
            // 1 and 2 and is read in state 3. A ProjectPackageCreation wrapper that follows then
            // fails state 3, reaches state 4 and goes to UnknownNode.
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount1 = this.ReaderCount;
            // The loop stops at the parent's end tag. It also stops at NodeType None, which is
            // what the reader reports at end of input, so truncated XML ends the loop instead of
            // spinning on it.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            // When the wrapper matches, the state stays at 0. A second wrapper
                            // with the same name is therefore also accepted, and its items are
                            // appended to the same list rather than replacing it.
                            if ((((object)this.Reader.LocalName == (object)this.id42_Item) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                // A wrapper carrying xsi:nil is consumed by ReadNull and
                                // contributes nothing. The list keeps whatever it already held,
                                // for example the empty list created above.
                                if (!this.ReadNull()) {
                                    if ((o.ProjectPackageCreationOperations == null)) {
                                        o.ProjectPackageCreationOperations = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation>();
                                    }
                                    System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation> a_0_0 = o.ProjectPackageCreationOperations;
                                    // An empty wrapper such as <wrapper/> is skipped and adds no
                                    // items.
                                    if ((this.Reader.IsEmptyElement == true)) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations3 = 0;
                                        int readerCount4 = this.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                // Only children whose name and namespace match the
                                                // item type become list entries. Each one is read by
                                                // the item reader, which consumes the whole child
                                                // element.
                                                if ((((object)this.Reader.LocalName == (object)this.id43_ProjectPackageCreation) 
                                                            && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                                    if ((a_0_0 == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        a_0_0.Add(this.Read72_ProjectPackageCreation(false, true));
                                                    }
                                                }
                                                else {
                                                    // Anything else inside the wrapper, whether a wrong
                                                    // element name or a non-element node, goes to
                                                    // UnknownNode rather than into the list.
                                                    this.UnknownNode(null, ":ProjectPackageCreation");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":ProjectPackageCreation");
                                            }
                                            this.Reader.MoveToContent();
                                            // The base class gets the iteration counter and the
                                            // reader position it started from. This lets it detect
                                            // a loop body that stopped moving the reader forward.
                                            this.CheckReaderCount(ref whileIterations3, ref readerCount4);
                                        }
                                        // Consumes the wrapper's end tag. The outer loop then
                                        // continues with the next sibling.
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // The element is not consumed here. The next pass of the loop
                                // tests it against state 1.
                                state = 1;
                            }
                            break;
                        case 1:
                            if ((((object)this.Reader.LocalName == (object)this.id44_ProjectPackageImportOperations) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                if (!this.ReadNull()) {
                                    if ((o.ProjectPackageImportOperations == null)) {
                                        o.ProjectPackageImportOperations = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport>();
                                    }
                                    System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport> a_1_0 = o.ProjectPackageImportOperations;
                                    if ((this.Reader.IsEmptyElement == true)) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations5 = 0;
                                        int readerCount6 = this.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if ((((object)this.Reader.LocalName == (object)this.id45_ProjectPackageImport) 
                                                            && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                                    if ((a_1_0 == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        a_1_0.Add(this.Read67_ProjectPackageImport(false, true));
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, ":ProjectPackageImport");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":ProjectPackageImport");
                                            }
                                            this.Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations5, ref readerCount6);
                                        }
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 2;
                            }
                            break;
                        case 2:
                            if ((((object)this.Reader.LocalName == (object)this.id46_Item) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                if (!this.ReadNull()) {
                                    if ((o.ReturnPackageCreationOperations == null)) {
                                        o.ReturnPackageCreationOperations = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation>();
                                    }
                                    System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation> a_2_0 = o.ReturnPackageCreationOperations;
                                    if ((this.Reader.IsEmptyElement == true)) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations7 = 0;
                                        int readerCount8 = this.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if ((((object)this.Reader.LocalName == (object)this.id47_ReturnPackageCreation) 
                                                            && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                                    if ((a_2_0 == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        a_2_0.Add(this.Read69_ReturnPackageCreation(false, true));
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, ":ReturnPackageCreation");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":ReturnPackageCreation");
                                            }
                                            this.Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations7, ref readerCount8);
                                        }
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 3;
                            }
                            break;
                        case 3:
                            if ((((object)this.Reader.LocalName == (object)this.id48_ReturnPackageImportOperations) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                if (!this.ReadNull()) {
                                    if ((o.ReturnPackageImportOperations == null)) {
                                        o.ReturnPackageImportOperations = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport>();
                                    }
                                    System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport> a_3_0 = o.ReturnPackageImportOperations;
                                    if ((this.Reader.IsEmptyElement == true)) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations9 = 0;
                                        int readerCount10 = this.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if ((((object)this.Reader.LocalName == (object)this.id49_ReturnPackageImport) 
                                                            && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                                    if ((a_3_0 == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        a_3_0.Add(this.Read66_ReturnPackageImport(false, true));
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, ":ReturnPackageImport");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":ReturnPackageImport");
                                            }
                                            this.Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations9, ref readerCount10);
                                        }
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 4;
                            }
                            break;
                        default:
                            // In state 4 all four lists are finished. Any later element, including
                            // one that would have matched an earlier state, is passed to
                            // UnknownNode.
                            this.UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    // Non-element content between the wrappers, such as text, is not stored and is
                    // handed to UnknownNode.
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount1);
            }
            // Consumes the PackageOperations end tag, so the caller's reader is positioned on the
            // next sibling.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one ReturnPackageImport element. Its scalar fields come from seven attributes,
        /// converted from text where needed. Three child elements follow in a fixed order: a Tasks
        /// wrapper of TaskRef items, a Files wrapper of TaskFileRef items, and an optional Result.
        /// Tasks and Files are never null on the returned object, even when the element is empty or
        /// a wrapper is missing.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport Read66_ReturnPackageImport(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if ((object)(xsiType) == null) {
                }
                else {
                    if ((((object)xsiType.Name != (object)this.id49_ReturnPackageImport) 
                                || ((object)xsiType.Namespace != (object)this.id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            if ((isNull == true)) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport o = new global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport();
            if ((o.Tasks == null)) {
                o.Tasks = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef>();
            }
            System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef> a_0 = o.Tasks;
            if ((o.Files == null)) {
                o.Files = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef>();
            }
            System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef> a_1 = o.Files;
            // Each attribute sets its flag once it has been read, so it is stored at most once.
            // Attributes can come in any order, because each one is tested against every name in
            // turn. Attributes that are absent leave the property at whatever value the new object
            // already holds.
            bool[] paramsRead = new bool[10];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[3] && ((object)this.Reader.LocalName == (object)this.id50_PackageName && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.PackageName = this.Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)this.Reader.LocalName == (object)this.id13_Comment && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Comment = this.Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)this.Reader.LocalName == (object)this.id14_PackageGuid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // XmlConvert.ToGuid throws a FormatException for text that is not a GUID, and
                    // that aborts the whole read. The Guid attribute below is handled the same
                    // way.
                    o.PackageGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && ((object)this.Reader.LocalName == (object)this.id3_Guid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && ((object)this.Reader.LocalName == (object)this.id51_Status && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // The status text must exactly match a PackageStatus member name, otherwise
                    // Read65_PackageStatus throws.
                    o.Status = this.Read65_PackageStatus(this.Reader.Value);
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((object)this.Reader.LocalName == (object)this.id52_PercentComplete && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // XmlConvert.ToInt32 accepts any 32-bit integer, so "150" or "-3" are stored
                    // as is and no range is checked. "50.5" throws a FormatException, and a value
                    // beyond the Int32 range throws an OverflowException.
                    o.PercentComplete = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((object)this.Reader.LocalName == (object)this.id53_Path && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Path = this.Reader.Value;
                    paramsRead[9] = true;
                }
                else if (!IsXmlnsAttribute(this.Reader.Name)) {
                    UnknownNode((object)o, ":PackageName, :Comment, :PackageGuid, :Guid, :Status, :PercentComplete, :Path");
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
            int whileIterations0 = 0;
            int readerCount1 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            // State 0 reads the Tasks wrapper. As in Read73_PackageOperations,
                            // repeated Tasks wrappers append to the same list, and a non-matching
                            // element falls through to state 1 without being consumed.
                            if ((((object)this.Reader.LocalName == (object)this.id34_Tasks) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                if (!this.ReadNull()) {
                                    if ((o.Tasks == null)) {
                                        o.Tasks = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef>();
                                    }
                                    System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef> a_0_1 = o.Tasks;
                                    if ((this.Reader.IsEmptyElement == true)) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations3 = 0;
                                        int readerCount4 = this.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if ((((object)this.Reader.LocalName == (object)this.id37_TaskRef) 
                                                            && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                                    if ((a_0_1 == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        a_0_1.Add(this.Read63_TaskRef(false, true));
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, ":TaskRef");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":TaskRef");
                                            }
                                            this.Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations3, ref readerCount4);
                                        }
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 1;
                            }
                            break;
                        case 1:
                            // State 1 reads the Files wrapper, whose TaskFileRef items are parsed
                            // by Read64_TaskFileRef.
                            if ((((object)this.Reader.LocalName == (object)this.id54_Files) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                if (!this.ReadNull()) {
                                    if ((o.Files == null)) {
                                        o.Files = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef>();
                                    }
                                    System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef> a_1_2 = o.Files;
                                    if ((this.Reader.IsEmptyElement == true)) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations5 = 0;
                                        int readerCount6 = this.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if ((((object)this.Reader.LocalName == (object)this.id55_TaskFileRef) 
                                                            && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                                    if ((a_1_2 == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        a_1_2.Add(this.Read64_TaskFileRef(false, true));
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, ":TaskFileRef");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":TaskFileRef");
                                            }
                                            this.Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations5, ref readerCount6);
                                        }
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 2;
                            }
                            break;
                        case 2:
                            // Unlike the list states, state 2 moves to state 3 whether or not the
                            // element matched, so at most one Result is read. A non-matching
                            // element is not consumed here and reaches the default branch on the
                            // next pass. Because isNullable is false, a Result element always
                            // yields an object and xsi:nil on it is not honoured.
                            if ((((object)this.Reader.LocalName == (object)this.id56_Result) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                o.Result = this.Read15_ExecutionResult(false, true);
                            }
                            state = 3;
                            break;
                        // From state 3 on, every further element is passed to UnknownNode,
                        // including a second Result, Tasks or Files element.
                        default:
                            this.UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount1);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads an ExecutionResult made of a Guid attribute and a run of ExecutionMessage
        /// elements. The message elements sit directly under this element rather than inside a
        /// wrapper. Messages is created before any child is read, so it is an empty list, not null,
        /// for an empty element.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.ExecutionResult Read15_ExecutionResult(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if ((object)(xsiType) == null) {
                }
                else {
                    if ((((object)xsiType.Name != (object)this.id57_ExecutionResult) 
                                || ((object)xsiType.Namespace != (object)this.id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            if ((isNull == true)) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.ExecutionResult o = new global::Garletor.ProjectApi.Implementation.Xml.ExecutionResult();
            if ((o.Messages == null)) {
                o.Messages = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ExecutionMessage>();
            }
            System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ExecutionMessage> a_0 = o.Messages;
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                // A Guid attribute that is not a valid GUID throws a FormatException from
                // XmlConvert.ToGuid.
                if (!paramsRead[1] && ((object)this.Reader.LocalName == (object)this.id3_Guid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(this.Reader.Name)) {
                    UnknownNode((object)o, ":Guid");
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
            int whileIterations0 = 0;
            int readerCount1 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((state == 0)) {
                        // Each consecutive Messages element is one ExecutionMessage and is
                        // appended in document order, and the state stays at 0 while they match.
                        if ((((object)this.Reader.LocalName == (object)this.id58_Messages) 
                                    && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                            if ((a_0 == null)) {
                                this.Reader.Skip();
                            }
                            else {
                                a_0.Add(this.Read14_ExecutionMessage(false, true));
                            }
                        }
                        else {
                            // The first element that is not a Messages element ends the run. It
                            // and every later element, even another Messages element, go to
                            // UnknownNode. Example: for children Messages, Other, Messages, only
                            // the first message is kept.
                            state = 1;
                        }
                    }
                    else {
                        this.UnknownNode(((object)(o)));
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount1);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads an ExecutionMessage from three attributes, Level, Message and Source, plus an
        /// optional ExceptionData child element holding text. Absent attributes and an absent
        /// ExceptionData leave those properties at the values the new object already has.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.ExecutionMessage Read14_ExecutionMessage(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if ((object)(xsiType) == null) {
                }
                else {
                    if ((((object)xsiType.Name != (object)this.id59_ExecutionMessage) 
                                || ((object)xsiType.Namespace != (object)this.id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            if ((isNull == true)) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.ExecutionMessage o = new global::Garletor.ProjectApi.Implementation.Xml.ExecutionMessage();
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && ((object)this.Reader.LocalName == (object)this.id60_Level && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // The Level text is mapped through Read13_MessageLevel, which throws for
                    // anything but the three exact member names.
                    o.Level = this.Read13_MessageLevel(this.Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)this.Reader.LocalName == (object)this.id61_Message && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Message = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)this.Reader.LocalName == (object)this.id62_Source && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Source = this.Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(this.Reader.Name)) {
                    UnknownNode((object)o, ":Level, :Message, :Source");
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
            int whileIterations0 = 0;
            int readerCount1 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((state == 0)) {
                        // ReadElementString consumes the ExceptionData element and returns its
                        // text content. It throws an XmlException if that element contains child
                        // elements. The state becomes 1 whether or not this element matched, so
                        // only the first child can supply ExceptionData and every later child goes
                        // to UnknownNode.
                        if ((((object)this.Reader.LocalName == (object)this.id63_ExceptionData) 
                                    && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                            o.ExceptionData = this.Reader.ReadElementString();
                        }
                        state = 1;
                    }
                    else {
                        this.UnknownNode(((object)(o)));
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount1);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Turns attribute text into a MessageLevel by exact, case-sensitive comparison. "Warning"
        /// maps to Warning, but "warning", " Warning" or an empty string reach the throw below.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.MessageLevel Read13_MessageLevel(string s) {
            switch (s) {
                case "Information":
                    return global::Garletor.ProjectApi.Implementation.Xml.MessageLevel.Information;
                case "Warning":
                    return global::Garletor.ProjectApi.Implementation.Xml.MessageLevel.Warning;
                case "Error":
                    return global::Garletor.ProjectApi.Implementation.Xml.MessageLevel.Error;
            }
            // The exception produced for an unmatched value names both the text and the enum type.
            throw CreateUnknownConstantException(s, typeof(global::Garletor.ProjectApi.Implementation.Xml.MessageLevel));
        }
        
        /// <summary>
        /// Reads a TaskFileRef, whose only data is the TaskFileGuid attribute. A TaskFileRef
        /// element with no such attribute still yields an object, holding the default TaskFileGuid
        /// of the new instance.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef Read64_TaskFileRef(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if ((object)(xsiType) == null) {
                }
                else {
                    if ((((object)xsiType.Name != (object)this.id55_TaskFileRef) 
                                || ((object)xsiType.Namespace != (object)this.id2_Item))) {
                        throw this.CreateUnknownTypeException(xsiType);
                    }
                }
            }
            if ((isNull == true)) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef o = new global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef();
            bool[] paramsRead = new bool[1];
            while (this.Reader.MoveToNextAttribute()) {
                // A malformed TaskFileGuid throws a FormatException from XmlConvert.ToGuid.
                if (!paramsRead[0] && ((object)this.Reader.LocalName == (object)this.id64_TaskFileGuid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.TaskFileGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!IsXmlnsAttribute(this.Reader.Name)) {
                    UnknownNode((object)o, ":TaskFileGuid");
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount1 = this.ReaderCount;
            // TaskFileRef defines no child content. Every node inside the element, whether an
            // element or text, goes to UnknownNode, and the loop runs only until the end tag.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount1);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Turns status text into a PackageStatus by exact, case-sensitive match against the eight
        /// member names. Example: "InProgress" maps to InProgress, while "inprogress" or "In
        /// Progress" fall through to the throw.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.PackageStatus Read65_PackageStatus(string s) {
            switch (s) {
                case "Invalid":
                    return global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.Invalid;
                case "NotStarted":
                    return global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.NotStarted;
                case "Scheduled":
                    return global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.Scheduled;
                case "InProgress":
                    return global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.InProgress;
                case "Failed":
                    return global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.Failed;
                case "Completed":
                    return global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.Completed;
                case "Cancelling":
                    return global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.Cancelling;
                case "Cancelled":
                    return global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.Cancelled;
            }
            // Any text not matched above, including an empty attribute value, ends the read with
            // an exception instead of a default status.
            throw CreateUnknownConstantException(s, typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageStatus));
        }
    }
}

#pragma warning restore 1591
