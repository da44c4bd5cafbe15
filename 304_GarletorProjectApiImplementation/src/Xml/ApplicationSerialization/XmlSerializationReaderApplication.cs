/*
 * Turns an XML document whose root is an Application element into an Application object graph,
 * reading attributes into scalar properties and wrapper elements into lists. Read48_Application is
 * the public entry; it hands the root to Read47_Application, which descends through the
 * ServerListItem, ServerInfo, TranslationMemoryServer, TermbaseServer and ConnectionOptions
 * readers. Three of those readers reuse Read13_ServerConnectionProfile for their profile entries.
 * Each reader works in the same order: an optional xsi:type check, then attributes, then child
 * elements, all through the shared Reader. Names are compared against strings that InitIDs
 * interns, so InitIDs must run before any Read method, and most unexpected nodes go to UnknownNode
 * instead of stopping the read.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ApplicationSerialization {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    public class XmlSerializationReaderApplication : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each idN field holds one element or attribute name interned in the reader's name table
        /// by InitIDs, and every Read method tests Reader.LocalName and NamespaceURI against these
        /// fields. Until InitIDs runs they are null, so no name would match and every node would be
        /// treated as unknown.
        /// </summary>
        private string id23_Port;
        
        private string id24_UseSecureConnection;
        
        private string id8_TermbaseServers;
        
        private string id6_TranslationMemoryServers;
        
        /// <summary>
        /// Namespace that every element, attribute and xsi:type name tested in this reader must
        /// carry.
        /// </summary>
        private string id2_Item;
        
        private string id15_ExternalId;
        
        private string id12_ProxyServerAddress;
        
        private string id16_DefaultProfileGuid;
        
        private string id5_ServerListItem;
        
        private string id26_ServerConnectionProfiles;
        
        private string id19_Profile;
        
        private string id13_ProxyServerPort;
        
        private string id21_Type;
        
        private string id28_ServerInfo;
        
        private string id22_Server;
        
        private string id11_UseProxyServer;
        
        private string id18_Profiles;
        
        private string id1_Application;
        
        private string id10_ConnectionOptions;
        
        private string id17_Name;
        
        private string id14_Guid;
        
        private string id3_Version;
        
        private string id27_LocalDataFolder;
        
        private string id9_TermbaseServer;
        
        /// <summary>
        /// Holds the DefaultServerConnectionProfileGuid attribute name, which the
        /// TranslationMemoryServer and ServerInfo readers share.
        /// </summary>
        private string id25_Item;
        
        private string id7_TranslationMemoryServer;
        
        private string id4_Servers;
        
        private string id20_ServerConnectionProfile;
        
        /// <summary>
        /// Reads exactly one root element and returns it typed as object. It returns null when the
        /// current position holds no element at all.
        /// </summary>
        public object Read48_Application() {
            object o = null;
            // MoveToContent skips whitespace, comments, processing instructions and the XML
            // declaration, so the tests below see the first real node.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // The root must be named Application in the expected namespace; any other root
                // element raises an exception instead of being skipped.
                if (((Reader.LocalName == id1_Application) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    // isNullable is false, so an xsi:nil attribute on the root is not honoured and
                    // an object is always built.
                    o = Read47_Application(false, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // Reached when no element is available, for example at end of input; the node is
                // reported as unknown and o stays null.
                UnknownNode(null, @":Application");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds an Application from the current element. The only attribute read is Version;
        /// child elements are accepted in the fixed order Servers, TranslationMemoryServers,
        /// TermbaseServers, ConnectionOptions, which the state variable below enforces.
        /// </summary>
        private Application Read47_Application(bool isNullable, bool checkType) {
            // With checkType true, any explicit xsi:type on the element is read so that a
            // mismatching type can be rejected; an element without xsi:type passes this check.
            System.Xml.XmlQualifiedName xsiType = ((System.Xml.XmlQualifiedName)(checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((!(xsiType.Name == id2_Item)) 
                        || (!(xsiType.Namespace == id2_Item))))) {
                // A declared xsi:type that fails the name and namespace test ends the whole read
                // with an exception.
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            // All three lists are created before any content is read, so the returned object has
            // non-null lists, possibly empty, even when the element is self-closing or a wrapper
            // is missing.
            Application o = new Application();
            if ((o.Servers == null)) {
                o.Servers = new System.Collections.Generic.List<ServerListItem>();
            }
            System.Collections.Generic.List<ServerListItem> a_2 = ((System.Collections.Generic.List<ServerListItem>)(o.Servers));
            if ((o.TranslationMemoryServers == null)) {
                o.TranslationMemoryServers = new System.Collections.Generic.List<TranslationMemoryServer>();
            }
            System.Collections.Generic.List<TranslationMemoryServer> a_4 = ((System.Collections.Generic.List<TranslationMemoryServer>)(o.TranslationMemoryServers));
            if ((o.TermbaseServers == null)) {
                o.TermbaseServers = new System.Collections.Generic.List<TermbaseServer>();
            }
            System.Collections.Generic.List<TermbaseServer> a_6 = ((System.Collections.Generic.List<TermbaseServer>)(o.TermbaseServers));
            // One flag per attribute slot; once a slot is filled, a later match for the same name
            // falls through to the unknown-attribute branch.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[4]) 
                            && ((Reader.LocalName == id3_Version) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    // Version is kept as raw text; no format is checked here.
                    o.Version = Reader.Value;
                    paramsRead[4] = true;
                }
                else {
                    // Namespace declaration attributes are ignored silently; any other attribute
                    // is reported along with the name that was expected.
                    if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(o)), @":Version");
                    }
                }
            }
            // Moves from the last attribute back to the element node. IsEmptyElement is false on
            // an attribute node, so without this step a self-closing Application would be read as
            // if it had content.
            Reader.MoveToElement();
            // A self-closing element has no end tag, so Skip consumes it and the object returns
            // with only its attributes and empty lists.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Consumes the start tag so the loop begins at the first child.
            Reader.ReadStartElement();
            // state names the earliest child the loop still accepts: 0 Servers, 1
            // TranslationMemoryServers, 2 TermbaseServers, 3 ConnectionOptions, 4 nothing more.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            // whileIterations and readerCount are handed to CheckReaderCount, which tracks whether
            // the reader moved forward on each pass of this loop.
            int readerCount = ReaderCount;
            // Runs until the closing Application tag or end of input; each pass handles one child
            // node or moves state forward.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            // A matching Servers element leaves state at 0, so several Servers
                            // wrappers in a row all append to the same list.
                            if (((Reader.LocalName == id4_Servers) 
                                        && (Reader.NamespaceURI == id2_Item))) {
                                // An xsi:nil Servers element is consumed by ReadNull and leaves
                                // o.Servers as it was, empty unless earlier wrappers added items.
                                if (ReadNull()) {
                                }
                                else {
                                    if ((o.Servers == null)) {
                                        o.Servers = new System.Collections.Generic.List<ServerListItem>();
                                    }
                                    System.Collections.Generic.List<ServerListItem> a_2_0 = ((System.Collections.Generic.List<ServerListItem>)(o.Servers));
                                    // A self-closing Servers wrapper adds no items.
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations1 = 0;
                                        int readerCount1 = ReaderCount;
                                        // Inner loop over the wrapper's children. Each
                                        // ServerListItem element becomes one list entry in
                                        // document order, and any other node is passed to
                                        // UnknownNode, which consumes it.
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((Reader.LocalName == id5_ServerListItem) 
                                                            && (Reader.NamespaceURI == id2_Item))) {
                                                    if ((a_2_0 == null)) {
                                                        Reader.Skip();
                                                    }
                                                    else {
                                                        // Read45_ServerListItem consumes the whole item
                                                        // element including its end tag, which is what moves
                                                        // the reader on for the next pass.
                                                        a_2_0.Add(Read45_ServerListItem(false, true));
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, @":ServerListItem");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":ServerListItem");
                                            }
                                            Reader.MoveToContent();
                                            // Separate counters guard the inner loop, independent
                                            // of the outer loop's counters.
                                            CheckReaderCount(ref whileIterations1, ref readerCount1);
                                        }
                                        // Consumes the wrapper's closing tag so the outer loop
                                        // resumes at the next sibling.
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // The element is not Servers, so state moves on without consuming
                                // it and the same element is tested against
                                // TranslationMemoryServers on the next pass. Example with children
                                // TermbaseServers then Servers: TermbaseServers moves state from 0
                                // through 1 to 2 and is read, then Servers walks state through 3
                                // to 4 and goes to UnknownNode, so its items are lost.
                                state = 1;
                            }
                            break;
                        case 1:
                            // Same wrapper handling as for Servers, but the items are
                            // TranslationMemoryServer elements.
                            if (((Reader.LocalName == id6_TranslationMemoryServers) 
                                        && (Reader.NamespaceURI == id2_Item))) {
                                if (ReadNull()) {
                                }
                                else {
                                    if ((o.TranslationMemoryServers == null)) {
                                        o.TranslationMemoryServers = new System.Collections.Generic.List<TranslationMemoryServer>();
                                    }
                                    System.Collections.Generic.List<TranslationMemoryServer> a_4_0 = ((System.Collections.Generic.List<TranslationMemoryServer>)(o.TranslationMemoryServers));
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations2 = 0;
                                        int readerCount2 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((Reader.LocalName == id7_TranslationMemoryServer) 
                                                            && (Reader.NamespaceURI == id2_Item))) {
                                                    if ((a_4_0 == null)) {
                                                        Reader.Skip();
                                                    }
                                                    else {
                                                        // Each item is built by
                                                        // Read14_TranslationMemoryServer, which also reads
                                                        // that server's nested profile list.
                                                        a_4_0.Add(Read14_TranslationMemoryServer(false, true));
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, @":TranslationMemoryServer");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":TranslationMemoryServer");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations2, ref readerCount2);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // The unconsumed element is retried against TermbaseServers on the
                                // next pass.
                                state = 2;
                            }
                            break;
                        case 2:
                            if (((Reader.LocalName == id8_TermbaseServers) 
                                        && (Reader.NamespaceURI == id2_Item))) {
                                if (ReadNull()) {
                                }
                                else {
                                    if ((o.TermbaseServers == null)) {
                                        o.TermbaseServers = new System.Collections.Generic.List<TermbaseServer>();
                                    }
                                    System.Collections.Generic.List<TermbaseServer> a_6_0 = ((System.Collections.Generic.List<TermbaseServer>)(o.TermbaseServers));
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations3 = 0;
                                        int readerCount3 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((Reader.LocalName == id9_TermbaseServer) 
                                                            && (Reader.NamespaceURI == id2_Item))) {
                                                    if ((a_6_0 == null)) {
                                                        Reader.Skip();
                                                    }
                                                    else {
                                                        // Each item is built by Read32_TermbaseServer, which
                                                        // reads that server's Profiles wrapper.
                                                        a_6_0.Add(Read32_TermbaseServer(false, true));
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, @":TermbaseServer");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":TermbaseServer");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations3, ref readerCount3);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // The unconsumed element moves on to the ConnectionOptions test.
                                state = 3;
                            }
                            break;
                        case 3:
                            if (((Reader.LocalName == id10_ConnectionOptions) 
                                        && (Reader.NamespaceURI == id2_Item))) {
                                // At most one ConnectionOptions element is read, because state
                                // becomes 4 right after.
                                o.ConnectionOptions = Read46_ConnectionOptions(false, true);
                            }
                            // A non-matching element is left unconsumed here; on the next pass it
                            // reaches the default branch.
                            state = 4;
                            break;
                        default:
                            // From state 4 on, every child element is reported as unknown;
                            // UnknownNode consumes it so the loop keeps moving.
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    // Text or other non-element content directly under Application is reported as
                    // unknown.
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                // The state changes above do not move the reader, so up to four passes can see the
                // same element before a fifth consumes it; CheckReaderCount counts these passes.
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the closing Application tag, leaving the reader after the root.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds ConnectionOptions from its three attributes alone. Any child content is reported
        /// as unknown and dropped.
        /// </summary>
        private ConnectionOptions Read46_ConnectionOptions(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((System.Xml.XmlQualifiedName)(checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((!(xsiType.Name == id10_ConnectionOptions)) 
                        || (!(xsiType.Namespace == id2_Item))))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ConnectionOptions o = new ConnectionOptions();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0]) 
                            && ((Reader.LocalName == id11_UseProxyServer) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    // XmlConvert.ToBoolean accepts true, false, 1 and 0 and throws FormatException
                    // for other text such as yes, which aborts the whole read.
                    o.UseProxyServer = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    // The Specified flag lets consumers tell a missing attribute from an explicit
                    // false; it stays unset when the attribute is absent.
                    o.UseProxyServerSpecified = true;
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1]) 
                                && ((Reader.LocalName == id12_ProxyServerAddress) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.ProxyServerAddress = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((!paramsRead[2]) 
                                    && ((Reader.LocalName == id13_ProxyServerPort) 
                                    && (Reader.NamespaceURI == id2_Item)))) {
                            // XmlConvert.ToInt32 throws on non-numeric text or on values outside
                            // the Int32 range, for example 99999999999.
                            o.ProxyServerPort = System.Xml.XmlConvert.ToInt32(Reader.Value);
                            // As with UseProxyServer, this flag records that a port was actually
                            // given.
                            o.ProxyServerPortSpecified = true;
                            paramsRead[2] = true;
                        }
                        else {
                            if (!IsXmlnsAttribute(Reader.Name)) {
                                // The message lists all three attribute names this element
                                // accepts.
                                UnknownNode(((object)(o)), @":UseProxyServer, :ProxyServerAddress, :ProxyServerPort");
                            }
                        }
                    }
                }
            }
            // Back on the element node so IsEmptyElement reflects the element and not the last
            // attribute.
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            // No child elements are defined for this type; the loop only drains content up to the
            // end tag.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a TermbaseServer from its Guid, ExternalId, DefaultProfileGuid and Name
        /// attributes, then reads an optional Profiles wrapper whose Profile children become
        /// ServerConnectionProfile entries.
        /// </summary>
        private TermbaseServer Read32_TermbaseServer(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((System.Xml.XmlQualifiedName)(checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((!(xsiType.Name == id9_TermbaseServer)) 
                        || (!(xsiType.Namespace == id2_Item))))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            TermbaseServer o = new TermbaseServer();
            // The profile list exists before reading, so a server without a Profiles wrapper still
            // returns an empty list.
            if ((o.Profiles == null)) {
                o.Profiles = new System.Collections.Generic.List<ServerConnectionProfile>();
            }
            System.Collections.Generic.List<ServerConnectionProfile> a_2 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o.Profiles));
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0]) 
                            && ((Reader.LocalName == id14_Guid) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    // XmlConvert.ToGuid requires text in a GUID format; a malformed value throws
                    // and ends the whole document read.
                    o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1]) 
                                && ((Reader.LocalName == id15_ExternalId) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.ExternalId = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((!paramsRead[3]) 
                                    && ((Reader.LocalName == id16_DefaultProfileGuid) 
                                    && (Reader.NamespaceURI == id2_Item)))) {
                            // This type reads its default profile from an attribute named
                            // DefaultProfileGuid, while TranslationMemoryServer and ServerInfo use
                            // DefaultServerConnectionProfileGuid.
                            o.DefaultProfileGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                            paramsRead[3] = true;
                        }
                        else {
                            if (((!paramsRead[4]) 
                                        && ((Reader.LocalName == id17_Name) 
                                        && (Reader.NamespaceURI == id2_Item)))) {
                                o.Name = Reader.Value;
                                paramsRead[4] = true;
                            }
                            else {
                                if (!IsXmlnsAttribute(Reader.Name)) {
                                    // The message lists the four attribute names this element
                                    // accepts.
                                    UnknownNode(((object)(o)), @":Guid, :ExternalId, :DefaultProfileGuid, :Name");
                                }
                            }
                        }
                    }
                }
            }
            Reader.MoveToElement();
            // A self-closing TermbaseServer returns with attributes only and an empty profile
            // list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            // Profiles is the only child accepted; a match keeps state at 0, so
                            // consecutive Profiles wrappers append to one list.
                            if (((Reader.LocalName == id18_Profiles) 
                                        && (Reader.NamespaceURI == id2_Item))) {
                                // xsi:nil on the wrapper is consumed here and leaves the list
                                // unchanged.
                                if (ReadNull()) {
                                }
                                else {
                                    if ((o.Profiles == null)) {
                                        o.Profiles = new System.Collections.Generic.List<ServerConnectionProfile>();
                                    }
                                    System.Collections.Generic.List<ServerConnectionProfile> a_2_0 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o.Profiles));
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations1 = 0;
                                        int readerCount1 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                // Items here are named Profile, not
                                                // ServerConnectionProfile as in the other two
                                                // profile lists, yet the same Read13 method builds
                                                // them.
                                                if (((Reader.LocalName == id19_Profile) 
                                                            && (Reader.NamespaceURI == id2_Item))) {
                                                    if ((a_2_0 == null)) {
                                                        Reader.Skip();
                                                    }
                                                    else {
                                                        // Profiles are appended in document order.
                                                        a_2_0.Add(Read13_ServerConnectionProfile(false, true));
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, @":Profile");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":Profile");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations1, ref readerCount1);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // A non-Profiles element sets state 1 without being consumed and
                                // is reported on the next pass by the default branch, and so is
                                // any later element, including another Profiles wrapper.
                                state = 1;
                            }
                            break;
                        default:
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the closing TermbaseServer tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds one ServerConnectionProfile from its seven attributes; it has no child elements.
        /// The TermbaseServer, TranslationMemoryServer and ServerInfo readers all call it.
        /// </summary>
        private ServerConnectionProfile Read13_ServerConnectionProfile(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((System.Xml.XmlQualifiedName)(checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((!(xsiType.Name == id20_ServerConnectionProfile)) 
                        || (!(xsiType.Namespace == id2_Item))))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ServerConnectionProfile o = new ServerConnectionProfile();
            // Seven slots, one for each attribute tested below, in the same order.
            bool[] paramsRead = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0]) 
                            && ((Reader.LocalName == id14_Guid) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1]) 
                                && ((Reader.LocalName == id15_ExternalId) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.ExternalId = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((!paramsRead[2]) 
                                    && ((Reader.LocalName == id17_Name) 
                                    && (Reader.NamespaceURI == id2_Item)))) {
                            o.Name = Reader.Value;
                            paramsRead[2] = true;
                        }
                        else {
                            if (((!paramsRead[3]) 
                                        && ((Reader.LocalName == id21_Type) 
                                        && (Reader.NamespaceURI == id2_Item)))) {
                                // The Type text must equal a ServerType name exactly;
                                // Read12_ServerType throws for any other value.
                                o.Type = Read12_ServerType(Reader.Value);
                                paramsRead[3] = true;
                            }
                            else {
                                if (((!paramsRead[4]) 
                                            && ((Reader.LocalName == id22_Server) 
                                            && (Reader.NamespaceURI == id2_Item)))) {
                                    // Server is kept as raw text.
                                    o.Server = Reader.Value;
                                    paramsRead[4] = true;
                                }
                                else {
                                    if (((!paramsRead[5]) 
                                                && ((Reader.LocalName == id23_Port) 
                                                && (Reader.NamespaceURI == id2_Item)))) {
                                        // Port is parsed with XmlConvert.ToInt32 and stored as is;
                                        // no other check is made here.
                                        o.Port = System.Xml.XmlConvert.ToInt32(Reader.Value);
                                        paramsRead[5] = true;
                                    }
                                    else {
                                        if (((!paramsRead[6]) 
                                                    && ((Reader.LocalName == id24_UseSecureConnection) 
                                                    && (Reader.NamespaceURI == id2_Item)))) {
                                            // Unlike ConnectionOptions, no Specified flag is set,
                                            // so a missing attribute leaves the property as the
                                            // constructor set it.
                                            o.UseSecureConnection = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                                            paramsRead[6] = true;
                                        }
                                        else {
                                            if (!IsXmlnsAttribute(Reader.Name)) {
                                                // The message lists all seven attribute names this
                                                // element accepts.
                                                UnknownNode(((object)(o)), @":Guid, :ExternalId, :Name, :Type, :Server, :Port, :UseSecureConnection");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Reader.MoveToElement();
            // A self-closing profile element, the usual form, returns here.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            // Any content inside a profile element is reported as unknown and skipped until the
            // end tag.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), @"");
                }
                else {
                    UnknownNode(((object)(o)), @"");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps attribute text to ServerType by an exact, case-sensitive match against five names.
        /// Example: TermbaseServer gives ServerType.TermbaseServer, while termbaseserver or a value
        /// with a leading space falls through to the throw.
        /// </summary>
        private ServerType Read12_ServerType(string s) {
            switch (s) {
                case @"SynergyServer":
                    return ServerType.SynergyServer;
                case @"TranslationMemoryServer":
                    return ServerType.TranslationMemoryServer;
                case @"AnywhereTranslationMemoryServer":
                    return ServerType.AnywhereTranslationMemoryServer;
                case @"TermbaseServer":
                    return ServerType.TermbaseServer;
                case @"AnywhereTermbaseServer":
                    return ServerType.AnywhereTermbaseServer;
            }
            // CreateUnknownConstantException only builds the exception, naming the bad text and
            // ServerType; the throw here ends the read.
            throw CreateUnknownConstantException(s, typeof(ServerType));
        }
        
        /// <summary>
        /// Builds a TranslationMemoryServer from its Guid, ExternalId,
        /// DefaultServerConnectionProfileGuid and Name attributes, then reads an optional
        /// ServerConnectionProfiles wrapper.
        /// </summary>
        private TranslationMemoryServer Read14_TranslationMemoryServer(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((System.Xml.XmlQualifiedName)(checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((!(xsiType.Name == id7_TranslationMemoryServer)) 
                        || (!(xsiType.Namespace == id2_Item))))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            TranslationMemoryServer o = new TranslationMemoryServer();
            // The list is created up front, so a server without the wrapper returns an empty list
            // and not null.
            if ((o.ServerConnectionProfiles == null)) {
                o.ServerConnectionProfiles = new System.Collections.Generic.List<ServerConnectionProfile>();
            }
            System.Collections.Generic.List<ServerConnectionProfile> a_2 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o.ServerConnectionProfiles));
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0]) 
                            && ((Reader.LocalName == id14_Guid) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1]) 
                                && ((Reader.LocalName == id15_ExternalId) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.ExternalId = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((!paramsRead[3]) 
                                    && ((Reader.LocalName == id25_Item) 
                                    && (Reader.NamespaceURI == id2_Item)))) {
                            // The attribute name comes from id25_Item, the same one ServerInfo
                            // reads; a malformed GUID throws.
                            o.DefaultServerConnectionProfileGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                            paramsRead[3] = true;
                        }
                        else {
                            if (((!paramsRead[4]) 
                                        && ((Reader.LocalName == id17_Name) 
                                        && (Reader.NamespaceURI == id2_Item)))) {
                                o.Name = Reader.Value;
                                paramsRead[4] = true;
                            }
                            else {
                                if (!IsXmlnsAttribute(Reader.Name)) {
                                    // The message lists the four attribute names this element
                                    // accepts.
                                    UnknownNode(((object)(o)), @":Guid, :ExternalId, :DefaultServerConnectionProfileGuid, :Name");
                                }
                            }
                        }
                    }
                }
            }
            Reader.MoveToElement();
            // A self-closing server returns with attributes only and an empty profile list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            // ServerConnectionProfiles is the only child accepted; repeated
                            // wrappers in a row append to the same list.
                            if (((Reader.LocalName == id26_ServerConnectionProfiles) 
                                        && (Reader.NamespaceURI == id2_Item))) {
                                // xsi:nil on the wrapper is consumed here and adds nothing.
                                if (ReadNull()) {
                                }
                                else {
                                    if ((o.ServerConnectionProfiles == null)) {
                                        o.ServerConnectionProfiles = new System.Collections.Generic.List<ServerConnectionProfile>();
                                    }
                                    System.Collections.Generic.List<ServerConnectionProfile> a_2_0 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o.ServerConnectionProfiles));
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations1 = 0;
                                        int readerCount1 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                // Each ServerConnectionProfile child is built by the
                                                // shared profile reader and appended in document
                                                // order; any other child is reported as unknown.
                                                if (((Reader.LocalName == id20_ServerConnectionProfile) 
                                                            && (Reader.NamespaceURI == id2_Item))) {
                                                    if ((a_2_0 == null)) {
                                                        Reader.Skip();
                                                    }
                                                    else {
                                                        a_2_0.Add(Read13_ServerConnectionProfile(false, true));
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, @":ServerConnectionProfile");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":ServerConnectionProfile");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations1, ref readerCount1);
                                        }
                                        // Consumes the wrapper's closing tag.
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // The first element that is not the wrapper ends profile reading;
                                // it and every later element reach the default branch.
                                state = 1;
                            }
                            break;
                        default:
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the closing TranslationMemoryServer tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds one ServerListItem from its Guid, ExternalId and LocalDataFolder attributes, plus
        /// at most one ServerInfo child.
        /// </summary>
        private ServerListItem Read45_ServerListItem(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((System.Xml.XmlQualifiedName)(checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((!(xsiType.Name == id5_ServerListItem)) 
                        || (!(xsiType.Namespace == id2_Item))))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ServerListItem o = new ServerListItem();
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0]) 
                            && ((Reader.LocalName == id14_Guid) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    // A malformed Guid attribute throws and ends the whole document read.
                    o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1]) 
                                && ((Reader.LocalName == id15_ExternalId) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.ExternalId = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((!paramsRead[3]) 
                                    && ((Reader.LocalName == id27_LocalDataFolder) 
                                    && (Reader.NamespaceURI == id2_Item)))) {
                            // LocalDataFolder is stored as raw text; no path handling happens
                            // here.
                            o.LocalDataFolder = Reader.Value;
                            paramsRead[3] = true;
                        }
                        else {
                            if (!IsXmlnsAttribute(Reader.Name)) {
                                // The message lists the three attribute names this element
                                // accepts.
                                UnknownNode(((object)(o)), @":Guid, :ExternalId, :LocalDataFolder");
                            }
                        }
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                // A self-closing item returns with ServerInfo left as the constructor set it.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            // Only the first child element is considered. If it is ServerInfo it
                            // is read; either way state becomes 1, so a second ServerInfo, or a
                            // ServerInfo after some other element, is reported as unknown and not
                            // read.
                            if (((Reader.LocalName == id28_ServerInfo) 
                                        && (Reader.NamespaceURI == id2_Item))) {
                                // Read44_ServerInfo reads the nested ServerInfo element together
                                // with its profile list.
                                o.ServerInfo = Read44_ServerInfo(false, true);
                            }
                            state = 1;
                            break;
                        default:
                            // Everything after the first child element goes to UnknownNode, which
                            // consumes it.
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the closing ServerListItem tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds ServerInfo from its Name and DefaultServerConnectionProfileGuid attributes, then
        /// an optional ServerConnectionProfiles wrapper handled the same way as in
        /// Read14_TranslationMemoryServer.
        /// </summary>
        private ServerInfo Read44_ServerInfo(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((System.Xml.XmlQualifiedName)(checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((!(xsiType.Name == id28_ServerInfo)) 
                        || (!(xsiType.Namespace == id2_Item))))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ServerInfo o = new ServerInfo();
            // The profile list exists before reading, so an empty or wrapper-less ServerInfo still
            // has an empty list.
            if ((o.ServerConnectionProfiles == null)) {
                o.ServerConnectionProfiles = new System.Collections.Generic.List<ServerConnectionProfile>();
            }
            System.Collections.Generic.List<ServerConnectionProfile> a_2 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o.ServerConnectionProfiles));
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1]) 
                            && ((Reader.LocalName == id17_Name) 
                            && (Reader.NamespaceURI == id2_Item)))) {
                    o.Name = Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    if (((!paramsRead[2]) 
                                && ((Reader.LocalName == id25_Item) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Shares id25_Item with the TranslationMemoryServer reader; a malformed
                        // GUID throws.
                        o.DefaultServerConnectionProfileGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                        paramsRead[2] = true;
                    }
                    else {
                        if (!IsXmlnsAttribute(Reader.Name)) {
                            // The message lists the two attribute names this element accepts.
                            UnknownNode(((object)(o)), @":Name, :DefaultServerConnectionProfileGuid");
                        }
                    }
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                // A self-closing ServerInfo returns with attributes only and an empty profile
                // list.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            // A matching wrapper keeps state at 0; repeated wrappers append to the
                            // same list.
                            if (((Reader.LocalName == id26_ServerConnectionProfiles) 
                                        && (Reader.NamespaceURI == id2_Item))) {
                                if (ReadNull()) {
                                }
                                else {
                                    if ((o.ServerConnectionProfiles == null)) {
                                        o.ServerConnectionProfiles = new System.Collections.Generic.List<ServerConnectionProfile>();
                                    }
                                    System.Collections.Generic.List<ServerConnectionProfile> a_2_0 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o.ServerConnectionProfiles));
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations1 = 0;
                                        int readerCount1 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((Reader.LocalName == id20_ServerConnectionProfile) 
                                                            && (Reader.NamespaceURI == id2_Item))) {
                                                    if ((a_2_0 == null)) {
                                                        Reader.Skip();
                                                    }
                                                    else {
                                                        // Profiles are built by the shared Read13 method and
                                                        // appended in document order.
                                                        a_2_0.Add(Read13_ServerConnectionProfile(false, true));
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, @":ServerConnectionProfile");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":ServerConnectionProfile");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations1, ref readerCount1);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // The first element that is not the wrapper moves state to 1
                                // without being consumed, then reaches the default branch on the
                                // next pass.
                                state = 1;
                            }
                            break;
                        default:
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the closing ServerInfo tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// No callbacks are registered; this reader resolves no id or href references.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Interns each element and attribute name in the reader's NameTable and keeps the
        /// instances it returns, so later name tests compare against the same string objects the
        /// reader hands out. It must run before any Read method; otherwise the fields stay null and
        /// nothing matches.
        /// </summary>
        protected override void InitIDs() {
            this.id23_Port = Reader.NameTable.Add(@"Port");
            this.id24_UseSecureConnection = Reader.NameTable.Add(@"UseSecureConnection");
            this.id8_TermbaseServers = Reader.NameTable.Add(@"TermbaseServers");
            this.id6_TranslationMemoryServers = Reader.NameTable.Add(@"TranslationMemoryServers");
            // id2_Item is the namespace string that every name test in this reader uses.
            this.id2_Item = Reader.NameTable.Add(@"");
            this.id15_ExternalId = Reader.NameTable.Add(@"ExternalId");
            this.id12_ProxyServerAddress = Reader.NameTable.Add(@"ProxyServerAddress");
            this.id16_DefaultProfileGuid = Reader.NameTable.Add(@"DefaultProfileGuid");
            this.id5_ServerListItem = Reader.NameTable.Add(@"ServerListItem");
            this.id26_ServerConnectionProfiles = Reader.NameTable.Add(@"ServerConnectionProfiles");
            this.id19_Profile = Reader.NameTable.Add(@"Profile");
            this.id13_ProxyServerPort = Reader.NameTable.Add(@"ProxyServerPort");
            this.id21_Type = Reader.NameTable.Add(@"Type");
            this.id28_ServerInfo = Reader.NameTable.Add(@"ServerInfo");
            this.id22_Server = Reader.NameTable.Add(@"Server");
            this.id11_UseProxyServer = Reader.NameTable.Add(@"UseProxyServer");
            this.id18_Profiles = Reader.NameTable.Add(@"Profiles");
            this.id1_Application = Reader.NameTable.Add(@"Application");
            this.id10_ConnectionOptions = Reader.NameTable.Add(@"ConnectionOptions");
            this.id17_Name = Reader.NameTable.Add(@"Name");
            this.id14_Guid = Reader.NameTable.Add(@"Guid");
            this.id3_Version = Reader.NameTable.Add(@"Version");
            this.id27_LocalDataFolder = Reader.NameTable.Add(@"LocalDataFolder");
            this.id9_TermbaseServer = Reader.NameTable.Add(@"TermbaseServer");
            // The field name here does not follow the attribute name; this entry holds
            // DefaultServerConnectionProfileGuid.
            this.id25_Item = Reader.NameTable.Add(@"DefaultServerConnectionProfileGuid");
            this.id7_TranslationMemoryServer = Reader.NameTable.Add(@"TranslationMemoryServer");
            this.id4_Servers = Reader.NameTable.Add(@"Servers");
            this.id20_ServerConnectionProfile = Reader.NameTable.Add(@"ServerConnectionProfile");
        }
    }
}
