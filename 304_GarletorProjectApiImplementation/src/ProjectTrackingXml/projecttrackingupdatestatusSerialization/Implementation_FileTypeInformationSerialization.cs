/*
 * Reads a project-tracking status update from XML into a projecttrackingupdatestatus object with
 * its list of documents, each holding a status, a last-modified record and a word count.
 * Read7_projecttrackingupdatestatus is the entry point: it checks the root element, and each ReadN
 * method then fills one object and calls the next one down for its child elements (Read6 for the
 * root, Read5 for each document, then Read2, Read3 and Read4). Every name comparison uses the
 * string fields that InitIDs fills from the reader's name table, so InitIDs must run before any
 * ReadN method. The serializer and contract classes at the end route the XmlSerializer machinery
 * to this reader and to the matching writer type for this one root type.
 */
namespace Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatusSerialization {
    using System.Collections;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializationReaderprojecttrackingupdatestatus : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each of these fields holds a name added to Reader.NameTable by InitIDs. Because the
        /// reader hands back names from that same table, the ReadN methods compare them by
        /// reference with (object) casts rather than by string value; a field still null before
        /// InitIDs would match nothing.
        /// </summary>
        private string id9_words;
        
        private string id13_user;
        
        private string id17_phone;
        
        private string id3_projectid;
        
        private string id4_document;
        
        private string id15_lastname;
        
        private string id7_status;
        
        private string id16_email;
        
        private string id5_updatestatusDocument;
        
        private string id11_untranslated;
        
        private string id14_firstname;
        
        private string id1_projecttrackingupdatestatus;
        
        private string id2_Item;
        
        private string id18_datetime;
        
        private string id6_id;
        
        private string id10_wordsUpdate;
        
        private string id19_documentStatus;
        
        private string id20_name;
        
        private string id12_documentLastModified;
        
        private string id8_lastmodified;
        
        /// <summary>
        /// Public entry point. Returns null when the content is not an element, after passing it to
        /// UnknownNode. Any element other than the expected root throws instead of being skipped.
        /// </summary>
        public object Read7_projecttrackingupdatestatus() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(this.id1_projecttrackingupdatestatus) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // The root is read with isNullable false, so an xsi:nil on the root is not
                    // honoured, and checkType true, so an xsi:type on it is validated.
                    o = this.Read6_projecttrackingupdatestatus(false, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":project-tracking-updatestatus");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds the root object. Attributes are read first, then the element content, where only
        /// document children are collected; the method ends on ReadEndElement, leaving the reader
        /// past the root's end tag.
        /// </summary>
        private projecttrackingupdatestatus Read6_projecttrackingupdatestatus(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
            // An xsi:type is accepted only when both its name and its namespace are the atom in
            // id2_Item; a missing xsi:type passes. Any other value throws.
            if ((((object)(xsiType) != null) 
                        && (!(((object)(xsiType.Name) == (object)(this.id2_Item)) 
                        && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) return null;
            projecttrackingupdatestatus o;
            o = new projecttrackingupdatestatus();
            // The document list always exists after this point, so callers get an empty list
            // rather than null when there are no document children.
            if ((o.document == null)) {
                o.document = new System.Collections.Generic.List<updatestatusDocument>();
            }
            System.Collections.Generic.List<updatestatusDocument> a_1_0 = ((System.Collections.Generic.List<updatestatusDocument>)(o.document));
            // Slot 1 records that projectid has been read, so a second attribute matching that
            // name would go to UnknownNode instead of overwriting the first.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id3_projectid) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.projectid = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)), ":projectid");
                }
            }
            // Moves back from the attributes to the element itself so IsEmptyElement and
            // ReadStartElement act on it.
            Reader.MoveToElement();
            // For a self-closing root such as one with only a projectid attribute, Skip moves past
            // it and the object returns with an empty document list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = base.ReaderCount;
            // Loops until the root's end tag or the end of input; Reader.MoveToContent at the
            // bottom skips whitespace and comments between children.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // State 0 accepts any number of document elements in a row. The first other
                    // element only switches state to 1 without being consumed; the next pass hands
                    // that element to UnknownNode, and so are all later elements, including
                    // document elements that come after it.
                    if ((state == 0)) {
                        if (((object)(Reader.LocalName) == (object)(this.id4_document) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            if ((a_1_0 == null)) {
                                Reader.Skip();
                            }
                            else {
                                a_1_0.Add(this.Read5_updatestatusDocument(false, true));
                            }
                        }
                        else {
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
                Reader.MoveToContent();
                // Lets the base class detect a loop pass that did not move the reader, so
                // malformed input cannot spin this loop forever.
                base.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds one document entry: the id attribute, then the optional status, lastmodified and
        /// words children, which are accepted only in that order.
        /// </summary>
        private updatestatusDocument Read5_updatestatusDocument(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
            if ((((object)(xsiType) != null) 
                        && (!(((object)(xsiType.Name) == (object)(this.id5_updatestatusDocument)) 
                        && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) return null;
            updatestatusDocument o;
            o = new updatestatusDocument();
            // Only slot 3 is used, for the id attribute; a repeated match goes to UnknownNode.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id6_id) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.id = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)), ":id");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount2 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Each state checks for one child and then advances whether or not it matched,
                    // without consuming an unmatched element. A child missing from the sequence is
                    // therefore allowed, but one out of order is lost: for children words then
                    // status, state 0 and 1 do not match words, state 2 reads it and moves to 3,
                    // and status then reaches the default branch and UnknownNode.
                    switch (state) {
                        case 0:
                            if (((object)(Reader.LocalName) == (object)(this.id7_status) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // Child objects are read with isNullable false and checkType true,
                                // matching how the root is read.
                                o.status = this.Read2_documentStatus(false, true);
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object)(Reader.LocalName) == (object)(this.id8_lastmodified) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                o.lastmodified = this.Read3_documentLastModified(false, true);
                            }
                            state = 2;
                            break;
                        case 2:
                            if (((object)(Reader.LocalName) == (object)(this.id9_words) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                o.words = this.Read4_wordsUpdate(false, true);
                            }
                            state = 3;
                            break;
                        // After the three expected children, every further element is passed to
                        // UnknownNode.
                        default:
                            this.UnknownNode(((object)(o)));
                            break;
                    }
                }
                else {
                    this.UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the word count, which is carried only in the untranslated attribute; the element's
        /// content is not used.
        /// </summary>
        private wordsUpdate Read4_wordsUpdate(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
            if ((((object)(xsiType) != null) 
                        && (!(((object)(xsiType.Name) == (object)(this.id10_wordsUpdate)) 
                        && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) return null;
            wordsUpdate o;
            o = new wordsUpdate();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id11_untranslated) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // XmlConvert.ToInt32 throws on text that is not a 32-bit integer, for example
                    // "1.5" or "3000000000", which aborts the whole read. When the attribute is
                    // absent, untranslated keeps its default value.
                    o.untranslated = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)), ":untranslated");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int whileIterations4 = 0;
            Reader.MoveToContent();
            int readerCount4 = base.ReaderCount;
            // Any element or text inside wordsUpdate goes to UnknownNode; nothing is stored from
            // it.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the last-modification record entirely from six string attributes; datetime is kept
        /// as the raw attribute text and is not parsed here.
        /// </summary>
        private documentLastModified Read3_documentLastModified(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
            if ((((object)(xsiType) != null) 
                        && (!(((object)(xsiType.Name) == (object)(this.id12_documentLastModified)) 
                        && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) return null;
            documentLastModified o;
            o = new documentLastModified();
            // Slots 0 to 5 map in order to user, firstname, lastname, email, phone and datetime,
            // so each attribute is taken once and a repeat falls through to UnknownNode.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id13_user) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.user = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id14_firstname) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.firstname = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id15_lastname) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.lastname = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id16_email) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.email = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)(Reader.LocalName) == (object)(this.id17_phone) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.phone = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)(Reader.LocalName) == (object)(this.id18_datetime) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.datetime = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (!this.IsXmlnsAttribute(Reader.Name)) {
                    // The second argument lists the attribute names this element expects, for use
                    // in reporting the unexpected node.
                    this.UnknownNode(((object)(o)), ":user, :firstname, :lastname, :email, :phone, :datetime");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int whileIterations5 = 0;
            Reader.MoveToContent();
            int readerCount5 = base.ReaderCount;
            // As with wordsUpdate, all content of this element is passed to UnknownNode.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a document status, whose only value is the name attribute; child content is passed
        /// to UnknownNode.
        /// </summary>
        private documentStatus Read2_documentStatus(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
            if ((((object)(xsiType) != null) 
                        && (!(((object)(xsiType.Name) == (object)(this.id19_documentStatus)) 
                        && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) return null;
            documentStatus o;
            o = new documentStatus();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id20_name) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.name = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)), ":name");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int whileIterations6 = 0;
            Reader.MoveToContent();
            int readerCount6 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations6, ref readerCount6);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// No callbacks are registered, so no types are read through callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds every element, attribute and type name used by the ReadN methods to the reader's
        /// name table and keeps the returned strings for reference comparison. id2_Item is used
        /// both as the namespace in every match and as the xsi:type name expected on the root.
        /// </summary>
        protected override void InitIDs() {
            this.id9_words = Reader.NameTable.Add("words");
            this.id13_user = Reader.NameTable.Add("user");
            this.id17_phone = Reader.NameTable.Add("phone");
            this.id3_projectid = Reader.NameTable.Add("projectid");
            this.id4_document = Reader.NameTable.Add("document");
            this.id15_lastname = Reader.NameTable.Add("lastname");
            this.id7_status = Reader.NameTable.Add("status");
            this.id16_email = Reader.NameTable.Add("email");
            this.id5_updatestatusDocument = Reader.NameTable.Add("updatestatusDocument");
            this.id11_untranslated = Reader.NameTable.Add("untranslated");
            this.id14_firstname = Reader.NameTable.Add("firstname");
            this.id1_projecttrackingupdatestatus = Reader.NameTable.Add("project-tracking-updatestatus");
            this.id2_Item = Reader.NameTable.Add("");
            this.id18_datetime = Reader.NameTable.Add("datetime");
            this.id6_id = Reader.NameTable.Add("id");
            this.id10_wordsUpdate = Reader.NameTable.Add("wordsUpdate");
            this.id19_documentStatus = Reader.NameTable.Add("documentStatus");
            this.id20_name = Reader.NameTable.Add("name");
            this.id12_documentLastModified = Reader.NameTable.Add("documentLastModified");
            this.id8_lastmodified = Reader.NameTable.Add("lastmodified");
        }
    }
    
    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        /// <summary>
        /// Pairs this reader with the matching writer, so every serializer derived from this class
        /// reads and writes the same format.
        /// </summary>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderprojecttrackingupdatestatus();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterprojecttrackingupdatestatus();
        }
    }
    
    /// <remarks/>
    public sealed class projecttrackingupdatestatusSerializer : XmlSerializer1 {
        
        /// <summary>
        /// IsStartElement moves past whitespace and comments to the next content node first, and
        /// then matches the root element name in the namespace the reader expects.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"project-tracking-updatestatus", @"");
        }
        
        /// <summary>
        /// The cast assumes the writer was produced by CreateWriter; a writer of another type
        /// throws InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterprojecttrackingupdatestatus)(writer)).Write7_projecttrackingupdatestatus(objectToSerialize);
        }
        
        /// <summary>
        /// Deserialization goes straight to the reader's entry point, so the same root check and
        /// unknown-root exception apply.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderprojecttrackingupdatestatus)(reader)).Read7_projecttrackingupdatestatus();
        }
    }
    
    /// <remarks/>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// The three tables are built on first access and then reused.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;

        private System.Collections.Hashtable writeMethods = null;

        private System.Collections.Hashtable typedSerializers = null;
        
        /// <summary>
        /// Each get returns a new reader, so callers do not share reader state.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderprojecttrackingupdatestatus();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterprojecttrackingupdatestatus();
            }
        }
        
        /// <summary>
        /// Maps the key for the root type and element to the name of the reader method that handles
        /// it; the key must match the one used in WriteMethods and TypedSerializers for lookups to
        /// agree.
        /// </summary>
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp[@"Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatus::project-tracking-updatestatus:False:"] = @"Read7_projecttrackingupdatestatus";
                    // The second null check keeps a table that has already been stored, so only
                    // one table is ever published in the field.
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp[@"Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatus::project-tracking-updatestatus:False:"] = @"Write7_projecttrackingupdatestatus";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Add is used here rather than indexing, so this key must be unique in the new
                    // table; the table holds one serializer instance that is then reused on later
                    // gets.
                    _tmp.Add(@"Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatus::project-tracking-updatestatus:False:", new projecttrackingupdatestatusSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Uses exact type equality, so a subclass of projecttrackingupdatestatus is reported as
        /// not serializable.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(projecttrackingupdatestatus))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new serializer on each call for the supported type and null for every other
        /// type, including subclasses.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(projecttrackingupdatestatus))) {
                return new projecttrackingupdatestatusSerializer();
            }
            return null;
        }
    }
}
