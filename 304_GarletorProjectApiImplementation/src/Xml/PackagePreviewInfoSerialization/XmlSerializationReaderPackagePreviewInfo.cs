/*
 * Converts XML describing a package preview into a PackagePreviewInfo object graph: a root element
 * whose attributes fill its scalar properties, a TargetLanguages list of PackageTargetLanguage,
 * and a Files list of PackageFile, each with an optional WordCountInformation. Reading starts at
 * Read8_PackagePreviewInfo, which hands the root element to Read7_PackagePreviewInfo. That method
 * reads the root's children through Read2_PackageTargetLanguage and Read5_PackageFile, and Read5
 * in turn uses Read3_WordCountInformation and Read4_FileRole. All readers share the base class's
 * XmlReader and the name fields filled by InitIDs, which must run before any read because every
 * name check compares string references. PackagePreviewInfoSerializer and XmlSerializerContract
 * attach this reader, and a matching writer class, to the XmlSerializer infrastructure.
 */
#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml.PackagePreviewInfoSerialization {
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Each Read method starts with the reader on an element, reads its attributes, then its
    /// children, and returns with the reader just past that element's end tag, so callers can
    /// continue with the next sibling.
    /// </summary>
    public class XmlSerializationReaderPackagePreviewInfo : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Every name field holds the instance that the reader's NameTable returned in InitIDs,
        /// which lets the Read methods test names with reference equality instead of string
        /// comparison.
        /// </summary>
        private string id11_TargetLanguages;
        /// <summary>
        /// Used as the expected namespace in every element and attribute check, and in the xsi:type
        /// checks.
        /// </summary>
        private string id2_Item;
        private string id22_LanguageName;
        private string id19_FileTypeName;
        private string id26_Matches100;
        private string id29_MatchesFuzzy3;
        private string id6_AlreadyImported;
        private string id24_WordCountInformation;
        private string id3_Comment;
        private string id1_PackagePreviewInfo;
        private string id31_NoMatches;
        private string id4_SourceLanguageName;
        private string id25_MatchesContextTm;
        private string id17_DueDate;
        private string id13_Files;
        private string id14_PackageFile;
        private string id18_ExpectedFileStatusName;
        private string id20_Name;
        private string id23_LanguageLcid;
        private string id10_ProjectName;
        private string id8_PackageFileName;
        private string id5_PackageGuid;
        private string id33_Total;
        private string id12_PackageTargetLanguage;
        private string id30_MatchesFuzzy4;
        private string id28_MatchesFuzzy2;
        private string id7_Type;
        private string id27_MatchesFuzzy1;
        private string id34_Untranslated;
        private string id32_Repetitions;
        private string id16_Role;
        private string id15_FileStatusName;
        private string id21_Guid;
        private string id9_SourceLanguageLcid;
        
        /// <summary>
        /// Entry point used by Deserialize; it returns the deserialized root as object, or null
        /// when the first content node is not an element.
        /// </summary>
        public object Read8_PackagePreviewInfo() {
            object o = null;
            // MoveToContent skips the XML declaration, whitespace and comments so that the node
            // test below sees the first real node.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(id1_PackagePreviewInfo) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = Read7_PackagePreviewInfo(false, true);
                }
                else {
                    // An element with any other name or namespace aborts deserialization with an
                    // exception instead of being skipped.
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // A non-element first node goes to UnknownNode, o stays null, and the method
                // returns null without throwing.
                UnknownNode(null, ":PackagePreviewInfo");
            }
            return (object)o;
        }
        
        /// <summary>
        /// Reads the root element; Read8 passes isNullable false, so ReadNull is never consulted
        /// and isNull stays false, and checkType true, so any xsi:type attribute is validated.
        /// </summary>
        private PackagePreviewInfo Read7_PackagePreviewInfo(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            // The element is accepted when it has no xsi:type or when the type's name and
            // namespace both match the fields checked here; any other xsi:type throws before an
            // object is created.
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id2_Item && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else
                throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)xsiType));
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.PackagePreviewInfo o = new Garletor.ProjectApi.Implementation.Xml.PackagePreviewInfo();
            // The cast requires TargetLanguages to hold a List<PackageTargetLanguage> or null;
            // when it is null a new list is assigned, so even a root with no children yields
            // non-null, empty lists.
            System.Collections.Generic.List<PackageTargetLanguage> initialTargetLanguages = (System.Collections.Generic.List<PackageTargetLanguage>)o.TargetLanguages;
            if ((object)(initialTargetLanguages) == null) o.TargetLanguages = initialTargetLanguages = new System.Collections.Generic.List<PackageTargetLanguage>();
            System.Collections.Generic.List<PackageFile> initialFiles = (System.Collections.Generic.List<PackageFile>)o.Files;
            if ((object)(initialFiles) == null) o.Files = initialFiles = new System.Collections.Generic.List<PackageFile>();
            // One flag per attribute slot (this method uses indices 2 to 9), so each attribute is
            // taken once; a repeated attribute fails its own test and falls through to UnknownNode
            // instead of overwriting the first value.
            bool[] paramsRead = new bool[10];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id3_Comment) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Comment = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id4_SourceLanguageName) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.SourceLanguageName = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)(Reader.LocalName) == (object)(id5_PackageGuid) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    // XmlConvert.ToGuid throws FormatException for a malformed value, and that
                    // exception ends the whole read.
                    o.PackageGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)(Reader.LocalName) == (object)(id6_AlreadyImported) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    // XmlConvert.ToBoolean accepts only "true", "false", "1" and "0" after
                    // trimming; anything else throws.
                    o.AlreadyImported = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && ((object)(Reader.LocalName) == (object)(id7_Type) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    // Read6_PackageType maps the exact text and throws for any unrecognized name.
                    o.Type = Read6_PackageType(Reader.Value);
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && ((object)(Reader.LocalName) == (object)(id8_PackageFileName) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.PackageFileName = Reader.Value;
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((object)(Reader.LocalName) == (object)(id9_SourceLanguageLcid) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    // XmlConvert.ToInt32 throws FormatException for non-numeric text and
                    // OverflowException for values outside the Int32 range.
                    o.SourceLanguageLcid = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((object)(Reader.LocalName) == (object)(id10_ProjectName) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.ProjectName = Reader.Value;
                    paramsRead[9] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o, ":Comment, :SourceLanguageName, :PackageGuid, :AlreadyImported, :Type, :PackageFileName, :SourceLanguageLcid, :ProjectName");
                }
            }
            // Moves back from the last attribute to the owning element so that IsEmptyElement,
            // Skip and ReadStartElement act on the element itself.
            Reader.MoveToElement();
            // A self-closing root element has no children, so the object is returned with its
            // attributes set and both lists empty.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // state_9 enforces child order. State 0 accepts TargetLanguages, state 1 accepts
            // Files, and state 2 reports everything else. A non-matching element only advances the
            // state and is not consumed, so the loop examines it again in the next state. Example:
            // the children <Files/><TargetLanguages/> are handled as follows. State 0 sees Files
            // and moves to 1. State 1 reads Files and stays at 1. State 1 then sees
            // TargetLanguages and moves to 2. Finally, state 2 sends TargetLanguages to
            // UnknownNode.
            int state_9 = 0;
            Reader.MoveToContent();
            int whileIterations_8 = 0;
            // The iteration counter and the starting ReaderCount are handed to CheckReaderCount on
            // every pass, so the base class can detect a loop that stops advancing the reader.
            int readerCount_8 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    switch (state_9) {
                        case 0: {
                            // The state stays at 0 after a match, so a second TargetLanguages
                            // element before Files is also read and its items are appended to the
                            // same list.
                            if ((object)(Reader.LocalName) == (object)(id11_TargetLanguages) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                                // An element marked nil is consumed by ReadNull, and break leaves
                                // the list as it was.
                                if (ReadNull()) break;
                                System.Collections.Generic.List<PackageTargetLanguage> targetLanguages = (System.Collections.Generic.List<PackageTargetLanguage>)o.TargetLanguages;
                                if ((object)(targetLanguages) == null) o.TargetLanguages = targetLanguages = new System.Collections.Generic.List<PackageTargetLanguage>();
                                System.Collections.Generic.List<PackageTargetLanguage> targetLanguageItems = targetLanguages;
                                // An empty <TargetLanguages/> is skipped and adds nothing.
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                }
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int whileIterations_7 = 0;
                                    int readerCount_7 = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Only PackageTargetLanguage children become list
                                            // items; each one is read with its xsi:type checked
                                            // and is appended in document order.
                                            if ((object)(Reader.LocalName) == (object)(id12_PackageTargetLanguage) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                                                if ((object)(targetLanguageItems) == null) Reader.Skip();
                                                else targetLanguageItems.Add(Read2_PackageTargetLanguage(false, true));
                                            }
                                            else {
                                                UnknownNode(null, ":PackageTargetLanguage");
                                            }
                                        }
                                        else {
                                            // Text or other non-element nodes inside
                                            // TargetLanguages are reported, not stored.
                                            UnknownNode(null, ":PackageTargetLanguage");
                                        }
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref whileIterations_7, ref readerCount_7);
                                    }
                                    // Consumes the closing TargetLanguages tag so the outer loop
                                    // resumes at the next sibling.
                                    ReadEndElement();
                                }
                            }
                            else {
                                // Not consuming the element here is what lets case 1 test the same
                                // element as Files.
                                state_9 = 1;
                            }
                            break;
                        }
                        case 1: {
                            // Mirrors the TargetLanguages branch: it accepts repeated Files
                            // elements while in state 1, treats nil or empty elements as adding
                            // nothing, and appends each PackageFile in document order.
                            if ((object)(Reader.LocalName) == (object)(id13_Files) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                                if (ReadNull()) break;
                                System.Collections.Generic.List<PackageFile> files = (System.Collections.Generic.List<PackageFile>)o.Files;
                                if ((object)(files) == null) o.Files = files = new System.Collections.Generic.List<PackageFile>();
                                System.Collections.Generic.List<PackageFile> fileItems = files;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                }
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int whileIterations_9 = 0;
                                    int readerCount_9 = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            if ((object)(Reader.LocalName) == (object)(id14_PackageFile) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                                                if ((object)(fileItems) == null) Reader.Skip();
                                                else fileItems.Add(Read5_PackageFile(false, true));
                                            }
                                            else {
                                                UnknownNode(null, ":PackageFile");
                                            }
                                        }
                                        else {
                                            // Non-element content inside Files is reported through
                                            // UnknownNode and skipped.
                                            UnknownNode(null, ":PackageFile");
                                        }
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref whileIterations_9, ref readerCount_9);
                                    }
                                    ReadEndElement();
                                }
                            }
                            else {
                                // Anything after the Files section, or any unexpected element in
                                // its place, moves the machine to the reporting state for the rest
                                // of the root's children.
                                state_9 = 2;
                            }
                            break;
                        }
                        // State 2 is final, so every remaining child element of the root is
                        // reported rather than read.
                        default: UnknownNode((object)o, null); break;
                    }
                }
                else {
                    // Text directly inside the root element is reported and ignored.
                    UnknownNode((object)o, null);
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations_8, ref readerCount_8);
            }
            // Consumes the root's end tag, leaving the reader after the document element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one PackageFile element for the Files loop; nine attributes fill its scalar
        /// properties, and the only child it reads is an optional leading WordCountInformation.
        /// </summary>
        private PackageFile Read5_PackageFile(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id14_PackageFile && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else
                throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)xsiType));
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.PackageFile o = new Garletor.ProjectApi.Implementation.Xml.PackageFile();
            // Ten flags are allocated but only indices 1 to 9 are used, one per attribute.
            bool[] paramsRead = new bool[10];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id15_FileStatusName) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.FileStatusName = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id16_Role) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    // Read4_FileRole converts the Role text to the enum and throws on any
                    // unrecognized value.
                    o.Role = Read4_FileRole(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id17_DueDate) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    // DueDate is stored as the raw attribute text, with no date parsing or
                    // validation.
                    o.DueDate = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)(Reader.LocalName) == (object)(id18_ExpectedFileStatusName) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.ExpectedFileStatusName = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)(Reader.LocalName) == (object)(id19_FileTypeName) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.FileTypeName = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && ((object)(Reader.LocalName) == (object)(id20_Name) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Name = Reader.Value;
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && ((object)(Reader.LocalName) == (object)(id21_Guid) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((object)(Reader.LocalName) == (object)(id22_LanguageName) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.LanguageName = Reader.Value;
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((object)(Reader.LocalName) == (object)(id23_LanguageLcid) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    // LanguageLcid must be a valid Int32 string or the whole read fails with an
                    // exception.
                    o.LanguageLcid = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[9] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o, ":FileStatusName, :Role, :DueDate, :ExpectedFileStatusName, :FileTypeName, :Name, :Guid, :LanguageName, :LanguageLcid");
                }
            }
            Reader.MoveToElement();
            // A self-closing PackageFile leaves WordCountInformation at whatever the constructor
            // set.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // state_6 allows at most one WordCountInformation, and only as the first child
            // element. Example: for <X/><WordCountInformation/>, state 0 sees X, does not match,
            // moves to 1 without consuming, and then reports X. WordCountInformation is then
            // reported too, because state 1 is already final.
            int state_6 = 0;
            Reader.MoveToContent();
            int whileIterations_5 = 0;
            int readerCount_5 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    switch (state_6) {
                        case 0: {
                            if ((object)(Reader.LocalName) == (object)(id24_WordCountInformation) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                                // Read3 validates any xsi:type and returns a fully read
                                // WordCountInformation; the reader is left after its end tag.
                                o.WordCountInformation = Read3_WordCountInformation(false, true);
                            }
                            // Set whether or not the element matched, which ends the chance to
                            // read WordCountInformation after this first element.
                            state_6 = 1;
                            break;
                        }
                        // Any further child element is reported through UnknownNode.
                        default: UnknownNode((object)o, null); break;
                    }
                }
                else {
                    UnknownNode((object)o, null);
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations_5, ref readerCount_5);
            }
            // Consumes the PackageFile end tag so the Files loop continues with the next sibling.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a WordCountInformation element whose ten attributes are all Int32 counts; it has
        /// no expected children.
        /// </summary>
        private WordCountInformation Read3_WordCountInformation(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id24_WordCountInformation && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else
                throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)xsiType));
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.WordCountInformation o = new Garletor.ProjectApi.Implementation.Xml.WordCountInformation();
            // All ten slots are used, one per count attribute in the order tested below.
            bool[] paramsRead = new bool[10];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id25_MatchesContextTm) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    // Each count goes through XmlConvert.ToInt32, so a non-numeric or out-of-range
                    // value such as 3000000000 throws and aborts the read; a missing attribute
                    // leaves the property at its constructed value.
                    o.MatchesContextTm = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id26_Matches100) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Matches100 = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id27_MatchesFuzzy1) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.MatchesFuzzy1 = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id28_MatchesFuzzy2) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.MatchesFuzzy2 = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)(Reader.LocalName) == (object)(id29_MatchesFuzzy3) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.MatchesFuzzy3 = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)(Reader.LocalName) == (object)(id30_MatchesFuzzy4) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.MatchesFuzzy4 = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && ((object)(Reader.LocalName) == (object)(id31_NoMatches) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.NoMatches = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && ((object)(Reader.LocalName) == (object)(id32_Repetitions) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Repetitions = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((object)(Reader.LocalName) == (object)(id33_Total) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Total = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((object)(Reader.LocalName) == (object)(id34_Untranslated) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.Untranslated = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[9] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o, ":MatchesContextTm, :Matches100, :MatchesFuzzy1, :MatchesFuzzy2, :MatchesFuzzy3, :MatchesFuzzy4, :NoMatches, :Repetitions, :Total, :Untranslated");
                }
            }
            Reader.MoveToElement();
            // The usual form is a self-closing element; this early return avoids reading a body.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations_1 = 0;
            int readerCount_1 = ReaderCount;
            // Any content inside WordCountInformation is reported with an empty expected-name
            // list, because no child is defined.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode((object)o, "");
                }
                else {
                    UnknownNode((object)o, "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations_1, ref readerCount_1);
            }
            // Consumes the end tag of a non-empty WordCountInformation element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Matching is exact and case-sensitive, so a value such as "translatable" is rejected. An
        /// unknown string throws the exception created by CreateUnknownConstantException, and
        /// nothing here catches it.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.FileRole Read4_FileRole(string s) {
            switch (s) {
                case "Unknown": return Garletor.ProjectApi.Implementation.Xml.FileRole.Unknown;
                case "Translatable": return Garletor.ProjectApi.Implementation.Xml.FileRole.Translatable;
                case "Localizable": return Garletor.ProjectApi.Implementation.Xml.FileRole.Localizable;
                case "Reference": return Garletor.ProjectApi.Implementation.Xml.FileRole.Reference;
                case "Auxiliary": return Garletor.ProjectApi.Implementation.Xml.FileRole.Auxiliary;
                default: throw CreateUnknownConstantException(s, typeof(Garletor.ProjectApi.Implementation.Xml.FileRole));
            }
        }
        
        /// <summary>
        /// Reads one PackageTargetLanguage: two attributes and no expected children, following the
        /// same attribute, empty-element and end-tag steps as the other readers.
        /// </summary>
        private PackageTargetLanguage Read2_PackageTargetLanguage(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id12_PackageTargetLanguage && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else
                throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)xsiType));
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.PackageTargetLanguage o = new Garletor.ProjectApi.Implementation.Xml.PackageTargetLanguage();
            // Only two slots are needed: index 0 for LanguageLcid and index 1 for LanguageName.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id23_LanguageLcid) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    // A malformed LanguageLcid throws from XmlConvert.ToInt32 and ends the whole
                    // read.
                    o.LanguageLcid = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id22_LanguageName) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o.LanguageName = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o, ":LanguageLcid, :LanguageName");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations_2 = 0;
            int readerCount_2 = ReaderCount;
            // Content inside PackageTargetLanguage is reported and discarded, because no child
            // element is defined.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode((object)o, "");
                }
                else {
                    UnknownNode((object)o, "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations_2, ref readerCount_2);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Converts the root's Type attribute. Only the two exact, case-sensitive names map to enum
        /// values, and any other text throws.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.PackageType Read6_PackageType(string s) {
            switch (s) {
                case "ProjectPackage": return Garletor.ProjectApi.Implementation.Xml.PackageType.ProjectPackage;
                case "ReturnPackage": return Garletor.ProjectApi.Implementation.Xml.PackageType.ReturnPackage;
                default: throw CreateUnknownConstantException(s, typeof(Garletor.ProjectApi.Implementation.Xml.PackageType));
            }
        }
        
        /// <summary>
        /// No callbacks are registered, so no custom read hooks run.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Runs when the base class initializes the reader, before any Read method. NameTable.Add
        /// returns the table's single shared instance for each name, and that instance is what
        /// Reader.LocalName and NamespaceURI later return for matching names, so the reference
        /// comparisons in the Read methods succeed only after this method has filled every field.
        /// </summary>
        protected override void InitIDs() {
            id11_TargetLanguages = Reader.NameTable.Add(@"TargetLanguages");
            id2_Item = Reader.NameTable.Add(@"");
            id22_LanguageName = Reader.NameTable.Add(@"LanguageName");
            id19_FileTypeName = Reader.NameTable.Add(@"FileTypeName");
            id26_Matches100 = Reader.NameTable.Add(@"Matches100");
            id29_MatchesFuzzy3 = Reader.NameTable.Add(@"MatchesFuzzy3");
            id6_AlreadyImported = Reader.NameTable.Add(@"AlreadyImported");
            id24_WordCountInformation = Reader.NameTable.Add(@"WordCountInformation");
            id3_Comment = Reader.NameTable.Add(@"Comment");
            id1_PackagePreviewInfo = Reader.NameTable.Add(@"PackagePreviewInfo");
            id31_NoMatches = Reader.NameTable.Add(@"NoMatches");
            id4_SourceLanguageName = Reader.NameTable.Add(@"SourceLanguageName");
            id25_MatchesContextTm = Reader.NameTable.Add(@"MatchesContextTm");
            id17_DueDate = Reader.NameTable.Add(@"DueDate");
            id13_Files = Reader.NameTable.Add(@"Files");
            id14_PackageFile = Reader.NameTable.Add(@"PackageFile");
            id18_ExpectedFileStatusName = Reader.NameTable.Add(@"ExpectedFileStatusName");
            id20_Name = Reader.NameTable.Add(@"Name");
            id23_LanguageLcid = Reader.NameTable.Add(@"LanguageLcid");
            id10_ProjectName = Reader.NameTable.Add(@"ProjectName");
            id8_PackageFileName = Reader.NameTable.Add(@"PackageFileName");
            id5_PackageGuid = Reader.NameTable.Add(@"PackageGuid");
            id33_Total = Reader.NameTable.Add(@"Total");
            id12_PackageTargetLanguage = Reader.NameTable.Add(@"PackageTargetLanguage");
            id30_MatchesFuzzy4 = Reader.NameTable.Add(@"MatchesFuzzy4");
            id28_MatchesFuzzy2 = Reader.NameTable.Add(@"MatchesFuzzy2");
            id7_Type = Reader.NameTable.Add(@"Type");
            id27_MatchesFuzzy1 = Reader.NameTable.Add(@"MatchesFuzzy1");
            id34_Untranslated = Reader.NameTable.Add(@"Untranslated");
            id32_Repetitions = Reader.NameTable.Add(@"Repetitions");
            id16_Role = Reader.NameTable.Add(@"Role");
            id15_FileStatusName = Reader.NameTable.Add(@"FileStatusName");
            id21_Guid = Reader.NameTable.Add(@"Guid");
            id9_SourceLanguageLcid = Reader.NameTable.Add(@"SourceLanguageLcid");
        }
    }
    
    /// <summary>
    /// Pairs this reader with XmlSerializationWriterPackagePreviewInfo. XmlSerializer calls
    /// CreateReader or CreateWriter for each operation, so every call gets fresh instances and no
    /// state carries over between operations.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderPackagePreviewInfo();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterPackagePreviewInfo();
        }
    }
    
    /// <summary>
    /// Handles only the PackagePreviewInfo root; Serialize and Deserialize each delegate to the one
    /// top-level method of the writer or reader.
    /// </summary>
    public sealed class PackagePreviewInfoSerializer : XmlSerializer1 {
        
        /// <summary>
        /// IsStartElement first moves to content, then checks the element's local name and
        /// namespace, so a document whose root has a different name is refused before Deserialize
        /// runs.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"PackagePreviewInfo", @"");
        }
        
        /// <summary>
        /// The cast succeeds only for the writer created by CreateWriter; any other
        /// XmlSerializationWriter would cause an InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterPackagePreviewInfo)writer).Write8_PackagePreviewInfo(objectToSerialize);
        }
        
        /// <summary>
        /// Returns whatever Read8 produces, which is null when the first content node is not an
        /// element.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderPackagePreviewInfo)reader).Read8_PackagePreviewInfo();
        }
    }
    
    /// <summary>
    /// Lookup table that the XmlSerializer infrastructure consults to find ready-made serializers.
    /// It recognizes exactly one type, PackagePreviewInfo, under a single mapping key.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// The three tables start null and are built the first time their property is read.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        /// <summary>
        /// Each access creates a new reader, so callers never share reader state.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderPackagePreviewInfo();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterPackagePreviewInfo();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The table is filled in a local variable and assigned only if the field is still
                // null, so the field only ever holds a completely filled table. Later calls return
                // the cached instance.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The value is the name of the entry method on the reader, not a delegate.
                    _tmp[@"Garletor.ProjectApi.Implementation.Xml.PackagePreviewInfo:::False:"] = @"Read8_PackagePreviewInfo";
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
                    // Same key as ReadMethods, mapped to the writer's entry-method name.
                    _tmp[@"Garletor.ProjectApi.Implementation.Xml.PackagePreviewInfo:::False:"] = @"Write8_PackagePreviewInfo";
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
                    // Add would throw on a duplicate key, but the table is freshly created, so
                    // this single entry cannot collide.
                    _tmp.Add(@"Garletor.ProjectApi.Implementation.Xml.PackagePreviewInfo:::False:", new PackagePreviewInfoSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Uses exact type equality, so a type derived from PackagePreviewInfo returns false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(PackagePreviewInfo))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new PackagePreviewInfoSerializer for each call; callers must handle null for
        /// any other type, including subclasses.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(PackagePreviewInfo))) {
                return new PackagePreviewInfoSerializer();
            }
            return null;
        }
    }
}

#pragma warning restore 1591
