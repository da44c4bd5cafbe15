/*
 * Turns an XML element whose runtime type is not known ahead of time into an object, choosing how
 * to read it from the element's xsi:type attribute. Read1_Object first settles whether the element
 * is nil and which type it names. It then does one of four things: hands off to a type-specific
 * ReadNN reader, reads a list or int array inline, parses an enumeration from the element text, or
 * falls back to the primitive readers of the XmlSerializationReader base class. Every inline
 * collection loop has the same shape: enter the element, walk child nodes until the closing tag,
 * add matching children, pass the rest to UnknownNode, and call CheckReaderCount on each pass. All
 * reading goes through the shared Reader, so each branch must leave it just past the element it
 * consumed, or the caller's next read starts in the wrong place.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ProjectSerialization {
    
    
    public partial class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Reads the element at the reader's current position as an object of unknown static type.
        /// isNullable decides whether an xsi:nil element may come back as null at the top level,
        /// and checkType decides whether xsi:type is looked at at all. The reader must sit on the
        /// element's start tag when this is called, and it is left after the element's end on every
        /// path. With checkType false the result is either null or a bare object whose attributes
        /// and children are all passed to UnknownNode, so callers that expect real data must pass
        /// checkType true.
        /// </summary>
        private object Read1_Object(bool isNullable, bool checkType) {
            // xsiType is looked up only for a type-checked read; with checkType false it stays
            // null. The whole dispatch block below is also gated on checkType, so none of the type
            // branches can run for an unchecked read.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // Only a nullable call asks whether the element is marked xsi:nil. For a non-nullable
            // call isNull stays false here, so a nil marker does not end the read at this point;
            // the list branches further down make their own ReadNull call.
            if ((isNullable == true)) {
                isNull = ReadNull();
            }
            // Every path inside this block ends in a return, including the final
            // ReadTypedPrimitive fallback, so the code after the block runs only when checkType is
            // false.
            if ((checkType == true)) {
                // A nil element never reaches the type dispatch, even if it names a type. When it
                // does name one, ReadTypedNull lets the base class build the typed null result for
                // that name; otherwise the method simply returns null.
                if ((isNull == true)) {
                    if ((xsiType != null)) {
                        return ReadTypedNull(xsiType);
                    }
                    else {
                        return null;
                    }
                }
                // A type-checked element with no xsi:type is not read as a bare object the way the
                // unchecked path does. Instead it goes through ReadTypedPrimitive as XML Schema
                // anyType, so how its content is turned into a value is left to the base class.
                if ((xsiType == null)) {
                    return ReadTypedPrimitive(new System.Xml.XmlQualifiedName("anyType", "http://www.w3.org/2001/XMLSchema"));
                }
                // Casting both sides to object makes these tests reference comparisons, not
                // character comparisons. A branch is taken only when xsiType holds the very same
                // string instance as the id field, and the namespace must match id2_Item the same
                // way. A name with equal characters but a different instance falls through every
                // test to the ReadTypedPrimitive fallback at the end. The tests run top to bottom
                // and the first hit returns.
                if (((object)(xsiType.Name) == (object)(id96_Item) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    // Once the type is settled, the type-specific reader is called with checkType
                    // false, so it does not look up xsi:type a second time. isNullable is passed
                    // on unchanged, so the nil rules the caller asked for still apply inside that
                    // reader.
                    return Read61_Item(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id97_DeliverProjectOptions) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read60_DeliverProjectOptions(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id98_TranslationCountOptions) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read59_TranslationCountOptions(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id99_Item) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read58_Item(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id100_PackageReportOptions) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read57_PackageReportOptions(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id31_PackageOperations) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read56_PackageOperations(isNullable, false);
                }
                // Each id field is paired with a reader for the same type name, but the numbers in
                // the two names do not line up. For example, id31_PackageOperations goes with
                // Read56_PackageOperations and id48_LanguageFileRef with Read48_LanguageFileRef.
                // Adding a type means adding both its id field and a branch naming the right
                // reader.
                if (((object)(xsiType.Name) == (object)(id48_LanguageFileRef) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read48_LanguageFileRef(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id101_PackageOperation) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read53_PackageOperation(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id102_PackageCreation) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read54_PackageCreation(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id33_ProjectPackageCreation) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read55_ProjectPackageCreation(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id37_ReturnPackageCreation) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read52_ReturnPackageCreation(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id103_PackageImport) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read50_PackageImport(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id35_ProjectPackageImport) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read51_ProjectPackageImport(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id39_ReturnPackageImport) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read49_ReturnPackageImport(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id104_TranslationMemory) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read46_TranslationMemory(isNullable, false);
                }
                // id94_TaskParameter also serves as the child element name in the
                // ArrayOfTaskParameter branch below. The same field is therefore matched against
                // xsi:type here and against Reader.LocalName there, and renaming it affects both.
                if (((object)(xsiType.Name) == (object)(id94_TaskParameter) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read42_TaskParameter(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id105_ServerInfo) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read32_ServerInfo(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id9_GeneralProjectInfo) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read30_GeneralProjectInfo(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id106_GeneralProjectTemplateInfo) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read26_GeneralProjectTemplateInfo(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id71_SubTaskTemplate) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read21_SubTaskTemplate(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id107_Setting) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read19_Setting(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id108_TextField) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read16_TextField(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id109_Attribute) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read15_Attribute(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id110_PreviousBilingualFile) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read9_PreviousBilingualFile(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id111_FileVersionStatus) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read6_FileVersionStatus(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id112_WordCountInformation) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read3_WordCountInformation(isNullable, false);
                }
                // The single-object branches run down to the Customer test. After that come the
                // list, array and enumeration branches, which read their content inline instead of
                // calling one type reader.
                if (((object)(xsiType.Name) == (object)(id113_GenericItem) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read45_GenericItem(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id27_Task) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read44_Task(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id90_TaskFile) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read41_TaskFile(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id114_TaskReport) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read39_TaskReport(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id28_Workflow) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read38_Workflow(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id30_FileTypeInformation) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read37_FileTypeInformation(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id19_Termbase) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read35_Termbase(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id115_TermbaseServer) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read34_TermbaseServer(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id116_ServerListItem) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read33_ServerListItem(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id117_ProjectListItem) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read31_ProjectListItem(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id118_LanguageIndexPair) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read28_LanguageIndexPair(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id119_ProjectTemplateListItem) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read27_ProjectTemplateListItem(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id63_FileStatus) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read25_FileStatus(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id120_TaskTemplate) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read24_TaskTemplate(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id65_AutomaticTaskTemplate) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read23_AutomaticTaskTemplate(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id67_ComplexTaskTemplate) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read22_ComplexTaskTemplate(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id23_SettingsGroup) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read20_SettingsGroup(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id121_ServerConnectionProfile) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read13_ServerConnectionProfile(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id122_TranslationMemoryServer) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read14_TranslationMemoryServer(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id123_PhysicalTranslationMemory) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read18_PhysicalTranslationMemory(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id124_FileVersion) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read7_FileVersion(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id125_GenericItemWithSettings) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read5_GenericItemWithSettings(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id126_LanguageFile) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read8_LanguageFile(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id127_Language) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read4_Language(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id25_ProjectFile) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read11_ProjectFile(isNullable, false);
                }
                if (((object)(xsiType.Name) == (object)(id128_Customer) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    return Read2_Customer(isNullable, false);
                }
                // A list type named by xsi:type is read inline here. The result is a
                // List<FileVersionStatus>: it is null when the element is nil and an empty list
                // when the element has no children. Like every branch in this block, it returns
                // the list as object, so the caller has to cast it.
                if (((object)(xsiType.Name) == (object)(id129_ArrayOfFileVersionStatus) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<FileVersionStatus> a_0_0 = null;
                    // This ReadNull runs whatever isNullable is. A nil list element therefore
                    // yields null here even for a non-nullable call, unlike the top-level nil
                    // check, which depends on isNullable. A nullable call that got this far has
                    // already had a false answer from ReadNull, so asking again gives the same
                    // result.
                    if ((ReadNull() == false)) {
                        if ((a_0_0 == null)) {
                            a_0_0 = new System.Collections.Generic.List<FileVersionStatus>();
                        }
                        System.Collections.Generic.List<FileVersionStatus> a_0_0_q = a_0_0;
                        // An empty element such as <x xsi:type="ArrayOfFileVersionStatus"/> has no
                        // children. Skip moves past it and the branch returns the empty list
                        // created just above, not null.
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            // ReadStartElement consumes the opening tag. MoveToContent then steps
                            // over whitespace, comments and processing instructions, so the loop
                            // test first sees a real child or the closing tag.
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            // These two counters belong to CheckReaderCount. It compares
                            // readerCount0 with the base class's ReaderCount to notice a loop that
                            // has stopped advancing the reader, and raises an error instead of
                            // letting the loop spin forever.
                            int whileIterations0 = 0;
                            int readerCount0 = ReaderCount;
                            // The loop stops at the list's closing tag, or at NodeType None when
                            // the input runs out. Truncated XML therefore ends the loop rather
                            // than hanging it; ReadEndElement afterwards then deals with the
                            // missing closing tag.
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    // Only children whose local name and namespace are the same
                                    // string instances as these id fields become items. Here the
                                    // child element name uses the same field as the
                                    // FileVersionStatus type test in the dispatch above.
                                    if (((object)(Reader.LocalName) == (object)(id111_FileVersionStatus) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_0_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Each item is read with isNullable false and
                                            // checkType true. An item may therefore carry its own
                                            // xsi:type, which Read6_FileVersionStatus checks, and
                                            // no nil handling is requested for items. Items are
                                            // added in document order.
                                            a_0_0_q.Add(Read6_FileVersionStatus(false, true));
                                        }
                                    }
                                    else {
                                        // A child element with any other name goes to UnknownNode,
                                        // which consumes it so the loop can move on. The string
                                        // names the expected element for the base class's
                                        // unknown-node report. An unexpected child is skipped
                                        // rather than failing the read.
                                        UnknownNode(null, ":FileVersionStatus");
                                    }
                                }
                                else {
                                    // Non-element content inside the list, such as text or CDATA,
                                    // is handled the same way as an unexpected element. It is
                                    // passed to UnknownNode and consumed, and adds nothing to the
                                    // list.
                                    UnknownNode(null, ":FileVersionStatus");
                                }
                                // Called after every child, whether it was read or skipped, so the
                                // next loop test sees the next element or the closing tag and not
                                // whitespace between them.
                                Reader.MoveToContent();
                                // The counters are updated on every pass through the loop. This is
                                // what keeps a child that neither the item reader nor UnknownNode
                                // consumes from looping forever.
                                CheckReaderCount(ref whileIterations0, ref readerCount0);
                            }
                            // Consumes the list's closing tag, leaving the reader after the
                            // element as callers expect. Worked case: children FileVersionStatus,
                            // Foo, FileVersionStatus give a list of two items, and Foo goes to
                            // UnknownNode.
                            ReadEndElement();
                        }
                    }
                    return a_0_0;
                }
                // Same list shape as the FileVersionStatus branch, with FileVersion items. Each
                // list branch repeats the whole loop rather than sharing a helper, so a change to
                // how lists are read has to be made in every branch.
                if (((object)(xsiType.Name) == (object)(id130_ArrayOfFileVersion) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<FileVersion> a_1_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_1_0 == null)) {
                            a_1_0 = new System.Collections.Generic.List<FileVersion>();
                        }
                        System.Collections.Generic.List<FileVersion> a_1_0_q = a_1_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations1 = 0;
                            int readerCount1 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id124_FileVersion) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_1_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Items go through Read7_FileVersion, the same reader
                                            // the dispatch above uses when the element's own
                                            // xsi:type names FileVersion. A list item and a
                                            // standalone FileVersion are therefore built the same
                                            // way.
                                            a_1_0_q.Add(Read7_FileVersion(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":FileVersion");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":FileVersion");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations1, ref readerCount1);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_1_0;
                }
                // List of LanguageFile items. As in the other list branches, a nil element gives
                // null, an empty element gives an empty list, and children with other names are
                // skipped through UnknownNode.
                if (((object)(xsiType.Name) == (object)(id131_ArrayOfLanguageFile) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<LanguageFile> a_2_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_2_0 == null)) {
                            a_2_0 = new System.Collections.Generic.List<LanguageFile>();
                        }
                        System.Collections.Generic.List<LanguageFile> a_2_0_q = a_2_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations2 = 0;
                            int readerCount2 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id126_LanguageFile) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_2_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Each LanguageFile child is read by
                                            // Read8_LanguageFile with its own xsi:type honoured.
                                            // Three LanguageFile children followed by a comment
                                            // give a list of three; MoveToContent steps over the
                                            // comment.
                                            a_2_0_q.Add(Read8_LanguageFile(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":LanguageFile");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":LanguageFile");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations2, ref readerCount2);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_2_0;
                }
                // List of PreviousBilingualFile items. The child element name uses the same id
                // field as the PreviousBilingualFile type test in the dispatch above.
                if (((object)(xsiType.Name) == (object)(id132_ArrayOfPreviousBilingualFile) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<PreviousBilingualFile> a_3_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_3_0 == null)) {
                            a_3_0 = new System.Collections.Generic.List<PreviousBilingualFile>();
                        }
                        System.Collections.Generic.List<PreviousBilingualFile> a_3_0_q = a_3_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations3 = 0;
                            int readerCount3 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id110_PreviousBilingualFile) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_3_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Read9_PreviousBilingualFile builds each item. The
                                            // item's position in the list follows its position in
                                            // the XML, because items are appended as they are
                                            // read.
                                            a_3_0_q.Add(Read9_PreviousBilingualFile(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":PreviousBilingualFile");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":PreviousBilingualFile");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations3, ref readerCount3);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_3_0;
                }
                // An enumeration type named by xsi:type. Its value is the element's text, not
                // child elements. ReadStartElement enters the element, ReadString takes the text,
                // CollapseWhitespace trims surrounding whitespace, and Read10_FileRole maps the
                // text to the enum value, which is returned boxed as object.
                if (((object)(xsiType.Name) == (object)(id133_FileRole) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    Reader.ReadStartElement();
                    // CollapseWhitespace runs before the lookup, so text written as "  A  "
                    // reaches Read10_FileRole as "A". Whitespace around the value therefore does
                    // not change which enum value is picked.
                    object e_0 = Read10_FileRole(CollapseWhitespace(Reader.ReadString()));
                    // ReadEndElement must follow ReadString so the reader ends up past the closing
                    // tag. Unlike the list branches, the enumeration branches make no ReadNull
                    // check of their own, so a nil enumeration element is handled only by the
                    // top-level check when isNullable is true.
                    ReadEndElement();
                    return e_0;
                }
                // ServerType is read the same way as FileRole: element text, trimmed, then turned
                // into the enum value by Read12_ServerType.
                if (((object)(xsiType.Name) == (object)(id134_ServerType) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    Reader.ReadStartElement();
                    object e_1 = Read12_ServerType(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return e_1;
                }
                // List of ServerConnectionProfile items whose children are named after the type
                // itself. A second branch further down also builds a
                // List<ServerConnectionProfile>, but it expects children named Profile. Which
                // child name is accepted depends on which xsi:type name the element carries.
                if (((object)(xsiType.Name) == (object)(id135_ArrayOfServerConnectionProfile) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<ServerConnectionProfile> a_6_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_6_0 == null)) {
                            a_6_0 = new System.Collections.Generic.List<ServerConnectionProfile>();
                        }
                        System.Collections.Generic.List<ServerConnectionProfile> a_6_0_q = a_6_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations4 = 0;
                            int readerCount4 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id121_ServerConnectionProfile) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_6_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Read13_ServerConnectionProfile builds each item. The
                                            // Profile-named list further down uses the same
                                            // reader, so both lists hold items built the same way.
                                            a_6_0_q.Add(Read13_ServerConnectionProfile(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ServerConnectionProfile");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ServerConnectionProfile");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations4, ref readerCount4);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_6_0;
                }
                // List of plain strings. Each child named by id95_Value contributes its text
                // directly; no item reader is called. Worked case:
                // <Value>a</Value><Value>b</Value> gives ["a", "b"].
                if (((object)(xsiType.Name) == (object)(id136_ArrayOfString) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<string> a_7_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_7_0 == null)) {
                            a_7_0 = new System.Collections.Generic.List<string>();
                        }
                        System.Collections.Generic.List<string> a_7_0_q = a_7_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations5 = 0;
                            int readerCount5 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id95_Value) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        // ReadElementString reads the text of a simple element and
                                        // moves past it. If a Value element itself contains child
                                        // elements, XmlReader raises an XmlException here, which
                                        // ends the whole read.
                                        a_7_0_q.Add(Reader.ReadElementString());
                                    }
                                    else {
                                        // A child with another name is passed to UnknownNode and
                                        // does not add a string. For example,
                                        // <Value>a</Value><Other>b</Other> gives ["a"].
                                        UnknownNode(null, ":Value");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":Value");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations5, ref readerCount5);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_7_0;
                }
                // List of Attribute items. Here Attribute is the type the dispatch above reads
                // with Read15_Attribute, not an XML attribute of the element. XML attributes on
                // the list element itself are not looked at in this branch.
                if (((object)(xsiType.Name) == (object)(id137_ArrayOfAttribute) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<Attribute> a_8_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_8_0 == null)) {
                            a_8_0 = new System.Collections.Generic.List<Attribute>();
                        }
                        System.Collections.Generic.List<Attribute> a_8_0_q = a_8_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations6 = 0;
                            int readerCount6 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id109_Attribute) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_8_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Each Attribute child goes through Read15_Attribute
                                            // with checkType true, the same reader used for a
                                            // standalone element whose xsi:type names Attribute.
                                            a_8_0_q.Add(Read15_Attribute(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":Attribute");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":Attribute");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations6, ref readerCount6);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_8_0;
                }
                // List of TextField items. It has the same nil, empty and unknown-child rules as
                // the other list branches.
                if (((object)(xsiType.Name) == (object)(id138_ArrayOfTextField) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<TextField> a_9_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_9_0 == null)) {
                            a_9_0 = new System.Collections.Generic.List<TextField>();
                        }
                        System.Collections.Generic.List<TextField> a_9_0_q = a_9_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations7 = 0;
                            int readerCount7 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id108_TextField) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_9_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Read16_TextField builds each item. Children that are
                                            // not TextField elements are skipped without adding
                                            // null placeholders, so the list holds only TextField
                                            // items.
                                            a_9_0_q.Add(Read16_TextField(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":TextField");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":TextField");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations7, ref readerCount7);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_9_0;
                }
                // PhysicalTranslationMemoryType is an enumeration read from the element text.
                // Read17_PhysicalTranslationMemoryType turns the trimmed text into the value.
                if (((object)(xsiType.Name) == (object)(id139_PhysicalTranslationMemoryType) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    Reader.ReadStartElement();
                    object e_10 = Read17_PhysicalTranslationMemoryType(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return e_10;
                }
                // List of SubTaskTemplate items. As noted at the TaskParameter type test, the
                // SubTaskTemplate id field is used both as the type name in the dispatch and as
                // the child element name here.
                if (((object)(xsiType.Name) == (object)(id140_ArrayOfSubTaskTemplate) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<SubTaskTemplate> a_15_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_15_0 == null)) {
                            a_15_0 = new System.Collections.Generic.List<SubTaskTemplate>();
                        }
                        System.Collections.Generic.List<SubTaskTemplate> a_15_0_q = a_15_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations8 = 0;
                            int readerCount8 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id71_SubTaskTemplate) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_15_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Read21_SubTaskTemplate builds each item with
                                            // xsi:type honoured, so an item can itself name a more
                                            // specific type for that reader to handle.
                                            a_15_0_q.Add(Read21_SubTaskTemplate(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":SubTaskTemplate");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":SubTaskTemplate");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations8, ref readerCount8);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_15_0;
                }
                // ProjectStatus is an enumeration. Its trimmed text goes to Read29_ProjectStatus
                // and the boxed result is returned as object.
                if (((object)(xsiType.Name) == (object)(id141_ProjectStatus) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    Reader.ReadStartElement();
                    object e_16 = Read29_ProjectStatus(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return e_16;
                }
                // This branch also builds a List<ServerConnectionProfile>, but it is chosen by a
                // different xsi:type name and accepts only children named Profile. A
                // ServerConnectionProfile-named child inside this list would go to UnknownNode.
                if (((object)(xsiType.Name) == (object)(id142_Item) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<ServerConnectionProfile> a_17_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_17_0 == null)) {
                            a_17_0 = new System.Collections.Generic.List<ServerConnectionProfile>();
                        }
                        System.Collections.Generic.List<ServerConnectionProfile> a_17_0_q = a_17_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations9 = 0;
                            int readerCount9 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id143_Profile) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_17_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Although the children are named Profile, each one is
                                            // still read by Read13_ServerConnectionProfile. The
                                            // element name chooses the branch, and the reader
                                            // decides how the item is built.
                                            a_17_0_q.Add(Read13_ServerConnectionProfile(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":Profile");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":Profile");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations9, ref readerCount9);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_17_0;
                }
                // FilterType is an enumeration read from the trimmed element text by
                // Read36_FilterType.
                if (((object)(xsiType.Name) == (object)(id58_FilterType) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    Reader.ReadStartElement();
                    object e_18 = Read36_FilterType(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return e_18;
                }
                // List of FileStatus items read by Read25_FileStatus. The child name uses the same
                // id field as the FileStatus type test in the dispatch above.
                if (((object)(xsiType.Name) == (object)(id144_ArrayOfFileStatus) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<FileStatus> a_19_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_19_0 == null)) {
                            a_19_0 = new System.Collections.Generic.List<FileStatus>();
                        }
                        System.Collections.Generic.List<FileStatus> a_19_0_q = a_19_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations10 = 0;
                            int readerCount10 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id63_FileStatus) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_19_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Each FileStatus item is read with checkType true; an
                                            // empty FileStatus child is still passed to the item
                                            // reader and added to the list.
                                            a_19_0_q.Add(Read25_FileStatus(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":FileStatus");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":FileStatus");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations10, ref readerCount10);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_19_0;
                }
                // List of AutomaticTaskTemplate items. Only children named AutomaticTaskTemplate
                // are accepted. The ComplexTaskTemplate list that follows has its own branch and
                // child name.
                if (((object)(xsiType.Name) == (object)(id145_ArrayOfAutomaticTaskTemplate) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<AutomaticTaskTemplate> a_20_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_20_0 == null)) {
                            a_20_0 = new System.Collections.Generic.List<AutomaticTaskTemplate>();
                        }
                        System.Collections.Generic.List<AutomaticTaskTemplate> a_20_0_q = a_20_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations11 = 0;
                            int readerCount11 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id65_AutomaticTaskTemplate) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_20_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Read23_AutomaticTaskTemplate builds each item; two
                                            // children in the XML give two entries in the same
                                            // order.
                                            a_20_0_q.Add(Read23_AutomaticTaskTemplate(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":AutomaticTaskTemplate");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":AutomaticTaskTemplate");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations11, ref readerCount11);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_20_0;
                }
                // List of ComplexTaskTemplate items, read the same way as the
                // AutomaticTaskTemplate list but with its own child name and reader.
                if (((object)(xsiType.Name) == (object)(id146_ArrayOfComplexTaskTemplate) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<ComplexTaskTemplate> a_21_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_21_0 == null)) {
                            a_21_0 = new System.Collections.Generic.List<ComplexTaskTemplate>();
                        }
                        System.Collections.Generic.List<ComplexTaskTemplate> a_21_0_q = a_21_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations12 = 0;
                            int readerCount12 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id67_ComplexTaskTemplate) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_21_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Read22_ComplexTaskTemplate builds each item.
                                            // Children of other template kinds inside this list
                                            // are not converted; UnknownNode skips them.
                                            a_21_0_q.Add(Read22_ComplexTaskTemplate(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ComplexTaskTemplate");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ComplexTaskTemplate");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations12, ref readerCount12);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_21_0;
                }
                // TaskFilePurpose is an enumeration read from trimmed element text by
                // Read40_TaskFilePurpose.
                if (((object)(xsiType.Name) == (object)(id147_TaskFilePurpose) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    Reader.ReadStartElement();
                    object e_22 = Read40_TaskFilePurpose(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return e_22;
                }
                // A second list-of-strings type, chosen by a different xsi:type name from the
                // Value-based list above. Here the accepted child name is AssignedToUser, and each
                // child's text becomes one entry.
                if (((object)(xsiType.Name) == (object)(id148_ArrayOfString1) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<string> a_23_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_23_0 == null)) {
                            a_23_0 = new System.Collections.Generic.List<string>();
                        }
                        System.Collections.Generic.List<string> a_23_0_q = a_23_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations13 = 0;
                            int readerCount13 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id89_AssignedToUser) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        // Worked case: two AssignedToUser children with texts u1
                                        // and u2 give ["u1", "u2"]. A Value child in this list
                                        // would be skipped, since Value children belong to the
                                        // other string list.
                                        a_23_0_q.Add(Reader.ReadElementString());
                                    }
                                    else {
                                        UnknownNode(null, ":AssignedToUser");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":AssignedToUser");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations13, ref readerCount13);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_23_0;
                }
                // List of TaskFile items read by Read41_TaskFile, the same reader used when the
                // element's own xsi:type names TaskFile.
                if (((object)(xsiType.Name) == (object)(id149_ArrayOfTaskFile) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<TaskFile> a_25_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_25_0 == null)) {
                            a_25_0 = new System.Collections.Generic.List<TaskFile>();
                        }
                        System.Collections.Generic.List<TaskFile> a_25_0_q = a_25_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations14 = 0;
                            int readerCount14 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id90_TaskFile) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_25_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Each TaskFile child becomes one item. A nil or empty
                                            // list element is handled before the loop, so the loop
                                            // only runs for an element with content.
                                            a_25_0_q.Add(Read41_TaskFile(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":TaskFile");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":TaskFile");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations14, ref readerCount14);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_25_0;
                }
                // List of TaskReport items. The children are named Report, not TaskReport, so the
                // child name test uses id92_Report while the item reader is Read39_TaskReport.
                if (((object)(xsiType.Name) == (object)(id150_ArrayOfTaskReport) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<TaskReport> a_26_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_26_0 == null)) {
                            a_26_0 = new System.Collections.Generic.List<TaskReport>();
                        }
                        System.Collections.Generic.List<TaskReport> a_26_0_q = a_26_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations15 = 0;
                            int readerCount15 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id92_Report) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_26_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // A child named TaskReport inside this list would not
                                            // match and would be skipped through UnknownNode; only
                                            // Report children become items.
                                            a_26_0_q.Add(Read39_TaskReport(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":Report");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":Report");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations15, ref readerCount15);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_26_0;
                }
                // List of TaskParameter items, matched on the same id field that the TaskParameter
                // type test in the dispatch uses.
                if (((object)(xsiType.Name) == (object)(id151_ArrayOfTaskParameter) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<TaskParameter> a_27_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_27_0 == null)) {
                            a_27_0 = new System.Collections.Generic.List<TaskParameter>();
                        }
                        System.Collections.Generic.List<TaskParameter> a_27_0_q = a_27_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations16 = 0;
                            int readerCount16 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id94_TaskParameter) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_27_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Read42_TaskParameter builds each item with xsi:type
                                            // honoured, so parameters of a derived kind can appear
                                            // in the same list.
                                            a_27_0_q.Add(Read42_TaskParameter(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":TaskParameter");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":TaskParameter");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations16, ref readerCount16);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_27_0;
                }
                // TaskStatus is an enumeration read from trimmed element text by
                // Read43_TaskStatus.
                if (((object)(xsiType.Name) == (object)(id152_TaskStatus) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    Reader.ReadStartElement();
                    object e_28 = Read43_TaskStatus(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return e_28;
                }
                // List of Language items whose children are named TargetLanguage. The item reader
                // is Read4_Language, the same reader used when an element's own xsi:type names
                // Language.
                if (((object)(xsiType.Name) == (object)(id153_ArrayOfLanguage) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<Language> a_29_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_29_0 == null)) {
                            a_29_0 = new System.Collections.Generic.List<Language>();
                        }
                        System.Collections.Generic.List<Language> a_29_0_q = a_29_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations17 = 0;
                            int readerCount17 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id12_TargetLanguage) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_29_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // A child named Language inside this list would not
                                            // match the TargetLanguage test and would be skipped,
                                            // so only TargetLanguage children count.
                                            a_29_0_q.Add(Read4_Language(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":TargetLanguage");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":TargetLanguage");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations17, ref readerCount17);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_29_0;
                }
                // List of PhysicalTranslationMemory items, chosen by the id154_Item type name.
                // Children are matched on the PhysicalTranslationMemory name.
                if (((object)(xsiType.Name) == (object)(id154_Item) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<PhysicalTranslationMemory> a_31_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_31_0 == null)) {
                            a_31_0 = new System.Collections.Generic.List<PhysicalTranslationMemory>();
                        }
                        System.Collections.Generic.List<PhysicalTranslationMemory> a_31_0_q = a_31_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations18 = 0;
                            int readerCount18 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id123_PhysicalTranslationMemory) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_31_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Read18_PhysicalTranslationMemory builds each item;
                                            // the same reader handles a standalone element typed
                                            // PhysicalTranslationMemory in the dispatch above.
                                            a_31_0_q.Add(Read18_PhysicalTranslationMemory(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":PhysicalTranslationMemory");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":PhysicalTranslationMemory");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations18, ref readerCount18);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_31_0;
                }
                // List of Termbase items read by Read35_Termbase. TermbaseServer children are not
                // accepted here, since only the Termbase name matches.
                if (((object)(xsiType.Name) == (object)(id155_ArrayOfTermbase) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<Termbase> a_32_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_32_0 == null)) {
                            a_32_0 = new System.Collections.Generic.List<Termbase>();
                        }
                        System.Collections.Generic.List<Termbase> a_32_0_q = a_32_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations19 = 0;
                            int readerCount19 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id19_Termbase) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_32_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Each item keeps its document order; a list with one
                                            // Termbase child and one TermbaseServer child holds
                                            // one item.
                                            a_32_0_q.Add(Read35_Termbase(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":Termbase");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":Termbase");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations19, ref readerCount19);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_32_0;
                }
                // List of LanguageIndexPair items whose children are named Mappings.
                // Read28_LanguageIndexPair builds each one.
                if (((object)(xsiType.Name) == (object)(id156_ArrayOfLanguageIndexPair) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<LanguageIndexPair> a_33_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_33_0 == null)) {
                            a_33_0 = new System.Collections.Generic.List<LanguageIndexPair>();
                        }
                        System.Collections.Generic.List<LanguageIndexPair> a_33_0_q = a_33_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations20 = 0;
                            int readerCount20 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id21_Mappings) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_33_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Only Mappings children become items. A
                                            // LanguageIndexPair-named child would not match and
                                            // would go to UnknownNode.
                                            a_33_0_q.Add(Read28_LanguageIndexPair(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":Mappings");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":Mappings");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations20, ref readerCount20);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_33_0;
                }
                // List of SettingsGroup items read by Read20_SettingsGroup, matched on the same
                // SettingsGroup id field as the type test above.
                if (((object)(xsiType.Name) == (object)(id157_ArrayOfSettingsGroup) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<SettingsGroup> a_34_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_34_0 == null)) {
                            a_34_0 = new System.Collections.Generic.List<SettingsGroup>();
                        }
                        System.Collections.Generic.List<SettingsGroup> a_34_0_q = a_34_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations21 = 0;
                            int readerCount21 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id23_SettingsGroup) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_34_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Each group is read with checkType true. Any nesting
                                            // inside a group is handled by Read20_SettingsGroup,
                                            // not by this loop.
                                            a_34_0_q.Add(Read20_SettingsGroup(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":SettingsGroup");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":SettingsGroup");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations21, ref readerCount21);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_34_0;
                }
                // List of ProjectFile items read by Read11_ProjectFile.
                if (((object)(xsiType.Name) == (object)(id158_ArrayOfProjectFile) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<ProjectFile> a_35_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_35_0 == null)) {
                            a_35_0 = new System.Collections.Generic.List<ProjectFile>();
                        }
                        System.Collections.Generic.List<ProjectFile> a_35_0_q = a_35_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations22 = 0;
                            int readerCount22 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id25_ProjectFile) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_35_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Each ProjectFile child becomes one item; the same
                                            // reader serves a standalone element typed
                                            // ProjectFile.
                                            a_35_0_q.Add(Read11_ProjectFile(false, true));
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
                                CheckReaderCount(ref whileIterations22, ref readerCount22);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_35_0;
                }
                // List of Task items read by Read44_Task.
                if (((object)(xsiType.Name) == (object)(id159_ArrayOfTask) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<Task> a_36_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_36_0 == null)) {
                            a_36_0 = new System.Collections.Generic.List<Task>();
                        }
                        System.Collections.Generic.List<Task> a_36_0_q = a_36_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations23 = 0;
                            int readerCount23 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id27_Task) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_36_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Each Task child becomes one item. A list element
                                            // containing only whitespace yields an empty list,
                                            // because MoveToContent lands on the closing tag
                                            // before the first pass.
                                            a_36_0_q.Add(Read44_Task(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":Task");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":Task");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations23, ref readerCount23);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_36_0;
                }
                // List of FileTypeInformation items read by Read37_FileTypeInformation.
                if (((object)(xsiType.Name) == (object)(id160_ArrayOfFileTypeInformation) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<FileTypeInformation> a_38_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_38_0 == null)) {
                            a_38_0 = new System.Collections.Generic.List<FileTypeInformation>();
                        }
                        System.Collections.Generic.List<FileTypeInformation> a_38_0_q = a_38_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations24 = 0;
                            int readerCount24 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id30_FileTypeInformation) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_38_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Items are appended in document order; children with
                                            // other names are skipped without changing the count.
                                            a_38_0_q.Add(Read37_FileTypeInformation(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":FileTypeInformation");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":FileTypeInformation");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations24, ref readerCount24);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_38_0;
                }
                // PackageStatus is an enumeration read from trimmed element text by
                // Read47_PackageStatus.
                if (((object)(xsiType.Name) == (object)(id161_PackageStatus) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    Reader.ReadStartElement();
                    object e_39 = Read47_PackageStatus(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return e_39;
                }
                // List of LanguageFileRef items read by Read48_LanguageFileRef.
                if (((object)(xsiType.Name) == (object)(id162_ArrayOfLanguageFileRef) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<LanguageFileRef> a_40_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_40_0 == null)) {
                            a_40_0 = new System.Collections.Generic.List<LanguageFileRef>();
                        }
                        System.Collections.Generic.List<LanguageFileRef> a_40_0_q = a_40_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations25 = 0;
                            int readerCount25 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id48_LanguageFileRef) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_40_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Each LanguageFileRef child becomes one item, read
                                            // with checkType true so its own xsi:type is honoured.
                                            a_40_0_q.Add(Read48_LanguageFileRef(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":LanguageFileRef");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":LanguageFileRef");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations25, ref readerCount25);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_40_0;
                }
                // List of ProjectPackageCreation items read by Read55_ProjectPackageCreation. The
                // ReturnPackageCreation list has its own branch below.
                if (((object)(xsiType.Name) == (object)(id163_ArrayOfProjectPackageCreation) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<ProjectPackageCreation> a_42_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_42_0 == null)) {
                            a_42_0 = new System.Collections.Generic.List<ProjectPackageCreation>();
                        }
                        System.Collections.Generic.List<ProjectPackageCreation> a_42_0_q = a_42_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations26 = 0;
                            int readerCount26 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id33_ProjectPackageCreation) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_42_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Only ProjectPackageCreation children are accepted
                                            // here, even though the dispatch above also knows the
                                            // ReturnPackageCreation and PackageCreation type
                                            // names.
                                            a_42_0_q.Add(Read55_ProjectPackageCreation(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ProjectPackageCreation");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ProjectPackageCreation");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations26, ref readerCount26);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_42_0;
                }
                // List of ProjectPackageImport items read by Read51_ProjectPackageImport.
                if (((object)(xsiType.Name) == (object)(id164_ArrayOfProjectPackageImport) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<ProjectPackageImport> a_43_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_43_0 == null)) {
                            a_43_0 = new System.Collections.Generic.List<ProjectPackageImport>();
                        }
                        System.Collections.Generic.List<ProjectPackageImport> a_43_0_q = a_43_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations27 = 0;
                            int readerCount27 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id35_ProjectPackageImport) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_43_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Each matching child becomes one item; any other
                                            // child goes to UnknownNode.
                                            a_43_0_q.Add(Read51_ProjectPackageImport(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ProjectPackageImport");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ProjectPackageImport");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations27, ref readerCount27);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_43_0;
                }
                // List of ReturnPackageCreation items read by Read52_ReturnPackageCreation.
                if (((object)(xsiType.Name) == (object)(id165_ArrayOfReturnPackageCreation) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<ReturnPackageCreation> a_44_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_44_0 == null)) {
                            a_44_0 = new System.Collections.Generic.List<ReturnPackageCreation>();
                        }
                        System.Collections.Generic.List<ReturnPackageCreation> a_44_0_q = a_44_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations28 = 0;
                            int readerCount28 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id37_ReturnPackageCreation) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_44_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Items are read with checkType true, so a child may
                                            // name its own xsi:type for the item reader to check.
                                            a_44_0_q.Add(Read52_ReturnPackageCreation(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ReturnPackageCreation");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ReturnPackageCreation");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations28, ref readerCount28);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_44_0;
                }
                // List of ReturnPackageImport items read by Read49_ReturnPackageImport.
                if (((object)(xsiType.Name) == (object)(id166_ArrayOfReturnPackageImport) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<ReturnPackageImport> a_45_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_45_0 == null)) {
                            a_45_0 = new System.Collections.Generic.List<ReturnPackageImport>();
                        }
                        System.Collections.Generic.List<ReturnPackageImport> a_45_0_q = a_45_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations29 = 0;
                            int readerCount29 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id39_ReturnPackageImport) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_45_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Each ReturnPackageImport child becomes one item; the
                                            // list grows as the children are read.
                                            a_45_0_q.Add(Read49_ReturnPackageImport(false, true));
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ReturnPackageImport");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ReturnPackageImport");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations29, ref readerCount29);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_45_0;
                }
                // The only branch that builds an array rather than a list. Items are collected in
                // a growable buffer with a separate count and trimmed to size at the end.
                if (((object)(xsiType.Name) == (object)(id167_ArrayOfInt) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    int[] a_46_0 = null;
                    if ((ReadNull() == false)) {
                        // a_46_0_x is the growing buffer and a_46_0_ix the number of items stored
                        // so far. The buffer can be longer than the count until ShrinkArray trims
                        // it.
                        int[] a_46_0_x = null;
                        int a_46_0_ix = 0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations30 = 0;
                            int readerCount30 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id168_int) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        // EnsureArrayIndex returns a buffer with room at index
                                        // a_46_0_ix, creating or enlarging it when needed. The
                                        // result has to be assigned back because a larger array
                                        // may be a new object.
                                        a_46_0_x = ((int[])(EnsureArrayIndex(a_46_0_x, a_46_0_ix, typeof(int))));
                                        // XmlConvert.ToInt32 parses the child's text with XML
                                        // Schema rules. Text such as "abc" or a value outside the
                                        // int range throws, which ends the whole read. Worked
                                        // case: children 4, 7 and 9 fill slots 0, 1 and 2, leaving
                                        // a_46_0_ix at 3.
                                        a_46_0_x[a_46_0_ix++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                    }
                                    else {
                                        // Children not named int are skipped and do not use a
                                        // slot, so the count stays the number of valid int
                                        // children.
                                        UnknownNode(null, ":int");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":int");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations30, ref readerCount30);
                            }
                            ReadEndElement();
                        }
                        // ShrinkArray cuts the buffer down to a_46_0_ix entries, so the example
                        // above returns an array of exactly three values. With its last argument
                        // false, an element with no int children gives a zero-length array rather
                        // than null.
                        a_46_0 = ((int[])(ShrinkArray(a_46_0_x, a_46_0_ix, typeof(int), false)));
                    }
                    return a_46_0;
                }
                // List of ProjectTranslationMemoryLocation items, chosen by the id169_Item type
                // name. Its children are matched on id99_Item, the same field whose type test
                // above calls Read58_Item.
                if (((object)(xsiType.Name) == (object)(id169_Item) 
                            && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                    System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation> a_47_0 = null;
                    if ((ReadNull() == false)) {
                        if ((a_47_0 == null)) {
                            a_47_0 = new System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation>();
                        }
                        System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation> a_47_0_q = a_47_0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations31 = 0;
                            int readerCount31 = ReaderCount;
                            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                    if (((object)(Reader.LocalName) == (object)(id99_Item) 
                                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                        if ((a_47_0_q == null)) {
                                            Reader.Skip();
                                        }
                                        else {
                                            // Unlike the other list branches, the items here are
                                            // read with isNullable true. A child marked xsi:nil
                                            // can therefore come back from Read58_Item as null and
                                            // be added to the list as a null entry.
                                            a_47_0_q.Add(Read58_Item(true, true));
                                        }
                                    }
                                    else {
                                        // The expected name given to UnknownNode is
                                        // ProjectTranslationMemoryLocation, while matching is done
                                        // on the id99_Item field. The report text and the matched
                                        // field are kept separately.
                                        UnknownNode(null, ":ProjectTranslationMemoryLocation");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ProjectTranslationMemoryLocation");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations31, ref readerCount31);
                            }
                            ReadEndElement();
                        }
                    }
                    return a_47_0;
                }
                // An xsi:type that matched none of the branches above is handed to
                // ReadTypedPrimitive with the type name as written. How that name is read, or
                // whether it fails, is up to the base class.
                return ReadTypedPrimitive(xsiType);
            }
            // Reached only on the unchecked path. A nullable call that found xsi:nil returns null
            // here; a non-nullable call never set isNull, so it continues.
            if ((isNull == true)) {
                return null;
            }
            // An unchecked read yields a bare object with no fields. It is used as the owner
            // reported to UnknownNode for each attribute and child, and it is what the caller gets
            // back.
            object o = new object();
            // Every attribute except namespace declarations is passed to UnknownNode. Declarations
            // such as xmlns:x are left alone, since they only bind prefixes.
            while (Reader.MoveToNextAttribute()) {
                if ((IsXmlnsAttribute(Reader.Name) == false)) {
                    UnknownNode(o);
                }
            }
            // MoveToNextAttribute leaves the reader on the last attribute. MoveToElement returns
            // it to the element node, so the IsEmptyElement test and ReadStartElement below see
            // the element itself.
            Reader.MoveToElement();
            // An element with no content, like <x a="1"/>, ends here: Skip moves past it and the
            // bare object is returned, with its attributes already reported.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Enters the element so its children can be walked; the reader must be on the element
            // node, which the MoveToElement call above ensures.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations32 = 0;
            int readerCount32 = ReaderCount;
            // Same termination rule as the list loops: stop at the closing tag or when the input
            // runs out.
            while (((Reader.NodeType == System.Xml.XmlNodeType.EndElement) 
                        == false) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                // There is nothing to fill, so every child, whether element, text or other
                // content, goes to UnknownNode with the bare object as owner and no expected
                // names. The child is consumed and dropped.
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(o, "");
                }
                else {
                    UnknownNode(o, "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations32, ref readerCount32);
            }
            // Consumes the closing tag so the caller resumes after this element. Worked case:
            // <x><a/>text</x> read unchecked returns a bare object, with the a element and the
            // text each passed once to UnknownNode.
            ReadEndElement();
            return o;
        }
    }
}
