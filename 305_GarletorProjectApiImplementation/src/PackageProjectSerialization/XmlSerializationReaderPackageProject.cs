/*
 * Builds a PackageProject object graph from XML by walking the base class's Reader forward once,
 * without rewinding. Read78_PackageProject first reads the root element's attributes into scalar
 * properties. It then consumes the child elements through a state machine that accepts them in one
 * fixed order, handing nested elements to other Read methods, among them
 * Read76_PackageLicenseInfo, Read75_PackageLicenseInfoGrant and Read63_TaskRef. Each Read method
 * expects the reader on the start tag of its element and leaves it past that element's end, so the
 * calls nest the way the XML does. Element and attribute names are matched against the id fields
 * by reference, and anything unmatched goes to UnknownNode.
 */
namespace Garletor.ProjectApi.Implementation.XmlSerialization.PackageProjectSerialization {
    using Garletor.ProjectApi.Implementation.Xml;
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    public partial class XmlSerializationReaderPackageProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Reads one PackageProject element. isNullable lets an element marked nil yield null, and
        /// checkType turns on the xsi:type check. The caller must place the reader on the element's
        /// start tag; on return the reader sits after its end tag, or after the self-closing tag.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.PackageProject Read78_PackageProject(bool isNullable, bool checkType) {
            // xsi:type is fetched only when checkType is set; if the attribute is missing, xsiType
            // stays null and the type check below is skipped.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // ReadNull is consulted only for nullable callers, so a non-nullable read of an
                // element marked nil still builds and fills an object.
                isNull = this.ReadNull();
            }
            // An xsi:type whose name or namespace is not the same string instance as the expected
            // id field throws, so a type other than the expected one is refused rather than read
            // into this class.
            if ((checkType && (!(xsiType == null)))) {
                if ((((object)xsiType.Name != (object)this.id2_Item)  
                            || ((object)xsiType.Namespace != (object)this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // The nil check comes after the type check, so a nil element with a mismatched
            // xsi:type still throws instead of returning null.
            if (isNull) {
                return null;
            }
            // The collection properties are filled in before any XML is read. The returned object
            // therefore has non-null lists even when the matching wrapper elements are absent,
            // empty or nil.
            Garletor.ProjectApi.Implementation.Xml.PackageProject o = new Garletor.ProjectApi.Implementation.Xml.PackageProject();
            // Most properties are declared on ProjectConfiguration, Project, GenericItem or
            // GenericItemWithSettings and are reached through casts of o; the Package properties
            // and PackageTasks are set on o directly.
            if (((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).LanguageDirections == null) {
                ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).LanguageDirections = new List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection> a_1_0 = ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).LanguageDirections;
            if (((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).SettingsBundles == null) {
                ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).SettingsBundles = new List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle> a_2_0 = ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).SettingsBundles;
            if (((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).AnalysisBands == null) {
                ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).AnalysisBands = new List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand> a_3_0 = ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).AnalysisBands;
            if (((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).ManualTaskTemplates == null) {
                ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).ManualTaskTemplates = new List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> a_4_0 = ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).ManualTaskTemplates;
            if (((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).Users == null) {
                ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).Users = new List<Garletor.ProjectApi.Implementation.Xml.User>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.User> a_5_0 = ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).Users;
            if (((Garletor.ProjectApi.Implementation.Xml.Project)(o)).ProjectFiles == null) {
                ((Garletor.ProjectApi.Implementation.Xml.Project)(o)).ProjectFiles = new List<Garletor.ProjectApi.Implementation.Xml.ProjectFile>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectFile> a_31_0 = ((Garletor.ProjectApi.Implementation.Xml.Project)(o)).ProjectFiles;
            // PackageTasks belongs to PackageProject itself, so no cast is needed for it.
            if (o.PackageTasks == null) {
                o.PackageTasks = new List<Garletor.ProjectApi.Implementation.Xml.TaskRef>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskRef> a_36_0 = o.PackageTasks;
            // Each slot flags an attribute already taken. A second occurrence of the same
            // attribute fails its slot test and falls through to the xmlns check and UnknownNode,
            // so the first value is kept. Slot numbers are indexes into this array, not positions
            // in the XML.
            bool[] paramsRead = new bool[29];
            // Attributes may come in any order; on each pass the current attribute is tested
            // against every expected name in turn.
            while (this.Reader.MoveToNextAttribute()) {
                // Names are compared as object references, not by string content. A match
                // therefore depends on the reader returning the same string instance held in the
                // id field. An attribute whose namespace is not the id2_Item instance never
                // matches.
                if (paramsRead[0] == false && ((object)this.Reader.LocalName == (object)this.id3_Guid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else if (paramsRead[1] == false && ((object)this.Reader.LocalName == (object)this.id4_ExternalId && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else if (paramsRead[2] == false && ((object)this.Reader.LocalName == (object)this.id5_SettingsBundleGuid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings)(o)).SettingsBundleGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[2] = true;
                }
                else if (paramsRead[11] == false && ((object)this.Reader.LocalName == (object)this.id6_LanguageResourceFilePath && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).LanguageResourceFilePath = this.Reader.Value;
                    paramsRead[11] = true;
                }
                else if (paramsRead[18] == false && ((object)this.Reader.LocalName == (object)this.id7_Version && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Project)(o)).Version = this.Reader.Value;
                    paramsRead[18] = true;
                }
                else if (paramsRead[19] == false && ((object)this.Reader.LocalName == (object)this.id8_Owner && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Project)(o)).Owner = this.Reader.Value;
                    paramsRead[19] = true;
                }
                else if (paramsRead[20] == false && ((object)this.Reader.LocalName == (object)this.id9_ProjectTemplateGuid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Project)(o)).ProjectTemplateGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[20] = true;
                }
                else if (paramsRead[21] == false && ((object)this.Reader.LocalName == (object)this.id10_ReferenceProjectGuid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Project)(o)).ReferenceProjectGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[21] = true;
                }
                else if (paramsRead[24] == false && ((object)this.Reader.LocalName == (object)this.id11_PackageCreatedAt && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // ToDateTime parses the text as an XML Schema dateTime; malformed text throws
                    // and ends the read.
                    o.PackageCreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                    paramsRead[24] = true;
                }
                else if (paramsRead[25] == false && ((object)this.Reader.LocalName == (object)this.id12_PackageCreatedBy && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // PackageCreatedBy and Comment keep the attribute text unchanged.
                    o.PackageCreatedBy = this.Reader.Value;
                    paramsRead[25] = true;
                }
                else if (paramsRead[26] == false && ((object)this.Reader.LocalName == (object)this.id13_Comment && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    o.Comment = this.Reader.Value;
                    paramsRead[26] = true;
                }
                else if (paramsRead[27] == false && ((object)this.Reader.LocalName == (object)this.id14_PackageGuid && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // PackageGuid is parsed like the other GUID attributes, so malformed text
                    // throws here too.
                    o.PackageGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[27] = true;
                }
                else if (paramsRead[28] == false && ((object)this.Reader.LocalName == (object)this.id15_PackageType && (object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                    // The raw attribute text is handed to Read77_PackageType for conversion.
                    o.PackageType = this.Read77_PackageType(this.Reader.Value);
                    paramsRead[28] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    // The string lists the expected attribute names, which UnknownNode uses when
                    // it reports the unexpected attribute.
                    this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :SettingsBundleGuid, :LanguageResourceFilePath, :Version, :Owner, :ProjectTemplateGuid, :ReferenceProjectGuid, :PackageCreatedAt, :PackageCreatedBy, :Comment, :PackageGuid, :PackageType");
                }
            }
            // Walking the attributes leaves the reader on the last one. It must return to the
            // element node before IsEmptyElement and ReadStartElement can work.
            this.Reader.MoveToElement();
            // A self-closing element carries only attributes. Skip moves past it, and the object
            // is returned with every list still empty.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            // Steps into the element's content; ReadEndElement at the end of the method balances
            // this call.
            this.Reader.ReadStartElement();
            // state0 records which child element is expected next: 0 is LanguageDirections, 15 is
            // PackageLicenseInfo, and 16 means every slot has passed.
            int state0 = 0;
            // MoveToContent skips whitespace, comments and processing instructions, so the loop
            // sees only elements, text or the end tag.
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            // whileIterations0 and readerCount0 are passed to CheckReaderCount on every pass, so
            // the base class can detect a loop that no longer moves the reader.
            int readerCount0 = base.ReaderCount;
            // The loop stops at this element's end tag, or at end of input (None), so truncated
            // XML stops the loop instead of letting it spin.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // An element that does not match its state is not consumed. The case only
                    // advances state0 and breaks, so the same element is tested against the next
                    // state on the next pass. For example, if the first child is
                    // GeneralProjectInfo, states 0 to 7 each advance without reading, case 8 reads
                    // it, and state0 ends at 9. An element that arrives after its slot has passed
                    // runs through to the default case.
                    switch (state0) {
                        case 0:
                            // In this collection case, a matching wrapper leaves state0 at 0. A
                            // second LanguageDirections wrapper right after the first is therefore
                            // read into the same list rather than replacing it.
                            if ((((object)this.Reader.LocalName == (object)this.id16_LanguageDirections) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                // ReadNull returns true for a wrapper marked xsi:nil. The list is
                                // then left as it was, and state0 does not advance.
                                if (this.ReadNull()) {
                                    break;
                                }
                                // Reuses the list created before parsing, so items from every
                                // LanguageDirections wrapper collect in one list.
                                if (((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).LanguageDirections == null) {
                                    ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).LanguageDirections = new List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection> a_1_1 = ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).LanguageDirections;
                                // An empty wrapper such as <LanguageDirections/> adds nothing;
                                // Skip moves past it.
                                if (this.Reader.IsEmptyElement) {
                                    this.Reader.Skip();
                                    break;
                                }
                                // Enters the wrapper. The ReadEndElement below balances this call,
                                // because the inner loop ends only on the wrapper's end tag or at
                                // end of input.
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = base.ReaderCount;
                                // Reads the wrapper's children until its end tag. Each
                                // LanguageDirection element becomes one list entry through
                                // Read38_LanguageDirection, which is called with isNullable false
                                // and checkType true.
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if ((((object)this.Reader.LocalName == (object)this.id17_LanguageDirection) 
                                                    && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                            if ((a_1_1 == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                a_1_1.Add(this.Read38_LanguageDirection(false, true));
                                            }
                                        }
                                        else {
                                            // Any other child element inside the wrapper is
                                            // reported with LanguageDirection as the only expected
                                            // name; the branch below does the same for text and
                                            // other non-element nodes.
                                            this.UnknownNode(null, @":LanguageDirection");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":LanguageDirection");
                                    }
                                    // After each child, the reader moves past whitespace and
                                    // comments so the loop condition sees the next real node.
                                    this.Reader.MoveToContent();
                                    base.CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                                // Consumes the wrapper's end tag, leaving the reader on the next
                                // sibling for the outer loop.
                                this.ReadEndElement();
                                break;
                            }
                            // Reached only when the current element is not LanguageDirections; the
                            // state advances without consuming the element.
                            state0 = 1;
                            break;
                        case 1:
                            // A single-object case reads at most one element: on a match it is
                            // read and state0 moves on. A second TermbaseConfiguration would
                            // therefore fall through states 2 to 15 to the default case and be
                            // reported.
                            if ((((object)this.Reader.LocalName == (object)this.id18_TermbaseConfiguration) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).TermbaseConfiguration = this.Read57_TermbaseConfiguration(false, true);
                            }
                            state0 = 2;
                            break;
                        case 2:
                            // SettingsBundles follows the LanguageDirections collection pattern,
                            // with Read44_SettingsBundle reading each SettingsBundle child.
                            if ((((object)this.Reader.LocalName == (object)this.id19_SettingsBundles) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                if (this.ReadNull()) {
                                    break;
                                }
                                if (((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).SettingsBundles == null) {
                                    ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).SettingsBundles = new List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle> a_2_1 = ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).SettingsBundles;
                                // An empty SettingsBundles wrapper leaves the pre-created list
                                // empty.
                                if (this.Reader.IsEmptyElement) {
                                    this.Reader.Skip();
                                    break;
                                }
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = base.ReaderCount;
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if ((((object)this.Reader.LocalName == (object)this.id20_SettingsBundle) 
                                                    && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                            if ((a_2_1 == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                a_2_1.Add(this.Read44_SettingsBundle(false, true));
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
                                    base.CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                this.ReadEndElement();
                                break;
                            }
                            state0 = 3;
                            break;
                        case 3:
                            // InitialTaskTemplate is read by Read3_ComplexTaskTemplate whether or
                            // not the element matched; the state advances either way.
                            if ((((object)this.Reader.LocalName == (object)this.id21_InitialTaskTemplate) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).InitialTaskTemplate = this.Read3_ComplexTaskTemplate(false, true);
                            }
                            state0 = 4;
                            break;
                        case 4:
                            // AnalysisBands uses the same collection pattern, with each
                            // AnalysisBand child read by Read58_AnalysisBand.
                            if ((((object)this.Reader.LocalName == (object)this.id22_AnalysisBands) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                if (this.ReadNull()) {
                                    break;
                                }
                                if (((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).AnalysisBands == null) {
                                    ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).AnalysisBands = new List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand> a_3_1 = ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).AnalysisBands;
                                if (this.Reader.IsEmptyElement) {
                                    this.Reader.Skip();
                                    break;
                                }
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations3 = 0;
                                int readerCount3 = base.ReaderCount;
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if ((((object)this.Reader.LocalName == (object)this.id23_AnalysisBand) 
                                                    && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                            if ((a_3_1 == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                a_3_1.Add(this.Read58_AnalysisBand(false, true));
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
                                    base.CheckReaderCount(ref whileIterations3, ref readerCount3);
                                }
                                this.ReadEndElement();
                                break;
                            }
                            state0 = 5;
                            break;
                        case 5:
                            // ManualTaskTemplates uses the same collection pattern, with each
                            // ManualTaskTemplate child read by Read9_ManualTaskTemplate.
                            if ((((object)this.Reader.LocalName == (object)this.id24_ManualTaskTemplates) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                if (this.ReadNull()) {
                                    break;
                                }
                                if (((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).ManualTaskTemplates == null) {
                                    ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).ManualTaskTemplates = new List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> a_4_1 = ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).ManualTaskTemplates;
                                if (this.Reader.IsEmptyElement) {
                                    this.Reader.Skip();
                                    break;
                                }
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations4 = 0;
                                int readerCount4 = base.ReaderCount;
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if ((((object)this.Reader.LocalName == (object)this.id25_ManualTaskTemplate) 
                                                    && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                            if ((a_4_1 == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                a_4_1.Add(this.Read9_ManualTaskTemplate(false, true));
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
                                    base.CheckReaderCount(ref whileIterations4, ref readerCount4);
                                }
                                this.ReadEndElement();
                                break;
                            }
                            state0 = 6;
                            break;
                        case 6:
                            // Users uses the same collection pattern, with each User child read by
                            // Read60_User.
                            if ((((object)this.Reader.LocalName == (object)this.id26_Users) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                if (this.ReadNull()) {
                                    break;
                                }
                                if (((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).Users == null) {
                                    ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).Users = new List<Garletor.ProjectApi.Implementation.Xml.User>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.User> a_5_1 = ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).Users;
                                if (this.Reader.IsEmptyElement) {
                                    this.Reader.Skip();
                                    break;
                                }
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations5 = 0;
                                int readerCount5 = base.ReaderCount;
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if ((((object)this.Reader.LocalName == (object)this.id27_User) 
                                                    && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                            if ((a_5_1 == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                a_5_1.Add(this.Read60_User(false, true));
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
                                    base.CheckReaderCount(ref whileIterations5, ref readerCount5);
                                }
                                this.ReadEndElement();
                                break;
                            }
                            state0 = 7;
                            break;
                        case 7:
                            // CascadeItem is the last element set through the ProjectConfiguration
                            // cast; states 8 to 13 fill properties reached through the Project
                            // cast.
                            if ((((object)this.Reader.LocalName == (object)this.id28_CascadeItem) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                ((Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).CascadeItem = this.Read37_CascadeItem(false, true);
                            }
                            state0 = 8;
                            break;
                        case 8:
                            // GeneralProjectInfo is read as one object by
                            // Read47_GeneralProjectInfo.
                            if ((((object)this.Reader.LocalName == (object)this.id29_GeneralProjectInfo) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                ((Garletor.ProjectApi.Implementation.Xml.Project)(o)).GeneralProjectInfo = this.Read47_GeneralProjectInfo(false, true);
                            }
                            state0 = 9;
                            break;
                        case 9:
                            // ReadElementString takes the element's text and moves past it; it
                            // throws if the element holds child elements.
                            if ((((object)this.Reader.LocalName == (object)this.id30_SourceLanguageCode) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                ((Garletor.ProjectApi.Implementation.Xml.Project)(o)).SourceLanguageCode = this.Reader.ReadElementString();
                            }
                            state0 = 10;
                            break;
                        case 10:
                            // ProjectFiles uses the collection pattern with Read41_ProjectFile;
                            // unlike the lists above, this list belongs to Project.
                            if ((((object)this.Reader.LocalName == (object)this.id31_ProjectFiles) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                if (this.ReadNull()) {
                                    break;
                                }
                                if (((Garletor.ProjectApi.Implementation.Xml.Project)(o)).ProjectFiles == null) {
                                    ((Garletor.ProjectApi.Implementation.Xml.Project)(o)).ProjectFiles = new List<Garletor.ProjectApi.Implementation.Xml.ProjectFile>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectFile> a_31_1 = ((Garletor.ProjectApi.Implementation.Xml.Project)(o)).ProjectFiles;
                                if (this.Reader.IsEmptyElement) {
                                    this.Reader.Skip();
                                    break;
                                }
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations6 = 0;
                                int readerCount6 = base.ReaderCount;
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if ((((object)this.Reader.LocalName == (object)this.id32_ProjectFile) 
                                                    && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                            if ((a_31_1 == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                a_31_1.Add(this.Read41_ProjectFile(false, true));
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, @":ProjectFile");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":ProjectFile");
                                    }
                                    this.Reader.MoveToContent();
                                    base.CheckReaderCount(ref whileIterations6, ref readerCount6);
                                }
                                this.ReadEndElement();
                                break;
                            }
                            state0 = 11;
                            break;
                        case 11:
                            // WordCountStatistics is read as one object by
                            // Read27_WordCountStatistics.
                            if ((((object)this.Reader.LocalName == (object)this.id33_WordCountStatistics) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                ((Garletor.ProjectApi.Implementation.Xml.Project)(o)).WordCountStatistics = this.Read27_WordCountStatistics(false, true);
                            }
                            state0 = 12;
                            break;
                        case 12:
                            // Tasks is read as one object by Read62_ProjectTasks, unlike
                            // PackageTasks below, which is a list of TaskRef items.
                            if ((((object)this.Reader.LocalName == (object)this.id34_Tasks) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                ((Garletor.ProjectApi.Implementation.Xml.Project)(o)).Tasks = this.Read62_ProjectTasks(false, true);
                            }
                            state0 = 13;
                            break;
                        case 13:
                            // PackageOperations is read as one object by Read73_PackageOperations.
                            if ((((object)this.Reader.LocalName == (object)this.id35_PackageOperations) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                ((Garletor.ProjectApi.Implementation.Xml.Project)(o)).PackageOperations = this.Read73_PackageOperations(false, true);
                            }
                            state0 = 14;
                            break;
                        case 14:
                            // PackageTasks uses the collection pattern; each TaskRef child is read
                            // by Read63_TaskRef, defined below.
                            if ((((object)this.Reader.LocalName == (object)this.id36_PackageTasks) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                if (this.ReadNull()) {
                                    break;
                                }
                                if (o.PackageTasks == null) {
                                    o.PackageTasks = new List<Garletor.ProjectApi.Implementation.Xml.TaskRef>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskRef> a_36_1 = o.PackageTasks;
                                if (this.Reader.IsEmptyElement) {
                                    this.Reader.Skip();
                                    break;
                                }
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations7 = 0;
                                int readerCount7 = base.ReaderCount;
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if ((((object)this.Reader.LocalName == (object)this.id37_TaskRef) 
                                                    && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                            if ((a_36_1 == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                a_36_1.Add(this.Read63_TaskRef(false, true));
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, @":TaskRef");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":TaskRef");
                                    }
                                    this.Reader.MoveToContent();
                                    base.CheckReaderCount(ref whileIterations7, ref readerCount7);
                                }
                                this.ReadEndElement();
                                break;
                            }
                            state0 = 15;
                            break;
                        case 15:
                            // This is the last expected element. After it state0 is 16, and every
                            // further child goes to the default case.
                            if ((((object)this.Reader.LocalName == (object)this.id38_PackageLicenseInfo) 
                                        && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                                o.PackageLicenseInfo = this.Read76_PackageLicenseInfo(false, true);
                            }
                            state0 = 16;
                            break;
                        // Elements after the last slot, repeats of single-object elements and
                        // out-of-order elements all end here. UnknownNode receives o and reads
                        // past the node, so the loop moves on.
                        default:
                            this.UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    // Text, CDATA and other non-element content directly under the root is
                    // reported the same way, whatever the state.
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the root's end tag, balancing ReadStartElement above.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a PackageLicenseInfo element, which takes no attributes and at most one Grant
        /// child. Nil handling and the xsi:type check run in the same order as in
        /// Read78_PackageProject.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.PackageLicenseInfo Read76_PackageLicenseInfo(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if ((((object)xsiType.Name != (object)this.id38_PackageLicenseInfo)  
                            || ((object)xsiType.Namespace != (object)this.id2_Item))) {
                    // An xsi:type naming any other type throws before an object is created.
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.PackageLicenseInfo o = new Garletor.ProjectApi.Implementation.Xml.PackageLicenseInfo();
            bool[] paramsRead = new bool[1];
            // Every attribute other than a namespace declaration is reported through UnknownNode,
            // because none is expected here.
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            // A self-closing element returns an object with Grant left unset.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // state1 is 0 while Grant may still come. Once any child element has been examined it
            // becomes 1, and later elements are reported as unknown. For example, with
            // <Other/><Grant/> as children, Other fails in state 0 and moves state1 to 1 without
            // being read; on the next pass Other is reported, then Grant arrives in state 1 and is
            // reported too, so Grant stays unset.
            int state1 = 0;
            this.Reader.MoveToContent();
            int whileIterations8 = 0;
            int readerCount8 = base.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((state1 == 0)) {
                        if ((((object)this.Reader.LocalName == (object)this.id39_Grant) 
                                    && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))) {
                            // Grant is read by Read75_PackageLicenseInfoGrant with isNullable
                            // false and type checking on.
                            o.Grant = this.Read75_PackageLicenseInfoGrant(false, true);
                        }
                        state1 = 1;
                    }
                    else {
                        this.UnknownNode(((object)(o)), null);
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations8, ref readerCount8);
            }
            // Consumes the end tag so the caller's loop resumes at the next sibling.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a grant element whose only data is the Feature attribute; any content inside it is
        /// reported as unknown.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.PackageLicenseInfoGrant Read75_PackageLicenseInfoGrant(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if ((((object)xsiType.Name != (object)this.id2_Item)  
                            || ((object)xsiType.Namespace != (object)this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.PackageLicenseInfoGrant o = new Garletor.ProjectApi.Implementation.Xml.PackageLicenseInfoGrant();
            bool[] paramsRead = new bool[1];
            while (this.Reader.MoveToNextAttribute()) {
                // A second Feature attribute fails the paramsRead check and is reported rather
                // than overwriting the first value.
                if (((paramsRead[0] == false) 
                            && ((object)(this.Reader.LocalName) == (object)(this.id40_Feature)))
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))
                {
                    // Feature is kept as raw attribute text, with no conversion.
                    o.Feature = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)), @":Feature");
                }
            }
            this.Reader.MoveToElement();
            // A self-closing grant returns here with just its attribute read.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations9 = 0;
            int readerCount9 = base.ReaderCount;
            // Every child node, element or not, is handed to UnknownNode, so the element's content
            // is never stored.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations9, ref readerCount9);
            }
            // Consumes the grant's end tag, returning control to Read76_PackageLicenseInfo past
            // this element.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one TaskRef item for PackageTasks. The TaskGuid attribute is its only data, and
        /// any child content is reported as unknown.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.TaskRef Read63_TaskRef(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if ((((object)xsiType.Name != (object)this.id37_TaskRef)  
                            || ((object)xsiType.Namespace != (object)this.id2_Item))) {
                    // An xsi:type naming any type other than TaskRef throws, which aborts the
                    // surrounding PackageTasks read.
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.TaskRef o = new Garletor.ProjectApi.Implementation.Xml.TaskRef();
            bool[] paramsRead = new bool[1];
            while (this.Reader.MoveToNextAttribute()) {
                if (((paramsRead[0] == false) 
                            && ((object)(this.Reader.LocalName) == (object)(this.id41_TaskGuid)))
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))
                {
                    // XmlConvert.ToGuid throws on malformed GUID text. A TaskRef without the
                    // attribute keeps whatever TaskGuid value the TaskRef constructor gives it.
                    o.TaskGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)), @":TaskGuid");
                }
            }
            this.Reader.MoveToElement();
            // A self-closing TaskRef returns here with only its attribute read.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations10 = 0;
            int readerCount10 = base.ReaderCount;
            // Any nested element or text is reported through UnknownNode and skipped, so it never
            // reaches the object.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations10, ref readerCount10);
            }
            // Consumes the TaskRef end tag, so the PackageTasks loop in Read78_PackageProject
            // resumes at the next sibling.
            this.ReadEndElement();
            return o;
        }
    }
}
