/*
 * Turns the XML form of a project package into Project objects and their nested parts, reading
 * from the shared Reader of the XmlSerializationReader base. Each Read method expects the reader
 * on an element's start tag. It checks an optional xsi:type, takes known attributes, then walks
 * the children with a small state counter that accepts them in one fixed order, and hands nested
 * elements to other Read methods in this partial class. Every name check compares strings by
 * reference against the id fields, so those fields must hold the reader's name-table instances
 * before any Read method runs. Each method returns with the reader past the element's end tag.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation.XmlSerialization.PackageProjectSerialization {
    public partial class XmlSerializationReaderPackageProject : XmlSerializationReader {
        
        /// <summary>
        /// Name strings used in the reference comparisons below. A field matches only when it holds
        /// the same string instance that the reader returns for that name, so an equal but separate
        /// string would never match.
        /// </summary>
        private string id27_User;
        
        private string id16_LanguageDirections;
        
        private string id8_Owner;
        
        private string id24_ManualTaskTemplates;
        
        private string id30_SourceLanguageCode;
        
        private string id5_SettingsBundleGuid;
        
        /// <summary>
        /// Only used as an accepted xsi:type in Read27_WordCountStatistics, where it sends the
        /// element to the AnalysisStatistics reader instead of failing.
        /// </summary>
        private string id105_AnalysisStatistics;
        
        private string id200_Repetitions;
        
        /// <summary>
        /// Element name of each single Termbase item inside TermbaseConfiguration. These elements
        /// repeat directly, with no wrapper element around them.
        /// </summary>
        private string id256_Termbases;
        
        private string id257_LanguageIndexMappings;
        
        private string id199_Total;
        
        private string id92_TermbaseRecognitionOptions;
        
        private string id34_Tasks;
        
        private string id96_TermbaseServer;
        
        private string id196_WordCountStatus;
        
        /// <summary>
        /// Serves twice: as the element name of the child read in Project state 11, and as the
        /// expected xsi:type name in Read27_WordCountStatistics.
        /// </summary>
        private string id33_WordCountStatistics;
        
        private string id28_CascadeItem;
        
        private string id4_ExternalId;
        
        private string id195_WordCountFileTimeStamp;
        
        private string id3_Guid;
        
        private string id216_MinimumMatchValue;
        
        private string id259_ShowWithNoAvailableTranslation;
        
        private string id260_SearchDepth;
        
        /// <summary>
        /// Expected xsi:type name when Read74_Project is called with checkType set.
        /// </summary>
        private string id114_Project;
        
        /// <summary>
        /// Namespace that every element, attribute and xsi:type in this file is matched against.
        /// </summary>
        private string id2_Item;
        
        private string id6_LanguageResourceFilePath;
        
        private string id25_ManualTaskTemplate;
        
        private string id29_GeneralProjectInfo;
        
        private string id35_PackageOperations;
        
        private string id26_Users;
        
        /// <summary>
        /// Serves both as the child element name in Project state 1 and as the only accepted
        /// xsi:type in Read57_TermbaseConfiguration.
        /// </summary>
        private string id18_TermbaseConfiguration;
        
        private string id32_ProjectFile;
        
        private string id9_ProjectTemplateGuid;
        
        private string id7_Version;
        
        private string id261_SearchOrder;
        
        private string id19_SettingsBundles;
        
        private string id17_LanguageDirection;
        
        private string id21_InitialTaskTemplate;
        
        private string id23_AnalysisBand;
        
        private string id22_AnalysisBands;
        
        private string id20_SettingsBundle;
        
        private string id10_ReferenceProjectGuid;
        
        private string id31_ProjectFiles;
        
        private string id258_RecognitionOptions;
        
        /// <summary>
        /// Reads one Project element. isNullable lets an xsi:nil element yield null. checkType
        /// makes an xsi:type attribute, if present, match the Project type, and any other type
        /// throws. Attributes fill the scalar properties. Child elements are then taken in schema
        /// order through states 0 to 13, and each is handed to the reader for its own type. If no
        /// attributes or children are present, the result is a Project whose six lists are empty
        /// but never null.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.Project Read74_Project(bool isNullable, bool checkType) {
            // The xsi:type is read only when checkType is set. When checkType is false, xsiType
            // stays null and the type check below is skipped.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            // ReadNull returns true for an xsi:nil element and, in that case, consumes the
            // element, so the null return below leaves the reader past it.
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // An element without xsi:type passes. One with a type name or namespace other than
            // Project throws from CreateUnknownTypeException, even when the element is also nil,
            // because this check runs before the null return.
            if ((checkType && (!(xsiType == null)))) {
                if (((xsiType.Name != this.id114_Project) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            // All six list properties are made non-null up front, so callers can enumerate them
            // even when the element is empty or omits a list.
            global::Garletor.ProjectApi.Implementation.Xml.Project o = new global::Garletor.ProjectApi.Implementation.Xml.Project();
            if (o.LanguageDirections==null) {
                o.LanguageDirections = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection>();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection> a_0_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection>)(o.LanguageDirections));
            if (o.SettingsBundles==null) {
                o.SettingsBundles = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle>();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle> a_1_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle>)(o.SettingsBundles));
            if (o.AnalysisBands==null) {
                o.AnalysisBands = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand>();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand> a_2_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand>)(o.AnalysisBands));
            if (o.ManualTaskTemplates==null) {
                o.ManualTaskTemplates = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> a_3_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>)(o.ManualTaskTemplates));
            if (o.Users==null) {
                o.Users = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.User>();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.User> a_4_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.User>)(o.Users));
            if (((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).ProjectFiles == null) {
                ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).ProjectFiles = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectFile>();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectFile> a_5_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectFile>)(((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).ProjectFiles));
            // One flag per attribute slot. Only indexes 0, 1, 2, 11 and 18 to 21 are touched. Once
            // a flag is set, its branch no longer matches, and the test moves on to the later
            // branches.
            bool[] paramsRead = new bool[22];
            // MoveToNextAttribute walks every attribute of the start tag in document order.
            // Attribute order therefore does not matter, unlike child element order.
            while (Reader.MoveToNextAttribute()) {
                // The three Guid-typed attributes go through XmlConvert.ToGuid, which throws on
                // text that is not a valid GUID. The reader does not fall back to a default value.
                if (!paramsRead[0] && ((object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id5_SettingsBundleGuid && (object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).SettingsBundleGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[11] && ((object)Reader.LocalName == (object)id6_LanguageResourceFilePath && (object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).LanguageResourceFilePath = Reader.Value;
                    paramsRead[11] = true;
                }
                else if (!paramsRead[18] && ((object)Reader.LocalName == (object)id7_Version && (object)Reader.NamespaceURI == (object)id2_Item)) {
                    o.Version = Reader.Value;
                    paramsRead[18] = true;
                }
                else if (!paramsRead[19] && ((object)Reader.LocalName == (object)id8_Owner && (object)Reader.NamespaceURI == (object)id2_Item)) {
                    o.Owner = Reader.Value;
                    paramsRead[19] = true;
                }
                else if (!paramsRead[20] && ((object)Reader.LocalName == (object)id9_ProjectTemplateGuid && (object)Reader.NamespaceURI == (object)id2_Item)) {
                    o.ProjectTemplateGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[20] = true;
                }
                else if (!paramsRead[21] && ((object)Reader.LocalName == (object)id10_ReferenceProjectGuid && (object)Reader.NamespaceURI == (object)id2_Item)) {
                    o.ReferenceProjectGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[21] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // The string lists the expected attribute names for UnknownNode to report
                    // along with the unexpected one.
                    UnknownNode(o, ":Guid, :ExternalId, :SettingsBundleGuid, :LanguageResourceFilePath, :Version, :Owner, :ProjectTemplateGuid, :ReferenceProjectGuid");
                }
            }
            // Moves back from the last attribute to the element itself. IsEmptyElement and
            // ReadStartElement need the reader on the element node.
            Reader.MoveToElement();
            // For a self-closing element such as <Project Guid="..."/>, Skip consumes it and the
            // Project returns with only its attributes set.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Steps inside the element. The loop below then runs until the matching end tag, or
            // until input ends with NodeType None.
            Reader.ReadStartElement();
            // state is the position in the expected child order: 0 LanguageDirections, 1
            // TermbaseConfiguration, 2 SettingsBundles, 3 InitialTaskTemplate, 4 AnalysisBands, 5
            // ManualTaskTemplates, 6 Users, 7 CascadeItem, 8 GeneralProjectInfo, 9
            // SourceLanguageCode, 10 ProjectFiles, 11 WordCountStatistics, 12 Tasks, 13
            // PackageOperations, and 14 or more means no child is expected.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations1 = 0;
            // The iteration counter and the reader's count at loop start go to CheckReaderCount.
            // It watches whether loop passes keep moving the reader forward.
            int readerCount1 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // When a case does not match the current element, it only raises state and
                    // breaks without consuming anything, so the same element is tried again
                    // against the next case. For example, if Users comes before SettingsBundles,
                    // the states pass 0 to 6 and read Users. The later SettingsBundles then walks
                    // states 7 to 13 without a match and falls into the default case as unknown.
                    switch (state) {
                        case 0:
                            // LanguageDirections is a wrapper whose children are LanguageDirection
                            // items. After the wrapper is read, the break leaves state at 0, so a
                            // second LanguageDirections wrapper right after it appends to the same
                            // list.
                            if (((object)Reader.LocalName == (object)id16_LanguageDirections && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                // A wrapper marked xsi:nil is consumed by ReadNull. The list keeps
                                // whatever it already held, which is empty unless an earlier
                                // wrapper filled it.
                                if (ReadNull()) {
                                    break;
                                }
                                if (o.LanguageDirections==null) {
                                    o.LanguageDirections = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection>();
                                }
                                global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection> a_0_0_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection>)(o.LanguageDirections));
                                // An empty wrapper such as <LanguageDirections/> is skipped and
                                // adds no items.
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                // Enters the wrapper. The inner loop runs until the wrapper's end
                                // tag and takes any number of items, including none.
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = this.ReaderCount;
                                // Same stop rule as the outer loop, scoped to the wrapper's
                                // content.
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Only LanguageDirection elements in the shared namespace
                                        // become items. Each one is read with checkType set, so an
                                        // item with a foreign xsi:type throws instead of being
                                        // added.
                                        if (((object)Reader.LocalName == (object)id17_LanguageDirection && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((a_0_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                a_0_0_0.Add(this.Read38_LanguageDirection(false, true));
                                            }
                                        }
                                        else {
                                            // Any other element inside the wrapper goes to
                                            // UnknownNode. No object is passed, and
                                            // LanguageDirection is named as the expected element.
                                            UnknownNode(null, ":LanguageDirection");
                                        }
                                    }
                                    else {
                                        // Non-element content that MoveToContent does not skip,
                                        // such as text inside the wrapper, is also passed to
                                        // UnknownNode.
                                        UnknownNode(null, ":LanguageDirection");
                                    }
                                    Reader.MoveToContent();
                                    // Counts this pass of the inner loop against the reader's
                                    // progress. Each pass here consumes a node, either as an item
                                    // or through UnknownNode.
                                    CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                // Consumes the wrapper's end tag, so the outer loop resumes on the
                                // next sibling of LanguageDirections.
                                ReadEndElement();
                                break;
                            }
                            // The element is not LanguageDirections, so the list stage is over.
                            // The same element is tried next as TermbaseConfiguration.
                            state = 1;
                            break;
                        case 1:
                            // Single-valued children such as this one advance state whether they
                            // match or not. A second TermbaseConfiguration in a row therefore
                            // reaches later states and ends up unknown.
                            if (((object)Reader.LocalName == (object)id18_TermbaseConfiguration && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).TermbaseConfiguration = this.Read57_TermbaseConfiguration(false, true);
                            }
                            state = 2;
                            break;
                        case 2:
                            // Same wrapper pattern as state 0. Items are SettingsBundle elements
                            // read by Read44_SettingsBundle, and state stays at 2 so repeated
                            // wrappers merge into one list.
                            if (((object)Reader.LocalName == (object)id19_SettingsBundles && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                if (ReadNull()) {
                                    break;
                                }
                                if (o.SettingsBundles==null) {
                                    o.SettingsBundles = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle>();
                                }
                                global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle> a_1_0_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle>)(o.SettingsBundles));
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations3 = 0;
                                int readerCount3 = this.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)Reader.LocalName == (object)id20_SettingsBundle && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((a_1_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                a_1_0_0.Add(this.Read44_SettingsBundle(false, true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":SettingsBundle");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":SettingsBundle");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations3, ref readerCount3);
                                }
                                ReadEndElement();
                                break;
                            }
                            state = 3;
                            break;
                        case 3:
                            // The InitialTaskTemplate element is read with
                            // Read3_ComplexTaskTemplate, so its content must follow that type
                            // rather than a type named after the element.
                            if (((object)Reader.LocalName == (object)id21_InitialTaskTemplate && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).InitialTaskTemplate = this.Read3_ComplexTaskTemplate(false, true);
                            }
                            state = 4;
                            break;
                        case 4:
                            // Wrapper of AnalysisBand items read by Read58_AnalysisBand.
                            // Consecutive wrappers merge into one list.
                            if (((object)Reader.LocalName == (object)id22_AnalysisBands && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                if (ReadNull()) {
                                    break;
                                }
                                if (o.AnalysisBands==null) {
                                    o.AnalysisBands = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand>();
                                }
                                global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand> a_2_0_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand>)(o.AnalysisBands));
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations4 = 0;
                                int readerCount4 = this.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)Reader.LocalName == (object)id23_AnalysisBand && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((a_2_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                a_2_0_0.Add(this.Read58_AnalysisBand(false, true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":AnalysisBand");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":AnalysisBand");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations4, ref readerCount4);
                                }
                                ReadEndElement();
                                break;
                            }
                            state = 5;
                            break;
                        case 5:
                            // Wrapper of ManualTaskTemplate items read by
                            // Read9_ManualTaskTemplate. Consecutive wrappers merge into one list.
                            if (((object)Reader.LocalName == (object)id24_ManualTaskTemplates && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                if (ReadNull()) {
                                    break;
                                }
                                if (o.ManualTaskTemplates==null) {
                                    o.ManualTaskTemplates = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>();
                                }
                                global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> a_3_0_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>)(o.ManualTaskTemplates));
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations5 = 0;
                                int readerCount5 = this.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)Reader.LocalName == (object)id25_ManualTaskTemplate && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((a_3_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                a_3_0_0.Add(this.Read9_ManualTaskTemplate(false, true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":ManualTaskTemplate");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ManualTaskTemplate");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations5, ref readerCount5);
                                }
                                ReadEndElement();
                                break;
                            }
                            state = 6;
                            break;
                        case 6:
                            // Wrapper of User items read by Read60_User. Consecutive wrappers
                            // merge into one list.
                            if (((object)Reader.LocalName == (object)id26_Users && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                if (ReadNull()) {
                                    break;
                                }
                                if (o.Users==null) {
                                    o.Users = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.User>();
                                }
                                global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.User> a_4_0_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.User>)(o.Users));
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations6 = 0;
                                int readerCount6 = this.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)Reader.LocalName == (object)id27_User && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((a_4_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                a_4_0_0.Add(this.Read60_User(false, true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":User");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":User");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations6, ref readerCount6);
                                }
                                ReadEndElement();
                                break;
                            }
                            state = 7;
                            break;
                        case 7:
                            // CascadeItem is a single optional child. If it is absent, the
                            // property keeps the value the Project constructor gave it.
                            if (((object)Reader.LocalName == (object)id28_CascadeItem && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).CascadeItem = this.Read37_CascadeItem(false, true);
                            }
                            state = 8;
                            break;
                        case 8:
                            // GeneralProjectInfo is a single optional child, delegated with
                            // checkType set so its own reader checks any xsi:type.
                            if (((object)Reader.LocalName == (object)id29_GeneralProjectInfo && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                o.GeneralProjectInfo = this.Read47_GeneralProjectInfo(false, true);
                            }
                            state = 9;
                            break;
                        case 9:
                            // SourceLanguageCode is plain text, not an object.
                            if (((object)Reader.LocalName == (object)id30_SourceLanguageCode && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                // ReadElementString returns the element's text and moves past its
                                // end tag. It is meant for simple content, not for an element with
                                // child elements.
                                o.SourceLanguageCode = Reader.ReadElementString();
                            }
                            state = 10;
                            break;
                        case 10:
                            // Wrapper of ProjectFile items read by Read41_ProjectFile. Consecutive
                            // wrappers merge into one list.
                            if (((object)Reader.LocalName == (object)id31_ProjectFiles && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                if (ReadNull()) {
                                    break;
                                }
                                if (o.ProjectFiles==null) {
                                    o.ProjectFiles = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectFile>();
                                }
                                global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectFile> a_5_0_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectFile>)(o.ProjectFiles));
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations7 = 0;
                                int readerCount7 = this.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)Reader.LocalName == (object)id32_ProjectFile && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                            if ((a_5_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                a_5_0_0.Add(this.Read41_ProjectFile(false, true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":ProjectFile");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ProjectFile");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations7, ref readerCount7);
                                }
                                ReadEndElement();
                                break;
                            }
                            state = 11;
                            break;
                        case 11:
                            // Read27_WordCountStatistics may return an AnalysisStatistics instance
                            // when the element carries that xsi:type, so this property can hold
                            // either type.
                            if (((object)Reader.LocalName == (object)id33_WordCountStatistics && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                o.WordCountStatistics = this.Read27_WordCountStatistics(false, true);
                            }
                            state = 12;
                            break;
                        case 12:
                            // Tasks is read by Read62_ProjectTasks, a type whose name differs from
                            // the element name.
                            if (((object)Reader.LocalName == (object)id34_Tasks && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                o.Tasks = this.Read62_ProjectTasks(false, true);
                            }
                            state = 13;
                            break;
                        case 13:
                            // PackageOperations is the last expected child. Once it has been
                            // tried, state becomes 14 and any later element is unknown.
                            if (((object)Reader.LocalName == (object)id35_PackageOperations && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                o.PackageOperations = this.Read73_PackageOperations(false, true);
                            }
                            state = 14;
                            break;
                        // Reached when state has passed the last case. UnknownNode is expected to
                        // consume the element, so the loop keeps moving. Out-of-order and
                        // duplicate single children end up here.
                        default:
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    // Text or other non-element content directly inside Project is handed to
                    // UnknownNode together with the object being built.
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                // Passes where state only advances do not move the reader, but they stop after at
                // most 14 state increases per element, so the loop still ends.
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes </Project>, leaving the reader on whatever follows the element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a WordCountStatistics element with the same nil and type checks as Read74_Project.
        /// An xsi:type of AnalysisStatistics is accepted and forwarded, and any other foreign type
        /// throws. Attributes hold a file time stamp and a status. The children are at most one
        /// Total and one Repetitions, in that order, and both are read as count data.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics Read27_WordCountStatistics(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if (((xsiType.Name != this.id33_WordCountStatistics) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    // The derived type is handed over before the null check. Its reader gets
                    // isNullable, and checkType is false because the type has already been matched
                    // here.
                    if (((xsiType.Name == this.id105_AnalysisStatistics) 
                                && (xsiType.Namespace == this.id2_Item))) {
                        return this.Read28_AnalysisStatistics(isNullable, false);
                    }
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics o = new global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics();
            // Four slots, of which only 2 and 3 are used, one per known attribute.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[2] && ((object)Reader.LocalName == (object)id195_WordCountFileTimeStamp && (object)Reader.NamespaceURI == (object)id2_Item)) {
                    // ToDateTime parses the xsd dateTime text and throws on a malformed value. The
                    // Specified flag is raised only here, so it shows whether the attribute was
                    // present at all.
                    o.WordCountFileTimeStamp = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    o.WordCountFileTimeStampSpecified = true;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id196_WordCountStatus && (object)Reader.NamespaceURI == (object)id2_Item)) {
                    // The status text goes through Read26_ValueStatus, which turns the attribute
                    // value into the status value.
                    o.WordCountStatus = this.Read26_ValueStatus(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // Unknown attributes are reported with the two expected names. Namespace
                    // declarations are let through without comment.
                    UnknownNode(o, ":WordCountFileTimeStamp, :WordCountStatus");
                }
            }
            Reader.MoveToElement();
            // A self-closing element yields an object with attributes only. Total and Repetitions
            // stay as the constructor left them.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // state 0 expects Total and state 1 expects Repetitions. For example, if Repetitions
            // comes first, state 0 fails, state 1 reads it, and a Total that follows later is
            // treated as unknown.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations8 = 0;
            int readerCount8 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((object)Reader.LocalName == (object)id199_Total && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                // Total and Repetitions share the Read25_CountData reader, so both
                                // hold the same kind of counts.
                                o.Total = this.Read25_CountData(false, true);
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object)Reader.LocalName == (object)id200_Repetitions && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                o.Repetitions = this.Read25_CountData(false, true);
                            }
                            state = 2;
                            break;
                        default:
                            // Anything after Repetitions, or any repeat of these children, falls
                            // into UnknownNode.
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations8, ref readerCount8);
            }
            // Consumes the element's end tag before returning.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a TermbaseConfiguration element, which takes no attributes of its own. Its
        /// children are an optional TermbaseServer, then any number of Termbases items, then any
        /// number of LanguageIndexMappings items, then optional RecognitionOptions. Unlike the
        /// Project lists, these items repeat directly under this element with no wrapper. For
        /// example,
        /// &lt;TermbaseServer/&gt;&lt;Termbases/&gt;&lt;Termbases/&gt;&lt;LanguageIndexMappings/&gt;
        /// gives one server, two termbases and one mapping.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.TermbaseConfiguration Read57_TermbaseConfiguration(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if (((xsiType.Name != this.id18_TermbaseConfiguration) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.TermbaseConfiguration o = new global::Garletor.ProjectApi.Implementation.Xml.TermbaseConfiguration();
            // Both lists are created before reading, so they are non-null even if no item is
            // present.
            if (o.Termbases==null) {
                o.Termbases = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.Termbase>();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.Termbase> a_1_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.Termbase>)(o.Termbases));
            if (o.LanguageIndexMappings==null) {
                o.LanguageIndexMappings = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping>();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping> a_2_0 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping>)(o.LanguageIndexMappings));
            // Sized like the other readers, but no attribute is expected here, so no slot is ever
            // set.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                // Every attribute apart from namespace declarations goes to UnknownNode. No
                // expected-name list is passed, because none is accepted.
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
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
            int whileIterations9 = 0;
            int readerCount9 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            // TermbaseServer is optional and may appear only first. If it shows up
                            // after a Termbases item, it is unknown.
                            if (((object)Reader.LocalName == (object)id96_TermbaseServer && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                o.TermbaseServer = this.Read51_TermbaseServer(false, true);
                            }
                            state = 1;
                            break;
                        case 1:
                            // Each Termbases element is one Termbase item. The break keeps state
                            // at 1, so the next element is checked as another Termbases item
                            // before moving on.
                            if (((object)Reader.LocalName == (object)id256_Termbases && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                if ((a_1_0 == null)) {
                                    Reader.Skip();
                                    break;
                                }
                                a_1_0.Add(this.Read53_Termbase(false, true));
                                break;
                            }
                            // The first element that is not Termbases ends the termbase run and is
                            // retried as a LanguageIndexMappings item.
                            state = 2;
                            break;
                        case 2:
                            // Each LanguageIndexMappings element is one mapping read by
                            // Read54_TermbaseLanguageIndexMapping. State stays 2 while they
                            // continue.
                            if (((object)Reader.LocalName == (object)id257_LanguageIndexMappings && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                if ((a_2_0 == null)) {
                                    Reader.Skip();
                                    break;
                                }
                                a_2_0.Add(this.Read54_TermbaseLanguageIndexMapping(false, true));
                                break;
                            }
                            // Leaving state 2 means that any Termbases or LanguageIndexMappings
                            // item appearing after this point lands in the default case.
                            state = 3;
                            break;
                        case 3:
                            if (((object)Reader.LocalName == (object)id258_RecognitionOptions && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                // RecognitionOptions is read as TermbaseRecognitionOptions, whose
                                // element name differs from the type name. Id field id92 is that
                                // type's xsi:type name.
                                o.RecognitionOptions = this.Read56_TermbaseRecognitionOptions(false, true);
                            }
                            state = 4;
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
                this.CheckReaderCount(ref whileIterations9, ref readerCount9);
            }
            // Consumes </TermbaseConfiguration>, so Read74_Project resumes on the next sibling.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a TermbaseRecognitionOptions element made only of simple-valued children, in the
        /// order ShowWithNoAvailableTranslation, MinimumMatchValue, SearchDepth, SearchOrder. Each
        /// is optional and appears at most once. It takes no attributes, and a child it does not
        /// find keeps the constructor's value.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.TermbaseRecognitionOptions Read56_TermbaseRecognitionOptions(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if (((xsiType.Name != this.id92_TermbaseRecognitionOptions) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.TermbaseRecognitionOptions o = new global::Garletor.ProjectApi.Implementation.Xml.TermbaseRecognitionOptions();
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                // No attributes are expected, so each one except namespace declarations is
                // reported as unknown.
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            // An empty <RecognitionOptions/> returns defaults with both Specified flags left as
            // the constructor set them.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations10 = 0;
            int readerCount10 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            if (((object)Reader.LocalName == (object)id259_ShowWithNoAvailableTranslation && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                // The Specified flag is raised before parsing.
                                // XmlConvert.ToBoolean accepts true, false, 1 and 0 with
                                // surrounding whitespace, and throws on anything else.
                                o.ShowWithNoAvailableTranslationSpecified = true;
                                o.ShowWithNoAvailableTranslation = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                            }
                            state = 1;
                            break;
                        case 1:
                            if (((object)Reader.LocalName == (object)id216_MinimumMatchValue && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                // XmlConvert.ToInt32 throws on non-numeric text and on values
                                // outside the Int32 range, for example 2147483648. This value has
                                // no Specified flag, so its absence is indistinguishable from the
                                // default.
                                o.MinimumMatchValue = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            }
                            state = 2;
                            break;
                        case 2:
                            if (((object)Reader.LocalName == (object)id260_SearchDepth && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                // Parsed the same way as MinimumMatchValue, with the same failure
                                // cases on bad or out-of-range text.
                                o.SearchDepth = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            }
                            state = 3;
                            break;
                        case 3:
                            if (((object)Reader.LocalName == (object)id261_SearchOrder && (object)Reader.NamespaceURI == (object)id2_Item)) {
                                // The text is turned into the search order by
                                // Read55_TermbaseSearchOrder. The Specified flag marks that the
                                // element was present.
                                o.SearchOrderSpecified = true;
                                o.SearchOrder = this.Read55_TermbaseSearchOrder(Reader.ReadElementString());
                            }
                            state = 4;
                            break;
                        default:
                            // Elements after SearchOrder, elements out of order, and repeated ones
                            // are all passed to UnknownNode here.
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations10, ref readerCount10);
            }
            // Consumes the closing tag, leaving the reader after RecognitionOptions for
            // Read57_TermbaseConfiguration to continue.
            ReadEndElement();
            return o;
        }
    }
}
