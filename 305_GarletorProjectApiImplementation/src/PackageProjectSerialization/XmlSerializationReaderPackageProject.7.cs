/*
 * Reads project-related objects from XML using a partial XmlSerializationReader: project template
 * list items, template info, customers, project list items and general project info. Each reader
 * method checks an optional xsi:type and builds a new object. It fills the object's fields from
 * attributes, then walks the child elements until the matching end tag. Nesting follows the data:
 * the template list item reader calls the template info reader, the project list item reader calls
 * the project info and settings bundle readers, and the project info reader calls the customer
 * reader. All methods share the base class's Reader cursor, so each is entered on its element's
 * start tag and leaves the reader just past that element.
 */
#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.XmlSerialization.PackageProjectSerialization {
    using System;
    using System.Xml.Serialization;


    public partial class XmlSerializationReaderPackageProject : System.Xml.Serialization.XmlSerializationReader {

        /// <summary>
        /// Builds a ProjectTemplateListItem from the current element: Guid, ExternalId and
        /// ProjectTemplateFilePath come from attributes, and at most one ProjectTemplateInfo child
        /// element is read. isNullable lets a nil element yield null; checkType makes a mismatching
        /// xsi:type an error.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectTemplateListItem Read43_ProjectTemplateListItem(bool isNullable, bool checkType) {
                // The xsi:type attribute is looked up only when checkType is set; otherwise
                // xsiType stays null and the type check below is skipped.
                System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
                bool isNull = false;
                if (isNullable) {
                    // ReadNull reports whether the element is marked nil; it is consulted only
                    // when the caller allows null.
                    isNull = this.ReadNull();
                }
                // A present xsi:type must match both the expected name and namespace. The
                // comparison is by reference, not by string content, so it matches only when the
                // reader hands back the same string instances held in these fields.
                if (((checkType & (xsiType != null)) 
                            && ((object)(xsiType.Name) != (object)(this.id118_ProjectTemplateListItem) || (object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    // Thrown before any object is created, so a wrong type never yields a partly
                    // filled result.
                    throw this.CreateUnknownTypeException(xsiType);
                }
                // The type check runs before this null return, so a nil element carrying a wrong
                // xsi:type still throws.
                if (isNull) {
                    return null;
                }
                Garletor.ProjectApi.Implementation.Xml.ProjectTemplateListItem o = new Garletor.ProjectApi.Implementation.Xml.ProjectTemplateListItem();
                // One flag per attribute slot. Once a flag is set, a second attribute of the same
                // name no longer matches its branch and falls through to the unknown-node call, so
                // the first value wins.
                bool[] paramsRead = new bool[4];
                while (Reader.MoveToNextAttribute()) {
                    // XmlConvert.ToGuid throws FormatException for text that is not a GUID, which
                    // aborts the whole read; Guid and ExternalId are assigned through a cast to
                    // GenericItem.
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id3_Guid) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id4_ExternalId) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id246_ProjectTemplateFilePath) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.ProjectTemplateFilePath = Reader.Value;
                        paramsRead[3] = true;
                    }
                    else if (!this.IsXmlnsAttribute(Reader.Name)) {
                        this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :ProjectTemplateFilePath");
                    }
                }
                // Returns from the last attribute to the element node, which IsEmptyElement and
                // ReadStartElement need.
                Reader.MoveToElement();
                // A self-closing element has no content or end tag, so Skip moves past it and the
                // object carries only its attribute values.
                if (Reader.IsEmptyElement) {
                    Reader.Skip();
                    return o;
                }
                // Consumes the start tag so the loop below sees the children.
                Reader.ReadStartElement();
                // state tracks the expected child position: 0 means the ProjectTemplateInfo slot
                // is still open, and 1 means it is used up, so any further element is unknown.
                int state = 0;
                // MoveToContent passes over whitespace, comments and processing instructions, so
                // the loop meets only elements, text or the end tag.
                Reader.MoveToContent();
                int whileIterations0 = 0;
                int readerCount0 = this.ReaderCount;
                // The loop stops at this element's end tag, or at None when the input ends early.
                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                        if ((state == 0)) {
                            // Example: with ProjectTemplateInfo as the first child, it is read and
                            // state becomes 1. With some other first child, nothing is read here
                            // and state still becomes 1. The reader stays on that element, the
                            // next pass hands it to UnknownNode, and ProjectTemplateInfo stays
                            // unset.
                            if ((((object)(Reader.LocalName) == (object)(this.id247_ProjectTemplateInfo)) 
                                        && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // The nested reader is called with isNullable false, so a nil
                                // marker on the child is not honoured, but its xsi:type is still
                                // checked.
                                o.ProjectTemplateInfo = this.Read42_GeneralProjectTemplateInfo(false, true);
                            }
                            state = 1;
                        }
                        else {
                            // In state 1, every further element, including a second
                            // ProjectTemplateInfo, is treated as unknown.
                            this.UnknownNode(((object)(o)), null);
                        }
                    }
                    else {
                        // Text and other non-element content reaching this point is also passed to
                        // the unknown-node handling.
                        this.UnknownNode(((object)(o)), null);
                    }
                    Reader.MoveToContent();
                    // The base class's guard against a pass that does not move the reader, which
                    // would otherwise loop forever.
                    this.CheckReaderCount(ref whileIterations0, ref readerCount0);
                }
                // Consumes the closing tag, leaving the reader on the node after this element for
                // the caller.
                ReadEndElement();
                return o;
            }

            /// <summary>
            /// Builds a GeneralProjectTemplateInfo purely from the Description, CreatedAt and
            /// CreatedBy attributes; it accepts no child elements.
            /// </summary>
            private Garletor.ProjectApi.Implementation.Xml.GeneralProjectTemplateInfo Read42_GeneralProjectTemplateInfo(bool isNullable, bool checkType) {
                System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
                bool isNull = false;
                if (isNullable) {
                    isNull = this.ReadNull();
                }
                if (((checkType & (xsiType != null)) 
                            && ((object)(xsiType.Name) != (object)(this.id97_GeneralProjectTemplateInfo) || (object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
                if (isNull) {
                    return null;
                }
                Garletor.ProjectApi.Implementation.Xml.GeneralProjectTemplateInfo o = new Garletor.ProjectApi.Implementation.Xml.GeneralProjectTemplateInfo();
                // Three flags, one per attribute, with the same first-occurrence-wins rule as the
                // list item reader.
                bool[] paramsRead = new bool[3];
                while (Reader.MoveToNextAttribute()) {
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id68_Description) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.Description = Reader.Value;
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id70_CreatedAt) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // CreatedAt is parsed as an XML Schema dateTime, and malformed text
                        // throws. There is no Specified flag, so an absent attribute leaves
                        // whatever value the new object holds.
                        o.CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id72_CreatedBy) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.CreatedBy = Reader.Value;
                        paramsRead[2] = true;
                    }
                    else if (!this.IsXmlnsAttribute(Reader.Name)) {
                        this.UnknownNode(((object)(o)), ":Description, :CreatedAt, :CreatedBy");
                    }
                }
                Reader.MoveToElement();
                if (Reader.IsEmptyElement) {
                    Reader.Skip();
                    return o;
                }
                Reader.ReadStartElement();
                Reader.MoveToContent();
                int whileIterations1 = 0;
                int readerCount1 = this.ReaderCount;
                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                        // Every child node, element or not, is unexpected here; the empty list
                        // names no accepted elements.
                        this.UnknownNode(((object)(o)), "");
                    }
                    else {
                        this.UnknownNode(((object)(o)), "");
                    }
                    Reader.MoveToContent();
                    this.CheckReaderCount(ref whileIterations1, ref readerCount1);
                }
                ReadEndElement();
                return o;
            }
        
            /// <summary>
            /// Builds a Customer from the Guid, ExternalId, Name and Email attributes. Like the
            /// template info, it has no accepted child elements; the project info reader calls it
            /// for its Customer child.
            /// </summary>
            private Garletor.ProjectApi.Implementation.Xml.Customer Read45_Customer(bool isNullable, bool checkType) {
                System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
                bool isNull = false;
                if (isNullable) {
                    isNull = this.ReadNull();
                }
                if (((checkType & (xsiType != null)) 
                            && ((object)(xsiType.Name) != (object)(this.id117_Customer) || (object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
                if (isNull) {
                    return null;
                }
                Garletor.ProjectApi.Implementation.Xml.Customer o = new Garletor.ProjectApi.Implementation.Xml.Customer();
                // Four flags for the four accepted attributes.
                bool[] paramsRead = new bool[4];
                while (Reader.MoveToNextAttribute()) {
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id3_Guid) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id4_ExternalId) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id69_Name) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // Name and Email are taken verbatim as strings with no checks; an empty
                        // attribute gives an empty string.
                        o.Name = Reader.Value;
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id213_Email) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.Email = Reader.Value;
                        paramsRead[3] = true;
                    }
                    else if (!this.IsXmlnsAttribute(Reader.Name)) {
                        this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :Name, :Email");
                    }
                }
                Reader.MoveToElement();
                // Same self-closing shortcut: a customer written as an empty element keeps only
                // its attribute values.
                if (Reader.IsEmptyElement) {
                    Reader.Skip();
                    return o;
                }
                Reader.ReadStartElement();
                Reader.MoveToContent();
                int whileIterations2 = 0;
                int readerCount2 = this.ReaderCount;
                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                        // Any child element of a customer is passed on as unknown, since no
                        // children are accepted.
                        this.UnknownNode(((object)(o)), "");
                    }
                    else {
                        this.UnknownNode(((object)(o)), "");
                    }
                    Reader.MoveToContent();
                    this.CheckReaderCount(ref whileIterations2, ref readerCount2);
                }
                ReadEndElement();
                return o;
            }

            /// <summary>
            /// Builds a ProjectListItem: Guid, ExternalId and ProjectFilePath come from attributes,
            /// followed by an optional ProjectInfo child and then an optional SettingsBundle child,
            /// in that order.
            /// </summary>
            private Garletor.ProjectApi.Implementation.Xml.ProjectListItem Read48_ProjectListItem(bool isNullable, bool checkType) {
                System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
                bool isNull = false;
                if (isNullable) {
                    isNull = this.ReadNull();
                }
                if (((checkType & (xsiType != null)) 
                            && ((object)(xsiType.Name) != (object)(this.id116_ProjectListItem) || (object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
                if (isNull) {
                    return null;
                }
                Garletor.ProjectApi.Implementation.Xml.ProjectListItem o = new Garletor.ProjectApi.Implementation.Xml.ProjectListItem();
                bool[] paramsRead = new bool[5];
                while (Reader.MoveToNextAttribute()) {
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id3_Guid) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id4_ExternalId) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId = Reader.Value;
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[4] && ((object)(Reader.LocalName) == (object)(this.id248_ProjectFilePath) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.ProjectFilePath = Reader.Value;
                        paramsRead[4] = true;
                    }
                    else if (!this.IsXmlnsAttribute(Reader.Name)) {
                        this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :ProjectFilePath");
                    }
                }
                Reader.MoveToElement();
                if (Reader.IsEmptyElement) {
                    Reader.Skip();
                    return o;
                }
                Reader.ReadStartElement();
                // state 0 waits for ProjectInfo, 1 waits for SettingsBundle, and 2 means both
                // slots are used.
                int state = 0;
                Reader.MoveToContent();
                int whileIterations3 = 0;
                int readerCount3 = this.ReaderCount;
                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                        if ((state == 0)) {
                            // Trace with children SettingsBundle then ProjectInfo. On the first
                            // pass, state is 0 and the name is not ProjectInfo, so state becomes 1
                            // without reading. On the second pass, the same element matches
                            // SettingsBundle, is read, and state becomes 2. On the third pass,
                            // ProjectInfo arrives in state 2 and goes to UnknownNode, so it stays
                            // unset.
                            if ((((object)(Reader.LocalName) == (object)(this.id249_ProjectInfo)) 
                                        && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                o.ProjectInfo = this.Read47_GeneralProjectInfo(false, true);
                            }
                            state = 1;
                        }
                        else {
                            if ((state == 1)) {
                                if ((((object)(Reader.LocalName) == (object)(this.id20_SettingsBundle)) 
                                            && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                    // SettingsBundle is read with nullable false and the type
                                    // check on, like the other nested reads.
                                    o.SettingsBundle = this.Read44_SettingsBundle(false, true);
                                }
                                state = 2;
                            }
                            else {
                                // Once state is 2, every further child element, including a
                                // repeated ProjectInfo or SettingsBundle, is passed on as unknown.
                                this.UnknownNode(((object)(o)), null);
                            }
                        }
                    }
                    else {
                        this.UnknownNode(((object)(o)), null);
                    }
                    Reader.MoveToContent();
                    this.CheckReaderCount(ref whileIterations3, ref readerCount3);
                }
                ReadEndElement();
                return o;
            }
            
            /// <summary>
            /// Builds a GeneralProjectInfo from fifteen possible attributes and an optional
            /// Customer child element.
            /// </summary>
            private Garletor.ProjectApi.Implementation.Xml.GeneralProjectInfo Read47_GeneralProjectInfo(bool isNullable, bool checkType) {
                System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
                bool isNull = false;
                if (isNullable) {
                    isNull = this.ReadNull();
                }
                if (((checkType & (xsiType != null)) 
                            && ((object)(xsiType.Name) != (object)(this.id29_GeneralProjectInfo) || (object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
                if (isNull) {
                    return null;
                }
                Garletor.ProjectApi.Implementation.Xml.GeneralProjectInfo o = new Garletor.ProjectApi.Implementation.Xml.GeneralProjectInfo();
                // Each flag guards one attribute, so only its first occurrence is applied and a
                // repeat goes to the unknown-node call.
                bool[] paramsRead = new bool[16];
                while (Reader.MoveToNextAttribute()) {
                    if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id250_IsInPlace) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // XmlConvert.ToBoolean accepts true, false, 1 and 0, and any other text
                        // throws FormatException. IsInPlace, IsCloudBased and IsImported have no
                        // Specified flag, so an absent attribute leaves their value as the new
                        // object holds it.
                        o.IsInPlace = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id78_DueDate) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.DueDate = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                        // The Specified flag records that the attribute was present. It is set
                        // only here, so an absent DueDate leaves both fields untouched;
                        // ArchivedAt, IsSecure, CompletedAt and StartedAt follow the same rule.
                        o.DueDateSpecified = true;
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id251_ArchivedAt) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.ArchivedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                        o.ArchivedAtSpecified = true;
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)(Reader.LocalName) == (object)(this.id252_PackageConvertor) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.PackageConvertor = Reader.Value;
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object)(Reader.LocalName) == (object)(this.id253_LanguageCloudLocation) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.LanguageCloudLocation = Reader.Value;
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && ((object)(Reader.LocalName) == (object)(this.id254_IsCloudBased) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.IsCloudBased = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && ((object)(Reader.LocalName) == (object)(this.id255_IsSecure) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.IsSecure = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                        o.IsSecureSpecified = true;
                        paramsRead[7] = true;
                    }
                    else if (!paramsRead[8] && ((object)(Reader.LocalName) == (object)(this.id73_CompletedAt) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.CompletedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                        o.CompletedAtSpecified = true;
                        paramsRead[8] = true;
                    }
                    else if (!paramsRead[9] && ((object)(Reader.LocalName) == (object)(this.id236_IsImported) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.IsImported = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                        paramsRead[9] = true;
                    }
                    else if (!paramsRead[10] && ((object)(Reader.LocalName) == (object)(this.id68_Description) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.Description = Reader.Value;
                        paramsRead[10] = true;
                    }
                    else if (!paramsRead[11] && ((object)(Reader.LocalName) == (object)(this.id69_Name) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.Name = Reader.Value;
                        paramsRead[11] = true;
                    }
                    else if (!paramsRead[12] && ((object)(Reader.LocalName) == (object)(this.id70_CreatedAt) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // CreatedAt, unlike the other timestamps, has no Specified flag, so its
                        // absence cannot be told apart from its default.
                        o.CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                        paramsRead[12] = true;
                    }
                    else if (!paramsRead[13] && ((object)(Reader.LocalName) == (object)(this.id74_StartedAt) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.StartedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                        o.StartedAtSpecified = true;
                        paramsRead[13] = true;
                    }
                    else if (!paramsRead[14] && ((object)(Reader.LocalName) == (object)(this.id51_Status) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // Status is the only attribute converted by a reader method of this class
                        // rather than by XmlConvert or a base-class helper.
                        o.Status = this.Read46_ProjectStatus(Reader.Value);
                        paramsRead[14] = true;
                    }
                    else if (!paramsRead[15] && ((object)(Reader.LocalName) == (object)(this.id72_CreatedBy) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.CreatedBy = Reader.Value;
                        paramsRead[15] = true;
                    }
                    else if (!this.IsXmlnsAttribute(Reader.Name)) {
                        // The list names all fifteen accepted attributes, and is used when an
                        // attribute matches none of them.
                        this.UnknownNode(((object)(o)), ":IsInPlace, :DueDate, :ArchivedAt, :PackageConvertor, :LanguageCloudLocation, :IsCloudBased, :IsSecure, :CompletedAt, :IsImported, :Description, :Name, :CreatedAt, :StartedAt, :Status, :CreatedBy");
                    }
                }
                Reader.MoveToElement();
                if (Reader.IsEmptyElement) {
                    Reader.Skip();
                    return o;
                }
                Reader.ReadStartElement();
                // state 0 leaves the Customer slot open; after the first child element of any
                // name, it becomes 1.
                int state = 0;
                Reader.MoveToContent();
                int whileIterations4 = 0;
                int readerCount4 = this.ReaderCount;
                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                        if ((state == 0)) {
                            // If the first child is not Customer, Customer stays unset, and that
                            // element, like any later one, goes to UnknownNode on a following
                            // pass.
                            if ((((object)(Reader.LocalName) == (object)(this.id117_Customer)) 
                                        && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // Customer is read with nullable false and the type check on, and
                                // its reader leaves the cursor just past the customer element.
                                o.Customer = this.Read45_Customer(false, true);
                            }
                            state = 1;
                        }
                        else {
                            this.UnknownNode(((object)(o)), null);
                        }
                    }
                    else {
                        this.UnknownNode(((object)(o)), null);
                    }
                    Reader.MoveToContent();
                    this.CheckReaderCount(ref whileIterations4, ref readerCount4);
                }
                // Consumes this element's closing tag, returning control to whichever reader asked
                // for the project info.
                ReadEndElement();
                return o;
            }
    }
}

#pragma warning restore 1591
