/*
 * Turns a project template XML document into a tree of Garletor.ProjectApi.Implementation objects
 * by reading an XmlReader forward once. Read48_ProjectTemplate checks the root element and hands
 * it to Read47_ProjectTemplate. That method reads the root's attributes, then its children in a
 * fixed order, calling one ReadNN method per nested type (language, translation memory, termbase,
 * settings group, workflow, file type), plus three string-to-enum mappers. All methods share the
 * base class's Reader and compare names by reference against strings that InitIDs atomized in that
 * reader's NameTable, so InitIDs has to run on the same Reader before any read method. Each ReadNN
 * method is entered on its element's start tag and leaves the reader just after that element, so
 * the caller's loop can continue with the next sibling.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization {
    /// <summary>
    /// Reader for the project template format, built on XmlSerializationReader. The base class
    /// supplies Reader, ReadNull, GetXsiType, UnknownNode, CheckReaderCount, ReaderCount,
    /// IsXmlnsAttribute and the exception helpers used throughout. The isNullable and checkType
    /// parameters of every ReadNN method follow one pattern: callers in this class pass false and
    /// true, so xsi:nil is only honoured where ReadNull is called explicitly for a wrapper element.
    /// </summary>
    public class XmlSerializationReaderProjectTemplate : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Each idNN field holds one element, attribute or type name as the atomized instance
        /// returned by Reader.NameTable in InitIDs. Because XmlReader returns LocalName and
        /// NamespaceURI from that same table, the read methods can test names with reference
        /// equality (the object casts) instead of string comparison. A field that InitIDs did not
        /// set would stay null and no element or attribute would ever match it.
        /// </summary>
        private string id77_PhysicalTranslationMemory;
        /// <summary>
        /// Matched as an attribute name by both Read13_ServerConnectionProfile and
        /// Read18_PhysicalTranslationMemory, and each maps the value to a different enum.
        /// </summary>
        private string id71_Type;
        private string id41_FileStatusAfterCompletionGuid;
        private string id21_FileTypeInformation;
        private string id36_Description;
        private string id30_FileStatuses;
        private string id72_Server;
        private string id69_Profile;
        private string id17_SettingsGroups;
        private string id82_TranslationMemoryServer;
        /// <summary>
        /// The Name attribute atom, shared by many of the read methods below; its meaning depends
        /// only on the element being read.
        /// </summary>
        private string id37_Name;
        private string id79_DatabaseServerName;
        private string id88_Value;
        private string id87_Values;
        private string id8_TargetLanguages;
        private string id11_ReferenceTranslationMemory;
        private string id43_ImplementationTypeName;
        private string id74_UseSecureConnection;
        private string id7_SourceLanguage;
        private string id3_Guid;
        private string id34_ComplexTaskTemplates;
        private string id44_IsBilingual;
        private string id57_Matches100;
        private string id80_Container;
        private string id73_Port;
        private string id56_MatchesContextTm;
        private string id4_ExternalId;
        private string id70_ServerConnectionProfile;
        private string id40_TaskTemplateGuid;
        private string id14_Termbase;
        private string id61_MatchesFuzzy4;
        /// <summary>
        /// Holds the DefaultServerConnectionProfileGuid attribute name, as InitIDs shows;
        /// Read14_TranslationMemoryServer matches against it.
        /// </summary>
        private string id89_Item;
        private string id28_Content;
        private string id60_MatchesFuzzy3;
        private string id58_MatchesFuzzy1;
        private string id10_MasterTranslationMemory;
        /// <summary>
        /// Serves two roles: the TargetLanguage child elements inside TargetLanguages in
        /// Read47_ProjectTemplate, and the Int32 TargetLanguage attribute in
        /// Read18_PhysicalTranslationMemory.
        /// </summary>
        private string id9_TargetLanguage;
        private string id65_Untranslated;
        private string id32_AutomaticTaskTemplates;
        private string id22_FileExtensions;
        private string id59_MatchesFuzzy2;
        private string id68_Profiles;
        private string id53_SettingsGroupGuid;
        private string id6_GeneralProjectTemplateInfo;
        private string id33_AutomaticTaskTemplate;
        private string id29_InitialTaskTemplateGuid;
        private string id47_IsReviewed;
        private string id83_Attributes;
        private string id25_FilterName;
        private string id63_Repetitions;
        private string id55_WordCountInformation;
        private string id90_ServerConnectionProfiles;
        private string id13_Termbases;
        private string id52_IndexName;
        private string id35_ComplexTaskTemplate;
        private string id12_MasterTermbase;
        private string id27_FileTypeName;
        private string id48_IsAutomatic;
        private string id84_Attribute;
        private string id46_IsOriginal;
        private string id24_PhysicalPath;
        private string id31_FileStatus;
        private string id18_SettingsGroup;
        private string id76_PhysicalTranslationMemories;
        private string id51_Language;
        private string id54_Lcid;
        private string id38_SubTaskTemplates;
        private string id66_TermbaseServer;
        private string id23_FileName;
        private string id45_IsConstant;
        private string id50_LanguageIndexPair;
        private string id75_TranslationMemory;
        private string id62_NoMatches;
        private string id26_FilterType;
        private string id1_ProjectTemplate;
        private string id91_CreatedAt;
        private string id19_Workflow;
        /// <summary>
        /// Compared with Reader.NamespaceURI in every element and attribute match, so a name only
        /// counts when its namespace is this same atom; the xsi:type checks also compare
        /// xsiType.Namespace with it.
        /// </summary>
        private string id2_Item;
        private string id5_Version;
        /// <summary>
        /// Name of each item element inside the MasterTermbaseIndexes wrapper; every such item is
        /// read as a LanguageIndexPair.
        /// </summary>
        private string id16_Mappings;
        private string id92_CreatedBy;
        private string id49_Setting;
        private string id42_WellknownName;
        private string id15_MasterTermbaseIndexes;
        private string id20_FileTypes;
        private string id86_TextField;
        private string id85_TextFields;
        private string id39_SubTaskTemplate;
        private string id81_Loaded;
        private string id67_DefaultProfileGuid;
        private string id78_Path;
        private string id64_Total;

        /// <summary>
        /// Public entry point. Moves past any declaration, whitespace or comments to the first
        /// content node and returns the ProjectTemplate read from it, typed as object, or null when
        /// the reader is not positioned on an element.
        /// </summary>
        public object Read48_ProjectTemplate() {
            object result = null;
            // MoveToContent stops on an element, an end tag or on None at end of input, so an
            // empty stream reaches the else branch with result still null.
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                // The root element must be ProjectTemplate in the id2_Item namespace; any other
                // root element throws, so a document with a different root is rejected rather than
                // skipped.
                if ((object)Reader.LocalName == (object)id1_ProjectTemplate && (object)Reader.NamespaceURI == (object)id2_Item)
                    result = Read47_ProjectTemplate(false, true);
                else
                    throw CreateUnknownNodeException();
            }
            else {
                // Hands the non-element node to the base class's unknown-node handling with the
                // expected name as a hint; no exception is raised and the method returns null.
                UnknownNode((object)null, ":ProjectTemplate");
            }
            return (object)result;
        }

        /// <summary>
        /// Reads one ProjectTemplate element: Guid, ExternalId and Version attributes, then
        /// children expected in this order: GeneralProjectTemplateInfo, SourceLanguage,
        /// TargetLanguages, MasterTranslationMemory, ReferenceTranslationMemory, MasterTermbase,
        /// Termbases, MasterTermbaseIndexes, SettingsGroups, Workflow and FileTypes. Each child is
        /// delegated to its ReadNN method, list wrappers are unrolled inline, and the reader ends
        /// after the element's end tag.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.ProjectTemplate Read47_ProjectTemplate(bool isNullable, bool checkType) {
            // With checkType set, GetXsiType returns the element's xsi:type or null when it has
            // none; only an explicit xsi:type that fails the comparison below throws.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // Read48 passes isNullable false, so ReadNull is not consulted for the root; when
            // true, an xsi:nil element would make the method return null before any object is
            // built.
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id2_Item || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            // Every collection property is given an empty list if the new object has none, so a
            // template whose XML omits, say, Termbases still exposes an empty Termbases list
            // instead of null.
            global::Garletor.ProjectApi.Implementation.ProjectTemplate result = new global::Garletor.ProjectApi.Implementation.ProjectTemplate();
            if (result.TargetLanguages == null) {
                result.TargetLanguages = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Language>();
            }
            if (result.Termbases == null) {
                result.Termbases = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Termbase>();
            }
            if (result.MasterTermbaseIndexes == null) {
                result.MasterTermbaseIndexes = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.LanguageIndexPair>();
            }
            if (result.SettingsGroups == null) {
                result.SettingsGroups = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.SettingsGroup>();
            }
            if (result.FileTypes == null) {
                result.FileTypes = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.FileTypeInformation>();
            }
            // One flag per member slot, set once that attribute has been read. A second attribute
            // with the same name fails the !paramsRead test and falls to UnknownNode, so the first
            // value wins. Only slots 0, 1 and 13 are used here; the others are left false.
            bool[] paramsRead = new bool[14];
            // Walks the element's attributes; their names come from Reader's NameTable, which is
            // why reference comparison with the idNN atoms works.
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // XmlConvert.ToGuid throws FormatException for text that is not a valid GUID,
                    // which aborts the whole deserialization rather than skipping the attribute.
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // ExternalId is stored as the raw attribute text without trimming or
                    // validation.
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[13] && (object)Reader.LocalName == (object)id5_Version && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // Version is kept as the raw attribute text; this reader does not parse or
                    // compare it.
                    result.Version = Reader.Value;
                    paramsRead[13] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId, :Version");
            }
            // Returns from the attribute list to the element node so that IsEmptyElement and
            // ReadStartElement act on the element itself.
            Reader.MoveToElement();
            // A self-closing ProjectTemplate element has no children; Skip moves past it and the
            // result carries only the attributes plus the empty lists created above.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            // Consumes the start tag so the loop below begins on the first child node.
            Reader.ReadStartElement();
            // state records how far through the expected child sequence reading has got: 0 expects
            // GeneralProjectTemplateInfo, each later value expects the next name, and 11 means the
            // sequence is exhausted.
            int state = 0;
            Reader.MoveToContent();
            // whileIterations and readerCount feed CheckReaderCount, which lets the base class
            // detect a loop pass that did not move the reader.
            int whileIterations = 0;
            int readerCount = ReaderCount;
            // Runs until the end tag of ProjectTemplate or the end of input; each pass handles
            // exactly one child node.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // Ordering rule: a case whose name does not match still advances state without
                    // consuming the element, and MoveToContent does not move off an element, so
                    // the same element is tested again against the next expected name. Example: a
                    // first child SourceLanguage fails in state 0, state becomes 1, and the next
                    // pass reads it as SourceLanguage.
                    switch (state) {
                        case 0:
                            // An optional single element: when present it is read and state moves
                            // on, so a second GeneralProjectTemplateInfo later falls through every
                            // remaining state and ends in default as unknown.
                            if ((object)Reader.LocalName == (object)id6_GeneralProjectTemplateInfo && (object)Reader.NamespaceURI == (object)id2_Item)
                                result.GeneralProjectTemplateInfo = Read26_GeneralProjectTemplateInfo(false, true);
                            state = 1;
                            break;
                        case 1:
                            // SourceLanguage and each TargetLanguage entry share Read4_Language,
                            // so both carry the same attributes and optional WordCountInformation
                            // child.
                            if ((object)Reader.LocalName == (object)id7_SourceLanguage && (object)Reader.NamespaceURI == (object)id2_Item)
                                result.SourceLanguage = Read4_Language(false, true);
                            state = 2;
                            break;
                        case 2:
                            // Wrapper state: unlike the single-element states, a match leaves
                            // state at 2, so repeated TargetLanguages wrappers all append to one
                            // list; only a non-matching element moves on to state 3.
                            if ((object)Reader.LocalName == (object)id8_TargetLanguages && (object)Reader.NamespaceURI == (object)id2_Item) {
                                // ReadNull consumes an xsi:nil wrapper and leaves the list as it
                                // was, empty unless an earlier wrapper filled it; state stays 2.
                                if (ReadNull()) break;
                                if (result.TargetLanguages == null) {
                                    result.TargetLanguages = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Language>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Language> targetLanguages = result.TargetLanguages;
                                // An empty TargetLanguages element adds nothing; the pre-created
                                // list remains as it was.
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    // Enters the wrapper so the inner loop starts on its first
                                    // item.
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    // Inner loop over the wrapper's items, with its own
                                    // CheckReaderCount counters so the outer loop's guard is kept
                                    // separate.
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Only TargetLanguage items are taken; any other
                                            // element or node inside the wrapper is reported as
                                            // unknown with ':TargetLanguage' as the expected name,
                                            // and reading continues with the next item.
                                            if ((object)Reader.LocalName == (object)id9_TargetLanguage && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (targetLanguages == null)
                                                    Reader.Skip();
                                                else
                                                    targetLanguages.Add(Read4_Language(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":TargetLanguage");
                                        }
                                        else
                                            UnknownNode((object)null, ":TargetLanguage");
                                        // Skips whitespace and comments between list items before
                                        // the inner loop tests for the wrapper's end tag.
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    // Consumes the wrapper's end tag; the outer loop then sees the
                                    // next sibling under ProjectTemplate.
                                    ReadEndElement();
                                }
                            }
                            else
                                state = 3;
                            break;
                        case 3:
                            // MasterTranslationMemory and ReferenceTranslationMemory share one
                            // shape and both go to Read46_TranslationMemory; only their position
                            // in the sequence tells them apart, so swapping them in the XML leaves
                            // the first one unknown.
                            if ((object)Reader.LocalName == (object)id10_MasterTranslationMemory && (object)Reader.NamespaceURI == (object)id2_Item)
                                result.MasterTranslationMemory = Read46_TranslationMemory(false, true);
                            state = 4;
                            break;
                        case 4:
                            // If MasterTranslationMemory was absent, the element that failed state
                            // 3 is retested here against ReferenceTranslationMemory.
                            if ((object)Reader.LocalName == (object)id11_ReferenceTranslationMemory && (object)Reader.NamespaceURI == (object)id2_Item)
                                result.ReferenceTranslationMemory = Read46_TranslationMemory(false, true);
                            state = 5;
                            break;
                        case 5:
                            // MasterTermbase is a single Termbase read by Read35_Termbase, the
                            // same method used for each entry of the Termbases list that follows.
                            if ((object)Reader.LocalName == (object)id12_MasterTermbase && (object)Reader.NamespaceURI == (object)id2_Item)
                                result.MasterTermbase = Read35_Termbase(false, true);
                            state = 6;
                            break;
                        case 6:
                            // Same wrapper pattern as TargetLanguages: a match keeps state 6, so
                            // several Termbases wrappers accumulate into one list.
                            if ((object)Reader.LocalName == (object)id13_Termbases && (object)Reader.NamespaceURI == (object)id2_Item) {
                                if (ReadNull()) break;
                                if (result.Termbases == null) {
                                    result.Termbases = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Termbase>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Termbase> termbases = result.Termbases;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Each Termbase item becomes one list entry, in
                                            // document order; items with other names are reported
                                            // as unknown.
                                            if ((object)Reader.LocalName == (object)id14_Termbase && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (termbases == null)
                                                    Reader.Skip();
                                                else
                                                    termbases.Add(Read35_Termbase(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":Termbase");
                                        }
                                        else
                                            UnknownNode((object)null, ":Termbase");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    // Closes the Termbases wrapper; state is still 6, so the next
                                    // sibling is first tested as another Termbases wrapper.
                                    ReadEndElement();
                                }
                            }
                            else
                                state = 7;
                            break;
                        case 7:
                            // MasterTermbaseIndexes holds items named Mappings rather than after
                            // the item type; each Mappings element is read as a LanguageIndexPair.
                            if ((object)Reader.LocalName == (object)id15_MasterTermbaseIndexes && (object)Reader.NamespaceURI == (object)id2_Item) {
                                if (ReadNull()) break;
                                if (result.MasterTermbaseIndexes == null) {
                                    result.MasterTermbaseIndexes = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.LanguageIndexPair>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.LanguageIndexPair> indexes = result.MasterTermbaseIndexes;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            if ((object)Reader.LocalName == (object)id16_Mappings && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (indexes == null)
                                                    Reader.Skip();
                                                else
                                                    indexes.Add(Read28_LanguageIndexPair(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":Mappings");
                                        }
                                        else
                                            UnknownNode((object)null, ":Mappings");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    ReadEndElement();
                                }
                            }
                            else
                                state = 8;
                            break;
                        case 8:
                            // SettingsGroups wrapper with SettingsGroup items; each item is read
                            // by Read20_SettingsGroup, whose own Setting entries sit directly in
                            // the group without a wrapper.
                            if ((object)Reader.LocalName == (object)id17_SettingsGroups && (object)Reader.NamespaceURI == (object)id2_Item) {
                                if (ReadNull()) break;
                                if (result.SettingsGroups == null) {
                                    result.SettingsGroups = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.SettingsGroup>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.SettingsGroup> settingsGroups = result.SettingsGroups;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            if ((object)Reader.LocalName == (object)id18_SettingsGroup && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (settingsGroups == null)
                                                    Reader.Skip();
                                                else
                                                    settingsGroups.Add(Read20_SettingsGroup(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":SettingsGroup");
                                        }
                                        else
                                            UnknownNode((object)null, ":SettingsGroup");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    ReadEndElement();
                                }
                            }
                            else
                                state = 9;
                            break;
                        case 9:
                            // Workflow is a single optional element read by Read38_Workflow. A
                            // child out of order, for example SettingsGroups after Workflow, finds
                            // state already past 8 and ends in default as unknown.
                            if ((object)Reader.LocalName == (object)id19_Workflow && (object)Reader.NamespaceURI == (object)id2_Item)
                                result.Workflow = Read38_Workflow(false, true);
                            state = 10;
                            break;
                        case 10:
                            // FileTypes is the last expected child; once any element fails to
                            // match here, state becomes 11 and every later child goes to default.
                            if ((object)Reader.LocalName == (object)id20_FileTypes && (object)Reader.NamespaceURI == (object)id2_Item) {
                                if (ReadNull()) break;
                                if (result.FileTypes == null) {
                                    result.FileTypes = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.FileTypeInformation>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.FileTypeInformation> fileTypes = result.FileTypes;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Items are named FileTypeInformation and are read by
                                            // Read37_FileTypeInformation.
                                            if ((object)Reader.LocalName == (object)id21_FileTypeInformation && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (fileTypes == null)
                                                    Reader.Skip();
                                                else
                                                    fileTypes.Add(Read37_FileTypeInformation(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":FileTypeInformation");
                                        }
                                        else
                                            UnknownNode((object)null, ":FileTypeInformation");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    ReadEndElement();
                                }
                            }
                            else
                                state = 11;
                            break;
                        default:

                            // Reached only after state has passed the last expected name; the
                            // element goes to the base class's unknown-node handling, which moves
                            // past it so the loop can continue.
                            UnknownNode((object)result, (string)null);
                            break;
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                // Skips whitespace and comments between children so the loop condition and the
                // next pass both see a real node.
                Reader.MoveToContent();
                // Counts this pass for the base class's loop-progress check.
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the ProjectTemplate end tag, leaving the reader after the root element.
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a FileTypeInformation element: eight attributes (Guid, ExternalId, FileExtensions,
        /// FileName, PhysicalPath, FilterName, FilterType, FileTypeName) and an optional Content
        /// child whose text becomes result.Content.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.FileTypeInformation Read37_FileTypeInformation(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id21_FileTypeInformation || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.FileTypeInformation result = new global::Garletor.ProjectApi.Implementation.FileTypeInformation();
            // Nine slots; slot 2 is not used by any attribute here. A repeated attribute keeps its
            // first value, and the repeat is reported as unknown.
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[3] && (object)Reader.LocalName == (object)id22_FileExtensions && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // FileExtensions is stored as one raw string; this reader does not split it
                    // into individual extensions.
                    result.FileExtensions = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && (object)Reader.LocalName == (object)id23_FileName && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.FileName = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && (object)Reader.LocalName == (object)id24_PhysicalPath && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.PhysicalPath = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && (object)Reader.LocalName == (object)id25_FilterName && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.FilterName = Reader.Value;
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && (object)Reader.LocalName == (object)id26_FilterType && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // FilterType text is converted by Read36_FilterType; an unrecognised value
                    // throws there and stops the whole read.
                    result.FilterType = Read36_FilterType(Reader.Value);
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && (object)Reader.LocalName == (object)id27_FileTypeName && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.FileTypeName = Reader.Value;
                    paramsRead[8] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId, :FileExtensions, :FileName, :PhysicalPath, :FilterName, :FilterType, :FileTypeName");
            }
            Reader.MoveToElement();
            // A self-closing FileTypeInformation element returns with Content unset.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // Single-step state machine: state 0 accepts Content once; a second Content or
                    // any element after the first is reported as unknown.
                    int currentState = state;
                    if (currentState == 0) {
                        if ((object)Reader.LocalName == (object)id28_Content && (object)Reader.NamespaceURI == (object)id2_Item)
                            result.Content = Reader.ReadElementString();
                        state = 1;
                    }
                    else {
                        UnknownNode((object)result, (string)null);
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the FileTypeInformation end tag before returning to the FileTypes loop.
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Maps the FilterType attribute text to the enum by exact, case-sensitive match on the
        /// member name: 'BuiltInWordDoc' gives FilterType.BuiltInWordDoc, while 'builtinworddoc'
        /// reaches default.
        /// </summary>
        private FilterType Read36_FilterType(string s) {
            switch (s) {
                case "BuiltInWordDoc": return FilterType.BuiltInWordDoc;
                case "BuiltInWordRtf": return FilterType.BuiltInWordRtf;
                case "BuiltInTaggedRtf": return FilterType.BuiltInTaggedRtf;
                case "BuiltInStaggerFrameMaker": return FilterType.BuiltInStaggerFrameMaker;
                case "BuiltInStaggerInterleaf": return FilterType.BuiltInStaggerInterleaf;
                case "BuiltInInDesign": return FilterType.BuiltInInDesign;
                case "BuiltInPageMaker": return FilterType.BuiltInPageMaker;
                case "BuiltInQuarkXPress": return FilterType.BuiltInQuarkXPress;
                case "BuiltInVentura": return FilterType.BuiltInVentura;
                case "TagSettingsXml": return FilterType.TagSettingsXml;
                case "TagSettingsHtml": return FilterType.TagSettingsHtml;
                case "TagSettingsSgml": return FilterType.TagSettingsSgml;
                case "FilterFramework": return FilterType.FilterFramework;
                case "BuiltInItd": return FilterType.BuiltInItd;
                // CreateUnknownConstantException builds an exception naming the text and the enum
                // type; it is thrown, not reported, so an unknown constant is fatal to the read.
                default: throw CreateUnknownConstantException(s, typeof(FilterType));
            }
        }

        /// <summary>
        /// Reads a Workflow: Guid, ExternalId and InitialTaskTemplateGuid attributes, then optional
        /// FileStatuses, AutomaticTaskTemplates and ComplexTaskTemplates wrappers in that order,
        /// each filling a list created empty up front.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Workflow Read38_Workflow(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id19_Workflow || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.Workflow result = new global::Garletor.ProjectApi.Implementation.Workflow();
            if (result.FileStatuses == null) {
                result.FileStatuses = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.FileStatus>();
            }
            if (result.AutomaticTaskTemplates == null) {
                result.AutomaticTaskTemplates = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.AutomaticTaskTemplate>();
            }
            if (result.ComplexTaskTemplates == null) {
                result.ComplexTaskTemplates = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ComplexTaskTemplate>();
            }
            // Six slots; slots 2 to 4 are not set by any attribute here, and slot 5 belongs to
            // InitialTaskTemplateGuid.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[5] && (object)Reader.LocalName == (object)id29_InitialTaskTemplateGuid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // Parsed as a GUID like Guid; a malformed value throws FormatException. The
                    // value is stored without checking that any task template with that Guid
                    // exists.
                    result.InitialTaskTemplateGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[5] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId, :InitialTaskTemplateGuid");
            }
            Reader.MoveToElement();
            // A self-closing Workflow returns with its three lists empty.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // Same ordering scheme as in Read47_ProjectTemplate, written with if/else: a
                    // wrapper match keeps the state, a mismatch advances it and the same element
                    // is retested on the next pass.
                    int currentState = state;
                    if (currentState == 0) {
                        if ((object)Reader.LocalName == (object)id30_FileStatuses && (object)Reader.NamespaceURI == (object)id2_Item) {
                            // When ReadNull returns true the nil wrapper has already been
                            // consumed, so nothing else runs for it and the list keeps its current
                            // contents.
                            if (!ReadNull()) {
                                if (result.FileStatuses == null) {
                                    result.FileStatuses = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.FileStatus>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.FileStatus> fileStatuses = result.FileStatuses;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Each FileStatus item is read by Read25_FileStatus
                                            // and appended in document order.
                                            if ((object)Reader.LocalName == (object)id31_FileStatus && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (fileStatuses == null)
                                                    Reader.Skip();
                                                else
                                                    fileStatuses.Add(Read25_FileStatus(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":FileStatus");
                                        }
                                        else
                                            UnknownNode((object)null, ":FileStatus");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    // Closes the FileStatuses wrapper; state stays 0, so another
                                    // FileStatuses wrapper would append to the same list.
                                    ReadEndElement();
                                }
                            }
                        }
                        else
                            state = 1;
                    }
                    else if (currentState == 1) {
                        // Reached directly at state 1 or by an element that failed the
                        // FileStatuses test; AutomaticTaskTemplate items are read by
                        // Read23_AutomaticTaskTemplate.
                        if ((object)Reader.LocalName == (object)id32_AutomaticTaskTemplates && (object)Reader.NamespaceURI == (object)id2_Item) {
                            if (!ReadNull()) {
                                if (result.AutomaticTaskTemplates == null) {
                                    result.AutomaticTaskTemplates = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.AutomaticTaskTemplate>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.AutomaticTaskTemplate> automaticTasks = result.AutomaticTaskTemplates;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            if ((object)Reader.LocalName == (object)id33_AutomaticTaskTemplate && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (automaticTasks == null)
                                                    Reader.Skip();
                                                else
                                                    automaticTasks.Add(Read23_AutomaticTaskTemplate(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":AutomaticTaskTemplate");
                                        }
                                        else
                                            UnknownNode((object)null, ":AutomaticTaskTemplate");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    ReadEndElement();
                                }
                            }
                        }
                        else
                            state = 2;
                    }
                    else if (currentState == 2) {
                        // ComplexTaskTemplates is the last accepted wrapper; its items are read by
                        // Read22_ComplexTaskTemplate, which in turn reads nested SubTaskTemplates.
                        if ((object)Reader.LocalName == (object)id34_ComplexTaskTemplates && (object)Reader.NamespaceURI == (object)id2_Item) {
                            if (!ReadNull()) {
                                if (result.ComplexTaskTemplates == null) {
                                    result.ComplexTaskTemplates = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ComplexTaskTemplate>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ComplexTaskTemplate> complexTasks = result.ComplexTaskTemplates;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            if ((object)Reader.LocalName == (object)id35_ComplexTaskTemplate && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (complexTasks == null)
                                                    Reader.Skip();
                                                else
                                                    complexTasks.Add(Read22_ComplexTaskTemplate(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":ComplexTaskTemplate");
                                        }
                                        else
                                            UnknownNode((object)null, ":ComplexTaskTemplate");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    ReadEndElement();
                                }
                            }
                        }
                        else
                            state = 3;
                    }
                    else {
                        // State 3: every further element inside Workflow is reported as unknown
                        // and skipped.
                        UnknownNode((object)result, (string)null);
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the Workflow end tag so Read47_ProjectTemplate can continue with FileTypes.
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a ComplexTaskTemplate: Guid, ExternalId, Description and Name attributes, then an
        /// optional SubTaskTemplates wrapper whose SubTaskTemplate items fill
        /// result.SubTaskTemplates.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.ComplexTaskTemplate Read22_ComplexTaskTemplate(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id35_ComplexTaskTemplate || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.ComplexTaskTemplate result = new global::Garletor.ProjectApi.Implementation.ComplexTaskTemplate();
            if (result.SubTaskTemplates == null) {
                result.SubTaskTemplates = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.SubTaskTemplate>();
            }
            // Five slots; slot 2 is unused, and Description and Name take slots 3 and 4.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[3] && (object)Reader.LocalName == (object)id36_Description && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Description = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && (object)Reader.LocalName == (object)id37_Name && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Name = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId, :Description, :Name");
            }
            Reader.MoveToElement();
            // A self-closing ComplexTaskTemplate keeps the empty SubTaskTemplates list created
            // above.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    int currentState = state;
                    if (currentState == 0) {
                        // A repeated SubTaskTemplates wrapper keeps state 0 and appends to the
                        // same list, so sub-task order follows document order across wrappers.
                        if ((object)Reader.LocalName == (object)id38_SubTaskTemplates && (object)Reader.NamespaceURI == (object)id2_Item) {
                            if (!ReadNull()) {
                                if (result.SubTaskTemplates == null) {
                                    result.SubTaskTemplates = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.SubTaskTemplate>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.SubTaskTemplate> subTasks = result.SubTaskTemplates;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Each item carries only a TaskTemplateGuid, read by
                                            // Read21_SubTaskTemplate.
                                            if ((object)Reader.LocalName == (object)id39_SubTaskTemplate && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (subTasks == null)
                                                    Reader.Skip();
                                                else
                                                    subTasks.Add(Read21_SubTaskTemplate(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":SubTaskTemplate");
                                        }
                                        else
                                            UnknownNode((object)null, ":SubTaskTemplate");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    ReadEndElement();
                                }
                            }
                        }
                        else
                            state = 1;
                    }
                    else {
                        // After the first element that is not a SubTaskTemplates wrapper,
                        // everything else inside the ComplexTaskTemplate is unknown.
                        UnknownNode((object)result, (string)null);
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a SubTaskTemplate, whose only data is the TaskTemplateGuid attribute; any content
        /// inside the element is reported as unknown and skipped.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.SubTaskTemplate Read21_SubTaskTemplate(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id39_SubTaskTemplate || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.SubTaskTemplate result = new global::Garletor.ProjectApi.Implementation.SubTaskTemplate();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id40_TaskTemplateGuid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // Malformed GUID text throws FormatException from XmlConvert.ToGuid.
                    result.TaskTemplateGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":TaskTemplateGuid");
            }
            Reader.MoveToElement();
            // A self-closing SubTaskTemplate returns here without entering the child loop.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            // No child is expected, so every node inside the element is handed to UnknownNode,
            // which lets reading continue to the end tag.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode((object)result, "");
                }
                else
                    UnknownNode((object)result, "");

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads an AutomaticTaskTemplate entirely from seven attributes: Guid, ExternalId, Name,
        /// Description, FileStatusAfterCompletionGuid, WellknownName and ImplementationTypeName.
        /// Child nodes are not part of the format and are skipped as unknown.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.AutomaticTaskTemplate Read23_AutomaticTaskTemplate(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id33_AutomaticTaskTemplate || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.AutomaticTaskTemplate result = new global::Garletor.ProjectApi.Implementation.AutomaticTaskTemplate();
            // Seven slots, one per attribute, in the order of the checks below.
            bool[] paramsRead = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && (object)Reader.LocalName == (object)id37_Name && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Name = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && (object)Reader.LocalName == (object)id36_Description && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Description = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && (object)Reader.LocalName == (object)id41_FileStatusAfterCompletionGuid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // FileStatusAfterCompletionGuid is parsed as a GUID and stored as given;
                    // nothing here checks that a FileStatus with that Guid was read.
                    result.FileStatusAfterCompletionGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && (object)Reader.LocalName == (object)id42_WellknownName && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.WellknownName = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && (object)Reader.LocalName == (object)id43_ImplementationTypeName && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // ImplementationTypeName is kept as plain text; this reader does not resolve
                    // or load the type it names.
                    result.ImplementationTypeName = Reader.Value;
                    paramsRead[6] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId, :Name, :Description, :FileStatusAfterCompletionGuid, :WellknownName, :ImplementationTypeName");
            }
            Reader.MoveToElement();
            // A self-closing AutomaticTaskTemplate returns here with only its attributes set.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode((object)result, "");
                }
                else
                    UnknownNode((object)result, "");

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a FileStatus from attributes only: Guid, ExternalId, Name, Description and five
        /// flags.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.FileStatus Read25_FileStatus(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id31_FileStatus || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.FileStatus result = new global::Garletor.ProjectApi.Implementation.FileStatus();
            // Nine slots, one per attribute; each flag attribute is accepted once.
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && (object)Reader.LocalName == (object)id37_Name && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Name = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && (object)Reader.LocalName == (object)id36_Description && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Description = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && (object)Reader.LocalName == (object)id44_IsBilingual && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // XmlConvert.ToBoolean accepts true, false, 1 and 0 (with surrounding
                    // whitespace); other text throws FormatException.
                    result.IsBilingual = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && (object)Reader.LocalName == (object)id45_IsConstant && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // IsConstant, IsOriginal, IsReviewed and IsAutomatic each set a matching
                    // Specified flag, so a caller can tell an attribute reading false from one
                    // that was absent; IsBilingual has no such flag.
                    result.IsConstant = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    result.IsConstantSpecified = true;
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && (object)Reader.LocalName == (object)id46_IsOriginal && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.IsOriginal = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    result.IsOriginalSpecified = true;
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && (object)Reader.LocalName == (object)id47_IsReviewed && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.IsReviewed = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    result.IsReviewedSpecified = true;
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && (object)Reader.LocalName == (object)id48_IsAutomatic && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.IsAutomatic = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    result.IsAutomaticSpecified = true;
                    paramsRead[8] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId, :Name, :Description, :IsBilingual, :IsConstant, :IsOriginal, :IsReviewed, :IsAutomatic");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            // FileStatus has no children; anything inside it is reported as unknown.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode((object)result, "");
                }
                else
                    UnknownNode((object)result, "");

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a SettingsGroup: Guid, ExternalId and Name attributes, then any number of Setting
        /// elements placed directly inside the group, with no wrapper element.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.SettingsGroup Read20_SettingsGroup(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id18_SettingsGroup || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.SettingsGroup result = new global::Garletor.ProjectApi.Implementation.SettingsGroup();
            if (result.Setting == null) {
                result.Setting = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Setting>();
            }
            // The list reference is taken before the attributes so the child loop can append to it
            // directly.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Setting> settings = result.Setting;
            // Four slots; slot 2 is unused and Name is slot 3.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[3] && (object)Reader.LocalName == (object)id37_Name && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Name = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId, :Name");
            }
            Reader.MoveToElement();
            // A self-closing SettingsGroup keeps an empty Setting list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    int currentState = state;
                    if (currentState == 0) {
                        // Consecutive Setting elements keep state 0 and are all added. The first
                        // element with another name moves to state 1, after which even a later
                        // Setting is unknown. Example: Setting, Setting, Other, Setting yields two
                        // entries.
                        if ((object)Reader.LocalName == (object)id49_Setting && (object)Reader.NamespaceURI == (object)id2_Item) {
                            if (settings == null)
                                Reader.Skip();
                            else
                                settings.Add(Read19_Setting(false, true));
                        }
                        else
                            state = 1;
                    }
                    else {
                        UnknownNode((object)result, (string)null);
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a Setting: a Name attribute and one arbitrary child element kept as an XmlElement
        /// in result.Any.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Setting Read19_Setting(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id49_Setting || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.Setting result = new global::Garletor.ProjectApi.Implementation.Setting();
            // Two slots; only slot 1, for Name, is used.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && (object)Reader.LocalName == (object)id37_Name && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Name = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Name");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    int currentState = state;
                    if (currentState == 0) {
                        // Only the namespace of the child is checked, not its local name: the
                        // first child in the id2_Item namespace is read whole by ReadXmlNode and
                        // cast to XmlElement. A first child in another namespace leaves Any unset,
                        // moves state to 1, and is then reported as unknown.
                        if ((object)Reader.NamespaceURI == (object)id2_Item)
                            result.Any = (System.Xml.XmlElement)ReadXmlNode(false);
                        state = 1;
                    }
                    else {
                        // Only one child element is kept; a second child lands here as unknown.
                        UnknownNode((object)result, (string)null);
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a LanguageIndexPair: Guid and ExternalId attributes, then an optional Language
        /// child followed by an optional IndexName text child.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.LanguageIndexPair Read28_LanguageIndexPair(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id50_LanguageIndexPair || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.LanguageIndexPair result = new global::Garletor.ProjectApi.Implementation.LanguageIndexPair();
            // Four slots; only 0 and 1 are used by attributes.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    int currentState = state;
                    // Two single-element states: Language is read once, then IndexName once.
                    // IndexName without a preceding Language is still accepted, since state 0
                    // fails and moves to 1, but a Language after IndexName is unknown.
                    switch (currentState) {
                        case 0:
                            if ((object)Reader.LocalName == (object)id51_Language && (object)Reader.NamespaceURI == (object)id2_Item)
                                result.Language = Read4_Language(false, true);
                            state = 1;
                            break;
                        case 1:
                            if ((object)Reader.LocalName == (object)id52_IndexName && (object)Reader.NamespaceURI == (object)id2_Item)
                                result.IndexName = Reader.ReadElementString();
                            state = 2;
                            break;
                        default:

                            UnknownNode((object)result, (string)null);
                            break;
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a Language: Guid, ExternalId, SettingsGroupGuid and Lcid attributes and an
        /// optional WordCountInformation child. Used for SourceLanguage, each TargetLanguage and
        /// LanguageIndexPair.Language.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Language Read4_Language(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id51_Language || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.Language result = new global::Garletor.ProjectApi.Implementation.Language();
            // Five slots; slot 3 is not set by any attribute, and Lcid uses slot 4.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && (object)Reader.LocalName == (object)id53_SettingsGroupGuid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // SettingsGroupGuid is parsed as a GUID and stored; this reader does not link
                    // it to any SettingsGroup read elsewhere.
                    result.SettingsGroupGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[4] && (object)Reader.LocalName == (object)id54_Lcid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // Lcid goes through XmlConvert.ToInt32, so non-numeric text throws
                    // FormatException and a number outside the Int32 range throws
                    // OverflowException.
                    result.Lcid = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId, :SettingsGroupGuid, :Lcid");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    int currentState = state;
                    if (currentState == 0) {
                        // WordCountInformation is optional and accepted once; a second one is
                        // unknown.
                        if ((object)Reader.LocalName == (object)id55_WordCountInformation && (object)Reader.NamespaceURI == (object)id2_Item)
                            result.WordCountInformation = Read3_WordCountInformation(false, true);
                        state = 1;
                    }
                    else {
                        UnknownNode((object)result, (string)null);
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a WordCountInformation, whose ten counts are all attributes parsed as Int32; an
        /// attribute that is absent leaves its property at the value the new object already holds.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.WordCountInformation Read3_WordCountInformation(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id55_WordCountInformation || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.WordCountInformation result = new global::Garletor.ProjectApi.Implementation.WordCountInformation();
            // Ten slots, one per count attribute, in the same order as the checks below.
            bool[] paramsRead = new bool[10];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id56_MatchesContextTm && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // Each count is parsed on its own; nothing here checks that the parts add up
                    // to Total or that a count is non-negative.
                    result.MatchesContextTm = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id57_Matches100 && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Matches100 = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && (object)Reader.LocalName == (object)id58_MatchesFuzzy1 && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.MatchesFuzzy1 = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && (object)Reader.LocalName == (object)id59_MatchesFuzzy2 && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.MatchesFuzzy2 = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && (object)Reader.LocalName == (object)id60_MatchesFuzzy3 && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.MatchesFuzzy3 = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && (object)Reader.LocalName == (object)id61_MatchesFuzzy4 && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.MatchesFuzzy4 = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && (object)Reader.LocalName == (object)id62_NoMatches && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.NoMatches = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && (object)Reader.LocalName == (object)id63_Repetitions && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Repetitions = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && (object)Reader.LocalName == (object)id64_Total && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // Total is read like the other counts, straight from its own attribute rather
                    // than computed.
                    result.Total = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && (object)Reader.LocalName == (object)id65_Untranslated && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Untranslated = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[9] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":MatchesContextTm, :Matches100, :MatchesFuzzy1, :MatchesFuzzy2, :MatchesFuzzy3, :MatchesFuzzy4, :NoMatches, :Repetitions, :Total, :Untranslated");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            // The element has no children; any content is reported as unknown and skipped.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode((object)result, "");
                }
                else
                    UnknownNode((object)result, "");

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a Termbase: Guid, ExternalId and Name attributes and an optional TermbaseServer
        /// child.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Termbase Read35_Termbase(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id14_Termbase || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.Termbase result = new global::Garletor.ProjectApi.Implementation.Termbase();
            // Four slots; slot 2 is unused and Name is slot 3.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[3] && (object)Reader.LocalName == (object)id37_Name && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Name = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId, :Name");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    int currentState = state;
                    if (currentState == 0) {
                        // Delegates to Read34_TermbaseServer, which reads the server's attributes
                        // and connection profiles; accepted once.
                        if ((object)Reader.LocalName == (object)id66_TermbaseServer && (object)Reader.NamespaceURI == (object)id2_Item)
                            result.TermbaseServer = Read34_TermbaseServer(false, true);
                        state = 1;
                    }
                    else {
                        UnknownNode((object)result, (string)null);
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a TermbaseServer: Guid, ExternalId, DefaultProfileGuid and Name attributes, then
        /// an optional Profiles wrapper of Profile items.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.TermbaseServer Read34_TermbaseServer(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id66_TermbaseServer || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.TermbaseServer result = new global::Garletor.ProjectApi.Implementation.TermbaseServer();
            if (result.Profiles == null) {
                result.Profiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ServerConnectionProfile>();
            }
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[3] && (object)Reader.LocalName == (object)id67_DefaultProfileGuid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // DefaultProfileGuid is stored as parsed; this reader does not check it
                    // against the Guid of any entry in Profiles.
                    result.DefaultProfileGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && (object)Reader.LocalName == (object)id37_Name && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Name = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId, :DefaultProfileGuid, :Name");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    int currentState = state;
                    if (currentState == 0) {
                        // A repeated Profiles wrapper keeps state 0 and adds to the same list.
                        if ((object)Reader.LocalName == (object)id68_Profiles && (object)Reader.NamespaceURI == (object)id2_Item) {
                            if (!ReadNull()) {
                                if (result.Profiles == null) {
                                    result.Profiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ServerConnectionProfile>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ServerConnectionProfile> profiles = result.Profiles;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Items are named Profile here but read with
                                            // Read13_ServerConnectionProfile, the same method that
                                            // handles ServerConnectionProfile items under
                                            // TranslationMemoryServer.
                                            if ((object)Reader.LocalName == (object)id69_Profile && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (profiles == null)
                                                    Reader.Skip();
                                                else
                                                    profiles.Add(Read13_ServerConnectionProfile(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":Profile");
                                        }
                                        else
                                            UnknownNode((object)null, ":Profile");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    ReadEndElement();
                                }
                            }
                        }
                        else
                            state = 1;
                    }
                    else {
                        UnknownNode((object)result, (string)null);
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a ServerConnectionProfile entirely from attributes: Guid, ExternalId, Name, Type,
        /// Server, Port and UseSecureConnection.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.ServerConnectionProfile Read13_ServerConnectionProfile(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    // The xsi:type check uses the type name ServerConnectionProfile even when the
                    // element is called Profile; element names and type names are matched
                    // separately.
                    if ((object)xsiType.Name != (object)id70_ServerConnectionProfile || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.ServerConnectionProfile result = new global::Garletor.ProjectApi.Implementation.ServerConnectionProfile();
            bool[] paramsRead = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && (object)Reader.LocalName == (object)id37_Name && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Name = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && (object)Reader.LocalName == (object)id71_Type && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // Type text is converted by Read12_ServerType, which throws for a name it does
                    // not list.
                    result.Type = Read12_ServerType(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && (object)Reader.LocalName == (object)id72_Server && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Server = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && (object)Reader.LocalName == (object)id73_Port && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // Port is parsed with XmlConvert.ToInt32; no port range is checked here, so
                    // for example 70000 is stored as is.
                    result.Port = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && (object)Reader.LocalName == (object)id74_UseSecureConnection && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // UseSecureConnection follows XmlConvert.ToBoolean rules, so '1' also reads as
                    // true.
                    result.UseSecureConnection = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[6] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId, :Name, :Type, :Server, :Port, :UseSecureConnection");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            // No children are defined for a profile; anything inside is unknown.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode((object)result, "");
                }
                else
                    UnknownNode((object)result, "");

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Maps the Type attribute text to ServerType by exact name match: 'TermbaseServer' yields
        /// ServerType.TermbaseServer, and any name not listed reaches default and throws.
        /// </summary>
        private Garletor.ProjectApi.Implementation.ServerType Read12_ServerType(string s) {
            switch (s) {
                case "SynergyServer": return Garletor.ProjectApi.Implementation.ServerType.SynergyServer;
                case "TranslationMemoryServer": return Garletor.ProjectApi.Implementation.ServerType.TranslationMemoryServer;
                case "AnywhereTranslationMemoryServer": return Garletor.ProjectApi.Implementation.ServerType.AnywhereTranslationMemoryServer;
                case "TermbaseServer": return Garletor.ProjectApi.Implementation.ServerType.TermbaseServer;
                case "AnywhereTermbaseServer": return Garletor.ProjectApi.Implementation.ServerType.AnywhereTermbaseServer;
                default: throw CreateUnknownConstantException(s, typeof(Garletor.ProjectApi.Implementation.ServerType));
            }
        }

        /// <summary>
        /// Reads a TranslationMemory element, which defines no attributes of its own, and its
        /// optional PhysicalTranslationMemories wrapper.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.TranslationMemory Read46_TranslationMemory(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id75_TranslationMemory || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.TranslationMemory result = new global::Garletor.ProjectApi.Implementation.TranslationMemory();
            if (result.PhysicalTranslationMemories == null) {
                result.PhysicalTranslationMemories = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.PhysicalTranslationMemory>();
            }
            // No attribute is expected, so every non-xmlns attribute is reported through the
            // one-argument UnknownNode overload and then ignored.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result);
            }
            Reader.MoveToElement();
            // A self-closing TranslationMemory keeps the empty PhysicalTranslationMemories list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    int currentState = state;
                    if (currentState == 0) {
                        // Repeated wrappers append to the same list, as in the other wrapper
                        // states.
                        if ((object)Reader.LocalName == (object)id76_PhysicalTranslationMemories && (object)Reader.NamespaceURI == (object)id2_Item) {
                            if (!ReadNull()) {
                                if (result.PhysicalTranslationMemories == null) {
                                    result.PhysicalTranslationMemories = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.PhysicalTranslationMemory>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.PhysicalTranslationMemory> physicalMemories = result.PhysicalTranslationMemories;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Each PhysicalTranslationMemory item is read by
                                            // Read18_PhysicalTranslationMemory.
                                            if ((object)Reader.LocalName == (object)id77_PhysicalTranslationMemory && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (physicalMemories == null)
                                                    Reader.Skip();
                                                else
                                                    physicalMemories.Add(Read18_PhysicalTranslationMemory(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":PhysicalTranslationMemory");
                                        }
                                        else
                                            UnknownNode((object)null, ":PhysicalTranslationMemory");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    ReadEndElement();
                                }
                            }
                        }
                        else
                            state = 1;
                    }
                    else {
                        UnknownNode((object)result, (string)null);
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a PhysicalTranslationMemory: up to nine attributes, then optional
        /// TranslationMemoryServer, Attributes and TextFields children in that order.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.PhysicalTranslationMemory Read18_PhysicalTranslationMemory(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id77_PhysicalTranslationMemory || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.PhysicalTranslationMemory result = new global::Garletor.ProjectApi.Implementation.PhysicalTranslationMemory();
            if (result.Attributes == null) {
                result.Attributes = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Attribute>();
            }
            if (result.TextFields == null) {
                result.TextFields = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.TextField>();
            }
            // Twelve slots; slots 2 to 4 are not set by any attribute, Path starts at slot 5 and
            // Type is slot 11.
            bool[] paramsRead = new bool[12];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[5] && (object)Reader.LocalName == (object)id78_Path && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // Path and DatabaseServerName are stored as raw text; which of them matters is
                    // not decided here.
                    result.Path = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && (object)Reader.LocalName == (object)id79_DatabaseServerName && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.DatabaseServerName = Reader.Value;
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && (object)Reader.LocalName == (object)id80_Container && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Container = Reader.Value;
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && (object)Reader.LocalName == (object)id81_Loaded && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // Loaded is a boolean attribute parsed with XmlConvert.ToBoolean.
                    result.Loaded = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && (object)Reader.LocalName == (object)id37_Name && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Name = Reader.Value;
                    paramsRead[9] = true;
                }
                else if (!paramsRead[10] && (object)Reader.LocalName == (object)id9_TargetLanguage && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // Here TargetLanguage is an Int32 attribute, not a Language object as under
                    // ProjectTemplate; non-numeric text throws FormatException.
                    result.TargetLanguage = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[10] = true;
                }
                else if (!paramsRead[11] && (object)Reader.LocalName == (object)id71_Type && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // Type uses the PhysicalTranslationMemoryType mapping, separate from
                    // ServerType even though the attribute name is the same.
                    result.Type = Read17_PhysicalTranslationMemoryType(Reader.Value);
                    paramsRead[11] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId, :Path, :DatabaseServerName, :Container, :Loaded, :Name, :TargetLanguage, :Type");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    int currentState = state;
                    // Three ordered states: TranslationMemoryServer once, then any number of
                    // Attributes wrappers, then any number of TextFields wrappers; state 3 rejects
                    // everything else.
                    switch (currentState) {
                        case 0:
                            if ((object)Reader.LocalName == (object)id82_TranslationMemoryServer && (object)Reader.NamespaceURI == (object)id2_Item)
                                result.TranslationMemoryServer = Read14_TranslationMemoryServer(false, true);
                            state = 1;
                            break;
                        case 1:
                            if ((object)Reader.LocalName == (object)id83_Attributes && (object)Reader.NamespaceURI == (object)id2_Item) {
                                // ReadNull consumes an xsi:nil Attributes element; state stays 1,
                                // so a later Attributes wrapper is still accepted.
                                if (ReadNull()) break;
                                if (result.Attributes == null) {
                                    result.Attributes = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Attribute>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Attribute> attributes = result.Attributes;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Each Attribute item is read by Read15_Attribute and
                                            // holds a name and a list of string values.
                                            if ((object)Reader.LocalName == (object)id84_Attribute && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (attributes == null)
                                                    Reader.Skip();
                                                else
                                                    attributes.Add(Read15_Attribute(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":Attribute");
                                        }
                                        else
                                            UnknownNode((object)null, ":Attribute");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    ReadEndElement();
                                }
                            }
                            else
                                state = 2;
                            break;
                        case 2:
                            if ((object)Reader.LocalName == (object)id85_TextFields && (object)Reader.NamespaceURI == (object)id2_Item) {
                                // A nil TextFields wrapper is consumed the same way, leaving state
                                // at 2.
                                if (ReadNull()) break;
                                if (result.TextFields == null) {
                                    result.TextFields = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.TextField>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.TextField> textFields = result.TextFields;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Each TextField item carries only a Name.
                                            if ((object)Reader.LocalName == (object)id86_TextField && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (textFields == null)
                                                    Reader.Skip();
                                                else
                                                    textFields.Add(Read16_TextField(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":TextField");
                                        }
                                        else
                                            UnknownNode((object)null, ":TextField");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    ReadEndElement();
                                }
                            }
                            else
                                state = 3;
                            break;
                        default:

                            UnknownNode((object)result, (string)null);
                            break;
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a TextField, which has only a Name attribute; any content inside is reported as
        /// unknown and skipped.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.TextField Read16_TextField(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id86_TextField || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.TextField result = new global::Garletor.ProjectApi.Implementation.TextField();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id37_Name && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Name = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Name");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            // TextField has no children, so each inner node goes to UnknownNode.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode((object)result, "");
                }
                else
                    UnknownNode((object)result, "");

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads an Attribute: a Name attribute and an optional Values wrapper whose Value items
        /// are collected as strings.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Attribute Read15_Attribute(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id84_Attribute || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.Attribute result = new global::Garletor.ProjectApi.Implementation.Attribute();
            if (result.Values == null) {
                result.Values = new System.Collections.Generic.List<string>();
            }
            // Two slots; only slot 1, for Name, is used.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && (object)Reader.LocalName == (object)id37_Name && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Name = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Name");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    int currentState = state;
                    if (currentState == 0) {
                        // Values may appear in several wrappers; their items all land in one list
                        // in document order.
                        if ((object)Reader.LocalName == (object)id87_Values && (object)Reader.NamespaceURI == (object)id2_Item) {
                            if (!ReadNull()) {
                                if (result.Values == null) {
                                    result.Values = new System.Collections.Generic.List<string>();
                                }
                                System.Collections.Generic.List<string> values = result.Values;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Each Value item contributes its text via
                                            // ReadElementString; an empty Value element still adds
                                            // an entry, and a Value that contains child elements
                                            // makes ReadElementString throw.
                                            if ((object)Reader.LocalName == (object)id88_Value && (object)Reader.NamespaceURI == (object)id2_Item)
                                                values.Add(Reader.ReadElementString());
                                            else
                                                UnknownNode((object)null, ":Value");
                                        }
                                        else
                                            UnknownNode((object)null, ":Value");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    ReadEndElement();
                                }
                            }
                        }
                        else
                            state = 1;
                    }
                    else {
                        UnknownNode((object)result, (string)null);
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Reads a TranslationMemoryServer: Guid, ExternalId, DefaultServerConnectionProfileGuid
        /// and Name attributes, and an optional ServerConnectionProfiles wrapper.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.TranslationMemoryServer Read14_TranslationMemoryServer(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id82_TranslationMemoryServer || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.TranslationMemoryServer result = new global::Garletor.ProjectApi.Implementation.TranslationMemoryServer();
            if (result.ServerConnectionProfiles == null) {
                result.ServerConnectionProfiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ServerConnectionProfile>();
            }
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[3] && (object)Reader.LocalName == (object)id89_Item && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.DefaultServerConnectionProfileGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && (object)Reader.LocalName == (object)id37_Name && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Name = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Guid, :ExternalId, :DefaultServerConnectionProfileGuid, :Name");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    int currentState = state;
                    if (currentState == 0) {
                        // Repeated ServerConnectionProfiles wrappers all append to
                        // result.ServerConnectionProfiles.
                        if ((object)Reader.LocalName == (object)id90_ServerConnectionProfiles && (object)Reader.NamespaceURI == (object)id2_Item) {
                            if (!ReadNull()) {
                                if (result.ServerConnectionProfiles == null) {
                                    result.ServerConnectionProfiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ServerConnectionProfile>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ServerConnectionProfile> profiles = result.ServerConnectionProfiles;
                                if (Reader.IsEmptyElement)
                                    Reader.Skip();
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int innerIterations = 0;
                                    int innerReaderCount = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Items here are named ServerConnectionProfile,
                                            // whereas TermbaseServer's are named Profile; both go
                                            // through Read13_ServerConnectionProfile.
                                            if ((object)Reader.LocalName == (object)id70_ServerConnectionProfile && (object)Reader.NamespaceURI == (object)id2_Item) {
                                                if (profiles == null)
                                                    Reader.Skip();
                                                else
                                                    profiles.Add(Read13_ServerConnectionProfile(false, true));
                                            }
                                            else
                                                UnknownNode((object)null, ":ServerConnectionProfile");
                                        }
                                        else
                                            UnknownNode((object)null, ":ServerConnectionProfile");
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref innerIterations, ref innerReaderCount);
                                    }
                                    ReadEndElement();
                                }
                            }
                        }
                        else
                            state = 1;
                    }
                    else {
                        UnknownNode((object)result, (string)null);
                    }
                }
                else
                    UnknownNode((object)result, (string)null);

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Maps the PhysicalTranslationMemory Type attribute: only 'File' and 'Server' are
        /// accepted, compared case-sensitively, so 'file' reaches default and throws.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.PhysicalTranslationMemoryType Read17_PhysicalTranslationMemoryType(string s) {
            switch (s) {
                case "File": return global::Garletor.ProjectApi.Implementation.PhysicalTranslationMemoryType.File;
                case "Server": return global::Garletor.ProjectApi.Implementation.PhysicalTranslationMemoryType.Server;
                default: throw CreateUnknownConstantException(s, typeof(global::Garletor.ProjectApi.Implementation.PhysicalTranslationMemoryType));
            }
        }

        /// <summary>
        /// Reads GeneralProjectTemplateInfo from four attributes: Name, Description, CreatedAt and
        /// CreatedBy; the element has no expected children.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.GeneralProjectTemplateInfo Read26_GeneralProjectTemplateInfo(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
                if (!(xsiType == (System.Xml.XmlQualifiedName)null)) {
                    if ((object)xsiType.Name != (object)id6_GeneralProjectTemplateInfo || (object)xsiType.Namespace != (object)id2_Item)
                        throw CreateUnknownTypeException(xsiType);
                }
            if (isNull) return null;
            global::Garletor.ProjectApi.Implementation.GeneralProjectTemplateInfo result = new global::Garletor.ProjectApi.Implementation.GeneralProjectTemplateInfo();
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id37_Name && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Name = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id36_Description && (object)Reader.NamespaceURI == (object)id2_Item) {
                    result.Description = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && (object)Reader.LocalName == (object)id91_CreatedAt && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // CreatedAt is parsed by the base class's static ToDateTime as an XML
                    // dateTime; malformed text throws and aborts the read.
                    result.CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && (object)Reader.LocalName == (object)id92_CreatedBy && (object)Reader.NamespaceURI == (object)id2_Item) {
                    // CreatedBy is stored as raw text.
                    result.CreatedBy = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode((object)result, ":Name, :Description, :CreatedAt, :CreatedBy");
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return result;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            // Any child of GeneralProjectTemplateInfo is unknown and skipped.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode((object)result, "");
                }
                else
                    UnknownNode((object)result, "");

                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return result;
        }

        /// <summary>
        /// Registers nothing; every type in this reader is read by a direct call to its ReadNN
        /// method.
        /// </summary>
        protected override void InitCallbacks() {
        }

        /// <summary>
        /// Adds each element, attribute and type name to Reader.NameTable and keeps the returned
        /// atom, so the read methods can compare names by reference. It must run against the same
        /// Reader used for reading, because names atomized in another table are not reference-equal
        /// and nothing would match. Adding a new element or attribute needs both a field and a line
        /// here.
        /// </summary>
        protected override void InitIDs() {
            id77_PhysicalTranslationMemory = Reader.NameTable.Add("PhysicalTranslationMemory");
            id71_Type = Reader.NameTable.Add("Type");
            id41_FileStatusAfterCompletionGuid = Reader.NameTable.Add("FileStatusAfterCompletionGuid");
            id21_FileTypeInformation = Reader.NameTable.Add("FileTypeInformation");
            id36_Description = Reader.NameTable.Add("Description");
            id30_FileStatuses = Reader.NameTable.Add("FileStatuses");
            id72_Server = Reader.NameTable.Add("Server");
            id69_Profile = Reader.NameTable.Add("Profile");
            id17_SettingsGroups = Reader.NameTable.Add("SettingsGroups");
            id82_TranslationMemoryServer = Reader.NameTable.Add("TranslationMemoryServer");
            id37_Name = Reader.NameTable.Add("Name");
            id79_DatabaseServerName = Reader.NameTable.Add("DatabaseServerName");
            id88_Value = Reader.NameTable.Add("Value");
            id87_Values = Reader.NameTable.Add("Values");
            id8_TargetLanguages = Reader.NameTable.Add("TargetLanguages");
            id11_ReferenceTranslationMemory = Reader.NameTable.Add("ReferenceTranslationMemory");
            id43_ImplementationTypeName = Reader.NameTable.Add("ImplementationTypeName");
            id74_UseSecureConnection = Reader.NameTable.Add("UseSecureConnection");
            id7_SourceLanguage = Reader.NameTable.Add("SourceLanguage");
            id3_Guid = Reader.NameTable.Add("Guid");
            id34_ComplexTaskTemplates = Reader.NameTable.Add("ComplexTaskTemplates");
            id44_IsBilingual = Reader.NameTable.Add("IsBilingual");
            id57_Matches100 = Reader.NameTable.Add("Matches100");
            id80_Container = Reader.NameTable.Add("Container");
            id73_Port = Reader.NameTable.Add("Port");
            id56_MatchesContextTm = Reader.NameTable.Add("MatchesContextTm");
            id4_ExternalId = Reader.NameTable.Add("ExternalId");
            id70_ServerConnectionProfile = Reader.NameTable.Add("ServerConnectionProfile");
            id40_TaskTemplateGuid = Reader.NameTable.Add("TaskTemplateGuid");
            id14_Termbase = Reader.NameTable.Add("Termbase");
            id61_MatchesFuzzy4 = Reader.NameTable.Add("MatchesFuzzy4");
            // Stored in id89_Item; Read14_TranslationMemoryServer compares attribute names against
            // it.
            id89_Item = Reader.NameTable.Add("DefaultServerConnectionProfileGuid");
            id28_Content = Reader.NameTable.Add("Content");
            id60_MatchesFuzzy3 = Reader.NameTable.Add("MatchesFuzzy3");
            id58_MatchesFuzzy1 = Reader.NameTable.Add("MatchesFuzzy1");
            id10_MasterTranslationMemory = Reader.NameTable.Add("MasterTranslationMemory");
            // One atom serves both the TargetLanguage element and the TargetLanguage attribute,
            // since XmlReader names are atomized regardless of node kind.
            id9_TargetLanguage = Reader.NameTable.Add("TargetLanguage");
            id65_Untranslated = Reader.NameTable.Add("Untranslated");
            id32_AutomaticTaskTemplates = Reader.NameTable.Add("AutomaticTaskTemplates");
            id22_FileExtensions = Reader.NameTable.Add("FileExtensions");
            id59_MatchesFuzzy2 = Reader.NameTable.Add("MatchesFuzzy2");
            id68_Profiles = Reader.NameTable.Add("Profiles");
            id53_SettingsGroupGuid = Reader.NameTable.Add("SettingsGroupGuid");
            id6_GeneralProjectTemplateInfo = Reader.NameTable.Add("GeneralProjectTemplateInfo");
            id33_AutomaticTaskTemplate = Reader.NameTable.Add("AutomaticTaskTemplate");
            id29_InitialTaskTemplateGuid = Reader.NameTable.Add("InitialTaskTemplateGuid");
            id47_IsReviewed = Reader.NameTable.Add("IsReviewed");
            id83_Attributes = Reader.NameTable.Add("Attributes");
            id25_FilterName = Reader.NameTable.Add("FilterName");
            id63_Repetitions = Reader.NameTable.Add("Repetitions");
            id55_WordCountInformation = Reader.NameTable.Add("WordCountInformation");
            id90_ServerConnectionProfiles = Reader.NameTable.Add("ServerConnectionProfiles");
            id13_Termbases = Reader.NameTable.Add("Termbases");
            id52_IndexName = Reader.NameTable.Add("IndexName");
            id35_ComplexTaskTemplate = Reader.NameTable.Add("ComplexTaskTemplate");
            id12_MasterTermbase = Reader.NameTable.Add("MasterTermbase");
            id27_FileTypeName = Reader.NameTable.Add("FileTypeName");
            id48_IsAutomatic = Reader.NameTable.Add("IsAutomatic");
            id84_Attribute = Reader.NameTable.Add("Attribute");
            id46_IsOriginal = Reader.NameTable.Add("IsOriginal");
            id24_PhysicalPath = Reader.NameTable.Add("PhysicalPath");
            id31_FileStatus = Reader.NameTable.Add("FileStatus");
            id18_SettingsGroup = Reader.NameTable.Add("SettingsGroup");
            id76_PhysicalTranslationMemories = Reader.NameTable.Add("PhysicalTranslationMemories");
            id51_Language = Reader.NameTable.Add("Language");
            id54_Lcid = Reader.NameTable.Add("Lcid");
            id38_SubTaskTemplates = Reader.NameTable.Add("SubTaskTemplates");
            id66_TermbaseServer = Reader.NameTable.Add("TermbaseServer");
            id23_FileName = Reader.NameTable.Add("FileName");
            id45_IsConstant = Reader.NameTable.Add("IsConstant");
            id50_LanguageIndexPair = Reader.NameTable.Add("LanguageIndexPair");
            id75_TranslationMemory = Reader.NameTable.Add("TranslationMemory");
            id62_NoMatches = Reader.NameTable.Add("NoMatches");
            id26_FilterType = Reader.NameTable.Add("FilterType");
            id1_ProjectTemplate = Reader.NameTable.Add("ProjectTemplate");
            id91_CreatedAt = Reader.NameTable.Add("CreatedAt");
            id19_Workflow = Reader.NameTable.Add("Workflow");
            // id2_Item is the namespace atom that every name test in this reader compares against,
            // alongside the local name.
            id2_Item = Reader.NameTable.Add("");
            id5_Version = Reader.NameTable.Add("Version");
            id16_Mappings = Reader.NameTable.Add("Mappings");
            id92_CreatedBy = Reader.NameTable.Add("CreatedBy");
            id49_Setting = Reader.NameTable.Add("Setting");
            id42_WellknownName = Reader.NameTable.Add("WellknownName");
            id15_MasterTermbaseIndexes = Reader.NameTable.Add("MasterTermbaseIndexes");
            id20_FileTypes = Reader.NameTable.Add("FileTypes");
            id86_TextField = Reader.NameTable.Add("TextField");
            id85_TextFields = Reader.NameTable.Add("TextFields");
            id39_SubTaskTemplate = Reader.NameTable.Add("SubTaskTemplate");
            id81_Loaded = Reader.NameTable.Add("Loaded");
            id67_DefaultProfileGuid = Reader.NameTable.Add("DefaultProfileGuid");
            id78_Path = Reader.NameTable.Add("Path");
            id64_Total = Reader.NameTable.Add("Total");
        }
    }
}
