/*
 * Reads XML elements into project data objects as part of a partial XmlSerializationReader, with
 * one private ReadNN method per type. Each method takes the element the shared Reader is
 * positioned on and returns a populated object or null. Every method runs the same steps in the
 * same order: check xsi:type and xsi:nil, create the object, read its attributes, return early on
 * an empty element, then walk child elements in a fixed sequence. Nested data is read by calling
 * the matching ReadNN method, so ProjectListItem reads GeneralProjectInfo, which reads Customer,
 * and ProjectTemplateListItem reads GeneralProjectTemplateInfo. All methods share the Reader
 * position, the id name fields and the base ReaderCount, and on a normal return each leaves the
 * Reader just past the element it consumed.
 */
namespace Garletor.ProjectApi.Implementation.XmlSerialization.ProjectSerialization {
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Xml;
    using System;
    
    
    public partial class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Reads a ProjectTemplateListItem from the current element. Guid, ExternalId and
        /// ProjectTemplateFilePath come from attributes, and an optional ProjectTemplateInfo child
        /// is read through Read42_GeneralProjectTemplateInfo. isNullable lets an xsi:nil element
        /// yield null, and checkType makes any other xsi:type throw.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectTemplateListItem Read43_ProjectTemplateListItem(bool isNullable, bool checkType) {
            // When checkType is false the xsi:type attribute is not read at all, so a mismatched
            // type name passes without complaint.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            // ReadNull is only asked when isNullable is true; otherwise isNull stays false and an
            // object is always built.
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType && (xsiType != null)) 
            {
                // Names are compared by object reference, not string content, so a match needs the
                // very string instance held in the id field. A type with the right name but
                // another namespace still fails the second test.
                if ((((object)(xsiType.Name) != (object)(this.id110_ProjectTemplateListItem))
                    || ((object)(xsiType.Namespace) != (object)(this.id2_Item))))
                {
                    // Any other type name ends the read with the exception built by the base
                    // class; no derived type is accepted for this item.
                    throw this.CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
                }
            }
            // The nil check comes after the type check, so a nil element carrying a wrong xsi:type
            // still throws instead of returning null.
            if (isNull) {
                return null;
            }
            // The object exists before the attribute loop so each attribute value can be assigned
            // straight onto it.
            Garletor.ProjectApi.Implementation.Xml.ProjectTemplateListItem o = new Garletor.ProjectApi.Implementation.Xml.ProjectTemplateListItem();
            // One flag per member slot. Once a flag is set, a later attribute with the same name
            // falls through to the unknown-node branch, so only the first value is kept.
            System.Boolean[] paramsRead = new System.Boolean[4];
            while (this.Reader.MoveToNextAttribute()) {
                // Guid and ExternalId are assigned through the GenericItem base type.
                // XmlConvert.ToGuid throws a FormatException on text that is not a GUID, and that
                // aborts the whole read.
                if (!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id3_Guid) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id4_ExternalId) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[3] && ((object)(this.Reader.LocalName) == (object)(this.id238_ProjectTemplateFilePath) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // The path is stored as the raw attribute text, with no normalisation or
                    // existence check.
                    o.ProjectTemplateFilePath = this.Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :ProjectTemplateFilePath");
                }
            }
            // MoveToElement brings the reader back from the last attribute to the element node,
            // which IsEmptyElement and ReadStartElement both need.
            this.Reader.MoveToElement();
            // A self-closing element has no children. Skip consumes it and the object returns
            // holding attribute values only; ProjectTemplateInfo is not touched by this method.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            // ReadStartElement moves past the start tag so the loop below starts inside the
            // element.
            this.Reader.ReadStartElement();
            // whileIterations7 is the position in the expected child sequence, which here holds
            // only ProjectTemplateInfo at position 0.
            int whileIterations7 = 0;
            // MoveToContent skips whitespace, comments and processing instructions, landing on the
            // first child element or the end tag.
            this.Reader.MoveToContent();
            // whileIterations8 and readerCount16 are used only by CheckReaderCount. It compares
            // the base ReaderCount against this snapshot so the base class can detect a loop that
            // stops advancing the reader.
            int whileIterations8 = 0;
            int readerCount16 = base.ReaderCount;
            // The loop ends at this element's end tag or at the end of input (None). The
            // non-short-circuit & evaluates both tests, which only read NodeType.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) & (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Only the first child element is considered for ProjectTemplateInfo. If it
                    // does not match, the counter still moves to 1 without consuming the element,
                    // so the next pass hands that same element to UnknownNode. A second
                    // ProjectTemplateInfo is also treated as unknown.
                    if ((whileIterations7 == 0)) {
                        if (((object)(this.Reader.LocalName) == (object)(this.id239_ProjectTemplateInfo) 
                                    && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            // The child is read with isNullable false and checkType true, so an
                            // xsi:type other than GeneralProjectTemplateInfo throws inside Read42.
                            o.ProjectTemplateInfo = this.Read42_GeneralProjectTemplateInfo(false, true);
                        }
                        whileIterations7 += 1;
                    }
                    else {
                        // Elements after position 0 are reported and consumed by UnknownNode with
                        // no expected-name list.
                        this.UnknownNode(((object)(o)), ((string)(null)));
                    }
                }
                else {
                    // Text, CDATA and other non-element content inside the element also goes to
                    // UnknownNode, which consumes it.
                    this.UnknownNode(((object)(o)), ((string)(null)));
                }
                // After each child the reader skips whitespace again, so the loop test sees the
                // next element or the end tag.
                this.Reader.MoveToContent();
                // Passing the counters by ref lets the base class update both the iteration count
                // and the snapshot between passes.
                this.CheckReaderCount(ref whileIterations8, ref readerCount16);
            }
            // ReadEndElement consumes this element's end tag, leaving the reader on whatever
            // follows for the caller.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a GeneralProjectTemplateInfo. Description, CreatedAt and CreatedBy come only from
        /// attributes, and the element takes no child elements. Type, nil and attribute handling
        /// follow the same steps as Read43_ProjectTemplateListItem.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.GeneralProjectTemplateInfo Read42_GeneralProjectTemplateInfo(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType && (xsiType != null)) 
            {
                // Only GeneralProjectTemplateInfo in the shared namespace is accepted as xsi:type;
                // there is no derived-type branch here.
                if ((((object)(xsiType.Name) != (object)(this.id90_GeneralProjectTemplateInfo))
                    || ((object)(xsiType.Namespace) != (object)(this.id2_Item))))
                {
                    throw this.CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
                }
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.GeneralProjectTemplateInfo o = new Garletor.ProjectApi.Implementation.Xml.GeneralProjectTemplateInfo();
            // Three slots, one for each attribute this type reads.
            System.Boolean[] paramsRead = new System.Boolean[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id61_Description) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.Description = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id63_CreatedAt) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // CreatedAt is parsed from the attribute text by the base ToDateTime. It has
                    // no Specified flag, unlike the optional dates in GeneralProjectInfo, so an
                    // absent attribute leaves the property as the constructor set it.
                    o.CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)(this.Reader.LocalName) == (object)(this.id65_CreatedBy) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.CreatedBy = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    // The expected names listed here are the three attributes with an empty
                    // namespace prefix; the list only describes the unknown node.
                    this.UnknownNode(((object)(o)), @":Description, :CreatedAt, :CreatedBy");
                }
            }
            this.Reader.MoveToElement();
            // An empty element is the normal form for this type, since all of its data sits in
            // attributes.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations13 = 0;
            #pragma warning disable 219
            int readerCount21 = base.ReaderCount;
            #pragma warning restore 219
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        & (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                // No child elements are expected, so every child node, element or not, goes to
                // UnknownNode with an empty expected list. Both branches do the same thing.
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), @"");
                }
                else {
                    this.UnknownNode(((object)(o)), @"");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations13, ref readerCount21);
            }
            // Consumes the end tag of a non-empty element, whose content was all reported as
            // unknown.
            this.ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a Customer. Guid and ExternalId are read through GenericItem, plus Name and Email,
        /// all from attributes. Like GeneralProjectTemplateInfo, it accepts no child elements. It
        /// is called from Read47_GeneralProjectInfo with checkType true.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.Customer Read45_Customer(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType && (xsiType != null)) 
            {
                // Only the Customer type name in the shared namespace passes; anything else
                // throws.
                if ((((object)(xsiType.Name) != (object)(this.id109_Customer))
                    || ((object)(xsiType.Namespace) != (object)(this.id2_Item))))
                {
                    throw this.CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
                }
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.Customer o = new Garletor.ProjectApi.Implementation.Xml.Customer();
            // Four slots for Guid, ExternalId, Name and Email, each taken once.
            System.Boolean[] paramsRead = new System.Boolean[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id3_Guid) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id4_ExternalId) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)(this.Reader.LocalName) == (object)(this.id62_Name) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // Name and Email are stored as raw attribute text with no format checks, so an
                    // empty attribute gives an empty string.
                    o.Name = this.Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)(this.Reader.LocalName) == (object)(this.id205_Email) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.Email = this.Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    // Any attribute other than the four names, or xmlns declarations, is reported
                    // with this expected list.
                    this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :Name, :Email");
                }
            }
            this.Reader.MoveToElement();
            // A self-closing Customer element returns right after its attributes.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations14 = 0;
            #pragma warning disable 219
            int readerCount22 = base.ReaderCount;
            #pragma warning restore 219
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        & (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                // Child content of any kind is reported as unknown and consumed, so it never
                // reaches the Customer object.
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), @"");
                }
                else {
                    this.UnknownNode(((object)(o)), @"");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations14, ref readerCount22);
            }
            // Consumes the Customer end tag, returning control to Read47 positioned after it.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a ProjectListItem. Identity and ProjectFilePath come from attributes. Up to two
        /// children then follow in fixed order, ProjectInfo then SettingsBundle, read through
        /// Read47_GeneralProjectInfo and Read44_SettingsBundle.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectListItem Read48_ProjectListItem(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType && (xsiType != null)) 
            {
				// Only ProjectListItem in the shared namespace is accepted as xsi:type.
				if ((((object)(xsiType.Name) != (object)(this.id108_ProjectListItem))
                    || ((object)(xsiType.Namespace) != (object)(this.id2_Item))))
                {
                    throw this.CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
                }
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.ProjectListItem o = new Garletor.ProjectApi.Implementation.Xml.ProjectListItem();
            // Five slots, of which this attribute loop uses 0, 1 and 4.
            System.Boolean[] paramsRead = new System.Boolean[5];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id3_Guid) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id4_ExternalId) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[4] && ((object)(this.Reader.LocalName) == (object)(this.id240_ProjectFilePath) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // ProjectFilePath is kept as the raw attribute text.
                    o.ProjectFilePath = this.Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :ProjectFilePath");
                }
            }
            this.Reader.MoveToElement();
            // An empty element returns with attributes only, leaving ProjectInfo and
            // SettingsBundle as the constructor set them.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // whileIterations31 is the position in the sequence ProjectInfo (0), SettingsBundle
            // (1); whileIterations32 and readerCount40 serve only CheckReaderCount.
            int whileIterations31 = 0;
            this.Reader.MoveToContent();
            int whileIterations32 = 0;
            int readerCount40 = base.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) & (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Each case advances the position whether or not the element matched, and a
                    // mismatch is not consumed. For children SettingsBundle then ProjectInfo: pass
                    // 1, case 0 does not match and moves to 1; pass 2, case 1 reads SettingsBundle
                    // and moves to 2; pass 3, ProjectInfo hits default as unknown and stays unset.
                    switch (whileIterations31) {
                        case 0:
                            if (((object)(this.Reader.LocalName) == (object)(this.id241_ProjectInfo) 
                                        && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // Read47 also reads any nested Customer element inside
                                // ProjectInfo.
                                o.ProjectInfo = this.Read47_GeneralProjectInfo(false, true);
                            }
                            whileIterations31 = 1;
                            break;
                        case 1:
                            if (((object)(this.Reader.LocalName) == (object)(this.id15_SettingsBundle) 
                                        && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // Read44_SettingsBundle is the same reader used for entries of the
                                // SettingsBundles list in Read61_ProjectConfiguration.
                                o.SettingsBundle = this.Read44_SettingsBundle(false, true);
                            }
                            whileIterations31 = 2;
                            break;
                        // Any element after the two known positions is reported and skipped by
                        // UnknownNode.
                        default:
                            this.UnknownNode(((object)(o)), ((string)(null)));
                            break;
                    }
                }
                else {
                    // Non-element content between children is consumed the same way.
                    this.UnknownNode(((object)(o)), ((string)(null)));
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations32, ref readerCount40);
            }
            // Consumes the ProjectListItem end tag once the loop reaches it.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a GeneralProjectInfo. Fifteen attributes cover flags, dates, text and a status,
        /// followed by an optional Customer child read through Read45_Customer.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.GeneralProjectInfo Read47_GeneralProjectInfo(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType && (xsiType != null)) 
            {
                // Only GeneralProjectInfo in the shared namespace is accepted as xsi:type.
                if ((((object)(xsiType.Name) != (object)(this.id24_GeneralProjectInfo))
                       || ((object)(xsiType.Namespace) != (object)(this.id2_Item))))
                {
                    throw this.CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
                }
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.GeneralProjectInfo o = new Garletor.ProjectApi.Implementation.Xml.GeneralProjectInfo();
            // Sixteen slots, of which this loop uses 1 through 15; each attribute is accepted only
            // once.
            System.Boolean[] paramsRead = new System.Boolean[16];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id242_IsInPlace) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // XmlConvert.ToBoolean accepts true, false, 1 and 0, allowing surrounding
                    // whitespace, and throws FormatException on anything else.
                    o.IsInPlace = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)(this.Reader.LocalName) == (object)(this.id71_DueDate) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // ToDateTime parses the attribute as an XML date-time value.
                    o.DueDate = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                    // DueDateSpecified is set only when the attribute is present, so consumers can
                    // tell a missing DueDate from the default DateTime. ArchivedAt, IsSecure,
                    // CompletedAt and StartedAt follow the same pattern.
                    o.DueDateSpecified = true;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)(this.Reader.LocalName) == (object)(this.id243_ArchivedAt) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.ArchivedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                    o.ArchivedAtSpecified = true;
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)(this.Reader.LocalName) == (object)(this.id244_PackageConvertor) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // PackageConvertor and LanguageCloudLocation are stored as raw strings without
                    // validation.
                    o.PackageConvertor = this.Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)(this.Reader.LocalName) == (object)(this.id245_LanguageCloudLocation) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.LanguageCloudLocation = this.Reader.Value;
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && ((object)(this.Reader.LocalName) == (object)(this.id246_IsCloudBased) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // IsCloudBased, like IsInPlace and IsImported, has no Specified flag, so a
                    // missing attribute leaves whatever value the object already holds.
                    o.IsCloudBased = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && ((object)(this.Reader.LocalName) == (object)(this.id247_IsSecure) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.IsSecure = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                    // IsSecure is an optional boolean, so its Specified flag records that the
                    // attribute appeared, even when its value is false.
                    o.IsSecureSpecified = true;
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((object)(this.Reader.LocalName) == (object)(this.id66_CompletedAt) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.CompletedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                    o.CompletedAtSpecified = true;
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((object)(this.Reader.LocalName) == (object)(this.id228_IsImported) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.IsImported = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                    paramsRead[9] = true;
                }
                else if (!paramsRead[10] && ((object)(this.Reader.LocalName) == (object)(this.id61_Description) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.Description = this.Reader.Value;
                    paramsRead[10] = true;
                }
                else if (!paramsRead[11] && ((object)(this.Reader.LocalName) == (object)(this.id62_Name) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.Name = this.Reader.Value;
                    paramsRead[11] = true;
                }
                else if (!paramsRead[12] && ((object)(this.Reader.LocalName) == (object)(this.id63_CreatedAt) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // CreatedAt has no Specified flag, unlike the other dates here, so it is
                    // always treated as present by the type.
                    o.CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                    paramsRead[12] = true;
                }
                else if (!paramsRead[13] && ((object)(this.Reader.LocalName) == (object)(this.id67_StartedAt) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.StartedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                    o.StartedAtSpecified = true;
                    paramsRead[13] = true;
                }
                else if (!paramsRead[14] && ((object)(this.Reader.LocalName) == (object)(this.id42_Status) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // Status text is converted by Read46_ProjectStatus rather than parsed inline.
                    o.Status = this.Read46_ProjectStatus(this.Reader.Value);
                    paramsRead[14] = true;
                }
                else if (!paramsRead[15] && ((object)(this.Reader.LocalName) == (object)(this.id65_CreatedBy) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.CreatedBy = this.Reader.Value;
                    paramsRead[15] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    // This expected list names all fifteen accepted attributes, for reporting any
                    // other attribute found on the element.
                    this.UnknownNode(((object)(o)), @":IsInPlace, :DueDate, :ArchivedAt, :PackageConvertor, :LanguageCloudLocation, :IsCloudBased, :IsSecure, :CompletedAt, :IsImported, :Description, :Name, :CreatedAt, :StartedAt, :Status, :CreatedBy");
                }
            }
            this.Reader.MoveToElement();
            // An empty element returns with attributes only, without a Customer.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // whileIterations45 allows one Customer at position 0; whileIterations46 and
            // readerCount54 feed CheckReaderCount.
            int whileIterations45 = 0;
            this.Reader.MoveToContent();
            int whileIterations46 = 0;
            int readerCount54 = base.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) & (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // The first-element rule from Read43 applies here too. A first child that is
                    // not Customer moves the position to 1 and is reported on the next pass, and a
                    // later Customer is unknown.
                    if ((whileIterations45 == 0)) {
                        if (((object)(this.Reader.LocalName) == (object)(this.id109_Customer) 
                              && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            // Customer is read with isNullable false and checkType true, so a nil
                            // marker is not honoured and a foreign xsi:type throws.
                            o.Customer = this.Read45_Customer(false, true);
                        }
                        whileIterations45 += 1;
                    }
                    else {
                        this.UnknownNode(((object)(o)), ((string)(null)));
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ((string)(null)));
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations46, ref readerCount54);
            }
            // Consumes the GeneralProjectInfo end tag so the caller's loop continues after it.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a ProjectConfiguration. Identity, SettingsBundleGuid and LanguageResourceFilePath
        /// come from attributes. A fixed sequence of eight child positions follows:
        /// LanguageDirections, TermbaseConfiguration, SettingsBundles, InitialTaskTemplate,
        /// AnalysisBands, ManualTaskTemplates, Users and CascadeItem. The five list children are
        /// wrapper elements whose entries are appended to lists on the object.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration Read61_ProjectConfiguration(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType && (xsiType != null)) 
            {
                // An xsi:type of Project is accepted as a derived type. Any other type name in the
                // nested test throws.
                if ((((object)(xsiType.Name) != (object)(this.id106_ProjectConfiguration))
                      || ((object)(xsiType.Namespace) != (object)(this.id2_Item))))
                {
                    if ((((object)(xsiType.Name) != (object)(this.id1_Project)) 
                                || ((object)(xsiType.Namespace) != (object)(this.id2_Item))))
                    {
                        throw this.CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
                    }
                    else {
                        // The Project reader is called with checkType false, since the type is
                        // already settled, and its result is returned as this base type. The nil
                        // check and everything below are then bypassed.
                        return this.Read74_Project(isNullable, false);
                    }
                }
            }
            // Reached only for a ProjectConfiguration element or one without xsi:type.
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration o = new Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration();
            // Each list property is made non-null before reading, so after a normal read each of
            // the five lists is at least empty, even when its wrapper element is missing or nil.
            if ((o.LanguageDirections == null)) {
                o.LanguageDirections = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection>();
            }
			System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection> a_7_0_loc = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection>)(o.LanguageDirections));
            if ((o.SettingsBundles == null)) {
                o.SettingsBundles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle>();
            }
			System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle> a_8_0_loc = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle>)(o.SettingsBundles));
            if ((o.AnalysisBands == null)) {
                o.AnalysisBands = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand>();
            }
			System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand> a_9_0_loc = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand>)(o.AnalysisBands));
            if ((o.ManualTaskTemplates == null)) {
                o.ManualTaskTemplates = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>();
            }
			System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> a_10_0_loc = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>)(o.ManualTaskTemplates));
            if ((o.Users == null)) {
                o.Users = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.User>();
            }
			System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.User> a_11_0_loc = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.User>)(o.Users));
            // Twelve slots, of which the attribute loop uses 0, 1, 2 and 11.
            System.Boolean[] paramsRead = new System.Boolean[12];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id3_Guid) 
                              && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id4_ExternalId) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)(this.Reader.LocalName) == (object)(this.id5_SettingsBundleGuid) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings)(o)).SettingsBundleGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[11] && ((object)(this.Reader.LocalName) == (object)(this.id6_LanguageResourceFilePath) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // The resource path is stored as raw attribute text.
                    o.LanguageResourceFilePath = this.Reader.Value;
                    paramsRead[11] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                     this.UnknownNode(((object)(o)), 
                                    @":Guid, :ExternalId, :SettingsBundleGuid, :LanguageResourceFilePath");
                }
            }
            this.Reader.MoveToElement();
            // An empty element returns with attributes and five empty lists;
            // TermbaseConfiguration, InitialTaskTemplate and CascadeItem stay as the constructor
            // left them.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            int whileIterations53 = 0;
            this.Reader.MoveToContent();
            int whileIterations54 = 0;
            // whileIterations54 and readerCount62 belong to the outer loop's CheckReaderCount
            // only.
            int readerCount62 = base.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) & (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // whileIterations53 walks positions 0 to 7. A list case that reads or
                    // nil-skips its wrapper breaks out early and keeps the position; a mismatch
                    // advances it without consuming. For LanguageDirections then
                    // TermbaseConfiguration: pass 1 reads the wrapper and stays at 0; pass 2
                    // mismatches and moves to 1; pass 3 reads TermbaseConfiguration and moves to
                    // 2.
                    switch (whileIterations53) {
                        case 0:
                            if (((object)(this.Reader.LocalName) == (object)(this.id11_LanguageDirections) 
                                        && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // ReadNull consumes a wrapper marked xsi:nil and the list keeps
                                // its contents. Because the position stays 0, a later
                                // LanguageDirections element would be read into the same list.
                                if (ReadNull()) 
                                {
                                    break;
                                }
                                // Entries are appended to the existing list, never replacing what
                                // it already holds.
                                if ((o.LanguageDirections == null)) {
                                    o.LanguageDirections = new 
                                        System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection>();
                                }
								System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection> a_7_1_0_loc = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection>)(o.LanguageDirections));
                                // A self-closing wrapper adds no entries; Skip consumes it.
                                if (this.Reader.IsEmptyElement) {
                                    this.Reader.Skip();
                                    break;
                                }
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations49 = 0;
								#pragma warning disable 219
                                int readerCount57 = base.ReaderCount;
								#pragma warning restore 219
                                // The inner loop reads entries until the wrapper's end tag.
                                // Entries must be LanguageDirection elements in the shared
                                // namespace.
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) & (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(this.Reader.LocalName) == (object)(this.id12_LanguageDirection) 
                                                    && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) 
                                        {
                                            if ((a_7_1_0_loc == null)) 
                                            {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                // Each entry is read with checkType true and
                                                // appended in document order.
                                                a_7_1_0_loc.Add(this.Read38_LanguageDirection(false, true));
                                            }
                                        }
                                        else {
                                            // Foreign elements inside the wrapper are reported
                                            // with no owning object and the single expected name.
                                            this.UnknownNode(null, @":LanguageDirection");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":LanguageDirection");
                                    }
                                    this.Reader.MoveToContent();
                                    // The inner loop has its own counters, so its progress check
                                    // is separate from the outer loop's.
                                    this.CheckReaderCount(ref whileIterations49, ref readerCount57);
                                }
                                // Consumes the wrapper's end tag before leaving the switch.
                                this.ReadEndElement();
                                break;
                            }
                            // Reached only when the element is not LanguageDirections. The
                            // position moves to 1 and the same element is tried against
                            // TermbaseConfiguration on the next pass.
                            whileIterations53 = 1;
                            break;
                        case 1:
                            if (((object)(this.Reader.LocalName) == (object)(this.id13_TermbaseConfiguration) 
                                        && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // TermbaseConfiguration is a single object read by Read57. As in
                                // every single-object case, the position advances whether or not
                                // the element matched.
                                o.TermbaseConfiguration = this.Read57_TermbaseConfiguration(false, true);
                            }
                            whileIterations53 = 2;
                            break;
                        case 2:
                            if (((object)(this.Reader.LocalName) == (object)(this.id14_SettingsBundles) 
                                        && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // Same nil, empty and entry handling as LanguageDirections, with
                                // SettingsBundle entries.
                                if (ReadNull())
                                 {
                                    break;
                                }
                                if ((o.SettingsBundles == null)) {
                                    o.SettingsBundles = new 
                                         System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle>();
                                }
								System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle> a_8_1_0_loc = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle>)(o.SettingsBundles));
                                if (this.Reader.IsEmptyElement)
                                 {
                                    this.Reader.Skip();
                                    break;
                                }
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations51 = 0;
								#pragma warning disable 219
                                int readerCount58 = base.ReaderCount;
								#pragma warning restore 219
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) & (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(this.Reader.LocalName) == (object)(this.id15_SettingsBundle) 
                                                    && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))
                                         {
                                            if ((a_8_1_0_loc == null))
                                             {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                // SettingsBundle entries use the same reader as the
                                                // single SettingsBundle child of ProjectListItem.
                                                a_8_1_0_loc.Add(this.Read44_SettingsBundle(false, true));
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, @":SettingsBundle");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":SettingsBundle");
                                    }
                                    this.Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations51, ref readerCount58);
                                }
                                this.ReadEndElement();
                                break;
                            }
                            // A non-matching element moves on to InitialTaskTemplate at position
                            // 3.
                            whileIterations53 = 3;
                            break;
                        case 3:
                            if (((object)(this.Reader.LocalName) == (object)(this.id16_InitialTaskTemplate) 
                                        && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // The element named InitialTaskTemplate is read by
                                // Read3_ComplexTaskTemplate, so its content follows that type's
                                // layout.
                                o.InitialTaskTemplate = this.Read3_ComplexTaskTemplate(false, true);
                            }
                            whileIterations53 = 4;
                            break;
                        case 4:
                            if (((object)(this.Reader.LocalName) == (object)(this.id17_AnalysisBands) 
                                        && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // AnalysisBands uses the same wrapper pattern, with entries read
                                // by Read58_AnalysisBand.
                                if (ReadNull())
                                 {
                                    break;
                                }
                                if ((o.AnalysisBands == null)) {
                                    o.AnalysisBands = new 
                                        System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand>();
                                }
								System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand> a_9_1_0_loc = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand>)(o.AnalysisBands));
                                if (this.Reader.IsEmptyElement) 
                                {
                                    this.Reader.Skip();
                                    break;
                                }
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations52 = 0;
								#pragma warning disable 219
                                int readerCount59 = base.ReaderCount;
								#pragma warning restore 219
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) & (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) 
                                    {
                                        if (((object)(this.Reader.LocalName) == (object)(this.id18_AnalysisBand) 
                                                    && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) 
                                        {
                                            if ((a_9_1_0_loc == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                 a_9_1_0_loc.Add(this.Read58_AnalysisBand(false, true));
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, @":AnalysisBand");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":AnalysisBand");
                                    }
                                    this.Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations52, ref readerCount59);
                                }
                                this.ReadEndElement();
                                break;
                            }
                            // A non-matching element moves on to ManualTaskTemplates at position
                            // 5.
                            whileIterations53 = 5;
                            break;
                        case 5:
                            if (((object)(this.Reader.LocalName) == (object)(this.id19_ManualTaskTemplates) 
                                        && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // ManualTaskTemplates uses the same wrapper pattern, with entries
                                // read by Read9_ManualTaskTemplate.
                                if (ReadNull())
                                 {
                                    break;
                                }
                                if ((o.ManualTaskTemplates == null)) 
                                {
                                    o.ManualTaskTemplates = new 
                                        System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>();
                                }
								System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> a_10_1_0_loc = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>)(o.ManualTaskTemplates));
                                if (this.Reader.IsEmptyElement)
                                 {
                                    this.Reader.Skip();
                                    break;
                                }
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                // The inner counters carry a suffix so they do not clash with the
                                // outer whileIterations53 and whileIterations54 declared in the
                                // same method.
                                int whileIterations53_2 = 0;
								#pragma warning disable 219
                                int readerCount61_2 = base.ReaderCount;
								#pragma warning restore 219
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) & (this.Reader.NodeType != System.Xml.XmlNodeType.None)))
                                 {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element))
                                     {
                                        if (((object)(this.Reader.LocalName) == (object)(this.id20_ManualTaskTemplate) 
                                                    && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            if ((a_10_1_0_loc == null)) 
                                                {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                 a_10_1_0_loc.Add(
                                                      this.Read9_ManualTaskTemplate(false, true));
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, @":ManualTaskTemplate");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":ManualTaskTemplate");
                                    }
                                    this.Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations53_2, 
                                                         ref readerCount61_2);
                                }
                                this.ReadEndElement();
                                break;
                            }
                            // A non-matching element moves on to Users at position 6.
                            whileIterations53 = 6;
                            break;
                        case 6:
                            if (((object)(this.Reader.LocalName) == (object)(this.id21_Users) 
                                  && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))
                             {
                                // Users uses the same wrapper pattern, with entries read by
                                // Read60_User.
                                if (ReadNull())
                                 {
                                    break;
                                }
                                if ((o.Users == null))
                                 {
                                    o.Users = new 
                                        System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.User>();
                                }
								System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.User> a_11_1_0_loc = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.User>)(o.Users));
                                if (this.Reader.IsEmptyElement) 
                                {
                                    this.Reader.Skip();
                                    break;
                                }
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations54_2 = 0;
								#pragma warning disable 219
                                int readerCount62_2 = base.ReaderCount;
								#pragma warning restore 219
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                & (this.Reader.NodeType != System.Xml.XmlNodeType.None)))
                                 {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(this.Reader.LocalName) == (object)(this.id22_User) 
                                                    && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            if ((a_11_1_0_loc == null)) {
                                                this.Reader.Skip();
                                            }
                                            else 
                                            {
                                                 a_11_1_0_loc.Add(this.Read60_User(false, true));
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, @":User");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":User");
                                    }
                                    this.Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations54_2, 
                                                          ref readerCount62_2);
                                }
                                this.ReadEndElement();
                                break;
                            }
                            // A non-matching element moves on to the last position, CascadeItem.
                            whileIterations53 = 7;
                            break;
                        case 7:
                            if (((object)(this.Reader.LocalName) == (object)(this.id23_CascadeItem) 
                                  && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))
                             {
                                // CascadeItem is the final known child. After this case the
                                // position is 8, and every further element goes to default.
                                o.CascadeItem = this.Read37_CascadeItem(false, true);
                            }
                            whileIterations53 = 8;
                            break;
                        default:
                            // Elements past the eighth position, or repeats of single-object
                            // children, are reported and skipped.
                            this.UnknownNode(((object)(o)), ((string)(null)));
                            break;
                    }
                }
                else {
                    // Non-element content between children is consumed by UnknownNode.
                    this.UnknownNode(((object)(o)), ((string)(null)));
                }
                this.Reader.MoveToContent();
                // The outer progress check runs once per pass, after the reader has moved to the
                // next content.
                this.CheckReaderCount(ref whileIterations54, ref readerCount62);
            }
            // Consumes the ProjectConfiguration end tag and returns the filled object with its
            // lists.
            this.ReadEndElement();
            return o;
        }
    }
}
