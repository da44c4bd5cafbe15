/*
 * Builds project-model objects from XML elements. Each ReadN method starts with the reader on one
 * element. It may check the element's xsi:type and xsi:nil, fills a new object from the element's
 * attributes, then walks the child elements in a fixed order, and returns with the reader past the
 * element's end tag. Child elements are read by calling the matching ReadN method, so Termbase
 * reads a TermbaseServer, which reads ServerConnectionProfile entries, and
 * PhysicalTranslationMemory reads lists of TextField entries the same way. The element readers
 * share the base class's Reader cursor and compare names by reference against the idN strings.
 * Attributes or children they do not expect go to UnknownNode, while the two string mappers throw
 * on text they do not know.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ProjectSerialization {
    using System.Collections.Generic;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// System.Xml.Serialization.XmlSerializationReader implementation.
    /// </summary>
    public partial class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader {

        /// <summary>
        /// Reads one element into a FileVersionStatus using only its FileStatusGuid and Date
        /// attributes. Every child node is passed to UnknownNode, so nothing inside the element
        /// changes the result. For example, a self-closing element that carries both attributes
        /// returns through the empty-element path with both fields set.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersionStatus Read6_FileVersionStatus(bool isNullable, bool checkType) {
            // When checkType is false, xsi:type is never looked up, so the type check below is
            // skipped and any declared type is accepted.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            // ReadNull is consulted only for nullable callers. Its result is held until after the
            // type check, so a nil element with a mismatched xsi:type still throws instead of
            // returning null.
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                // The casts to object make these reference comparisons, not string comparisons.
                // They match only when the reader's name table hands back the very string
                // instances held in the idN fields. Any other declared type is rejected, including
                // the right name in a different namespace.
                if (((((object)this.id111_FileVersionStatus) != ((object)xsiType.Name)) 
                            || (((object)this.id2_Item) != ((object)xsiType.Namespace)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // Returning here leaves the reader wherever ReadNull left it, and no object is
            // created.
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersionStatus o = new Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersionStatus();
            // One flag per mapped attribute. Once a flag is set, a repeated attribute of the same
            // name no longer matches its branch and falls through to UnknownNode, so the first
            // occurrence wins.
            bool[] paramsRead = new bool[2];
            // Attribute order in the document does not matter; each attribute is tested against
            // every unread branch in turn.
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[0] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id205_FileStatusGuid)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    // XmlConvert.ToGuid throws a FormatException on text that is not a valid GUID,
                    // which aborts the whole read.
                    o.@FileStatusGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((paramsRead[1] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id206_Date)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    // The Date text is parsed with the base class's static ToDateTime helper. Text
                    // it cannot parse throws and aborts the read.
                    o.@Date = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    paramsRead[1] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)), ":FileStatusGuid, :Date");
                }
            }
            // Moves back from the last attribute to the element node. IsEmptyElement and
            // ReadStartElement below both need the reader on the element itself.
            Reader.MoveToElement();
            // A self-closing element has no end tag. Skip moves past it, and ReadEndElement must
            // not be called for it.
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // This counter and snapshot exist only for CheckReaderCount, which lets the base class
            // notice a loop pass that fails to advance the reader.
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            // The loop stops at this element's end tag or at the end of input. Each child node,
            // element or not, is handed to UnknownNode, which consumes it.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    {
                        this.UnknownNode(((object)(o)), "");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                // Skips whitespace and comments so the loop test sees the next element, text node
                // or end tag.
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes this element's end tag and leaves the reader on whatever follows, for the
            // caller.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Maps exact, case-sensitive text to a FileRole constant. For example "Reference" gives
        /// FileRole.Reference, while "reference" or an empty string matches no case. Such text ends
        /// in the exception from CreateUnknownConstantException, which names both the text and the
        /// FileRole type.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileRole Read10_FileRole(string s) {
            switch (s) {
                case ("Unknown"):
                {
                    return Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileRole.Unknown;
                }
                case ("Translatable"):
                {
                    return Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileRole.Translatable;
                }
                case ("Localizable"):
                {
                    return Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileRole.Localizable;
                }
                case ("Reference"):
                {
                    return Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileRole.Reference;
                }
                case ("Auxiliary"):
                {
                    return Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileRole.Auxiliary;
                }
            }
            throw this.CreateUnknownConstantException(s, typeof(Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileRole));
        }

        /// <summary>
        /// Reads a SettingsGroup from its Guid, ExternalId and Name attributes, then gathers a run
        /// of Setting child elements into its Setting list.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.SettingsGroup Read20_SettingsGroup(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                // The calls in this class all pass isNullable false to their nested readers; here
                // the caller decides whether xsi:nil is honoured.
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                // Same reference check as in the other readers, against the SettingsGroup name in
                // the id2_Item namespace.
                if (((((object)this.id23_SettingsGroup) != ((object)xsiType.Name)) 
                            || (((object)this.id2_Item) != ((object)xsiType.Namespace)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.SettingsGroup o = new Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.SettingsGroup();
            // The list is created before any attribute is read. An empty or self-closing element
            // therefore still returns a group whose Setting list is empty, not null.
            if ((o.@Setting == null)) {
                o.@Setting = new List<Setting>();
            }
            // a_2_0 refers to the same list object, so adding to it fills o.Setting directly.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.Setting> a_2_0 = o.@Setting;
            // There are four flags, but only indexes 0, 1 and 3 are used for attributes. Index 2
            // is never set here.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[0] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id3_Guid)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((paramsRead[1] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id4_ExternalId)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    // ExternalId is kept as raw attribute text with no conversion, so an empty
                    // value yields an empty string.
                    o.@ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((paramsRead[3] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id69_Name)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Name = Reader.Value;
                    paramsRead[3] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :Name");
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                // An empty element returns with whatever attributes it carried and an empty
                // Setting list.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // whileIterations0 is a position in the expected child sequence, not a counter: 0
            // means Setting elements are still accepted. whileIterations0_1 is the counter handed
            // to CheckReaderCount.
            int whileIterations0 = 0;
            Reader.MoveToContent();
            int whileIterations0_1 = 0;
            int readerCount0 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // While the state is 0, a matching Setting leaves the state unchanged, so
                    // consecutive Setting elements are all added.
                    if ((whileIterations0 == 0)) {
                        if (((((object)Reader.LocalName) == ((object)this.id107_Setting)) 
                                    && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                            if ((a_2_0 == null)) {
                                Reader.Skip();
                            }
                            else {
                                // Read19_Setting is called with isNullable false and checkType
                                // true. An xsi:nil on a Setting is therefore not honoured, but a
                                // wrong xsi:type throws.
                                a_2_0.Add(this.Read19_Setting(false, true));
                            }
                        }
                        else {
                            // The first non-Setting element ends the sequence without being
                            // consumed. The next pass sees the same element in state 1 and sends
                            // it to UnknownNode. For example, children Setting, Other, Setting
                            // yield one list entry, and both Other and the second Setting reach
                            // UnknownNode.
                            whileIterations0 = 1;
                        }
                    }
                    else {
                        // Once the Setting run has ended, every later element is reported as
                        // unknown, including further Setting elements.
                        this.UnknownNode(((object)(o)), null);
                    }
                }
                else {
                    // Text and other non-element children are never part of the sequence and are
                    // consumed by UnknownNode.
                    this.UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0_1, ref readerCount0);
            }
            // Consumes the group's end tag after the whole child sequence.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a Setting from its Name attribute. Its value is the first child element, kept as a
        /// raw XmlElement in Any rather than mapped to a typed object.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.Setting Read19_Setting(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((((object)this.id107_Setting) != ((object)xsiType.Name)) 
                            || (((object)this.id2_Item) != ((object)xsiType.Namespace)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                // Read20_SettingsGroup calls this method with isNullable false, so from there this
                // null return is never reached.
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.Setting o = new Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.Setting();
            // Two flags, but only index 1 is used, for Name. A second Name attribute falls through
            // to UnknownNode.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[1] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id69_Name)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Name = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)), ":Name");
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                // A self-closing Setting returns with Any left unset.
                return o;
            }
            Reader.ReadStartElement();
            int whileIterations0 = 0;
            Reader.MoveToContent();
            int whileIterations0_1 = 0;
            int readerCount0 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((whileIterations0 == 0)) {
                        // Any element in the id2_Item namespace is captured, whatever its local
                        // name. ReadXmlNode(false) builds a DOM node from it and moves the reader
                        // past it.
                        if ((((object)Reader.NamespaceURI) == ((object)this.id2_Item))) {
                            o.@Any = ((System.Xml.XmlElement)(this.ReadXmlNode(false)));
                        }
                        // The state moves to 1 after the first element either way, so only one
                        // value is kept. If that first element is in another namespace, it is not
                        // consumed here; it reaches UnknownNode on the next pass and Any stays
                        // unset.
                        whileIterations0 = 1;
                    }
                    else {
                        // A second and any later child element is reported as unknown, so a value
                        // made of several sibling elements keeps only its first.
                        this.UnknownNode(((object)(o)), null);
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0_1, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a LanguageIndexPair from its Guid and ExternalId attributes, then an optional
        /// Language child followed by an optional IndexName child, in that order.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.LanguageIndexPair Read28_LanguageIndexPair(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((((object)this.id118_LanguageIndexPair) != ((object)xsiType.Name)) 
                            || (((object)this.id2_Item) != ((object)xsiType.Namespace)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.LanguageIndexPair o = new Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.LanguageIndexPair();
            // Four flags, of which only indexes 0 and 1 are used, for the two attributes.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[0] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id3_Guid)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((paramsRead[1] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id4_ExternalId)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)), ":Guid, :ExternalId");
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int whileIterations0 = 0;
            Reader.MoveToContent();
            int whileIterations0_1 = 0;
            int readerCount0 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // The switch walks the expected order. State 0 looks for Language, state 1
                    // looks for IndexName, and state 2 and above treat every element as unknown.
                    // Each case advances the state whether or not the element matched.
                    switch (whileIterations0) {
                        case 0:
                        {
                            if (((((object)Reader.LocalName) == ((object)this.id127_Language)) 
                                        && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                                // The nested reader leaves the cursor after the Language end tag,
                                // so the next pass sees the following sibling.
                                o.@Language = this.Read4_Language(false, true);
                            }
                            // If the first child is IndexName instead of Language, it is not
                            // consumed here. State 1 examines the same element on the next pass
                            // and reads it, and Language stays null.
                            whileIterations0 = 1;
                            break;
                        }
                        case 1:
                        {
                            if (((((object)Reader.LocalName) == ((object)this.id207_IndexName)) 
                                        && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                                // ReadElementString returns the element's text content and moves
                                // past it. It throws if the element contains child elements.
                                o.@IndexName = Reader.ReadElementString();
                            }
                            whileIterations0 = 2;
                            break;
                        }
                        // A second Language, a second IndexName, or anything after IndexName ends
                        // up here.
                        default:
                        {
                            this.UnknownNode(((object)(o)), null);
                            break;
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0_1, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a Language from its Guid, ExternalId, SettingsGroupGuid and Lcid attributes, plus
        /// an optional WordCountInformation child.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.Language Read4_Language(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((((object)this.id127_Language) != ((object)xsiType.Name)) 
                            || (((object)this.id2_Item) != ((object)xsiType.Namespace)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.Language o = new Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.Language();
            // Five flags, with indexes 0, 1, 2 and 4 used for attributes. Index 3 is never set
            // here.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[0] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id3_Guid)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((paramsRead[1] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id4_ExternalId)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((paramsRead[2] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id178_SettingsGroupGuid)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    // SettingsGroupGuid must parse as a GUID. Bad text throws, just as it does for
                    // Guid.
                    o.@SettingsGroupGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (((paramsRead[4] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id208_Lcid)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    // XmlConvert.ToInt32 throws on non-numeric text, and on values outside the
                    // Int32 range such as "2147483648". Any in-range number is stored unchanged.
                    o.@Lcid = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[4] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :SettingsGroupGuid, :Lcid");
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int whileIterations0 = 0;
            Reader.MoveToContent();
            int whileIterations0_1 = 0;
            int readerCount0 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Only the first child element is tested for WordCountInformation, and the
                    // state moves to 1 after it either way. A different first element stays
                    // unconsumed and is reported as unknown on the next pass.
                    if ((whileIterations0 == 0)) {
                        if (((((object)Reader.LocalName) == ((object)this.id112_WordCountInformation)) 
                                    && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                            o.@WordCountInformation = this.Read3_WordCountInformation(false, true);
                        }
                        whileIterations0 = 1;
                    }
                    else {
                        // A second and any later child element is reported as unknown.
                        this.UnknownNode(((object)(o)), null);
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0_1, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a Termbase from its Guid, ExternalId and Name attributes, then an optional
        /// TermbaseServer child read by Read34_TermbaseServer.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.Termbase Read35_Termbase(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((((object)this.id19_Termbase) != ((object)xsiType.Name)) 
                            || (((object)this.id2_Item) != ((object)xsiType.Namespace)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.Termbase o = new Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.Termbase();
            // Of the four flags, index 2 is never set by any attribute.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[0] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id3_Guid)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((paramsRead[1] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id4_ExternalId)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((paramsRead[3] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id69_Name)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Name = Reader.Value;
                    paramsRead[3] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :Name");
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int whileIterations0 = 0;
            Reader.MoveToContent();
            int whileIterations0_1 = 0;
            int readerCount0 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Only the first child is tested for TermbaseServer. If it is something else,
                    // TermbaseServer stays unset and that element goes to UnknownNode on the next
                    // pass.
                    if ((whileIterations0 == 0)) {
                        if (((((object)Reader.LocalName) == ((object)this.id115_TermbaseServer)) 
                                    && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                            // Read34_TermbaseServer consumes the whole nested element, including
                            // its Profiles wrapper, and leaves the cursor after its end tag.
                            o.@TermbaseServer = this.Read34_TermbaseServer(false, true);
                        }
                        whileIterations0 = 1;
                    }
                    else {
                        this.UnknownNode(((object)(o)), null);
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0_1, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a TermbaseServer from its Guid, ExternalId, DefaultProfileGuid and Name
        /// attributes, then a Profiles wrapper element whose Profile children become
        /// ServerConnectionProfile entries.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.TermbaseServer Read34_TermbaseServer(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((((object)this.id115_TermbaseServer) != ((object)xsiType.Name)) 
                            || (((object)this.id2_Item) != ((object)xsiType.Namespace)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.TermbaseServer o = new Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.TermbaseServer();
            // Creating the list first means a server with no Profiles wrapper, or with an empty or
            // nil one, returns an empty list rather than null.
            if ((o.@Profiles == null)) {
                o.@Profiles = new List<ServerConnectionProfile>();
            }
            // Indexes 0, 1, 3 and 4 are used for attributes; index 2 is left unset.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[0] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id3_Guid)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((paramsRead[1] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id4_ExternalId)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((paramsRead[3] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id209_DefaultProfileGuid)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    // DefaultProfileGuid is only parsed and stored. Nothing here checks that it
                    // matches the Guid of any profile read below.
                    o.@DefaultProfileGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (((paramsRead[4] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id69_Name)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Name = Reader.Value;
                    paramsRead[4] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :DefaultProfileGuid, :Name");
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int whileIterations0 = 0;
            Reader.MoveToContent();
            int whileIterations0_1 = 0;
            int readerCount0 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((whileIterations0 == 0)) {
                        // A matching Profiles wrapper keeps the state at 0. A second Profiles
                        // wrapper therefore appends to the same list instead of replacing it.
                        if (((((object)Reader.LocalName) == ((object)this.id210_Profiles)) 
                                    && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                            // ReadNull checks the wrapper for xsi:nil. When the wrapper is marked
                            // nil, nothing from it is added to the list.
                            if ((this.ReadNull() == false)) {
                                if ((o.@Profiles == null)) {
                                    o.@Profiles = new List<ServerConnectionProfile>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ServerConnectionProfile> a_2_0_0 = o.@Profiles;
                                // An empty wrapper such as <Profiles/> is skipped and adds no
                                // entries.
                                if ((Reader.IsEmptyElement == true)) {
                                    Reader.Skip();
                                }
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    // The inner loop has its own counter and snapshot, so its
                                    // progress check is kept apart from the outer loop's.
                                    int whileIterations1 = 0;
                                    int readerCount1 = base.ReaderCount;
                                    while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                        if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                            // Only Profile elements in the id2_Item namespace
                                            // become entries. Other elements and any text inside
                                            // the wrapper go to UnknownNode with no owning object,
                                            // and the loop continues. For example, Profile, an
                                            // unexpected element, then Profile gives two entries.
                                            if (((object)Reader.LocalName) == ((object)this.id143_Profile)) {
                                                if (((object)Reader.NamespaceURI) == ((object)this.id2_Item)) {
                                                    if ((a_2_0_0 == null)) {
                                                        Reader.Skip();
                                                    }
                                                    else {
                                                        // Each entry is read with isNullable false and
                                                        // checkType true, and is appended in document order.
                                                        a_2_0_0.Add(this.Read13_ServerConnectionProfile(false, true));
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, ":Profile");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":Profile");
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, ":Profile");
                                        }
                                        Reader.MoveToContent();
                                        this.CheckReaderCount(ref whileIterations1, ref readerCount1);
                                    }
                                    // Closes the wrapper. The outer loop then resumes at the
                                    // wrapper's next sibling, still in state 0.
                                    ReadEndElement();
                                }
                            }
                        }
                        else {
                            // The first element that is not a Profiles wrapper ends the sequence
                            // without being consumed. It is reported as unknown on the next pass.
                            whileIterations0 = 1;
                        }
                    }
                    else {
                        this.UnknownNode(((object)(o)), null);
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0_1, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a ServerConnectionProfile entirely from its seven attributes. The Type text is
        /// mapped by Read12_ServerType, and any child content is reported as unknown.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ServerConnectionProfile Read13_ServerConnectionProfile(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((((object)this.id121_ServerConnectionProfile) != ((object)xsiType.Name)) 
                            || (((object)this.id2_Item) != ((object)xsiType.Namespace)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ServerConnectionProfile o = new Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ServerConnectionProfile();
            // Seven flags, one for each attribute branch, indexes 0 to 6.
            bool[] paramsRead = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[0] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id3_Guid)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((paramsRead[1] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id4_ExternalId)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((paramsRead[2] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id69_Name)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Name = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((paramsRead[3] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id172_Type)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    // An unrecognised Type value makes Read12_ServerType throw. The whole read is
                    // aborted rather than Type being left at a default.
                    o.@Type = this.Read12_ServerType(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (((paramsRead[4] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id211_Server)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    // Server is stored as raw text; no host or address check is made here.
                    o.@Server = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (((paramsRead[5] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id212_Port)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    // ToInt32 accepts any Int32, so numbers outside the usual port range, such as
                    // -1 or 70000, pass through unchanged. Only non-numeric or overflowing text
                    // throws.
                    o.@Port = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[5] = true;
                }
                else if (((paramsRead[6] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id213_UseSecureConnection)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    // XmlConvert.ToBoolean accepts "true", "false", "1" and "0", with surrounding
                    // whitespace trimmed. It throws on anything else, such as "True" or "yes".
                    o.@UseSecureConnection = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[6] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :Name, :Type, :Server, :Port, :UseSecureConnection");
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            // A profile carries no child data, so every child node is passed to UnknownNode and
            // consumed.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Maps exact text to a ServerType constant. Matching is ordinal and case-sensitive, so
        /// "termbaseserver" throws through CreateUnknownConstantException just as an unlisted name
        /// does.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ServerType Read12_ServerType(string s) {
            switch (s) {
                case ("SynergyServer"):
                {
                    return Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ServerType.SynergyServer;
                }
                case ("TranslationMemoryServer"):
                {
                    return Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ServerType.TranslationMemoryServer;
                }
                case ("AnywhereTranslationMemoryServer"):
                {
                    return Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ServerType.AnywhereTranslationMemoryServer;
                }
                case ("TermbaseServer"):
                {
                    return Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ServerType.TermbaseServer;
                }
                case ("AnywhereTermbaseServer"):
                {
                    return Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ServerType.AnywhereTermbaseServer;
                }
            }
            throw this.CreateUnknownConstantException(s, typeof(Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ServerType));
        }

        /// <summary>
        /// Reads a PhysicalTranslationMemory from nine attributes, then up to three child parts in
        /// fixed order: a TranslationMemoryServer, an Attributes wrapper of Attribute entries, and
        /// a TextFields wrapper of TextField entries.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.PhysicalTranslationMemory Read18_PhysicalTranslationMemory(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((((object)this.id123_PhysicalTranslationMemory) != ((object)xsiType.Name)) 
                            || (((object)this.id2_Item) != ((object)xsiType.Namespace)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.PhysicalTranslationMemory o = new Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.PhysicalTranslationMemory();
            // Both lists exist before any reading. A missing, empty or nil wrapper therefore
            // leaves an empty list, not null.
            if ((o.@Attributes == null)) {
                o.@Attributes = new List<Attribute>();
            }
            if ((o.@TextFields == null)) {
                o.@TextFields = new List<TextField>();
            }
            // Twelve flags, with indexes 0, 1 and 5 to 11 used for attributes. Indexes 2 to 4 are
            // never set here.
            bool[] paramsRead = new bool[12];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[0] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id3_Guid)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((paramsRead[1] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id4_ExternalId)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((paramsRead[5] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id46_Path)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Path = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (((paramsRead[6] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id214_DatabaseServerName)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@DatabaseServerName = Reader.Value;
                    paramsRead[6] = true;
                }
                else if (((paramsRead[7] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id215_Container)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Container = Reader.Value;
                    paramsRead[7] = true;
                }
                else if (((paramsRead[8] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id216_Loaded)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    // Loaded follows the XmlConvert.ToBoolean rules: only "true", "false", "1" or
                    // "0" are accepted.
                    o.@Loaded = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[8] = true;
                }
                else if (((paramsRead[9] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id69_Name)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Name = Reader.Value;
                    paramsRead[9] = true;
                }
                else if (((paramsRead[10] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id12_TargetLanguage)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    // TargetLanguage is stored as an Int32 parsed from the attribute text.
                    // Non-numeric text throws.
                    o.@TargetLanguage = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[10] = true;
                }
                else if (((paramsRead[11] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id172_Type)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Type = this.Read17_PhysicalTranslationMemoryType(Reader.Value);
                    paramsRead[11] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :Path, :DatabaseServerName, :Container, :Loaded, :Name, :TargetLanguage, :Type");
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int whileIterations0 = 0;
            Reader.MoveToContent();
            int whileIterations0_1 = 0;
            int readerCount0 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // States 0, 1 and 2 expect TranslationMemoryServer, Attributes and TextFields.
                    // State 0 moves on after one element, while states 1 and 2 stay put as long as
                    // their wrapper keeps matching. For example, with children TextFields then
                    // TranslationMemoryServer: state 0 moves to 1 without consuming, state 1 moves
                    // to 2, state 2 reads TextFields, and the later TranslationMemoryServer hits
                    // default.
                    switch (whileIterations0) {
                        case 0:
                        {
                            if (((((object)Reader.LocalName) == ((object)this.id122_TranslationMemoryServer)) 
                                        && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                                o.@TranslationMemoryServer = this.Read14_TranslationMemoryServer(false, true);
                            }
                            whileIterations0 = 1;
                            break;
                        }
                        case 1:
                        {
                            if (((((object)Reader.LocalName) == ((object)this.id217_Attributes)) 
                                        && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                                if ((this.ReadNull() == false)) {
                                    if ((o.@Attributes == null)) {
                                        o.@Attributes = new List<Attribute>();
                                    }
                                    // a_3_0_0 refers to the same list object as o.Attributes, so
                                    // entries land on the object directly. A second Attributes
                                    // wrapper appends to it.
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.Attribute> a_3_0_0 = o.@Attributes;
                                    if ((Reader.IsEmptyElement == true)) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        // The Attributes inner loop has its own progress counter,
                                        // separate from the outer loop's.
                                        int whileIterations1 = 0;
                                        int readerCount1 = base.ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                // Inside the wrapper, only Attribute elements in the
                                                // id2_Item namespace become entries, read by
                                                // Read15_Attribute in document order. Everything
                                                // else is reported with no owning object.
                                                if (((object)Reader.LocalName) == ((object)this.id109_Attribute)) {
                                                    if (((object)Reader.NamespaceURI) == ((object)this.id2_Item)) {
                                                        if ((a_3_0_0 == null)) {
                                                            Reader.Skip();
                                                        }
                                                        else {
                                                            a_3_0_0.Add(this.Read15_Attribute(false, true));
                                                        }
                                                    }
                                                    else {
                                                        this.UnknownNode(null, ":Attribute");
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, ":Attribute");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":Attribute");
                                            }
                                            Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations1, ref readerCount1);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // An element other than Attributes ends state 1 without being
                                // consumed. The same element is tested against TextFields on the
                                // next pass.
                                whileIterations0 = 2;
                            }
                            break;
                        }
                        case 2:
                        {
                            if (((((object)Reader.LocalName) == ((object)this.id218_TextFields)) 
                                        && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                                // A TextFields wrapper marked xsi:nil adds nothing, and the
                                // pre-created list stays as it was.
                                if ((this.ReadNull() == false)) {
                                    if ((o.@TextFields == null)) {
                                        o.@TextFields = new List<TextField>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.TextField> a_4_0_0 = o.@TextFields;
                                    if ((Reader.IsEmptyElement == true)) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        // The TextFields inner loop uses its own counter pair,
                                        // distinct from those of the Attributes loop and the outer
                                        // loop.
                                        int whileIterations2 = 0;
                                        int readerCount2 = base.ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                // TextField entries use the same filter: both the
                                                // local name and the namespace must match before
                                                // Read16_TextField is called.
                                                if (((object)Reader.LocalName) == ((object)this.id108_TextField)) {
                                                    if (((object)Reader.NamespaceURI) == ((object)this.id2_Item)) {
                                                        if ((a_4_0_0 == null)) {
                                                            Reader.Skip();
                                                        }
                                                        else {
                                                            a_4_0_0.Add(this.Read16_TextField(false, true));
                                                        }
                                                    }
                                                    else {
                                                        this.UnknownNode(null, ":TextField");
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, ":TextField");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":TextField");
                                            }
                                            Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations2, ref readerCount2);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // After state 3 nothing more is expected. The unconsumed element
                                // goes to the default case on the next pass and is reported as
                                // unknown.
                                whileIterations0 = 3;
                            }
                            break;
                        }
                        default:
                        {
                            this.UnknownNode(((object)(o)), null);
                            break;
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0_1, ref readerCount0);
            }
            // Closes the translation memory element after all three parts, or after whatever
            // subset of them was present.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a TextField from its single Name attribute. It has no child data, so every child
        /// node is handed to UnknownNode.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.TextField Read16_TextField(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((((object)this.id108_TextField) != ((object)xsiType.Name)) 
                            || (((object)this.id2_Item) != ((object)xsiType.Namespace)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.TextField o = new Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.TextField();
            // A single flag: a second Name attribute falls through to UnknownNode, and the first
            // value is kept.
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (((paramsRead[0] == false) 
                            && (((object)Reader.LocalName) == ((object)this.id69_Name)) 
                            && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    o.@Name = Reader.Value;
                    paramsRead[0] = true;
                }
                else if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)), ":Name");
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                // A self-closing TextField is the usual form, since the field has no content to
                // read.
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the end tag, so the calling TextFields loop resumes at the next sibling.
            ReadEndElement();
            return o;
        }
    }
}
