// Automatically generated

namespace Garletor.ProjectApi.Implementation.XmlSerialization.ProjectSerialization {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using SXS=System.Xml.Serialization;
    using Garletor.ProjectApi.Implementation.Xml;
    using System.Collections.Generic;

    public partial class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader {

        /// <summary>
        /// Reads project XML into the object model, one element type per method. Each object reader
        /// checks an optional xsi:type and nil marker, builds the object, fills it from attributes,
        /// then walks its children with a state counter that fixes their order. The string readers
        /// map exact attribute text to enum members and throw on anything else. Readers call each
        /// other for nested parts: LanguageDirection leads to AnalysisStatistics, CountData and
        /// CascadeItem. All of them share the base class's Reader cursor. Each expects it on its
        /// own start tag and leaves it just past that element's end.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics Read28_AnalysisStatistics(bool isNullable, bool checkType) {
            // xsi:type is read only when the caller asks for type checking. The nested calls shown
            // here pass isNullable false and checkType true, so the nil branch is reached only
            // from other callers.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // The nil result is acted on only after the type check, so a nil element carrying a
            // foreign xsi:type still throws.
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            // The names are compared by reference, not by content. A type matches only when its
            // name is the same string instance as id98_AnalysisStatistics and its namespace is the
            // instance id2_Item. Any other xsi:type throws the exception built by
            // CreateUnknownTypeException.
            if (xsiType != null && ((Object)xsiType.Name != id98_AnalysisStatistics || (Object)xsiType.Namespace != id2_Item))
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics o = new Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics();
            // The Fuzzy list is created before any content is read. The returned object therefore
            // has a non-null Fuzzy even when the element is empty or has no Fuzzy child.
            if (o.Fuzzy == null) {
                o.Fuzzy = new System.Collections.Generic.List<CountData>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.CountData> a_9 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.CountData>)o.Fuzzy;
            // Holds one flag per attribute slot; this reader uses slots 2, 3, 10 and 11. Once a
            // slot is set, the same attribute no longer matches its branch, so a repeat falls
            // through to the unknown-node branch.
            bool[] paramsRead = new bool[12];
            while (Reader.MoveToNextAttribute()) {
                // The word-count attributes are assigned through a WordCountStatistics cast. The
                // Specified flag is set together with the value, so it is true only when the
                // attribute was present.
                if (!paramsRead[2] && ((Object)Reader.LocalName == (Object)id187_WordCountFileTimeStamp && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    ((WordCountStatistics)o).WordCountFileTimeStamp = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    ((WordCountStatistics)o).WordCountFileTimeStampSpecified = true;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((Object)Reader.LocalName == (Object)id188_WordCountStatus && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    ((WordCountStatistics)o).WordCountStatus = Read26_ValueStatus(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!paramsRead[10] && ((Object)Reader.LocalName == (Object)id189_AnalysisFileTimeStamp && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    // ToDateTime throws on a malformed date, which aborts the whole read rather
                    // than skipping the one attribute.
                    o.AnalysisFileTimeStamp = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    o.AnalysisFileTimeStampSpecified = true;
                    paramsRead[10] = true;
                }
                else if (!paramsRead[11] && ((Object)Reader.LocalName == (Object)id190_AnalysisStatus && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.AnalysisStatus = Read26_ValueStatus(Reader.Value);
                    paramsRead[11] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // Any other attribute, except xmlns declarations, goes to UnknownNode with the
                    // list of expected names. The object is kept and reading continues.
                    UnknownNode((object)o, ":WordCountFileTimeStamp, :WordCountStatus, :AnalysisFileTimeStamp, :AnalysisStatus");
                }
            }

            // The attribute loop leaves the reader on the last attribute. It must go back to the
            // element before IsEmptyElement and ReadStartElement can see the element.
            Reader.MoveToElement();
            // A self-closing element has no content. Skip moves past it and the object is returned
            // with only its attributes set, without a ReadEndElement call.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            // state_4 enforces the child order Total, Repetitions, Perfect, InContextExact, Exact,
            // Fuzzy, New, Locked as states 0 to 7. From state 8 on, every element is reported.
            int state_4 = 0;
            Reader.MoveToContent();
            int whileIterations_4 = 0;
            int readerCount_4 = ReaderCount;
            // Each pass handles one node. MoveToContent then skips whitespace, comments and
            // processing instructions, and the loop stops at the parent's end tag or at the end of
            // input.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    switch (state_4) {
                        case 0: {
                            // A child that does not match is not consumed. The state moves to 1
                            // and the same element is tested again on the next pass. Example: if
                            // the first child is Perfect, states 0 and 1 fall through and state 2
                            // reads it.
                            if ((Object)Reader.LocalName == (Object)id191_Total && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                ((WordCountStatistics)o).Total = Read25_CountData(false, true);
                            }
                            state_4 = 1;
                            break;
                        }
                        // Out-of-order children are not recovered. Once Perfect has been read at
                        // state 2, a later Total passes states 3 to 7 unmatched and is reported at
                        // the default case.
                        case 1: {
                            if ((Object)Reader.LocalName == (Object)id192_Repetitions && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                ((WordCountStatistics)o).Repetitions = Read25_CountData(false, true);
                            }
                            state_4 = 2;
                            break;
                        }
                        case 2: {
                            if ((Object)Reader.LocalName == (Object)id193_Perfect && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                o.Perfect = Read25_CountData(false, true);
                            }
                            state_4 = 3;
                            break;
                        }
                        case 3: {
                            if ((Object)Reader.LocalName == (Object)id194_InContextExact && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                o.InContextExact = Read25_CountData(false, true);
                            }
                            state_4 = 4;
                            break;
                        }
                        case 4: {
                            if ((Object)Reader.LocalName == (Object)id195_Exact && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                o.Exact = Read25_CountData(false, true);
                            }
                            state_4 = 5;
                            break;
                        }
                        case 5: {
                            // Fuzzy is the only repeatable child here. After a Fuzzy wrapper is
                            // read the state stays at 5, so consecutive Fuzzy wrappers all append
                            // to one list. Only a non-Fuzzy element moves the state on to 6.
                            if ((Object)Reader.LocalName == (Object)id196_Fuzzy && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                // A nil Fuzzy element ends this pass with no items read and the
                                // state still at 5.
                                if (ReadNull()) {
                                    break;
                                }
                                if (o.Fuzzy == null) {
                                    o.Fuzzy = new System.Collections.Generic.List<CountData>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.CountData> a_9_0 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.CountData>)o.Fuzzy;;
                                // An empty wrapper adds nothing: Skip consumes it and the list
                                // keeps any items from earlier wrappers.
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();}
                                else{
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int whileIterations_10 = 0;
                                    int readerCount_10 = ReaderCount;
                                    // Each CountData element inside the wrapper is read by
                                    // Read25_CountData and appended in document order. Other
                                    // elements and non-element nodes are reported with
                                    // ":CountData" as the expected name.
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            if ((Object)Reader.LocalName == (Object)id99_CountData && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                                if (((System.Object)(a_9_0)) == null) Reader.Skip();
                                                else a_9_0.Add(Read25_CountData(false, true));}
                                            else {
                                                UnknownNode(null, ":CountData");
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":CountData");
                                        }
                                        Reader.MoveToContent();
                                        // The inner loop keeps its own counters, separate from the
                                        // outer loop's, so each loop is checked for progress on
                                        // its own.
                                        CheckReaderCount(ref whileIterations_10, ref readerCount_10);
                                    }

                                    // Consumes the wrapper's end tag so the outer loop resumes on
                                    // the next sibling.
                                    ReadEndElement();
                                }
                            }
                            else {
                                // The element is not a Fuzzy wrapper, so the state moves to 6
                                // without consuming it. On the next pass it is tested against New.
                                state_4 = 6;
                            }
                            break;
                        }
                        case 6: {
                            if ((Object)Reader.LocalName == (Object)id197_New && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                o.New = Read25_CountData(false, true);
                            }
                            state_4 = 7;
                            break;
                        }
                        case 7: {
                            if ((Object)Reader.LocalName == (Object)id198_Locked && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                o.Locked = Read25_CountData(false, true);
                            }
                            state_4 = 8;
                            break;
                        }
                        default: {
                            // Elements past the expected sequence, or ones that came after their
                            // slot had passed, are reported with no expected names.
                            UnknownNode((object)o, null);
                            break;
                        }
                    }
                }
                else {
                    // Text or other non-element content inside the element is reported the same
                    // way.
                    UnknownNode((object)o, null);
                }
                Reader.MoveToContent();
                // CheckReaderCount gets this loop's iteration counter and the ReaderCount taken
                // before the loop, both by reference. It uses them to check that each pass moves
                // the reader forward.
                CheckReaderCount(ref whileIterations_4, ref readerCount_4);
            }

            // Consumes this element's end tag, leaving the caller's loop on the following sibling.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a FileVersion whose data lives entirely in attributes. The xsi:type, nil and
        /// empty-element steps are the same as in the other object readers.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.FileVersion Read24_FileVersion(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType != null && ((Object)xsiType.Name != id111_FileVersion || (Object)xsiType.Namespace != id2_Item))
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.FileVersion o = new Garletor.ProjectApi.Implementation.Xml.FileVersion();
            bool[] paramsRead = new bool[11];
            while (Reader.MoveToNextAttribute()) {
                // Guid and ExternalId are assigned through a GenericItem cast. XmlConvert.ToGuid
                // throws on text that is not a GUID.
                if (!paramsRead[0] && ((Object)Reader.LocalName == (Object)id3_Guid && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    ((GenericItem)o).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((Object)Reader.LocalName == (Object)id4_ExternalId && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    ((GenericItem)o).ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((Object)Reader.LocalName == (Object)id199_VersionNumber && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    // Numbers are parsed with XmlConvert, so "3" gives 3 and a non-numeric or
                    // out-of-range value throws. Size uses ToInt64, so a value such as
                    // "5000000000" fits where an Int32 would overflow.
                    o.VersionNumber = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((Object)Reader.LocalName == (Object)id200_Size && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.Size = System.Xml.XmlConvert.ToInt64(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((Object)Reader.LocalName == (Object)id201_FileName && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.FileName = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((Object)Reader.LocalName == (Object)id165_PhysicalPath && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.PhysicalPath = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && ((Object)Reader.LocalName == (Object)id40_Comment && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.Comment = Reader.Value;
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && ((Object)Reader.LocalName == (Object)id65_CreatedBy && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.CreatedBy = Reader.Value;
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((Object)Reader.LocalName == (Object)id63_CreatedAt && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    // Unlike the timestamps in Read28_AnalysisStatistics, CreatedAt and
                    // FileTimeStamp set no Specified flag.
                    o.CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((Object)Reader.LocalName == (Object)id174_FileTimeStamp && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.FileTimeStamp = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    paramsRead[9] = true;
                }
                else if (!paramsRead[10] && ((Object)Reader.LocalName == (Object)id202_IsAutoUpload && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    // XmlConvert.ToBoolean accepts the XML Schema forms "true", "false", "1" and
                    // "0"; any other text throws.
                    o.IsAutoUpload = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[10] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // The message lists all eleven attribute names this reader accepts.
                    UnknownNode((object)o, ":Guid, :ExternalId, :VersionNumber, :Size, :FileName, :PhysicalPath, :Comment, :CreatedBy, :CreatedAt, :FileTimeStamp, :IsAutoUpload");
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations_11 = 0;
            int readerCount_11 = ReaderCount;
            // FileVersion expects no child elements. Every node in its body goes to UnknownNode
            // with an empty expected list, and the loop only moves past them to the end tag.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    {
                    UnknownNode((object)o, "");
                    }
                }
                else {
                    UnknownNode((object)o, "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations_11, ref readerCount_11);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Maps the exact attribute text to a MergeState member. The match is case-sensitive:
        /// "Merged" returns Merged, while "merged" or an empty string throws the exception built by
        /// CreateUnknownConstantException.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.MergeState Read32_MergeState(string s) {
            switch (s) {
                case "NotMerged": return Garletor.ProjectApi.Implementation.Xml.MergeState.NotMerged;
                case "Merged": return Garletor.ProjectApi.Implementation.Xml.MergeState.Merged;
                case "Split": return Garletor.ProjectApi.Implementation.Xml.MergeState.Split;
                default: throw CreateUnknownConstantException(s, typeof(Garletor.ProjectApi.Implementation.Xml.MergeState));
            }
        }

        /// <summary>
        /// Works the same way for FileRole, which has five accepted names. For example, "Reference"
        /// yields FileRole.Reference and any other spelling throws.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.FileRole Read40_FileRole(string s) {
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
        /// Reads a User from attributes only, then reports and passes over any child content.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.User Read60_User(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType != null && ((Object)xsiType.Name != id22_User || (Object)xsiType.Namespace != id2_Item))
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.User o = new Garletor.ProjectApi.Implementation.Xml.User();
            bool[] paramsRead = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                // String attributes are stored as written, with no trimming or checks. An empty
                // attribute gives an empty string, while an absent one leaves the property as the
                // constructor set it.
                if (!paramsRead[0] && ((Object)Reader.LocalName == (Object)id203_UserId && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.UserId = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((Object)Reader.LocalName == (Object)id204_FullName && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.FullName = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((Object)Reader.LocalName == (Object)id61_Description && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.Description = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((Object)Reader.LocalName == (Object)id205_Email && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.Email = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((Object)Reader.LocalName == (Object)id206_PhoneNumber && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.PhoneNumber = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((Object)Reader.LocalName == (Object)id148_EmailType && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    // The EmailType text goes through Read59_EmailType, so an unrecognised value
                    // throws and the whole User read fails.
                    o.EmailType = Read59_EmailType(Reader.Value);
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && ((Object)Reader.LocalName == (Object)id207_Type && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.Type = Reader.Value;
                    paramsRead[6] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o, ":UserId, :FullName, :Description, :Email, :PhoneNumber, :EmailType, :Type");
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations_12 = 0;
            int readerCount_12 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    {
                    UnknownNode((object)o, "");
                    }
                }
                else {
                    UnknownNode((object)o, "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations_12, ref readerCount_12);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Accepts exactly "None", "Smtp" or "MicrosoftExchange", case-sensitive; anything else
        /// throws.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.EmailType Read59_EmailType(string s) {
            switch (s) {
                case "None": return Garletor.ProjectApi.Implementation.Xml.EmailType.None;
                case "Smtp": return Garletor.ProjectApi.Implementation.Xml.EmailType.Smtp;
                case "MicrosoftExchange": return Garletor.ProjectApi.Implementation.Xml.EmailType.MicrosoftExchange;
                default: throw CreateUnknownConstantException(s, typeof(Garletor.ProjectApi.Implementation.Xml.EmailType));
            }
        }

        /// <summary>
        /// Reads an AnalysisBand with its single attribute. For example, MinimumMatchValue="75"
        /// gives 75, and a missing attribute leaves the value as constructed.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.AnalysisBand Read58_AnalysisBand(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType != null && ((Object)xsiType.Name != id18_AnalysisBand || (Object)xsiType.Namespace != id2_Item))
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.AnalysisBand o = new Garletor.ProjectApi.Implementation.Xml.AnalysisBand();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((Object)Reader.LocalName == (Object)id208_MinimumMatchValue && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.MinimumMatchValue = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o, ":MinimumMatchValue");
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations_13 = 0;
            int readerCount_13 = ReaderCount;
            // AnalysisBand takes no children, so all body content is reported and passed over on
            // the way to the end tag.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    {
                    UnknownNode((object)o, "");
                    }
                }
                else {
                    UnknownNode((object)o, "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations_13, ref readerCount_13);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a SettingsBundle: Guid, ExternalId and Name come from attributes, and the first
        /// child element is kept whole as an XmlElement in Any.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.SettingsBundle Read44_SettingsBundle(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType != null && ((Object)xsiType.Name != id15_SettingsBundle || (Object)xsiType.Namespace != id2_Item))
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.SettingsBundle o = new Garletor.ProjectApi.Implementation.Xml.SettingsBundle();
            // Four slots are allocated; slots 0, 1 and 3 are used.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((Object)Reader.LocalName == (Object)id3_Guid && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    ((GenericItem)o).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((Object)Reader.LocalName == (Object)id4_ExternalId && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    ((GenericItem)o).ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[3] && ((Object)Reader.LocalName == (Object)id62_Name && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.Name = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o, ":Guid, :ExternalId, :Name");
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            int state_5 = 0;
            Reader.MoveToContent();
            int whileIterations_5 = 0;
            int readerCount_5 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // State 0 takes whatever element comes first, with no name check.
                    // ReadXmlNode(false) consumes it with its whole subtree and the state moves to
                    // 1, so any second child element is reported at the default case.
                    switch (state_5) {
                        case 0: {
                            {
                            // The cast to XmlElement holds because this branch runs only when the
                            // current node is an Element.
                            o.Any = (System.Xml.XmlElement)ReadXmlNode(false);
                            state_5 = 1;
                            }
                            break;
                        }
                        default: {
                            UnknownNode((object)o, null);
                            break;
                        }
                    }
                }
                else {
                    UnknownNode((object)o, null);
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations_5, ref readerCount_5);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Accepts exactly "Hierarchical", "Sequential" or "Parallel"; any other text throws.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder Read55_TermbaseSearchOrder(string s) {
            switch (s) {
                case "Hierarchical": return Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder.Hierarchical;
                case "Sequential": return Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder.Sequential;
                case "Parallel": return Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder.Parallel;
                default: throw CreateUnknownConstantException(s, typeof(Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder));
            }
        }

        /// <summary>
        /// Reads a LanguageDirection. Its identity, settings GUID and language codes come from
        /// attributes. Up to four kinds of children follow in order, read by
        /// Read34_AutoSuggestDictionary, Read28_AnalysisStatistics, Read29_ConfirmationStatistics
        /// and Read37_CascadeItem.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.LanguageDirection Read38_LanguageDirection(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType != null && ((Object)xsiType.Name != id12_LanguageDirection || (Object)xsiType.Namespace != id2_Item))
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.LanguageDirection o = new Garletor.ProjectApi.Implementation.Xml.LanguageDirection();
            // As with Fuzzy, the list exists before reading starts, so the result never has a null
            // AutoSuggestDictionaries.
            if (o.AutoSuggestDictionaries == null) {
                o.AutoSuggestDictionaries = new System.Collections.Generic.List<AutoSuggestDictionary>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary> a_8 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary>)o.AutoSuggestDictionaries;
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((Object)Reader.LocalName == (Object)id3_Guid && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    ((GenericItem)o).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((Object)Reader.LocalName == (Object)id4_ExternalId && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    ((GenericItem)o).ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((Object)Reader.LocalName == (Object)id5_SettingsBundleGuid && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    ((GenericItemWithSettings)o).SettingsBundleGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[7] && ((Object)Reader.LocalName == (Object)id164_TargetLanguageCode && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    // Language codes are stored as written; nothing here checks their format.
                    o.TargetLanguageCode = Reader.Value;
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((Object)Reader.LocalName == (Object)id25_SourceLanguageCode && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.SourceLanguageCode = Reader.Value;
                    paramsRead[8] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o, ":Guid, :ExternalId, :SettingsBundleGuid, :TargetLanguageCode, :SourceLanguageCode");
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            int state_6 = 0;
            Reader.MoveToContent();
            int whileIterations_6 = 0;
            int readerCount_6 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // The child order is AutoSuggestDictionaries (a repeatable wrapper),
                    // AnalysisStatistics, ConfirmationStatistics, then CascadeItem. Example: if
                    // CascadeItem comes first, states 0 to 2 fall through and state 3 reads it. An
                    // AnalysisStatistics that follows it is then reported.
                    switch (state_6) {
                        case 0: {
                            if ((Object)Reader.LocalName == (Object)id209_AutoSuggestDictionaries && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                // A nil wrapper ends this pass with the state still at 0, so a
                                // following wrapper is still accepted.
                                if (ReadNull()) {
                                    break;
                                }
                                if (o.AutoSuggestDictionaries == null) {
                                    o.AutoSuggestDictionaries = new System.Collections.Generic.List<AutoSuggestDictionary>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary> a_8_0 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary>)o.AutoSuggestDictionaries;;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();}
                                else{
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int whileIterations_11 = 0;
                                    int readerCount_11 = ReaderCount;
                                    // Each AutoSuggestDictionary inside the wrapper is appended in
                                    // document order, and any other node is reported.
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            if ((Object)Reader.LocalName == (Object)id94_AutoSuggestDictionary && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                                if (((System.Object)(a_8_0)) == null) Reader.Skip();
                                                else a_8_0.Add(Read34_AutoSuggestDictionary(false, true));}
                                            else {
                                                UnknownNode(null, ":AutoSuggestDictionary");
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":AutoSuggestDictionary");
                                        }
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref whileIterations_11, ref readerCount_11);
                                    }

                                    ReadEndElement();
                                }
                            }
                            else {
                                // The first element that is not a wrapper moves the state to 1
                                // without being consumed.
                                state_6 = 1;
                            }
                            break;
                        }
                        case 1: {
                            if ((Object)Reader.LocalName == (Object)id98_AnalysisStatistics && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                // The nested reader is called with isNullable false, so a nil
                                // marker on this child is not checked there. It expects the reader
                                // on the child's start tag and returns past its end tag.
                                o.AnalysisStatistics = Read28_AnalysisStatistics(false, true);
                            }
                            state_6 = 2;
                            break;
                        }
                        case 2: {
                            if ((Object)Reader.LocalName == (Object)id97_ConfirmationStatistics && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                o.ConfirmationStatistics = Read29_ConfirmationStatistics(false, true);
                            }
                            state_6 = 3;
                            break;
                        }
                        case 3: {
                            if ((Object)Reader.LocalName == (Object)id23_CascadeItem && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                o.CascadeItem = Read37_CascadeItem(false, true);
                            }
                            state_6 = 4;
                            break;
                        }
                        default: {
                            UnknownNode((object)o, null);
                            break;
                        }
                    }
                }
                else {
                    UnknownNode((object)o, null);
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations_6, ref readerCount_6);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a CascadeItem: two boolean attributes, then a run of CascadeEntryItem children
        /// that sit directly under it with no wrapper element.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.CascadeItem Read37_CascadeItem(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType != null && ((Object)xsiType.Name != id23_CascadeItem || (Object)xsiType.Namespace != id2_Item))
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.CascadeItem o = new Garletor.ProjectApi.Implementation.Xml.CascadeItem();
            // The list is created up front, so an empty or childless CascadeItem still has an
            // empty, non-null list.
            if (o.CascadeEntryItem == null) {
                o.CascadeEntryItem = new System.Collections.Generic.List<CascadeEntryItem>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem> a_5 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem>)o.CascadeEntryItem;
            // Three slots are allocated; slots 1 and 2 are used.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && ((Object)Reader.LocalName == (Object)id210_OverrideParent && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.OverrideParent = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((Object)Reader.LocalName == (Object)id211_StopSearchingWhenResultsFound && (Object)Reader.NamespaceURI == (Object)id2_Item)) {
                    o.StopSearchingWhenResultsFound = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o, ":OverrideParent, :StopSearchingWhenResultsFound");
                }
            }

            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }

            Reader.ReadStartElement();
            int state_8 = 0;
            Reader.MoveToContent();
            int whileIterations_8 = 0;
            int readerCount_8 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    switch (state_8) {
                        // State 0 repeats for each consecutive CascadeEntryItem, appending in
                        // order. Example: the children Entry, Entry, X, Entry give two items. X
                        // moves the state to 1 unconsumed and is then reported, and so is the last
                        // Entry.
                        case 0: {
                            if ((Object)Reader.LocalName == (Object)id92_CascadeEntryItem && (Object)Reader.NamespaceURI == (Object)id2_Item) {
                                if (((System.Object)(a_5)) == null) Reader.Skip();
                                else a_5.Add(Read36_CascadeEntryItem(false, true));
                            }
                            else {
                                state_8 = 1;
                            }
                            break;
                        }
                        default: {
                            UnknownNode((object)o, null);
                            break;
                        }
                    }
                }
                else {
                    UnknownNode((object)o, null);
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations_8, ref readerCount_8);
            }

            // Consumes the CascadeItem end tag, leaving Read38_LanguageDirection's loop on the
            // next sibling.
            ReadEndElement();
            return o;
        }
    }
}
