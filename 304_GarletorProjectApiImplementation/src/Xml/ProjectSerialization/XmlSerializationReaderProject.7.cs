/*
 * Reads project-model objects from XML through the XmlSerializationReader base class: general
 * project info, server list entries and their server info, generic items, translation memories,
 * and package import and creation records. Each Read method follows the same sequence. It
 * optionally checks xsi:type and, for the base types, hands off to a subtype reader. It optionally
 * handles xsi:nil, constructs the object, copies attributes into properties, walks child elements
 * with a small state counter, and finally consumes the end tag. Nested objects and list items are
 * read by calling other Read methods on the same Reader. Each method therefore expects the reader
 * on its element's start tag and leaves it just past that element. All of them share the Reader
 * and the id name fields, and compare names by reference rather than by string content.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ProjectSerialization
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Garletor.ProjectApi;
    using Garletor.ProjectApi.Implementation;
    using Garletor.ProjectApi.Implementation.Xml;
    using Garletor.ProjectApi.Reporting.XmlReporting;
    using Garletor.ProjectApi.Tasks;

    public partial class XmlSerializationReaderProject : XmlSerializationReader
    {
        #region Private Methods

        /// <summary>
        /// Builds a GeneralProjectInfo from the attributes of the current element plus an optional
        /// Customer child. isNullable lets an element marked xsi:nil produce null. checkType makes
        /// any xsi:type other than GeneralProjectInfo in the expected namespace throw instead of
        /// being read.
        /// </summary>
        private GeneralProjectInfo Read30_GeneralProjectInfo(bool isNullable, bool checkType)
        {
            // GetXsiType returns the element's xsi:type name, or null when there is none. With
            // checkType false the lookup is skipped, so a caller that has already dispatched on
            // the type does not check it twice.
            XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // ReadNull returns true when the element carries xsi:nil="true" and consumes that
                // element. This is why a nil element can return at once without reading attributes
                // or children.
                isNull = ReadNull();
            }

            // Names here and below are compared with (object) casts, so the test is reference
            // equality. It matches only when the id fields hold the very string instances the
            // reader returns for these names. A foreign type throws before any object is
            // allocated.
            if (checkType && xsiType != null && (((object)xsiType.Name != (object)this.id9_GeneralProjectInfo
                            || (object)xsiType.Namespace != (object)this.id2_Item))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            // The nil result comes only after the type check. So a nil element that also carries
            // an unexpected xsi:type still throws rather than yielding null.
            if (isNull) {
                return null;
            }
            GeneralProjectInfo o;
            o = new GeneralProjectInfo();
            // Each mapped property owns a fixed slot in this array. Once its flag is set, any
            // later attribute with the same name no longer matches its branch and drops to the
            // unknown branch at the end of the chain.
            bool[] paramsRead = new bool[12];
            // MoveToNextAttribute visits attributes in document order, and each one is tested
            // against the whole chain. Attribute order in the XML therefore does not matter, and
            // the loop ends when the last attribute has been visited.
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && ((object)this.Reader.LocalName == (object)this.id86_CompletedAt && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // ToDateTime parses the XML Schema dateTime text and throws on malformed
                    // input. Setting CompletedAtSpecified records that the optional date was
                    // present. If the attribute is missing, the flag keeps whatever value the
                    // constructor gave it.
                    o.CompletedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value); o.CompletedAtSpecified = true; paramsRead[1] = true;
                } else if (!paramsRead[2] && ((object)this.Reader.LocalName == (object)this.id87_StartedAt && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.StartedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value); o.StartedAtSpecified = true; paramsRead[2] = true;
                } else if (!paramsRead[3] && ((object)this.Reader.LocalName == (object)this.id230_ArchivedAt && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.ArchivedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value); o.ArchivedAtSpecified = true; paramsRead[3] = true;
                } else if (!paramsRead[4] && ((object)this.Reader.LocalName == (object)this.id231_OrganizationID && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // String attributes are copied verbatim with no trimming. An attribute written
                    // as OrganizationID="" gives an empty string, not null, while a missing
                    // attribute leaves the property untouched.
                    o.OrganizationID = this.Reader.Value; paramsRead[4] = true;
                } else if (!paramsRead[5] && ((object)this.Reader.LocalName == (object)this.id53_DueDate && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.DueDate = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value); o.DueDateSpecified = true; paramsRead[5] = true;
                } else if (!paramsRead[6] && ((object)this.Reader.LocalName == (object)this.id40_Status && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // The raw attribute text is handed to Read29_ProjectStatus, which turns it
                    // into the ProjectStatus value stored on the object.
                    o.Status = this.Read29_ProjectStatus(this.Reader.Value); paramsRead[6] = true;
                } else if (!paramsRead[7] && ((object)this.Reader.LocalName == (object)this.id68_Description && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Description = this.Reader.Value; paramsRead[7] = true;
                } else if (!paramsRead[8] && ((object)this.Reader.LocalName == (object)this.id69_Name && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Name = this.Reader.Value; paramsRead[8] = true;
                } else if (!paramsRead[9] && ((object)this.Reader.LocalName == (object)this.id232_IsImported && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // XmlConvert.ToBoolean accepts "true", "false", "1" and "0", ignoring
                    // surrounding whitespace. Any other text, for example "yes", throws a
                    // FormatException and aborts the whole read.
                    o.IsImported = System.Xml.XmlConvert.ToBoolean(this.Reader.Value); paramsRead[9] = true;
                } else if (!paramsRead[10] && ((object)this.Reader.LocalName == (object)this.id85_CreatedBy && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.CreatedBy = this.Reader.Value; paramsRead[10] = true;
                } else if (!paramsRead[11] && ((object)this.Reader.LocalName == (object)this.id83_CreatedAt && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // CreatedAt is parsed like the other dates, but no Specified flag is set for
                    // it. A missing CreatedAt attribute leaves the value the constructor produced.
                    o.CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value); paramsRead[11] = true;
                } else {
                    // Namespace declarations are bindings rather than data, so they are passed
                    // over silently. Any other unmatched attribute goes to UnknownNode together
                    // with the list of names this type expects, and the base class uses that list
                    // when it reports the node.
                    if (!IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(o, ":CompletedAt, :StartedAt, :ArchivedAt, :OrganizationID, :DueDate, :Status, :Description, :Name, :IsImported, :CreatedBy, :CreatedAt");
                    }
                }
            }
            // Moves the reader from the last attribute back to the element node, so IsEmptyElement
            // and ReadStartElement test the element itself and not an attribute.
            this.Reader.MoveToElement();
            // A self-closing <GeneralProjectInfo .../> has no content and no end tag. Skip steps
            // past it, and the object is returned with only its attribute values set and Customer
            // left unset.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip(); return o;
            }
            // ReadStartElement consumes the start tag. MoveToContent then skips whitespace,
            // comments and processing instructions so the loop starts on the first real child or
            // on the end tag.
            this.Reader.ReadStartElement();
            // state records progress through the expected child sequence: 0 means Customer may
            // still appear, and 1 means the sequence is over and every further element is
            // unexpected.
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations1 = 0;
            // whileIterations and readerCount are passed to CheckReaderCount on each pass.
            // Together they let the base class detect a loop that has stopped advancing the reader
            // and raise an error instead of spinning.
            int readerCount1 = this.ReaderCount;
            // The loop also stops on XmlNodeType.None, the state at end of input, so content cut
            // off inside this element cannot keep it looping.
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    switch (state) {
                        case 0:
                            // Example trace: if <Customer> comes first, Read2_Customer consumes it
                            // and state becomes 1. If <Other> comes first, nothing is consumed,
                            // state becomes 1, and the next pass sees the same <Other> under state
                            // 1 and hands it to UnknownNode. In both cases any later Customer is
                            // treated as unknown.
                            if ((object)this.Reader.LocalName == (object)this.id128_Customer && (object)this.Reader.NamespaceURI == (object)this.id2_Item) {
                                // checkType true lets Read2_Customer validate or act on an
                                // xsi:type on the child. isNullable false means a nil Customer is
                                // not turned into null by this call.
                                o.Customer = this.Read2_Customer(false, true);
                            }
                            state = 1;
                            break;
                        default:
                            // UnknownNode reads the unexpected element as a whole, which moves the
                            // reader past it and keeps the loop advancing.
                            UnknownNode(o, null);
                            break;
                    }
                }
                else {
                    // Text or CDATA placed directly inside the element is also reported through
                    // UnknownNode, because this type maps no text content.
                    UnknownNode(o, null);
                }
                this.Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // ReadEndElement consumes the closing tag, leaving the reader on the node after this
            // element so the calling Read method can continue with its next sibling.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Builds a ServerListItem from its Guid, ExternalId and LocalDataFolder attributes and one
        /// optional ServerInfo child. It uses the same nil handling, type check and one-step state
        /// sequence as the GeneralProjectInfo reader above.
        /// </summary>
        private ServerListItem Read33_ServerListItem(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }

            if (checkType && xsiType != null && (((object)xsiType.Name != (object)this.id116_ServerListItem
                            || (object)xsiType.Namespace != (object)this.id2_Item))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ServerListItem o;
            o = new ServerListItem();
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)this.Reader.LocalName == (object)this.id3_Guid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // XmlConvert.ToGuid throws a FormatException on text that is not a GUID. When
                    // the attribute is missing, Guid keeps its default.
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value); paramsRead[0] = true;
                } else if (!paramsRead[1] && ((object)this.Reader.LocalName == (object)this.id4_ExternalId && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.ExternalId = this.Reader.Value; paramsRead[1] = true;
                } else if (!paramsRead[3] && ((object)this.Reader.LocalName == (object)this.id233_LocalDataFolder && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.LocalDataFolder = this.Reader.Value; paramsRead[3] = true;
                } else {
                    if (!IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(o, ":Guid, :ExternalId, :LocalDataFolder");
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip(); return o;
            }
            this.Reader.ReadStartElement();
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = this.ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    switch (state) {
                        case 0:
                            // The first child element is read as ServerInfo only when its name
                            // matches. Either way state moves to 1, so a second ServerInfo or any
                            // other element is then reported as unknown.
                            if ((object)this.Reader.LocalName == (object)this.id105_ServerInfo && (object)this.Reader.NamespaceURI == (object)this.id2_Item) {
                                // ServerInfo is read by Read32_ServerInfo below, which consumes
                                // the whole child element, including its own list of connection
                                // profiles.
                                o.ServerInfo = this.Read32_ServerInfo(false, true);
                            }
                            state = 1;
                            break;
                        default:
                            UnknownNode(o, null);
                            break;
                    }
                }
                else {
                    UnknownNode(o, null);
                }
                this.Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Builds a ServerInfo from its Name and default-profile Guid attributes and fills
        /// ServerConnectionProfiles from one or more wrapper elements holding
        /// ServerConnectionProfile children.
        /// </summary>
        private ServerInfo Read32_ServerInfo(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }

            if (checkType && xsiType != null && (((object)xsiType.Name != (object)this.id105_ServerInfo
                            || (object)xsiType.Namespace != (object)this.id2_Item))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            ServerInfo o;
            o = new ServerInfo();
            // The list is created before any parsing. A ServerInfo with no wrapper element, an
            // empty wrapper or a nil wrapper therefore ends with an empty list rather than a null
            // one.
            if ((o.ServerConnectionProfiles == null)) {
                o.ServerConnectionProfiles = new System.Collections.Generic.List<ServerConnectionProfile>();
            }
            System.Collections.Generic.List<ServerConnectionProfile> initialProfiles = (System.Collections.Generic.List<ServerConnectionProfile>)o.ServerConnectionProfiles;
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && ((object)this.Reader.LocalName == (object)this.id69_Name && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Name = this.Reader.Value; paramsRead[1] = true;
                } else if (!paramsRead[2] && ((object)this.Reader.LocalName == (object)this.id220_Item && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // The default-profile attribute is parsed as a GUID and throws a
                    // FormatException on malformed text. Nothing here checks that it matches the
                    // Guid of any profile in the list.
                    o.DefaultServerConnectionProfileGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value); paramsRead[2] = true;
                } else {
                    if (!IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(o, ":Name, :DefaultServerConnectionProfileGuid");
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip(); return o;
            }
            this.Reader.ReadStartElement();
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = this.ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    switch (state) {
                        case 0:
                            // Example trace: state stays 0 after a ServerConnectionProfiles
                            // wrapper is read, so two wrappers in a row both append to the same
                            // list. The first element with any other name sets state to 1. That
                            // element, and anything after it including a later wrapper, is then
                            // handed to UnknownNode.
                            if ((object)this.Reader.LocalName == (object)this.id221_ServerConnectionProfiles && (object)this.Reader.NamespaceURI == (object)this.id2_Item) {
                                // A wrapper marked xsi:nil is consumed by ReadNull and adds
                                // nothing. The list keeps the items it already had instead of
                                // being reset to null.
                                if (!ReadNull()) {
                                    if ((o.ServerConnectionProfiles == null)) {
                                        o.ServerConnectionProfiles = new System.Collections.Generic.List<ServerConnectionProfile>();
                                    }
                                    System.Collections.Generic.List<ServerConnectionProfile> profiles = (System.Collections.Generic.List<ServerConnectionProfile>)o.ServerConnectionProfiles;
                                    // An empty <ServerConnectionProfiles/> wrapper is stepped over
                                    // and leaves the list unchanged.
                                    if (this.Reader.IsEmptyElement) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        // Enters the wrapper and loops over its children with a
                                        // separate pair of counters, so the inner loop's advance
                                        // check is independent of the outer loop's.
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations2 = 0;
                                        int readerCount2 = this.ReaderCount;
                                        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                                // Each ServerConnectionProfile child is parsed by
                                                // Read13_ServerConnectionProfile and appended in
                                                // document order. For example, three profile
                                                // children produce a list of three profiles in that
                                                // same order.
                                                if ((object)this.Reader.LocalName == (object)this.id121_ServerConnectionProfile && (object)this.Reader.NamespaceURI == (object)this.id2_Item) {
                                                    if ((profiles == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        profiles.Add(this.Read13_ServerConnectionProfile(false, true));
                                                    }
                                                }
                                                else {
                                                    // Any other element inside the wrapper is passed to
                                                    // UnknownNode with no owning object and with the
                                                    // single expected name, then skipped. The items
                                                    // around it are still collected.
                                                    UnknownNode(null, ":ServerConnectionProfile");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, ":ServerConnectionProfile");
                                            }
                                            this.Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations2, ref readerCount2);
                                        }
                                        // Consumes the wrapper's closing tag so the outer loop
                                        // resumes with the next child of ServerInfo.
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 1;
                            }
                            break;
                        default:
                            UnknownNode(o, null);
                            break;
                    }
                }
                else {
                    UnknownNode(o, null);
                }
                this.Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a GenericItem or, based on xsi:type, any of the derived item kinds. When no
        /// xsi:type is present, or it names GenericItem itself, only the base Guid and ExternalId
        /// attributes are read.
        /// </summary>
        private GenericItem Read45_GenericItem(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }

            if (checkType && xsiType != null && (((object)xsiType.Name != (object)this.id113_GenericItem
                            || (object)xsiType.Namespace != (object)this.id2_Item))) {
                // Each recognised type name in the expected namespace is sent to its own Read
                // method. The call passes checkType false because the type is already settled and
                // forwards isNullable unchanged. Because every result is returned as GenericItem,
                // each of these types must derive from it. The first matching name wins.
                if ((((object)xsiType.Name == (object)this.id27_Task
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read44_Task(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id90_TaskFile
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read41_TaskFile(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id114_TaskReport
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read39_TaskReport(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id28_Workflow
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read38_Workflow(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id30_FileTypeInformation
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read37_FileTypeInformation(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id19_Termbase
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read35_Termbase(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id115_TermbaseServer
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read34_TermbaseServer(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id116_ServerListItem
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read33_ServerListItem(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id117_ProjectListItem
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read31_ProjectListItem(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id118_LanguageIndexPair
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read28_LanguageIndexPair(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id119_ProjectTemplateListItem
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read27_ProjectTemplateListItem(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id63_FileStatus
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read25_FileStatus(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id120_TaskTemplate
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read24_TaskTemplate(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id65_AutomaticTaskTemplate
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read23_AutomaticTaskTemplate(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id67_ComplexTaskTemplate
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read22_ComplexTaskTemplate(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id23_SettingsGroup
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read20_SettingsGroup(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id121_ServerConnectionProfile
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read13_ServerConnectionProfile(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id122_TranslationMemoryServer
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read14_TranslationMemoryServer(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id123_PhysicalTranslationMemory
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read18_PhysicalTranslationMemory(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id124_FileVersion
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read7_FileVersion(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id125_GenericItemWithSettings
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read5_GenericItemWithSettings(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id126_LanguageFile
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read8_LanguageFile(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id127_Language
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read4_Language(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id25_ProjectFile
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read11_ProjectFile(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id128_Customer
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read2_Customer(isNullable, false);
                }
                else {
                    // An xsi:type that names none of the listed types throws, so an unrecognised
                    // subtype fails the read rather than being read as a plain GenericItem.
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            GenericItem o;
            o = new GenericItem();
            // Only two attributes are mapped here: Guid and ExternalId. Any other attribute on a
            // plain GenericItem is reported as unknown.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)this.Reader.LocalName == (object)this.id3_Guid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value); paramsRead[0] = true;
                } else if (!paramsRead[1] && ((object)this.Reader.LocalName == (object)this.id4_ExternalId && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.ExternalId = this.Reader.Value; paramsRead[1] = true;
                } else {
                    if (!IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(o, ":Guid, :ExternalId");
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip(); return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = this.ReaderCount;
            // A plain GenericItem maps no child content, so every element or text node inside it
            // is passed to UnknownNode with an empty expected-name list and skipped.
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode(o, "");
                }
                else {
                    UnknownNode(o, "");
                }
                this.Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Builds a TranslationMemory whose only mapped content is a PhysicalTranslationMemories
        /// wrapper holding PhysicalTranslationMemory children. It follows the same list pattern as
        /// ServerInfo.
        /// </summary>
        private TranslationMemory Read46_TranslationMemory(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }

            if (checkType && xsiType != null && (((object)xsiType.Name != (object)this.id104_TranslationMemory
                            || (object)xsiType.Namespace != (object)this.id2_Item))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            TranslationMemory o;
            o = new TranslationMemory();
            // The list is created up front, so a TranslationMemory with no wrapper or an empty
            // wrapper still exposes an empty list.
            if ((o.PhysicalTranslationMemories == null)) {
                o.PhysicalTranslationMemories = new System.Collections.Generic.List<PhysicalTranslationMemory>();
            }
            System.Collections.Generic.List<PhysicalTranslationMemory> initialMemories = (System.Collections.Generic.List<PhysicalTranslationMemory>)o.PhysicalTranslationMemories;
            // No attributes are mapped for this type, so every attribute except namespace
            // declarations is reported through UnknownNode. The one-argument overload gives no
            // expected-name list.
            while (this.Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(this.Reader.Name)) {
                    UnknownNode(o);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip(); return o;
            }
            this.Reader.ReadStartElement();
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = this.ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    switch (state) {
                        case 0:
                            // As with ServerInfo, repeated PhysicalTranslationMemories wrappers
                            // keep state at 0 and accumulate into one list. The first element with
                            // any other name ends the sequence, and it and everything after it go
                            // to UnknownNode.
                            if ((object)this.Reader.LocalName == (object)this.id234_PhysicalTranslationMemories && (object)this.Reader.NamespaceURI == (object)this.id2_Item) {
                                if (!ReadNull()) {
                                    if ((o.PhysicalTranslationMemories == null)) {
                                        o.PhysicalTranslationMemories = new System.Collections.Generic.List<PhysicalTranslationMemory>();
                                    }
                                    System.Collections.Generic.List<PhysicalTranslationMemory> memories = (System.Collections.Generic.List<PhysicalTranslationMemory>)o.PhysicalTranslationMemories;
                                    if (this.Reader.IsEmptyElement) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations2 = 0;
                                        int readerCount2 = this.ReaderCount;
                                        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                                if ((object)this.Reader.LocalName == (object)this.id123_PhysicalTranslationMemory && (object)this.Reader.NamespaceURI == (object)this.id2_Item) {
                                                    if ((memories == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        // Each item is parsed by
                                                        // Read18_PhysicalTranslationMemory with type
                                                        // checking on and nil not allowed, then appended in
                                                        // document order.
                                                        memories.Add(this.Read18_PhysicalTranslationMemory(false, true));
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, ":PhysicalTranslationMemory");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, ":PhysicalTranslationMemory");
                                            }
                                            this.Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations2, ref readerCount2);
                                        }
                                        // Closes the wrapper so the outer loop continues with the
                                        // next child of TranslationMemory.
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 1;
                            }
                            break;
                        default:
                            UnknownNode(o, null);
                            break;
                    }
                }
                else {
                    UnknownNode(o, null);
                }
                this.Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a PackageImport, or one of its two subtypes when xsi:type names
        /// ProjectPackageImport or ReturnPackageImport. The result carries status, progress, naming
        /// and path attributes and a Files list of LanguageFileRef entries.
        /// </summary>
        private PackageImport Read50_PackageImport(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }

            if (checkType && xsiType != null && (((object)xsiType.Name != (object)this.id103_PackageImport
                            || (object)xsiType.Namespace != (object)this.id2_Item))) {
                // Subtype names are dispatched to their own readers with checkType false and
                // isNullable forwarded. Any other non-base xsi:type throws below.
                if ((((object)xsiType.Name == (object)this.id35_ProjectPackageImport
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read51_ProjectPackageImport(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id39_ReturnPackageImport
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read49_ReturnPackageImport(isNullable, false);
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            PackageImport o;
            o = new PackageImport();
            // Files starts as an empty list, so an import with no Files wrapper still has a list
            // and never null.
            if ((o.Files == null)) {
                o.Files = new System.Collections.Generic.List<LanguageFileRef>();
            }
            System.Collections.Generic.List<LanguageFileRef> initialFiles = (System.Collections.Generic.List<LanguageFileRef>)o.Files;
            bool[] paramsRead = new bool[9];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)this.Reader.LocalName == (object)this.id3_Guid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value); paramsRead[0] = true;
                } else if (!paramsRead[1] && ((object)this.Reader.LocalName == (object)this.id40_Status && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // The status text is converted by Read47_PackageStatus, the same helper the
                    // PackageCreation reader uses for its Status attribute.
                    o.Status = this.Read47_PackageStatus(this.Reader.Value); paramsRead[1] = true;
                } else if (!paramsRead[2] && ((object)this.Reader.LocalName == (object)this.id41_PercentComplete && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // XmlConvert.ToInt32 parses the text as a 32-bit integer. No range is checked
                    // here, so values such as "150" or "-5" are stored as given, while non-numeric
                    // or overflowing text throws.
                    o.PercentComplete = System.Xml.XmlConvert.ToInt32(this.Reader.Value); paramsRead[2] = true;
                } else if (!paramsRead[3] && ((object)this.Reader.LocalName == (object)this.id42_ErrorMessage && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.ErrorMessage = this.Reader.Value; paramsRead[3] = true;
                } else if (!paramsRead[4] && ((object)this.Reader.LocalName == (object)this.id43_PackageName && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.PackageName = this.Reader.Value; paramsRead[4] = true;
                } else if (!paramsRead[5] && ((object)this.Reader.LocalName == (object)this.id44_Comment && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Comment = this.Reader.Value; paramsRead[5] = true;
                } else if (!paramsRead[6] && ((object)this.Reader.LocalName == (object)this.id45_PackageGuid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // PackageGuid is a separate attribute from Guid and is parsed the same way.
                    // Either one being malformed throws.
                    o.PackageGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value); paramsRead[6] = true;
                } else if (!paramsRead[8] && ((object)this.Reader.LocalName == (object)this.id46_Path && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Path = this.Reader.Value; paramsRead[8] = true;
                } else {
                    if (!IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(o, ":Guid, :Status, :PercentComplete, :ErrorMessage, :PackageName, :Comment, :PackageGuid, :Path");
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip(); return o;
            }
            this.Reader.ReadStartElement();
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = this.ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    switch (state) {
                        case 0:
                            // Files uses the same wrapper pattern as the other lists. Repeated
                            // Files wrappers append to one list, and a nil or empty wrapper adds
                            // nothing.
                            if ((object)this.Reader.LocalName == (object)this.id47_Files && (object)this.Reader.NamespaceURI == (object)this.id2_Item) {
                                if (!ReadNull()) {
                                    if ((o.Files == null)) {
                                        o.Files = new System.Collections.Generic.List<LanguageFileRef>();
                                    }
                                    System.Collections.Generic.List<LanguageFileRef> files = (System.Collections.Generic.List<LanguageFileRef>)o.Files;
                                    if (this.Reader.IsEmptyElement) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations2 = 0;
                                        int readerCount2 = this.ReaderCount;
                                        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                                if ((object)this.Reader.LocalName == (object)this.id48_LanguageFileRef && (object)this.Reader.NamespaceURI == (object)this.id2_Item) {
                                                    if ((files == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        // Each LanguageFileRef child is read by
                                                        // Read48_LanguageFileRef and appended in document
                                                        // order.
                                                        files.Add(this.Read48_LanguageFileRef(false, true));
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, ":LanguageFileRef");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, ":LanguageFileRef");
                                            }
                                            this.Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations2, ref readerCount2);
                                        }
                                        // Consumes the closing tag of the Files wrapper before the
                                        // outer loop moves to the next child.
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 1;
                            }
                            break;
                        default:
                            UnknownNode(o, null);
                            break;
                    }
                }
                else {
                    UnknownNode(o, null);
                }
                this.Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a PackageCreation, or ProjectPackageCreation or ReturnPackageCreation when
        /// xsi:type names them. Its attributes and Files list are parsed exactly as in the
        /// PackageImport reader, so a change to one reader's handling usually needs the same change
        /// in the other.
        /// </summary>
        private PackageCreation Read54_PackageCreation(bool isNullable, bool checkType)
        {
            XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }

            if (checkType && xsiType != null && (((object)xsiType.Name != (object)this.id102_PackageCreation
                            || (object)xsiType.Namespace != (object)this.id2_Item))) {
                // Subtype dispatch mirrors the import reader. A recognised subtype name is read
                // with checkType false, and any other xsi:type throws.
                if ((((object)xsiType.Name == (object)this.id33_ProjectPackageCreation
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read55_ProjectPackageCreation(isNullable, false);
                }
                else if ((((object)xsiType.Name == (object)this.id37_ReturnPackageCreation
                            && (object)xsiType.Namespace == (object)this.id2_Item))) {
                    return this.Read52_ReturnPackageCreation(isNullable, false);
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            PackageCreation o;
            o = new PackageCreation();
            // Files is created before parsing so it is never null in the returned object, even
            // when the element is self-closing.
            if ((o.Files == null)) {
                o.Files = new System.Collections.Generic.List<LanguageFileRef>();
            }
            System.Collections.Generic.List<LanguageFileRef> initialFiles = (System.Collections.Generic.List<LanguageFileRef>)o.Files;
            bool[] paramsRead = new bool[9];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)this.Reader.LocalName == (object)this.id3_Guid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value); paramsRead[0] = true;
                } else if (!paramsRead[1] && ((object)this.Reader.LocalName == (object)this.id40_Status && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Status = this.Read47_PackageStatus(this.Reader.Value); paramsRead[1] = true;
                } else if (!paramsRead[2] && ((object)this.Reader.LocalName == (object)this.id41_PercentComplete && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // PercentComplete is taken as any 32-bit integer without a range check.
                    // Non-numeric text throws a FormatException.
                    o.PercentComplete = System.Xml.XmlConvert.ToInt32(this.Reader.Value); paramsRead[2] = true;
                } else if (!paramsRead[3] && ((object)this.Reader.LocalName == (object)this.id42_ErrorMessage && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.ErrorMessage = this.Reader.Value; paramsRead[3] = true;
                } else if (!paramsRead[4] && ((object)this.Reader.LocalName == (object)this.id43_PackageName && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.PackageName = this.Reader.Value; paramsRead[4] = true;
                } else if (!paramsRead[5] && ((object)this.Reader.LocalName == (object)this.id44_Comment && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Comment = this.Reader.Value; paramsRead[5] = true;
                } else if (!paramsRead[6] && ((object)this.Reader.LocalName == (object)this.id45_PackageGuid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.PackageGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value); paramsRead[6] = true;
                } else if (!paramsRead[8] && ((object)this.Reader.LocalName == (object)this.id46_Path && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Path = this.Reader.Value; paramsRead[8] = true;
                } else {
                    if (!IsXmlnsAttribute(this.Reader.Name)) {
                        UnknownNode(o, ":Guid, :Status, :PercentComplete, :ErrorMessage, :PackageName, :Comment, :PackageGuid, :Path");
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip(); return o;
            }
            this.Reader.ReadStartElement();
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = this.ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    switch (state) {
                        case 0:
                            // Same list pattern as PackageImport: state stays 0 across Files
                            // wrappers, and the first element with another name ends the sequence.
                            if ((object)this.Reader.LocalName == (object)this.id47_Files && (object)this.Reader.NamespaceURI == (object)this.id2_Item) {
                                if (!ReadNull()) {
                                    if ((o.Files == null)) {
                                        o.Files = new System.Collections.Generic.List<LanguageFileRef>();
                                    }
                                    System.Collections.Generic.List<LanguageFileRef> files = (System.Collections.Generic.List<LanguageFileRef>)o.Files;
                                    if (this.Reader.IsEmptyElement) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations2 = 0;
                                        int readerCount2 = this.ReaderCount;
                                        while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                                if ((object)this.Reader.LocalName == (object)this.id48_LanguageFileRef && (object)this.Reader.NamespaceURI == (object)this.id2_Item) {
                                                    if ((files == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        // Appends each LanguageFileRef in document order.
                                                        files.Add(this.Read48_LanguageFileRef(false, true));
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, ":LanguageFileRef");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, ":LanguageFileRef");
                                            }
                                            this.Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations2, ref readerCount2);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 1;
                            }
                            break;
                        default:
                            UnknownNode(o, null);
                            break;
                    }
                }
                else {
                    UnknownNode(o, null);
                }
                this.Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes the PackageCreation end tag, leaving the reader on the following sibling
            // for the caller.
            ReadEndElement();
            return o;
        }

        #endregion
    }
}
