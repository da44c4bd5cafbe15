/*
 * Turns XML elements into ProjectPackageCreation, FileTypeInformation, Workflow,
 * ComplexTaskTemplate, SubTaskTemplate and AutomaticTaskTemplate objects by moving the shared
 * Reader cursor inherited from XmlSerializationReader. Each object reader follows the same order:
 * check xsi:type and xsi:nil, create the object, map its attributes, return early on a
 * self-closing element, then walk child elements and consume the end tag. Workflow passes its
 * FileStatus, AutomaticTaskTemplate and ComplexTaskTemplate children to their own readers, and
 * ComplexTaskTemplate passes each SubTaskTemplate to Read21_SubTaskTemplate, so one call descends
 * the nested elements and leaves the Reader past the element it started on. Enum attributes are
 * mapped from their exact text, while unexpected nodes are handed to UnknownNode instead of
 * stopping the read.
 */
#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml.ProjectSerialization {
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Collections.Generic;
    using Garletor.ProjectApi.Implementation.Xml.ProjectSerialization;
    
    
    public partial class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Reads one ProjectPackageCreation element; the caller must have the Reader on its start
        /// tag. Scalar members come from attributes, and the only recognized child is a Files
        /// wrapper whose LanguageFileRef items are appended to the Files list. isNullable lets an
        /// xsi:nil element give null, and checkType makes a mismatching xsi:type throw.
        /// </summary>
        private ProjectPackageCreation Read55_ProjectPackageCreation(bool isNullable, bool checkType) {
            // xsi:type is read before the nil check, so a nil element that also names a different
            // type is still rejected; with checkType false no type is read and the check below
            // never runs.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // ReadNull reports xsi:nil="true" and in that case also consumes the element, so the
            // null return below leaves the Reader past it.
            if (isNullable) {
                isNull = ReadNull();
            }
            // A missing xsi:type passes; a present one must equal the expected name and namespace
            // by string value, otherwise the read stops with an exception.
            if ((checkType && (!(xsiType == null)))) {
                if (((xsiType.Name != id33_ProjectPackageCreation) 
                            || (xsiType.Namespace != id2_Item))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            // Files is made non-null before any XML is read, so a package without a Files child
            // still returns an empty list rather than null.
            ProjectPackageCreation o = new ProjectPackageCreation();
            if ((o.Files == null)) {
                o.Files = new System.Collections.Generic.List<LanguageFileRef>();
            }
            System.Collections.Generic.List<LanguageFileRef> a_30_0 = ((System.Collections.Generic.List<LanguageFileRef>)(o.Files));
            // One flag per attribute slot; after the first match a slot's flag is set, so a second
            // attribute with the same name no longer enters its branch and falls through to
            // UnknownNode.
            bool[] paramsRead = new bool[13];
            // Names are compared by reference with the id fields, so a match depends on those
            // fields holding the very string instances the reader's name table returns; an equal
            // but separately allocated string would not match.
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0]) 
                            && (((object)(Reader.LocalName) == (object)(id3_Guid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // XmlConvert.ToGuid throws FormatException on malformed text, which ends the
                    // whole read instead of leaving Guid at its default.
                    o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((!paramsRead[1]) 
                            && (((object)(Reader.LocalName) == (object)(id40_Status)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // The Status text is turned into a PackageStatus value by
                    // Read47_PackageStatus.
                    o.Status = Read47_PackageStatus(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2]) 
                            && (((object)(Reader.LocalName) == (object)(id41_PercentComplete)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // XmlConvert.ToInt32 takes an optionally signed integer with surrounding
                    // whitespace: "75" gives 75 and "150" is accepted as is, since no 0 to 100
                    // range is checked here, while "75%" or "3000000000" throws.
                    o.PercentComplete = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3]) 
                            && (((object)(Reader.LocalName) == (object)(id42_ErrorMessage)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // String attributes are copied verbatim; an absent attribute leaves the
                    // property at whatever the constructor set.
                    o.ErrorMessage = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4]) 
                            && (((object)(Reader.LocalName) == (object)(id43_PackageName)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.PackageName = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5]) 
                            && (((object)(Reader.LocalName) == (object)(id44_Comment)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.Comment = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6]) 
                            && (((object)(Reader.LocalName) == (object)(id45_PackageGuid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.PackageGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[6] = true;
                }
                else if (((!paramsRead[8]) 
                            && (((object)(Reader.LocalName) == (object)(id46_Path)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.Path = Reader.Value;
                    paramsRead[8] = true;
                }
                else if (((!paramsRead[9]) 
                            && (((object)(Reader.LocalName) == (object)(id50_CreatePackageTranslationMemory)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // XmlConvert.ToBoolean accepts "true", "false", "1" and "0" after trimming;
                    // "True" or "yes" throws.
                    o.CreatePackageTranslationMemory = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[9] = true;
                }
                else if (((!paramsRead[10]) 
                            && (((object)(Reader.LocalName) == (object)(id51_PackageCreationTaskGuid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.PackageCreationTaskGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[10] = true;
                }
                else if (((!paramsRead[11]) 
                            && (((object)(Reader.LocalName) == (object)(id52_TargetFileStatusGuid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.TargetFileStatusGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[11] = true;
                }
                else if (((!paramsRead[12]) 
                            && (((object)(Reader.LocalName) == (object)(id53_DueDate)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // DueDateSpecified is set together with the date so a consumer can tell a read
                    // date from an untouched default; without a DueDate attribute the flag keeps
                    // its constructor value.
                    o.DueDate = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    o.DueDateSpecified = true;
                    paramsRead[12] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":Guid, :Status, :PercentComplete, :ErrorMessage, :PackageName, :Comment, :PackageGuid" +
                            ", :Path, :CreatePackageTranslationMemory, :PackageCreationTaskGuid, :TargetFileStatusGuid, :DueDate");
                }
            }
            // The attribute scan leaves the Reader on an attribute node; MoveToElement puts it
            // back on the element so IsEmptyElement and ReadStartElement test the element itself.
            Reader.MoveToElement();
            // A self-closing element has no end tag, so Skip consumes it and the early return
            // keeps ReadEndElement from reading past this element.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // state3 enforces child order: in state 0 only Files is accepted, and the first other
            // element moves to state 1, after which every element, a later Files included, is
            // unknown.
            int state3 = 0;
            Reader.MoveToContent();
            int colon6 = 0;
            // The counter pair is passed to CheckReaderCount at the end of each pass so the base
            // class can detect passes that do not advance the Reader and stop an endless loop.
            int readerCount6 = base.ReaderCount;
            // The loop stops at this element's end tag; the None test stops it at end of input
            // instead of looping forever.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((int)(state3) == 0)) {
                        if (((object)(Reader.LocalName) == (object)(id47_Files)) 
                                    && ((object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                            // A Files element marked xsi:nil is consumed by ReadNull and leaves
                            // the list as it was, empty unless an earlier Files wrapper filled it.
                            if (!ReadNull()) {
                                if ((o.Files == null)) {
                                    o.Files = new System.Collections.Generic.List<LanguageFileRef>();
                                }
                                System.Collections.Generic.List<LanguageFileRef> a_53_0 = ((System.Collections.Generic.List<LanguageFileRef>)(o.Files));
                                // An empty <Files/> wrapper adds no items but must still be
                                // skipped so the Reader moves to the next sibling.
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                }
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int colon0 = 0;
                                    int readerCount0 = base.ReaderCount;
                                    while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                        if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                            // Only LanguageFileRef children become items; each is
                                            // read with nulls disallowed and xsi:type checked, so
                                            // a mistyped item throws. Any other child, text
                                            // included, is reported through UnknownNode.
                                            if (((object)(Reader.LocalName) == (object)(id48_LanguageFileRef)) 
                                                        && ((object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                                if ((a_53_0 == null)) {
                                                    Reader.Skip();
                                                }
                                                else {
                                                    a_53_0.Add(Read48_LanguageFileRef(false, true));
                                                }
                                            }
                                            else {
                                                UnknownNode(null, ":LanguageFileRef");
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":LanguageFileRef");
                                        }
                                        // MoveToContent skips whitespace, comments and processing
                                        // instructions so the loop test sees the next element or
                                        // end tag.
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref colon0, ref readerCount0);
                                    }
                                    // Consumes the Files end tag, leaving the outer loop on the
                                    // next sibling of the wrapper.
                                    ReadEndElement();
                                }
                            }
                        }
                        else {
                            // The unmatched element is not consumed here; the next pass sees the
                            // same element in state 1 and hands it to UnknownNode, which consumes
                            // it.
                            state3 = 1;
                        }
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    // Text or CDATA directly inside the element maps to no member and is passed to
                    // UnknownNode.
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
                CheckReaderCount(ref colon6, ref readerCount6);
            }
            // Consumes this element's end tag so the caller resumes at the next sibling.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one FileTypeInformation element: eight attributes become scalar members,
        /// FilterType goes through Read36_FilterType, and an optional Content child supplies text.
        /// Nothing is pre-created because the type has no list member, and nullability and xsi:type
        /// are checked as in the other readers.
        /// </summary>
        private FileTypeInformation Read37_FileTypeInformation(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if (((xsiType.Name != id30_FileTypeInformation) 
                            || (xsiType.Namespace != id2_Item))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            FileTypeInformation o = new FileTypeInformation();
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0]) 
                            && (((object)(Reader.LocalName) == (object)(id3_Guid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((!paramsRead[1]) 
                            && (((object)(Reader.LocalName) == (object)(id4_ExternalId)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // ExternalId is kept as raw text with no format check.
                    o.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[3]) 
                            && (((object)(Reader.LocalName) == (object)(id54_FileExtensions)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // FileExtensions is stored as a single string; it is not split here, so any
                    // separator inside the value is kept as written.
                    o.FileExtensions = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4]) 
                            && (((object)(Reader.LocalName) == (object)(id55_FileName)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.FileName = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5]) 
                            && (((object)(Reader.LocalName) == (object)(id56_PhysicalPath)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.PhysicalPath = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6]) 
                            && (((object)(Reader.LocalName) == (object)(id57_FilterName)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.FilterName = Reader.Value;
                    paramsRead[6] = true;
                }
                else if (((!paramsRead[7]) 
                            && (((object)(Reader.LocalName) == (object)(id58_FilterType)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // An unrecognized FilterType name makes Read36_FilterType throw, which aborts
                    // the whole read rather than defaulting the filter.
                    o.FilterType = Read36_FilterType(Reader.Value);
                    paramsRead[7] = true;
                }
                else if (((!paramsRead[8]) 
                            && (((object)(Reader.LocalName) == (object)(id59_FileTypeName)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.FileTypeName = Reader.Value;
                    paramsRead[8] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":Guid, :ExternalId, :FileExtensions, :FileName, :PhysicalPath, :FilterName, :Filte" +
                            "rType, :FileTypeName");
                }
            }
            // Return from the attribute list to the element before testing whether it is
            // self-closing.
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // Only one child position exists: state 0 looks for Content, and any element after the
            // first is unknown.
            int state3 = 0;
            Reader.MoveToContent();
            int colon5 = 0;
            int readerCount5 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((int)(state3) == 0)) {
                        // ReadElementString returns the element's text and consumes it; a Content
                        // element holding child elements makes it throw.
                        if (((object)(Reader.LocalName) == (object)(id60_Content)) 
                                    && ((object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                            o.Content = Reader.ReadElementString();
                        }
                        // The state moves to 1 after the first child element whatever its name, so
                        // Content is recognized only as the first child; a different first child
                        // is left in place here and reported unknown on the next pass, and any
                        // later Content is unknown too.
                        state3 = 1;
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
                CheckReaderCount(ref colon5, ref readerCount5);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps attribute text to a FilterType member by exact, case-sensitive comparison with the
        /// member name: "TagSettingsXml" gives FilterType.TagSettingsXml, while "tagsettingsxml", a
        /// padded value or an empty string reaches the default branch.
        /// </summary>
        private FilterType Read36_FilterType(string s) {
            switch (s) {
                case @"BuiltInWordDoc":
                    return FilterType.BuiltInWordDoc;
                case @"BuiltInWordRtf":
                    return FilterType.BuiltInWordRtf;
                case @"BuiltInTaggedRtf":
                    return FilterType.BuiltInTaggedRtf;
                case @"BuiltInStaggerFrameMaker":
                    return FilterType.BuiltInStaggerFrameMaker;
                case @"BuiltInStaggerInterleaf":
                    return FilterType.BuiltInStaggerInterleaf;
                case @"BuiltInInDesign":
                    return FilterType.BuiltInInDesign;
                case @"BuiltInPageMaker":
                    return FilterType.BuiltInPageMaker;
                case @"BuiltInQuarkXPress":
                    return FilterType.BuiltInQuarkXPress;
                case @"BuiltInVentura":
                    return FilterType.BuiltInVentura;
                case @"TagSettingsXml":
                    return FilterType.TagSettingsXml;
                case @"TagSettingsHtml":
                    return FilterType.TagSettingsHtml;
                case @"TagSettingsSgml":
                    return FilterType.TagSettingsSgml;
                case @"FilterFramework":
                    return FilterType.FilterFramework;
                case @"BuiltInItd":
                    return FilterType.BuiltInItd;
                // CreateUnknownConstantException builds an exception naming the text and the enum
                // type; throwing it ends the read of the whole document.
                default:
                    throw CreateUnknownConstantException(s, typeof(FilterType));
            }
        }
        
        /// <summary>
        /// Reads one Workflow element: three attributes, then up to three wrapper children,
        /// FileStatuses, AutomaticTaskTemplates and ComplexTaskTemplates, accepted only in that
        /// order, each appending its items to the matching list.
        /// </summary>
        private Workflow Read38_Workflow(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if (((xsiType.Name != id28_Workflow) 
                            || (xsiType.Namespace != id2_Item))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            Workflow o = new Workflow();
            // All three lists are made non-null up front so a Workflow missing any wrapper still
            // exposes empty lists instead of null.
            if ((o.FileStatuses == null)) {
                o.FileStatuses = new System.Collections.Generic.List<FileStatus>();
            }
            System.Collections.Generic.List<FileStatus> a_76_0 = ((System.Collections.Generic.List<FileStatus>)(o.FileStatuses));
            if ((o.AutomaticTaskTemplates == null)) {
                o.AutomaticTaskTemplates = new System.Collections.Generic.List<AutomaticTaskTemplate>();
            }
            System.Collections.Generic.List<AutomaticTaskTemplate> a_84_0 = ((System.Collections.Generic.List<AutomaticTaskTemplate>)(o.AutomaticTaskTemplates));
            if ((o.ComplexTaskTemplates == null)) {
                o.ComplexTaskTemplates = new System.Collections.Generic.List<ComplexTaskTemplate>();
            }
            System.Collections.Generic.List<ComplexTaskTemplate> a_92_0 = ((System.Collections.Generic.List<ComplexTaskTemplate>)(o.ComplexTaskTemplates));
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0]) 
                            && (((object)(Reader.LocalName) == (object)(id3_Guid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((!paramsRead[1]) 
                            && (((object)(Reader.LocalName) == (object)(id4_ExternalId)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[5]) 
                            && (((object)(Reader.LocalName) == (object)(id61_InitialTaskTemplateGuid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // A malformed InitialTaskTemplateGuid throws FormatException and aborts the
                    // read.
                    o.InitialTaskTemplateGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[5] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":Guid, :ExternalId, :InitialTaskTemplateGuid");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // state3 moves 0 to 1 to 2 to 3, each state accepting one wrapper name, and an element
            // that does not match advances the state without being consumed so it is tried against
            // the next wrapper. A matched wrapper leaves the state unchanged, so a repeated
            // wrapper of the same name appends to the same list. Example: a first child
            // ComplexTaskTemplates fails states 0 and 1 and is read in state 2; a FileStatuses
            // after it moves to state 3 and is reported unknown.
            int state3 = 0;
            Reader.MoveToContent();
            int colon6 = 0;
            int readerCount6 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (((int)(state3))) {
                        case 0:
                            if (((object)(Reader.LocalName) == (object)(id62_FileStatuses)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                // break only leaves the switch, not the while loop; ReadNull has
                                // already consumed the nil wrapper, so the list keeps its current
                                // items.
                                if (ReadNull()) {
                                    break;
                                }
                                if ((o.FileStatuses == null)) {
                                    o.FileStatuses = new System.Collections.Generic.List<FileStatus>();
                                }
                                System.Collections.Generic.List<FileStatus> a_94_0 = ((System.Collections.Generic.List<FileStatus>)(o.FileStatuses));
                                // An empty wrapper is skipped and contributes no items, and the
                                // state stays at 0.
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int colon0 = 0;
                                int readerCount0 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id63_FileStatus)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            if ((a_94_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Each FileStatus item is read by Read25_FileStatus
                                                // with nulls disallowed and xsi:type checked.
                                                a_94_0.Add(Read25_FileStatus(false, true));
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
                                    CheckReaderCount(ref colon0, ref readerCount0);
                                }
                                ReadEndElement();
                                break;
                            }
                            // The element stays unread; the next pass tests the same element
                            // against AutomaticTaskTemplates.
                            state3 = 1;
                            break;
                        case 1:
                            if (((object)(Reader.LocalName) == (object)(id64_AutomaticTaskTemplates)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                if (ReadNull()) {
                                    break;
                                }
                                if ((o.AutomaticTaskTemplates == null)) {
                                    o.AutomaticTaskTemplates = new System.Collections.Generic.List<AutomaticTaskTemplate>();
                                }
                                System.Collections.Generic.List<AutomaticTaskTemplate> a_101_0 = ((System.Collections.Generic.List<AutomaticTaskTemplate>)(o.AutomaticTaskTemplates));
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int colon1 = 0;
                                int readerCount1 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id65_AutomaticTaskTemplate)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            if ((a_101_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Each AutomaticTaskTemplate item is read by
                                                // Read23_AutomaticTaskTemplate with nulls disallowed
                                                // and xsi:type checked.
                                                a_101_0.Add(Read23_AutomaticTaskTemplate(false, true));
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
                                    CheckReaderCount(ref colon1, ref readerCount1);
                                }
                                ReadEndElement();
                                break;
                            }
                            // The element stays unread; the next pass tests it against
                            // ComplexTaskTemplates.
                            state3 = 2;
                            break;
                        case 2:
                            if (((object)(Reader.LocalName) == (object)(id66_ComplexTaskTemplates)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                if (ReadNull()) {
                                    break;
                                }
                                if ((o.ComplexTaskTemplates == null)) {
                                    o.ComplexTaskTemplates = new System.Collections.Generic.List<ComplexTaskTemplate>();
                                }
                                System.Collections.Generic.List<ComplexTaskTemplate> a_108_0 = ((System.Collections.Generic.List<ComplexTaskTemplate>)(o.ComplexTaskTemplates));
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int colon2 = 0;
                                int readerCount2 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id67_ComplexTaskTemplate)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            if ((a_108_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Each ComplexTaskTemplate item is read by
                                                // Read22_ComplexTaskTemplate, which in turn reads
                                                // its SubTaskTemplate items.
                                                a_108_0.Add(Read22_ComplexTaskTemplate(false, true));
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
                                    CheckReaderCount(ref colon2, ref readerCount2);
                                }
                                ReadEndElement();
                                break;
                            }
                            // State 3 accepts nothing, so this element and every later one are
                            // reported through the default branch.
                            state3 = 3;
                            break;
                        default:
                            // UnknownNode consumes the element, so the loop still advances in this
                            // state.
                            UnknownNode(((object)(o)));
                            break;
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
                CheckReaderCount(ref colon6, ref readerCount6);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one ComplexTaskTemplate element: four attributes become scalar members, and an
        /// optional SubTaskTemplates wrapper, accepted only as the first child, supplies
        /// SubTaskTemplate items appended to SubTaskTemplates.
        /// </summary>
        private ComplexTaskTemplate Read22_ComplexTaskTemplate(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if (((xsiType.Name != id67_ComplexTaskTemplate) 
                            || (xsiType.Namespace != id2_Item))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            ComplexTaskTemplate o = new ComplexTaskTemplate();
            // SubTaskTemplates is made non-null first so a template with no wrapper still returns
            // an empty list.
            if ((o.SubTaskTemplates == null)) {
                o.SubTaskTemplates = new System.Collections.Generic.List<SubTaskTemplate>();
            }
            System.Collections.Generic.List<SubTaskTemplate> a_113_0 = ((System.Collections.Generic.List<SubTaskTemplate>)(o.SubTaskTemplates));
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0]) 
                            && (((object)(Reader.LocalName) == (object)(id3_Guid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((!paramsRead[1]) 
                            && (((object)(Reader.LocalName) == (object)(id4_ExternalId)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[3]) 
                            && (((object)(Reader.LocalName) == (object)(id68_Description)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // Description and Name are accepted in either attribute order; each slot flag
                    // only stops a repeat.
                    o.Description = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4]) 
                            && (((object)(Reader.LocalName) == (object)(id69_Name)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.Name = Reader.Value;
                    paramsRead[4] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":Guid, :ExternalId, :Description, :Name");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // Same order rule as the other readers: any first child other than SubTaskTemplates
            // moves to state 1 and is later reported unknown, and so is every later element.
            int state3 = 0;
            Reader.MoveToContent();
            int colon5 = 0;
            int readerCount5 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((int)(state3) == 0)) {
                        if (((object)(Reader.LocalName) == (object)(id70_SubTaskTemplates)) 
                                    && ((object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                            // A nil SubTaskTemplates wrapper is consumed by ReadNull and adds
                            // nothing.
                            if (!ReadNull()) {
                                if ((o.SubTaskTemplates == null)) {
                                    o.SubTaskTemplates = new System.Collections.Generic.List<SubTaskTemplate>();
                                }
                                System.Collections.Generic.List<SubTaskTemplate> a_132_0 = ((System.Collections.Generic.List<SubTaskTemplate>)(o.SubTaskTemplates));
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                }
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int colon0 = 0;
                                    int readerCount0 = base.ReaderCount;
                                    while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                        if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                            if (((object)(Reader.LocalName) == (object)(id71_SubTaskTemplate)) 
                                                        && ((object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                                if ((a_132_0 == null)) {
                                                    Reader.Skip();
                                                }
                                                else {
                                                    // Each SubTaskTemplate item is read with nulls
                                                    // disallowed and xsi:type checked.
                                                    a_132_0.Add(Read21_SubTaskTemplate(false, true));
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
                                        CheckReaderCount(ref colon0, ref readerCount0);
                                    }
                                    ReadEndElement();
                                }
                            }
                        }
                        else {
                            // The unmatched element is not consumed here; the next pass in state 1
                            // passes it to UnknownNode.
                            state3 = 1;
                        }
                    }
                    else {
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
                CheckReaderCount(ref colon5, ref readerCount5);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one SubTaskTemplate element whose only data is the TaskTemplateGuid attribute; any
        /// child element or text is consumed through UnknownNode with an empty expected-name list.
        /// </summary>
        private SubTaskTemplate Read21_SubTaskTemplate(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if (((xsiType.Name != id71_SubTaskTemplate) 
                            || (xsiType.Namespace != id2_Item))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            SubTaskTemplate o = new SubTaskTemplate();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0]) 
                            && (((object)(Reader.LocalName) == (object)(id72_TaskTemplateGuid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // A malformed TaskTemplateGuid throws FormatException; a missing one leaves
                    // the property at its default.
                    o.TaskTemplateGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":TaskTemplateGuid");
                }
            }
            // Back on the element before deciding whether it has content to read.
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int colon4 = 0;
            int readerCount4 = base.ReaderCount;
            // The loop only consumes and reports content, so a non-empty element still ends with
            // the Reader after its end tag and the caller's item loop stays in step.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref colon4, ref readerCount4);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one AutomaticTaskTemplate element from seven attributes; it has no recognized
        /// children, so any content is consumed and reported as unknown.
        /// </summary>
        private AutomaticTaskTemplate Read23_AutomaticTaskTemplate(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if (((xsiType.Name != id65_AutomaticTaskTemplate) 
                            || (xsiType.Namespace != id2_Item))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            AutomaticTaskTemplate o = new AutomaticTaskTemplate();
            bool[] paramsRead = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0]) 
                            && (((object)(Reader.LocalName) == (object)(id3_Guid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((!paramsRead[1]) 
                            && (((object)(Reader.LocalName) == (object)(id4_ExternalId)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((!paramsRead[2]) 
                            && (((object)(Reader.LocalName) == (object)(id69_Name)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.Name = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (((!paramsRead[3]) 
                            && (((object)(Reader.LocalName) == (object)(id68_Description)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    o.Description = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (((!paramsRead[4]) 
                            && (((object)(Reader.LocalName) == (object)(id73_FileStatusAfterCompletionGuid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // FileStatusAfterCompletionGuid goes through XmlConvert.ToGuid, so bad text
                    // throws rather than yielding an empty Guid.
                    o.FileStatusAfterCompletionGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (((!paramsRead[5]) 
                            && (((object)(Reader.LocalName) == (object)(id74_WellknownName)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // WellknownName is stored as plain text with no lookup or check.
                    o.WellknownName = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (((!paramsRead[6]) 
                            && (((object)(Reader.LocalName) == (object)(id75_ImplementationTypeName)) 
                            && ((object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                    // ImplementationTypeName is kept as text only; no type is loaded or resolved
                    // here.
                    o.ImplementationTypeName = Reader.Value;
                    paramsRead[6] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":Guid, :ExternalId, :Name, :Description, :FileStatusAfterCompletionGuid, :Wellknow" +
                            "nName, :ImplementationTypeName");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int colon4 = 0;
            int readerCount4 = base.ReaderCount;
            // Child elements and text all go to UnknownNode, which consumes them, so the loop ends
            // at this element's end tag.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref colon4, ref readerCount4);
            }
            // Consumes the end tag so the Workflow item loop continues at the next
            // AutomaticTaskTemplate or the wrapper's end.
            ReadEndElement();
            return o;
        }
    }
}
#pragma warning restore 1591
