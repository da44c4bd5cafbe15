/*
 * Turns XML elements into a package operation or one of several automatic-task option objects,
 * using the reading helpers of the XmlSerializationReader base class. Every Read method follows
 * the same order: when asked, it checks xsi:type and either hands off to a subtype reader or
 * throws; it honours xsi:nil when nullable; it builds a new object from the attributes; then it
 * walks the child nodes until the end tag. Names are matched by comparing object references
 * against the id fields, so matching depends on those fields and the reader's names being the same
 * string instances. For each simple member, a paramsRead flag lets the first match win, and later
 * duplicates go to UnknownNode. Each content loop calls CheckReaderCount with its own counters,
 * which lets the base class check that every pass moves the reader forward.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ProjectSerialization {
    using System;
    using System.Xml.Serialization;
    
    
    public partial class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Reads a PackageOperation element, or dispatches to one of six derived readers when
        /// xsi:type names a subtype in the id2_Item namespace. All data of the base type comes from
        /// attributes; it has no child elements.
        /// </summary>
        private PackageOperation Read53_PackageOperation(bool isNullable, bool checkType) {
            // xsi:type is read only when checkType is true. Otherwise xsiType stays null and the
            // subtype dispatch below is skipped.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType)  {
            // The empty branch is taken when there is no xsi:type or it names PackageOperation
            // itself; both cases fall through and build a plain PackageOperation.
            if (((object)(xsiType) == null) || (((object)(xsiType.Name) == (object)(this.id101_PackageOperation)) && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))) {
            }
            else 
                if (((object)(xsiType.Name) == (object)(this.id102_PackageCreation)) && ((object)(xsiType.Namespace) == (object)(this.id2_Item))) {
                    // The subtype readers get checkType false so they do not look at xsi:type
                    // again, while isNullable is passed through unchanged.
                    return this.Read54_PackageCreation(isNullable, false);
                }
                else 
                    if (((object)(xsiType.Name) == (object)(this.id33_ProjectPackageCreation)) && ((object)(xsiType.Namespace) == (object)(this.id2_Item))) {
                        return this.Read55_ProjectPackageCreation(isNullable, false);
                    }
                    else 
                        if (((object)(xsiType.Name) == (object)(this.id37_ReturnPackageCreation)) && ((object)(xsiType.Namespace) == (object)(this.id2_Item))) {
                            return this.Read52_ReturnPackageCreation(isNullable, false);
                        }
                        else 
                            if (((object)(xsiType.Name) == (object)(this.id103_PackageImport)) && ((object)(xsiType.Namespace) == (object)(this.id2_Item))) {
                                return this.Read50_PackageImport(isNullable, false);
                            }
                            else 
                                if (((object)(xsiType.Name) == (object)(this.id35_ProjectPackageImport)) && ((object)(xsiType.Namespace) == (object)(this.id2_Item))) {
                                    return this.Read51_ProjectPackageImport(isNullable, false);
                                }
                                else 
                                    if (((object)(xsiType.Name) == (object)(this.id39_ReturnPackageImport)) && ((object)(xsiType.Namespace) == (object)(this.id2_Item))) {
                                        return this.Read49_ReturnPackageImport(isNullable, false);
                                    }
                                    else {
                                        // Any other type name, or a known name in a different
                                        // namespace, ends reading with the base class's
                                        // unknown-type exception.
                                        throw this.CreateUnknownTypeException(xsiType);
                                    }
            }
            if (isNull) return null;
            PackageOperation o = new PackageOperation();
            // Seven flags, one per attribute in this order: Guid, Status, PercentComplete,
            // ErrorMessage, PackageName, Comment, PackageGuid. An attribute that is absent leaves
            // the constructor's value in place.
            bool[] paramsRead = new bool[7];
            // Example: for the attributes PercentComplete="50" Comment="x", only flags 2 and 5 are
            // set, PercentComplete becomes 50, Comment becomes "x", and the other five members
            // keep their defaults.
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id3_Guid)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // XmlConvert.ToGuid throws a FormatException on text that is not a valid GUID,
                    // and that stops the whole read.
                    o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id40_Status)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // The status text is converted by Read47_PackageStatus rather than parsed
                        // here.
                        o.Status = this.Read47_PackageStatus(Reader.Value);
                        paramsRead[1] = true;
                    }
                    else {
                        if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id41_PercentComplete)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            // XmlConvert.ToInt32 throws on non-numeric text such as "abc" and on
                            // values outside the Int32 range. No check limits the value to a
                            // percentage range.
                            o.PercentComplete = System.Xml.XmlConvert.ToInt32(Reader.Value);
                            paramsRead[2] = true;
                        }
                        else {
                            if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id42_ErrorMessage)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // Strings are stored exactly as given, so an attribute written as
                                // ErrorMessage="" produces an empty string, not null.
                                o.ErrorMessage = Reader.Value;
                                paramsRead[3] = true;
                            }
                            else {
                                if (!paramsRead[4] && ((object)(Reader.LocalName) == (object)(this.id43_PackageName)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                    o.PackageName = Reader.Value;
                                    paramsRead[4] = true;
                                }
                                else {
                                    if (!paramsRead[5] && ((object)(Reader.LocalName) == (object)(this.id44_Comment)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                        o.Comment = Reader.Value;
                                        paramsRead[5] = true;
                                    }
                                    else {
                                        if (!paramsRead[6] && ((object)(Reader.LocalName) == (object)(this.id45_PackageGuid)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            o.PackageGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                                            paramsRead[6] = true;
                                        }
                                        else {
                                            // Namespace declarations are skipped silently. Every
                                            // other unmatched attribute, including a repeat of one
                                            // already read, is passed to UnknownNode together with
                                            // the list of expected names.
                                            if (!this.IsXmlnsAttribute(Reader.Name)) {
                                                this.UnknownNode(((object)(o)), @":Guid, :Status, :PercentComplete, :ErrorMessage, :PackageName, :Comment, :PackageGuid");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Moves back from the last attribute to the element, so that IsEmptyElement and
            // ReadStartElement act on the element itself.
            Reader.MoveToElement();
            // A self-closing element has no content or end tag, so Skip moves past it and the
            // object built from attributes is returned.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations17 = 0;
            int readerCount17 = this.ReaderCount;
            // The loop stops at the element's end tag, or at None when the input runs out.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                // Both branches report the node the same way, because this type has no known child
                // nodes. Any child element or text is handed to UnknownNode.
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations17, ref readerCount17);
            }
            // Consumes the end tag that stopped the loop, leaving the reader on whatever follows
            // this element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads PackageReportOptions, whose only known content is a Comment child element. Every
        /// attribute except a namespace declaration is reported as unknown.
        /// </summary>
        private Garletor.ProjectApi.AutomaticTasks.PackageReportOptions Read57_PackageReportOptions(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType)  {
            // No subtypes are dispatched here: only a missing xsi:type or an exact
            // PackageReportOptions match is accepted, and anything else throws.
            if (((object)(xsiType) == null) || (((object)(xsiType.Name) == (object)(this.id100_PackageReportOptions)) && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))) {
            }
            else {
                throw this.CreateUnknownTypeException(xsiType);
            }
            }
            if (isNull) return null;
            Garletor.ProjectApi.AutomaticTasks.PackageReportOptions o = new Garletor.ProjectApi.AutomaticTasks.PackageReportOptions();
            // The single flag guards Comment, so only its first occurrence is read.
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations18 = 0;
            int readerCount18 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id44_Comment)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // ReadElementString returns the element's text and moves past it. For
                        // <Comment>a</Comment><Comment>b</Comment>, Comment ends up as "a" and the
                        // second element goes to UnknownNode.
                        o.Comment = Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), @":Comment");
                    }
                }
                else {
                    // Text or other non-element content found between the children is reported in
                    // the same way as an unexpected element.
                    this.UnknownNode(((object)(o)), @":Comment");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations18, ref readerCount18);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads TranslationCountOptions, whose only known member is the DisableReport child
        /// element. The structure is the same as the PackageReportOptions reader.
        /// </summary>
        private Garletor.ProjectApi.AutomaticTasks.TranslationCountOptions Read59_TranslationCountOptions(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType)  {
            if (((object)(xsiType) == null) || (((object)(xsiType.Name) == (object)(this.id98_TranslationCountOptions)) && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))) {
            }
            else {
                throw this.CreateUnknownTypeException(xsiType);
            }
            }
            if (isNull) return null;
            Garletor.ProjectApi.AutomaticTasks.TranslationCountOptions o = new Garletor.ProjectApi.AutomaticTasks.TranslationCountOptions();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations19 = 0;
            int readerCount19 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id235_DisableReport)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // XmlConvert.ToBoolean accepts the XML Schema forms "true", "false", "1"
                        // and "0" (surrounding whitespace is trimmed). Any other text throws a
                        // FormatException.
                        o.DisableReport = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), @":DisableReport");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":DisableReport");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations19, ref readerCount19);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads DeliverProjectOptions from two kinds of child element: a TargetLanguages list of
        /// int elements and a TargetLocation string.
        /// </summary>
        private Garletor.ProjectApi.AutomaticTasks.DeliverProjectOptions Read60_DeliverProjectOptions(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType)  {
            if (((object)(xsiType) == null) || (((object)(xsiType.Name) == (object)(this.id97_DeliverProjectOptions)) && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))) {
            }
            else {
                throw this.CreateUnknownTypeException(xsiType);
            }
            }
            if (isNull) return null;
            Garletor.ProjectApi.AutomaticTasks.DeliverProjectOptions o = new Garletor.ProjectApi.AutomaticTasks.DeliverProjectOptions();
            // Two flags are created, but only paramsRead[1] (TargetLocation) is checked.
            // TargetLanguages is matched without a flag, so a second TargetLanguages element is
            // read again and its array replaces the first.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations20 = 0;
            int readerCount20 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object)(Reader.LocalName) == (object)(this.id11_TargetLanguages)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // An xsi:nil TargetLanguages element leaves the member as the constructor
                        // set it.
                        if (!ReadNull()) {
                            // a_0 is the growing buffer and ca_0 counts how many items are filled.
                            // They start as null and 0 and are grown item by item.
                            int[] a_0 = null;
                            int ca_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations21 = 0;
                                int readerCount21 = this.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        // Only elements named int in the id2_Item namespace are
                                        // added to the list. Any other child is reported with a
                                        // null target, because it belongs to the list and not to
                                        // the options object.
                                        if (((object)(Reader.LocalName) == (object)(this.id168_int)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            // EnsureArrayIndex makes sure a_0 can hold index ca_0
                                            // before the write. Example: <int>5</int><int>7</int>
                                            // leaves ca_0 = 2 with 5 and 7 in the first two slots.
                                            a_0 = ((int[])(this.EnsureArrayIndex(a_0, ca_0, typeof(int)))); a_0[ca_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            this.UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations21, ref readerCount21);
                                }
                                ReadEndElement();
                            }
                            // ShrinkArray trims the buffer to ca_0 items, so the example above
                            // gives an array of exactly length 2 holding {5, 7}.
                            o.TargetLanguages = ((int[])(this.ShrinkArray(a_0, ca_0, typeof(int), false)));
                        }
                    }
                    else {
                        if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id236_TargetLocation)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            // The first TargetLocation wins; repeats fall to UnknownNode below.
                            o.TargetLocation = Reader.ReadElementString();
                            paramsRead[1] = true;
                        }
                        else {
                            this.UnknownNode(((object)(o)), @":TargetLanguages, :TargetLocation");
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":TargetLanguages, :TargetLocation");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations20, ref readerCount20);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads ProjectTranslationMemoryOptions: an ExportSegments flag plus a Locations list
        /// whose items are read one by one by Read58_Item.
        /// </summary>
        private Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryOptions Read61_Item(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType)  {
            if (((object)(xsiType) == null) || (((object)(xsiType.Name) == (object)(this.id96_Item)) && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))) {
            }
            else {
                throw this.CreateUnknownTypeException(xsiType);
            }
            }
            if (isNull) return null;
            Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryOptions o = new Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryOptions();
            // Locations is created before any content is read, so the returned object has a
            // non-null list even when the XML has no Locations element or is self-closing.
            if ((object)(o.Locations) == null) o.Locations = new System.Collections.Generic.List<global::Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation>();
            System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation> a_0_0 = o.Locations;
            // Only paramsRead[0] (ExportSegments) is checked. Locations is matched without a flag.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations22 = 0;
            int readerCount22 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id237_ExportSegments)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.ExportSegments = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if (((object)(Reader.LocalName) == (object)(this.id238_Locations)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            // An xsi:nil Locations element adds nothing and leaves the existing
                            // list as it is.
                            if (!ReadNull()) {
                                // The existing list is reused, not replaced. Example: two
                                // Locations elements holding 2 and 3 items produce one list of 5
                                // items.
                                if ((object)(o.Locations) == null) o.Locations = new System.Collections.Generic.List<global::Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation>();
                                System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation> a_0_1_0 = o.Locations;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                }
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int whileIterations23 = 0;
                                    int readerCount23 = this.ReaderCount;
                                    while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Each ProjectTranslationMemoryLocation element is
                                            // read by Read58_Item with nullable and type checks
                                            // turned on. Whatever that reader returns is appended
                                            // in document order.
                                            if (((object)(Reader.LocalName) == (object)(this.id99_Item)) && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                if ((object)(a_0_1_0) == null) Reader.Skip(); else a_0_1_0.Add(this.Read58_Item(true, true));
                                            }
                                            else {
                                                this.UnknownNode(null, @":ProjectTranslationMemoryLocation");
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, @":ProjectTranslationMemoryLocation");
                                        }
                                        Reader.MoveToContent();
                                        this.CheckReaderCount(ref whileIterations23, ref readerCount23);
                                    }
                                    ReadEndElement();
                                }
                            }
                        }
                        else {
                            // Child elements other than the first ExportSegments and any
                            // Locations, including a repeated ExportSegments, are reported as
                            // unknown.
                            this.UnknownNode(((object)(o)), @":ExportSegments, :Locations");
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":ExportSegments, :Locations");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations22, ref readerCount22);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// The base class requires this override. The empty body registers no read callbacks for
        /// this reader.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
