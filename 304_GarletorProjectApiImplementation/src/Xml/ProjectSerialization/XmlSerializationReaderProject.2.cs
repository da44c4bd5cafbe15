/*
 * Turns the XML form of a set of package operations into PackageOperations objects, using the
 * reading helpers of System.Xml.Serialization.XmlSerializationReader. Read56_PackageOperations
 * walks up to four list wrapper elements in a fixed order and hands each item element to a
 * per-type reader. Read49_ReturnPackageImport, Read52_ReturnPackageCreation and
 * Read51_ProjectPackageImport read a package's attributes and then its Files list, and
 * Read48_LanguageFileRef reads each file reference. Read47_PackageStatus maps a Status attribute
 * string to the enum. All of them share one forward-only Reader, so each method must end
 * positioned just after the element it was handed.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ProjectSerialization {
    using System.Xml.Serialization;
    using System.Xml;
    using System;
    using System.Collections.Generic;
    using Garletor.ProjectApi;
    
    
    public partial class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader {

        /// <summary>
        /// Reads one PackageOperations element and leaves the reader just past it. Up to four list
        /// wrappers are read, in this order: project package creations, project package imports,
        /// return package creations and return package imports. Each item is added to the matching
        /// list on the new object. It returns null only when isNullable is true and the element is
        /// marked nil.
        /// </summary>
        private PackageOperations Read56_PackageOperations(bool isNullable, bool checkType) {
            // With checkType set, the element's xsi:type attribute is read so a mismatching
            // declared type can be rejected before any content is consumed.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // ReadNull consumes a nil element, which is why the method returns straight after the
            // type check without reading further.
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                // A missing xsi:type, or one that matches id31_PackageOperations in namespace
                // id2_Item, is accepted; any other declared type throws, so no object is built
                // from a foreign type.
                if (((object) xsiType == null) || ((xsiType.@Name == id31_PackageOperations) && (xsiType.@Namespace == id2_Item))) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            // Only reachable with a true isNull, which requires isNullable; callers passing false
            // for isNullable never get null here.
            if (isNull) return null;
            PackageOperations operations = new PackageOperations();
            // Each of the four lists is given an empty list if the constructor left it null. A
            // document that omits a wrapper, or marks it nil, therefore still yields an empty list
            // and not null.
            if ((operations.ProjectPackageCreationOperations == null)) {
                operations.ProjectPackageCreationOperations = new System.Collections.Generic.List<ProjectPackageCreation>();
            }
            System.Collections.Generic.List<ProjectPackageCreation> a_1 = operations.@ProjectPackageCreationOperations;
            if ((operations.ProjectPackageImportOperations == null)) {
                operations.ProjectPackageImportOperations = new System.Collections.Generic.List<ProjectPackageImport>();
            }
            System.Collections.Generic.List<ProjectPackageImport> a_2 = operations.@ProjectPackageImportOperations;
            if ((operations.ReturnPackageCreationOperations == null)) {
                operations.ReturnPackageCreationOperations = new System.Collections.Generic.List<ReturnPackageCreation>();
            }
            System.Collections.Generic.List<ReturnPackageCreation> a_3 = operations.@ReturnPackageCreationOperations;
            if ((operations.ReturnPackageImportOperations == null)) {
                operations.ReturnPackageImportOperations = new System.Collections.Generic.List<ReturnPackageImport>();
            }
            System.Collections.Generic.List<ReturnPackageImport> a_4 = operations.@ReturnPackageImportOperations;
            // PackageOperations takes no attributes of its own. Namespace declarations are
            // ignored, and any other attribute is handed to UnknownNode with the target object.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object) operations);
                }
            }
            // Returns the reader from the last attribute to the element node, which IsEmptyElement
            // and ReadStartElement both need.
            Reader.MoveToElement();
            // A self-closing element has no end tag to read, so it is skipped whole. The object
            // comes back with all four lists empty.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return operations;
            }
            // Consumes the start tag. Every path through the loop below must end on this element's
            // end tag, which ReadEndElement takes at the bottom.
            Reader.ReadStartElement();
            // state is the index of the next wrapper the loop may accept, from 0 to 3. A value of
            // 4 means every wrapper slot has been passed, and any further child element is
            // unknown.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations3 = 0;
            // The starting ReaderCount is kept so CheckReaderCount can tell whether the loop body
            // is still advancing the reader.
            int readerCount4 = ReaderCount;
            // The loop stops at this element's end tag or at end of input (NodeType None), so
            // truncated input does not keep the loop going.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Elements are matched in order. A child that does not fit the current state
                    // moves state on by one without being consumed, and the same child is tested
                    // again on the next pass. For example, if a return-import wrapper comes first,
                    // state goes 0→1→2→3 and the wrapper is read. A project-creation wrapper after
                    // it then finds state 3, moves it to 4, and goes to UnknownNode.
                    switch (state) {
                        case 0:
                            // A match leaves state at 0, so two wrappers of this name in a row
                            // both append to the same ProjectPackageCreationOperations list.
                            if (((Reader.LocalName == id32_Item) && (Reader.NamespaceURI == id2_Item))) {
                                // A nil wrapper is consumed by ReadNull and adds nothing, so the
                                // list stays as it was.
                                if (!ReadNull()) {
                                    // Re-checks for null in case the property was cleared since
                                    // the setup at the top. Items then go into the list held by
                                    // the object.
                                    if ((operations.ProjectPackageCreationOperations == null)) {
                                        operations.ProjectPackageCreationOperations = new System.Collections.Generic.List<ProjectPackageCreation>();
                                    }
                                    System.Collections.Generic.List<ProjectPackageCreation> a_0_0_0 = operations.@ProjectPackageCreationOperations;
                                    // An empty wrapper adds no items but is still consumed, so the
                                    // outer loop moves on.
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations1 = 0;
                                        int readerCount2 = ReaderCount;
                                        // The inner loop reads the wrapper's children until its
                                        // end tag, with the same end-of-input guard as the outer
                                        // loop.
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                // Each child with the expected item name and
                                                // namespace is read by
                                                // Read55_ProjectPackageCreation, with type checking
                                                // on and nulls not allowed.
                                                if (((Reader.LocalName == id33_ProjectPackageCreation) && (Reader.NamespaceURI == id2_Item))) {
                                                    if ((a_0_0_0 != null)) {
                                                        a_0_0_0.Add(Read55_ProjectPackageCreation(false, true));
                                                    }
                                                    else {
                                                        // The item element is consumed but not stored, which
                                                        // keeps the reader in step.
                                                        Reader.Skip();
                                                    }
                                                }
                                                else {
                                                    // A child with the wrong name does not end the list.
                                                    // UnknownNode is told the expected name, and reading
                                                    // goes on with the next sibling.
                                                    UnknownNode(null, @":ProjectPackageCreation");
                                                }
                                            }
                                            else {
                                                // Non-element nodes inside the wrapper, such as
                                                // text, also go through UnknownNode.
                                                UnknownNode(null, @":ProjectPackageCreation");
                                            }
                                            Reader.MoveToContent();
                                            // CheckReaderCount lets the base class notice an inner
                                            // loop pass that did not move the reader, so the loop
                                            // cannot spin on the same node forever.
                                            CheckReaderCount(ref whileIterations1, ref readerCount2);
                                        }
                                        // Consumes the wrapper's end tag so the outer loop sees
                                        // the next sibling.
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // The current element is left unread here. The next pass re-tests
                                // it against the project-import wrapper.
                                state = 1;
                            }
                            break;
                        case 1:
                            // The same pattern as state 0, for the ProjectPackageImportOperations
                            // list. Items are read by Read51_ProjectPackageImport.
                            if (((Reader.LocalName == id34_ProjectPackageImportOperations) && (Reader.NamespaceURI == id2_Item))) {
                                // A nil wrapper is consumed and leaves the import list as it was.
                                if (!ReadNull()) {
                                    if ((operations.ProjectPackageImportOperations == null)) {
                                        operations.ProjectPackageImportOperations = new System.Collections.Generic.List<ProjectPackageImport>();
                                    }
                                    System.Collections.Generic.List<ProjectPackageImport> a_0_0_1 = operations.@ProjectPackageImportOperations;
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations3_0 = 0;
                                        int readerCount4_1 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((Reader.LocalName == id35_ProjectPackageImport) && (Reader.NamespaceURI == id2_Item))) {
                                                    if ((a_0_0_1 != null)) {
                                                        // Items are appended in document order, so list
                                                        // order follows the XML.
                                                        a_0_0_1.Add(Read51_ProjectPackageImport(false, true));
                                                    }
                                                    else {
                                                        Reader.Skip();
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, @":ProjectPackageImport");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":ProjectPackageImport");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations3_0, ref readerCount4_1);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // Hands the unread element to the return-creation check on the
                                // next pass.
                                state = 2;
                            }
                            break;
                        case 2:
                            // The same pattern for the ReturnPackageCreationOperations list. Items
                            // are read by Read52_ReturnPackageCreation.
                            if (((Reader.LocalName == id36_Item) && (Reader.NamespaceURI == id2_Item))) {
                                if (!ReadNull()) {
                                    if ((operations.ReturnPackageCreationOperations == null)) {
                                        operations.ReturnPackageCreationOperations = new System.Collections.Generic.List<ReturnPackageCreation>();
                                    }
                                    System.Collections.Generic.List<ReturnPackageCreation> a_0_0_2 = operations.@ReturnPackageCreationOperations;
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations5 = 0;
                                        int readerCount6 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((Reader.LocalName == id37_ReturnPackageCreation) && (Reader.NamespaceURI == id2_Item))) {
                                                    if ((a_0_0_2 != null)) {
                                                        // Each ReturnPackageCreation item consumes its own
                                                        // element, including its end tag, before control
                                                        // returns here.
                                                        a_0_0_2.Add(Read52_ReturnPackageCreation(false, true));
                                                    }
                                                    else {
                                                        Reader.Skip();
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, @":ReturnPackageCreation");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":ReturnPackageCreation");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations5, ref readerCount6);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // Hands the unread element to the return-import check on the next
                                // pass.
                                state = 3;
                            }
                            break;
                        case 3:
                            // The last wrapper slot, for ReturnPackageImportOperations. Items are
                            // read by Read49_ReturnPackageImport.
                            if (((Reader.LocalName == id38_ReturnPackageImportOperations) 
                                        && (Reader.NamespaceURI == id2_Item))) {
                                if (!ReadNull()) {
                                    if ((operations.ReturnPackageImportOperations == null)) {
                                        operations.ReturnPackageImportOperations = new System.Collections.Generic.List<ReturnPackageImport>();
                                    }
                                    System.Collections.Generic.List<ReturnPackageImport> a_0_0_3 = operations.@ReturnPackageImportOperations;
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations7 = 0;
                                        int readerCount8 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((Reader.LocalName == id39_ReturnPackageImport) 
                                                            && (Reader.NamespaceURI == id2_Item))) {
                                                    if ((a_0_0_3 != null)) {
                                                        // Read49_ReturnPackageImport returns with the reader
                                                        // just past the item, ready for MoveToContent below.
                                                        a_0_0_3.Add(Read49_ReturnPackageImport(false, true));
                                                    }
                                                    else {
                                                        Reader.Skip();
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, @":ReturnPackageImport");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":ReturnPackageImport");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations7, ref readerCount8);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // After this, no wrapper can be matched again, even one that came
                                // earlier in the order.
                                state = 4;
                            }
                            break;
                        default:
                            // Reached with state 4. Every remaining child element goes to
                            // UnknownNode with the target object.
                            UnknownNode(((object)(operations)), null);
                            break;
                    }
                }
                else {
                    // Text or other non-element content directly inside PackageOperations goes to
                    // UnknownNode too.
                    UnknownNode(((object)(operations)), null);
                }
                Reader.MoveToContent();
                // CheckReaderCount matters here because a state change consumes nothing. A single
                // child can take up to five passes, four state changes plus the final handling,
                // before the reader moves.
                CheckReaderCount(ref whileIterations3, ref readerCount4);
            }
            // Consumes the PackageOperations end tag, leaving the reader where the caller expects.
            ReadEndElement();
            return operations;
        }
        
        /// <summary>
        /// Reads one ReturnPackageImport element. Its scalar fields come from attributes and its
        /// Files list from an optional Files child element. The attribute and content handling here
        /// is repeated almost line for line in Read52_ReturnPackageCreation and
        /// Read51_ProjectPackageImport.
        /// </summary>
        private ReturnPackageImport Read49_ReturnPackageImport(bool isNullable, bool checkType) {
            // The xsi:type check follows the same rule as in Read56_PackageOperations, with the
            // expected name in id39_ReturnPackageImport.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (((object) xsiType == null) || ((xsiType.@Name == id39_ReturnPackageImport) && (xsiType.@Namespace == id2_Item))) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            ReturnPackageImport package = new ReturnPackageImport();
            // Files is given an empty list if null, so a package with no Files element still has a
            // usable list.
            if ((package.Files == null)) {
                package.Files = new System.Collections.Generic.List<LanguageFileRef>();
            }
            System.Collections.Generic.List<LanguageFileRef> a_1 = package.@Files;
            // One flag per attribute marks it as read. A repeated attribute fails its own test on
            // the second occurrence, falls through the chain and reaches UnknownNode, so the first
            // value is kept.
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                // XmlConvert.ToGuid throws a FormatException on text that is not a GUID, which
                // stops the whole read.
                if (!paramsRead[0] && ((Reader.LocalName == id3_Guid) && (Reader.NamespaceURI == id2_Item))) {
                    package.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    // Status text is mapped by Read47_PackageStatus, which throws on any name it
                    // does not list.
                    if (!paramsRead[1] && ((Reader.LocalName == id40_Status) && (Reader.NamespaceURI == id2_Item))) {
                        package.Status = Read47_PackageStatus(Reader.Value);
                        paramsRead[1] = true;
                    }
                    else {
                        // PercentComplete is parsed as an Int32 with no range check here. For
                        // example, "150" or "-5" is stored as is, while "12.5" or a value beyond
                        // the Int32 range throws.
                        if (!paramsRead[2] && ((Reader.LocalName == id41_PercentComplete) && (Reader.NamespaceURI == id2_Item))) {
                            package.PercentComplete = System.Xml.XmlConvert.ToInt32(Reader.Value);
                            paramsRead[2] = true;
                        }
                        else {
                            // ErrorMessage, PackageName, Comment and Path are stored as the raw
                            // attribute text, with no trimming or checks.
                            if (!paramsRead[3] && ((Reader.LocalName == id42_ErrorMessage) && (Reader.NamespaceURI == id2_Item))) {
                                package.ErrorMessage = Reader.Value;
                                paramsRead[3] = true;
                            }
                            else {
                                if (!paramsRead[4] && ((Reader.LocalName == id43_PackageName) && (Reader.NamespaceURI == id2_Item))) {
                                    package.PackageName = Reader.Value;
                                    paramsRead[4] = true;
                                }
                                else {
                                    if (!paramsRead[5] && ((Reader.LocalName == id44_Comment) && (Reader.NamespaceURI == id2_Item))) {
                                        package.Comment = Reader.Value;
                                        paramsRead[5] = true;
                                    }
                                    else {
                                        // PackageGuid is parsed the same way as Guid and is stored
                                        // in a separate field.
                                        if (!paramsRead[6] && ((Reader.LocalName == id45_PackageGuid) && (Reader.NamespaceURI == id2_Item))) {
                                            package.PackageGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                                            paramsRead[6] = true;
                                        }
                                        else {
                                            // Path uses flag slot 8.
                                            if (!paramsRead[8] && ((Reader.LocalName == id46_Path) && (Reader.NamespaceURI == id2_Item))) {
                                                package.Path = Reader.Value;
                                                paramsRead[8] = true;
                                            }
                                            else {
                                                // Only attributes that match none of the names
                                                // above, and are not namespace declarations, are
                                                // reported. Known attributes in another namespace
                                                // fail the namespace test and end up here.
                                                if (!IsXmlnsAttribute(Reader.Name)) {
                                                    UnknownNode(((object)(package)), @":Guid, :Status, :PercentComplete, :ErrorMessage, :PackageName, :Comment, :PackageGuid, :Path");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returns the reader to the element before checking for empty content.
            Reader.MoveToElement();
            // A self-closing package keeps only its attribute values and an empty Files list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return package;
            }
            Reader.ReadStartElement();
            // Only one child slot exists. State 0 accepts Files, and any other element moves state
            // to 1, after which every child element is unknown.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations9 = 0;
            int readerCount10 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            // Files must come first. For example, an unknown element placed before
                            // Files moves state to 1, and the Files element after it is then
                            // reported as unknown instead of being read.
                            if (((Reader.LocalName == id47_Files) && (Reader.NamespaceURI == id2_Item))) {
                                // A nil Files element is consumed by ReadNull and leaves the list
                                // empty.
                                if (!ReadNull()) {
                                    // Items are added to the list held by the object, which may be
                                    // replaced here if it was cleared to null.
                                    if ((package.Files == null)) {
                                        package.Files = new System.Collections.Generic.List<LanguageFileRef>();
                                    }
                                    System.Collections.Generic.List<LanguageFileRef> a_1_0_0 = package.@Files;
                                    // An empty Files element leaves the list empty and is
                                    // consumed.
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations7 = 0;
                                        int readerCount8 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                // Each LanguageFileRef child is read by
                                                // Read48_LanguageFileRef. Other children of Files go
                                                // to UnknownNode with the expected name and do not
                                                // end the list.
                                                if (((Reader.LocalName == id48_LanguageFileRef) && (Reader.NamespaceURI == id2_Item))) {
                                                    if ((a_1_0_0 != null)) {
                                                        a_1_0_0.Add(Read48_LanguageFileRef(false, true));
                                                    }
                                                    else {
                                                        Reader.Skip();
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, @":LanguageFileRef");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":LanguageFileRef");
                                            }
                                            Reader.MoveToContent();
                                            // The same no-progress guard as the other loops, with
                                            // counters local to this Files list.
                                            CheckReaderCount(ref whileIterations7, ref readerCount8);
                                        }
                                        // Consumes the Files end tag.
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // The element is not consumed. It is re-tested by the default
                                // branch on the next pass.
                                state = 1;
                            }
                            break;
                        default:
                            // Reached for any child element once the Files slot has passed,
                            // including a second Files element.
                            UnknownNode(((object)(package)));
                            break;
                    }
                }
                else {
                    // Text content inside the package element goes to UnknownNode too.
                    UnknownNode(((object)(package)));
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations9, ref readerCount10);
            }
            // Consumes the package's end tag.
            ReadEndElement();
            return package;
        }
        
        /// <summary>
        /// Reads one file reference. The only attribute taken is LanguageFileGuid; any child
        /// content is handed to UnknownNode and nothing from it is kept.
        /// </summary>
        private LanguageFileRef Read48_LanguageFileRef(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                // The expected declared type is held in id48_LanguageFileRef. Any other xsi:type
                // throws.
                if (((object) xsiType == null) || ((xsiType.@Name == id48_LanguageFileRef) && (xsiType.@Namespace == id2_Item))) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LanguageFileRef languageFileRef = new LanguageFileRef();
            // One flag, so a repeated LanguageFileGuid attribute falls through to UnknownNode and
            // the first value stays.
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((Reader.LocalName == id49_LanguageFileGuid) && (Reader.NamespaceURI == id2_Item))) {
                    // A value that is not a GUID throws a FormatException out of the whole read.
                    languageFileRef.LanguageFileGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    // Namespace declarations are skipped. Every other attribute is reported as
                    // unknown.
                    if (!IsXmlnsAttribute(Reader.Name)) {
                        UnknownNode(((object)(languageFileRef)), @":LanguageFileGuid");
                    }
                }
            }
            // Returns the reader to the element so the empty check and ReadStartElement act on it
            // and not on an attribute.
            Reader.MoveToElement();
            // The usual form is a self-closing element, which is skipped here with its GUID
            // already set.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return languageFileRef;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations10 = 0;
            int readerCount11 = ReaderCount;
            // A non-empty element is still read to its end tag, so a file reference with children
            // does not leave the reader off position.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Element and non-element children alike go to UnknownNode, which handles each
                    // node before the next pass.
                    UnknownNode(((object)(languageFileRef)), "");
                }
                else {
                    UnknownNode(((object)(languageFileRef)), "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations10, ref readerCount11);
            }
            // Consumes the end tag, leaving the reader on the next sibling for the Files loop.
            ReadEndElement();
            return languageFileRef;
        }
        
        /// <summary>
        /// Maps a Status attribute value to PackageStatus by exact, case-sensitive match on the
        /// listed names. For example, "Created" gives PackageStatus.Created, while "created" or ""
        /// throws.
        /// </summary>
        private PackageStatus Read47_PackageStatus(string s) {
            switch (s) {
                case @"NotStarted":
                    return PackageStatus.NotStarted;
                case @"ScheduledToCreate":
                    return PackageStatus.ScheduledToCreate;
                case @"Creating":
                    return PackageStatus.Creating;
                case @"CreateFailed":
                    return PackageStatus.CreateFailed;
                case @"Created":
                    return PackageStatus.Created;
                case @"Cancelled":
                    return PackageStatus.Cancelled;
                case @"ScheduledToImport":
                    return PackageStatus.ScheduledToImport;
                case @"Importing":
                    return PackageStatus.Importing;
                case @"ImportFailed":
                    return PackageStatus.ImportFailed;
                case @"Imported":
                    return PackageStatus.Imported;
                default:
                    // Any other text, including surrounding whitespace, gives the base class's
                    // unknown-constant exception for PackageStatus, which aborts the read of the
                    // whole document.
                    throw CreateUnknownConstantException(s, typeof(PackageStatus));
            }
        }
        
        /// <summary>
        /// Reads one ReturnPackageCreation element with the same attribute set, Files handling and
        /// element order as Read49_ReturnPackageImport. Only the target type and the expected
        /// xsi:type name, id37_ReturnPackageCreation, differ.
        /// </summary>
        private ReturnPackageCreation Read52_ReturnPackageCreation(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (((object) xsiType == null) || ((xsiType.@Name == id37_ReturnPackageCreation) && (xsiType.@Namespace == id2_Item))) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            ReturnPackageCreation package = new ReturnPackageCreation();
            if ((package.Files == null)) {
                package.Files = new System.Collections.Generic.List<LanguageFileRef>();
            }
            System.Collections.Generic.List<LanguageFileRef> a_1 = package.@Files;
            // Flag slots follow the same layout as in Read49_ReturnPackageImport, so duplicates
            // are handled the same way: first value kept, later ones reported as unknown.
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((Reader.LocalName == id3_Guid) && (Reader.NamespaceURI == id2_Item))) {
                    package.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (!paramsRead[1] && ((Reader.LocalName == id40_Status) && (Reader.NamespaceURI == id2_Item))) {
                        package.Status = Read47_PackageStatus(Reader.Value);
                        paramsRead[1] = true;
                    }
                    else {
                        if (!paramsRead[2] && ((Reader.LocalName == id41_PercentComplete) && (Reader.NamespaceURI == id2_Item))) {
                            package.PercentComplete = System.Xml.XmlConvert.ToInt32(Reader.Value);
                            paramsRead[2] = true;
                        }
                        else {
                            if (!paramsRead[3] && ((Reader.LocalName == id42_ErrorMessage) && (Reader.NamespaceURI == id2_Item))) {
                                package.ErrorMessage = Reader.Value;
                                paramsRead[3] = true;
                            }
                            else {
                                if (!paramsRead[4] && ((Reader.LocalName == id43_PackageName) && (Reader.NamespaceURI == id2_Item))) {
                                    package.PackageName = Reader.Value;
                                    paramsRead[4] = true;
                                }
                                else {
                                    if (!paramsRead[5] && ((Reader.LocalName == id44_Comment) && (Reader.NamespaceURI == id2_Item))) {
                                        package.Comment = Reader.Value;
                                        paramsRead[5] = true;
                                    }
                                    else {
                                        if (!paramsRead[6] && ((Reader.LocalName == id45_PackageGuid) && (Reader.NamespaceURI == id2_Item))) {
                                            package.PackageGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                                            paramsRead[6] = true;
                                        }
                                        else {
                                            if (!paramsRead[8] && ((Reader.LocalName == id46_Path) && (Reader.NamespaceURI == id2_Item))) {
                                                package.Path = Reader.Value;
                                                paramsRead[8] = true;
                                            }
                                            else {
                                                // Unrecognised attributes are reported with the full
                                                // list of expected attribute names.
                                                if (!IsXmlnsAttribute(Reader.Name)) {
                                                    UnknownNode(((object)(package)), @":Guid, :Status, :PercentComplete, :ErrorMessage, :PackageName, :Comment, :PackageGuid, :Path");
                                                }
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
            // A self-closing creation element returns with attributes set and Files empty.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return package;
            }
            Reader.ReadStartElement();
            // The same two-state order as the import reader: Files first, then everything else
            // unknown.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations12 = 0;
            int readerCount13 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            // A Files child appends its LanguageFileRef items in document order.
                            if (((Reader.LocalName == id47_Files) && (Reader.NamespaceURI == id2_Item))) {
                                // A nil Files element is consumed and adds no items.
                                if (!ReadNull()) {
                                    if ((package.Files == null)) {
                                        package.Files = new System.Collections.Generic.List<LanguageFileRef>();
                                    }
                                    System.Collections.Generic.List<LanguageFileRef> a_1_0_0 = package.@Files;
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations10 = 0;
                                        int readerCount11 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((Reader.LocalName == id48_LanguageFileRef) && (Reader.NamespaceURI == id2_Item))) {
                                                    if ((a_1_0_0 != null)) {
                                                        // Each file reference is read and checked for type
                                                        // by Read48_LanguageFileRef before being added.
                                                        a_1_0_0.Add(Read48_LanguageFileRef(false, true));
                                                    }
                                                    else {
                                                        Reader.Skip();
                                                    }
                                                }
                                                else {
                                                    UnknownNode(null, @":LanguageFileRef");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":LanguageFileRef");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations10, ref readerCount11);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // A non-Files element moves state to 1 without being consumed, and
                                // the default branch handles it on the next pass.
                                state = 1;
                            }
                            break;
                        default:
                            // Later children, including another Files element, are unknown.
                            UnknownNode(((object)(package)));
                            break;
                    }
                }
                else {
                    UnknownNode(((object)(package)));
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations12, ref readerCount13);
            }
            // Consumes the creation element's end tag.
            ReadEndElement();
            return package;
        }
        
        /// <summary>
        /// Reads one ProjectPackageImport element in the same way as the two return-package
        /// readers, checking xsi:type against id35_ProjectPackageImport. Read56_PackageOperations
        /// calls it for each item in the project-import list.
        /// </summary>
        private ProjectPackageImport Read51_ProjectPackageImport(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                // A declared type that differs from the expected name or namespace throws before
                // any attribute is read.
                if (((object) xsiType == null) || ((xsiType.@Name == id35_ProjectPackageImport) && (xsiType.@Namespace == id2_Item))) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            ProjectPackageImport package = new ProjectPackageImport();
            // As in the other package readers, Files starts as an empty list if null.
            if ((package.Files == null)) {
                package.Files = new System.Collections.Generic.List<LanguageFileRef>();
            }
            System.Collections.Generic.List<LanguageFileRef> a_1 = package.@Files;
            // The same flag layout as the other package readers: the first occurrence of each
            // attribute wins.
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((Reader.LocalName == id3_Guid) && (Reader.NamespaceURI == id2_Item))) {
                    package.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (!paramsRead[1] && ((Reader.LocalName == id40_Status) && (Reader.NamespaceURI == id2_Item))) {
                        package.Status = Read47_PackageStatus(Reader.Value);
                        paramsRead[1] = true;
                    }
                    else {
                        if (!paramsRead[2] && ((Reader.LocalName == id41_PercentComplete) && (Reader.NamespaceURI == id2_Item))) {
                            package.PercentComplete = System.Xml.XmlConvert.ToInt32(Reader.Value);
                            paramsRead[2] = true;
                        }
                        else {
                            if (!paramsRead[3] && ((Reader.LocalName == id42_ErrorMessage) && (Reader.NamespaceURI == id2_Item))) {
                                package.ErrorMessage = Reader.Value;
                                paramsRead[3] = true;
                            }
                            else {
                                if (!paramsRead[4] && ((Reader.LocalName == id43_PackageName) && (Reader.NamespaceURI == id2_Item))) {
                                    package.PackageName = Reader.Value;
                                    paramsRead[4] = true;
                                }
                                else {
                                    if (!paramsRead[5] && ((Reader.LocalName == id44_Comment) && (Reader.NamespaceURI == id2_Item))) {
                                        package.Comment = Reader.Value;
                                        paramsRead[5] = true;
                                    }
                                    else {
                                        if (!paramsRead[6] && ((Reader.LocalName == id45_PackageGuid) && (Reader.NamespaceURI == id2_Item))) {
                                            package.PackageGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                                            paramsRead[6] = true;
                                        }
                                        else {
                                            if (!paramsRead[8] && ((Reader.LocalName == id46_Path) && (Reader.NamespaceURI == id2_Item))) {
                                                package.Path = Reader.Value;
                                                paramsRead[8] = true;
                                            }
                                            else {
                                                // Unrecognised, non-namespace attributes are
                                                // reported, and the read continues.
                                                if (!IsXmlnsAttribute(Reader.Name)) {
                                                    UnknownNode(((object)(package)), @":Guid, :Status, :PercentComplete, :ErrorMessage, :PackageName, :Comment, :PackageGuid, :Path");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returns the reader to the element before the content checks.
            Reader.MoveToElement();
            // An empty element returns with its attributes and an empty Files list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return package;
            }
            Reader.ReadStartElement();
            // The same ordered slots: only a leading Files child is read.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations15 = 0;
            int readerCount16 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            // A Files element in the expected namespace fills the list. A nil one
                            // is consumed and leaves the list empty.
                            if (((Reader.LocalName == id47_Files) && (Reader.NamespaceURI == id2_Item))) {
                                if (!ReadNull()) {
                                    if ((package.Files == null)) {
                                        package.Files = new System.Collections.Generic.List<LanguageFileRef>();
                                    }
                                    System.Collections.Generic.List<LanguageFileRef> a_1_0_0 = package.@Files;
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations14 = 0;
                                        int readerCount15 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((Reader.LocalName == id48_LanguageFileRef) && (Reader.NamespaceURI == id2_Item))) {
                                                    if ((a_1_0_0 != null)) {
                                                        // Items are appended in document order through
                                                        // Read48_LanguageFileRef.
                                                        a_1_0_0.Add(Read48_LanguageFileRef(false, true));
                                                    }
                                                    else {
                                                        Reader.Skip();
                                                    }
                                                }
                                                else {
                                                    // Wrong-named children of Files are reported with
                                                    // the expected name, and the loop moves to the next
                                                    // sibling.
                                                    UnknownNode(null, @":LanguageFileRef");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":LanguageFileRef");
                                            }
                                            Reader.MoveToContent();
                                            // No-progress guard for the Files loop, with its own
                                            // counters.
                                            CheckReaderCount(ref whileIterations14, ref readerCount15);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // The same order rule as the other readers: anything before Files
                                // shuts out a later Files element.
                                state = 1;
                            }
                            break;
                        default:
                            // Children after the Files slot go to UnknownNode.
                            UnknownNode(((object)(package)));
                            break;
                    }
                }
                else {
                    UnknownNode(((object)(package)));
                }
                Reader.MoveToContent();
                // Guards the outer loop in the same way, since a state change alone does not move
                // the reader.
                CheckReaderCount(ref whileIterations15, ref readerCount16);
            }
            // Consumes the end tag and returns the filled ProjectPackageImport to the
            // project-import list loop.
            ReadEndElement();
            return package;
        }
    }
}
