/*
 * Reads a project-tracking-updateowner XML document into a projecttrackingupdateowner object and
 * plugs that reader into the XmlSerializer machinery. On XmlSerializer.Deserialize,
 * projecttrackingupdateownerSerializer gets the reader from XmlSerializer1.CreateReader and calls
 * Read5. Read5 checks the root element and passes it to Read4. Read4 reads the projectid
 * attribute, one owner through Read2 and a list of document entries through Read3.
 * XmlSerializerContract publishes the same reader, writer and serializer through lookup tables
 * keyed by one shared string.
 */
namespace Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Turns the root element into an object graph. Each idN field holds a name atomized in the
    /// reader's NameTable by InitIDs, which lets names be matched by reference equality (the object
    /// casts) instead of string comparison. This only works after InitIDs has run on the same
    /// reader.
    /// </summary>
    public class XmlSerializationReaderprojecttrackingupdateowner : System.Xml.Serialization.XmlSerializationReader {
        
        private string id1_projecttrackingupdateowner;
        
        private string id8_id;
        
        private string id9_user;
        
        private string id11_lastname;
        
        private string id3_projectid;
        
        private string id6_document;
        
        private string id13_phone;
        
        private string id5_documents;
        
        private string id4_owner;
        
        /// <summary>
        /// Atomized namespace that every element and attribute here must carry; Read4 also uses it
        /// as the expected xsi:type name of the root.
        /// </summary>
        private string id2_Item;
        
        private string id7_updateOwnerDocument;
        
        private string id10_firstname;
        
        private string id12_email;
        
        private string id14_datetime;
        
        private string id15_dispatched;
        
        /// <summary>
        /// Entry point. It skips to the first content node, which must be the root element in the
        /// expected namespace; a non-element node goes to UnknownNode and null is returned.
        /// </summary>
        public object Read5_projecttrackingupdateowner() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(this.Reader.LocalName) == (object)(this.id1_projecttrackingupdateowner)) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o = this.Read4_projecttrackingupdateowner(false, true);
                }
                else {
                    // An element with another name or namespace throws rather than being skipped.
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":project-tracking-updateowner");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Reads the root element: attributes first, then child elements through a small state
        /// machine. The object is returned even when the element is empty.
        /// </summary>
        private Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateowner Read4_projecttrackingupdateowner(bool isNullable, bool checkType) {
            // With checkType, an xsi:type naming any other type throws; when no xsi:type is
            // present, the check is skipped.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            // The caller here passes isNullable false, so xsi:nil is not read at the root.
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!((xsiType == null))))) {
                if (((object)(xsiType.Name) != (object)(this.id2_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateowner o = new Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateowner();
            // Creating the list up front means a root without a documents element still yields an
            // empty list, not null.
            if ((o.documents == null)) {
                o.documents = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ProjectTrackingXml.updateOwnerDocument>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ProjectTrackingXml.updateOwnerDocument> a_2_0 = o.documents;
            // Slot 2 records that projectid has been taken; a second projectid, like any other
            // non-xmlns attribute, goes to UnknownNode.
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!(paramsRead[2]) 
                            && ((object)(this.Reader.LocalName) == (object)(this.id3_projectid))) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.projectid = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else {
                    if (!(this.IsXmlnsAttribute(this.Reader.Name))) {
                        this.UnknownNode(((object)(o)), ":projectid");
                    }
                }
            }
            // Returns from the attributes to the element itself so that IsEmptyElement and
            // ReadStartElement act on it.
            this.Reader.MoveToElement();
            // An empty root keeps only its attributes: owner stays null and documents stays empty.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // State 0 accepts owner, state 1 accepts documents, and state 2 sends everything to
            // UnknownNode. A non-matching element moves the state on without being consumed, so it
            // is tried again under the next state. For owner, documents, owner: the first owner
            // moves to state 1, documents is read and the state stays 1, and the second owner
            // moves to 2 and is then skipped as unknown.
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((object)(this.Reader.LocalName) == (object)(this.id4_owner)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                o.owner = this.Read2_owner(false, true);
                                state = 1;
                            }
                            else {
                                // The element is not consumed here; the next pass looks at it
                                // again as a documents candidate.
                                state = 1;
                            }
                            break;
                        case 1:
                            if (((object)(this.Reader.LocalName) == (object)(this.id5_documents)) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // An xsi:nil documents element is consumed and leaves the list as
                                // it is.
                                if (!(this.ReadNull())) {
                                    if ((o.documents == null)) {
                                        o.documents = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ProjectTrackingXml.updateOwnerDocument>();
                                    }
                                    // Repeated documents elements append to the same list, because
                                    // the state stays 1 after each one.
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ProjectTrackingXml.updateOwnerDocument> a_7_0 = o.documents;
                                    if (this.Reader.IsEmptyElement) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations1 = 0;
                                        int readerCount1 = this.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((object)(this.Reader.LocalName) == (object)(this.id6_document)) 
                                                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                    // Each document child goes through Read3 and is
                                                    // appended in document order; other elements and
                                                    // text go to UnknownNode.
                                                    if ((a_7_0 != null)) {
                                                        a_7_0.Add(this.Read3_updateOwnerDocument(false, true));
                                                    }
                                                    else {
                                                        this.Reader.Skip();
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, ":document");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":document");
                                            }
                                            this.Reader.MoveToContent();
                                            // Compares ReaderCount to detect a pass that did not
                                            // move the reader, which guards the loop against
                                            // spinning forever on malformed input.
                                            this.CheckReaderCount(ref whileIterations1, ref readerCount1);
                                        }
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // Any element other than documents ends the accepted sequence;
                                // from then on the default branch handles it.
                                state = 2;
                            }
                            break;
                        default:
                            this.UnknownNode(((object)(o)));
                            break;
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the root's end tag so the reader rests after the whole element.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one document element: only its id attribute is kept, and child nodes are passed to
        /// UnknownNode and discarded.
        /// </summary>
        private Garletor.ProjectApi.Implementation.ProjectTrackingXml.updateOwnerDocument Read3_updateOwnerDocument(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!((xsiType == null))))) {
                // An xsi:type, when present, must name updateOwnerDocument in the expected
                // namespace.
                if (((object)(xsiType.Name) != (object)(this.id7_updateOwnerDocument)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.ProjectTrackingXml.updateOwnerDocument o = new Garletor.ProjectApi.Implementation.ProjectTrackingXml.updateOwnerDocument();
            bool[] paramsRead = new bool[1];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!(paramsRead[0]) 
                            && ((object)(this.Reader.LocalName) == (object)(this.id8_id))) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.id = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else {
                    if (!(this.IsXmlnsAttribute(this.Reader.Name))) {
                        this.UnknownNode(((object)(o)), ":id");
                    }
                }
            }
            this.Reader.MoveToElement();
            // An empty document element returns with just its id.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount2 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads owner: seven attributes are mapped, the first occurrence of each wins, and child
        /// content is ignored.
        /// </summary>
        private Garletor.ProjectApi.Implementation.ProjectTrackingXml.owner Read2_owner(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!((xsiType == null))))) {
                if (((object)(xsiType.Name) != (object)(this.id4_owner)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.ProjectTrackingXml.owner o = new Garletor.ProjectApi.Implementation.ProjectTrackingXml.owner();
            // One flag per attribute, in the order user, firstname, lastname, email, phone,
            // datetime, dispatched; a repeat of any of them falls through to UnknownNode.
            bool[] paramsRead = new bool[7];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!(paramsRead[0]) 
                            && ((object)(this.Reader.LocalName) == (object)(this.id9_user))) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.user = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else {
                    if (((!(paramsRead[1]) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id10_firstname))) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.firstname = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((!(paramsRead[2]) 
                                    && ((object)(this.Reader.LocalName) == (object)(this.id11_lastname))) 
                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                            o.lastname = this.Reader.Value;
                            paramsRead[2] = true;
                        }
                        else {
                            if (((!(paramsRead[3]) 
                                        && ((object)(this.Reader.LocalName) == (object)(this.id12_email))) 
                                        && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                o.email = this.Reader.Value;
                                paramsRead[3] = true;
                            }
                            else {
                                if (((!(paramsRead[4]) 
                                            && ((object)(this.Reader.LocalName) == (object)(this.id13_phone))) 
                                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                    o.phone = this.Reader.Value;
                                    paramsRead[4] = true;
                                }
                                else {
                                    if (((!(paramsRead[5]) 
                                                && ((object)(this.Reader.LocalName) == (object)(this.id14_datetime))) 
                                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                        o.datetime = this.Reader.Value;
                                        paramsRead[5] = true;
                                    }
                                    else {
                                        if (((!(paramsRead[6]) 
                                                    && ((object)(this.Reader.LocalName) == (object)(this.id15_dispatched))) 
                                                    && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                            // XmlConvert.ToBoolean accepts true, false, 1 and 0,
                                            // with surrounding whitespace trimmed, and throws
                                            // FormatException on anything else, so a bad
                                            // dispatched value aborts the whole read.
                                            o.dispatched = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                                            paramsRead[6] = true;
                                        }
                                        else {
                                            if (!(this.IsXmlnsAttribute(this.Reader.Name))) {
                                                this.UnknownNode(((object)(o)), ":user, :firstname, :lastname, :email, :phone, :datetime, :dispatched");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            // An empty owner element returns with only the attributes read above.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations3 = 0;
            int readerCount3 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Nothing is registered here, because these types need no read callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Atomizes every name the Read methods compare by reference; the comparisons only succeed
        /// against names from this same reader's table.
        /// </summary>
        protected override void InitIDs() {
            this.id1_projecttrackingupdateowner = this.Reader.NameTable.Add("project-tracking-updateowner");
            this.id8_id = this.Reader.NameTable.Add("id");
            this.id9_user = this.Reader.NameTable.Add("user");
            this.id11_lastname = this.Reader.NameTable.Add("lastname");
            this.id3_projectid = this.Reader.NameTable.Add("projectid");
            this.id6_document = this.Reader.NameTable.Add("document");
            this.id13_phone = this.Reader.NameTable.Add("phone");
            this.id5_documents = this.Reader.NameTable.Add("documents");
            this.id4_owner = this.Reader.NameTable.Add("owner");
            this.id2_Item = this.Reader.NameTable.Add("");
            this.id7_updateOwnerDocument = this.Reader.NameTable.Add("updateOwnerDocument");
            this.id10_firstname = this.Reader.NameTable.Add("firstname");
            this.id12_email = this.Reader.NameTable.Add("email");
            this.id14_datetime = this.Reader.NameTable.Add("datetime");
            this.id15_dispatched = this.Reader.NameTable.Add("dispatched");
        }
    }
    
    /// <summary>
    /// Base for the typed serializer: it supplies this file's reader, and the matching writer,
    /// whenever XmlSerializer serializes or deserializes.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.XmlSerializationReaderprojecttrackingupdateowner();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.XmlSerializationWriterprojecttrackingupdateowner();
        }
    }
    
    /// <summary>
    /// Descriptor that ties the type to its reader, writer and serializer for the XmlSerializer
    /// infrastructure.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// A new reader is returned on each get, so no read state is shared between callers.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.XmlSerializationReaderprojecttrackingupdateowner();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.XmlSerializationWriterprojecttrackingupdateowner();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // Built lazily; the repeated null check keeps a table that was stored while this
                // one was being built.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Maps the shared key to the name of the read method. The same key string is
                    // used in WriteMethods and TypedSerializers, so one key finds all three
                    // entries for the type.
                    _tmp["Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateowner::project" +
                        "-tracking-updateowner:False:"] = "Read5_projecttrackingupdateowner";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateowner::project" +
                        "-tracking-updateowner:False:"] = "Write5_projecttrackingupdateowner";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Add, unlike the indexer used above, throws on a duplicate key; the table is
                    // new and empty here, so it cannot collide.
                    _tmp.Add("Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateowner::project" +
                            "-tracking-updateowner:False:", new Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.projecttrackingupdateownerSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the exact projecttrackingupdateowner type qualifies; derived types get false.
        /// </summary>
        public override bool CanSerialize(System.Type type) {
            if ((type == typeof(Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateowner))) {
                return true;
            }
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateowner))) {
                return new Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.projecttrackingupdateownerSerializer();
            }
            // Any other type gets null rather than an exception.
            return null;
        }
    }
    
    /// <summary>
    /// Serializer for the root type. Serialize and Deserialize cast the writer and reader to this
    /// file's concrete classes, which works because XmlSerializer1 creates them.
    /// </summary>
    public sealed class projecttrackingupdateownerSerializer : Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.XmlSerializer1 {
        
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            // Checks only the root element's name and namespace; attributes and content are
            // checked later by Read5.
            return xmlReader.IsStartElement(@"project-tracking-updateowner", @"");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.XmlSerializationWriterprojecttrackingupdateowner)(writer)).Write5_projecttrackingupdateowner(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            // Returns the object built by Read5, or null when the content at the reader is not an
            // element.
            return ((Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.XmlSerializationReaderprojecttrackingupdateowner)(reader)).Read5_projecttrackingupdateowner();
        }
    }
}
