/*
 * Turns package-project XML into the project model's objects. The enum readers map one attribute
 * string to a member by exact, case-sensitive match and throw on anything else. The object readers
 * each consume one element: they check xsi:type and xsi:nil, create the object, fill its scalar
 * properties from attributes, then walk the child elements. Readers call one another downward: the
 * LanguageDirection reader pulls in dictionaries, statistics and the cascade item, and the
 * statistics reader pulls in CountData entries. All of them share the base class's Reader cursor,
 * so each must leave it just past its own element for the caller's loop to continue.
 */
using System;
using System.Xml.Serialization;

namespace Garletor.ProjectApi.Implementation.XmlSerialization.PackageProjectSerialization {

public partial class XmlSerializationReaderPackageProject : XmlSerializationReader {

    #region Read Methods
    /// <summary>
    /// Maps a FileRole attribute string to its enum member. Matching is exact and case-sensitive,
    /// so "translatable" or " Reference" with a leading space reach the default branch. That branch
    /// throws the exception built by CreateUnknownConstantException, which names the bad text and
    /// the enum type.
    /// </summary>
    private Garletor.ProjectApi.Implementation.Xml.FileRole Read40_FileRole(string s) {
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
    /// Uses the same exact-match scheme for TermbaseSearchOrder. Only "Hierarchical", "Sequential"
    /// and "Parallel" are accepted; an empty string throws rather than yielding a default member.
    /// </summary>
    private Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder Read55_TermbaseSearchOrder(string s) {
        switch (s) {
            case "Hierarchical": return Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder.Hierarchical;
            case "Sequential": return Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder.Sequential;
            case "Parallel": return Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder.Parallel;
            default: throw CreateUnknownConstantException(s, typeof(Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder));
        }
    }
    
    /// <summary>
    /// Maps the EmailType attribute for Read60_User, so an unrecognised value such as "smtp" throws
    /// out of that reader and aborts reading the whole User element.
    /// </summary>
    private Garletor.ProjectApi.Implementation.Xml.EmailType Read59_EmailType(string s) {
        switch (s) {
            case "None": return Garletor.ProjectApi.Implementation.Xml.EmailType.None;
            case "Smtp": return Garletor.ProjectApi.Implementation.Xml.EmailType.Smtp;
            case "MicrosoftExchange": return Garletor.ProjectApi.Implementation.Xml.EmailType.MicrosoftExchange;
            default: throw CreateUnknownConstantException(s, typeof(Garletor.ProjectApi.Implementation.Xml.EmailType));
        }
    }
    
    /// <summary>
    /// Reads one AnalysisBand element whose only data is the MinimumMatchValue attribute.
    /// isNullable lets an xsi:nil element come back as null, and checkType makes the method reject
    /// an element whose xsi:type names another type. Any child content is passed to UnknownNode and
    /// skipped.
    /// </summary>
    private Garletor.ProjectApi.Implementation.Xml.AnalysisBand Read58_AnalysisBand(Boolean isNullable, Boolean checkType) {
        // xsi:type is read while the reader still sits on the start tag, before ReadNull gets the
        // chance to consume a nil element.
        System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
        Boolean isNull = false;
        if (isNullable) isNull = ReadNull();
        if (checkType) {
            // An absent xsi:type is accepted; a present one must match both name and namespace,
            // and the empty if-body is the accept path. The comparison is by reference, so it
            // holds only when both sides are the same atomized string instance from the reader's
            // name table.
            if (xsiType == null || (((Object) xsiType.Name == (Object) id23_AnalysisBand) && ((Object) xsiType.Namespace == (Object) id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
        }
        // The type check runs first, so a nil element with a wrong xsi:type still throws. A nil
        // element that passes yields null before any object is created, and its attributes are
        // never examined.
        if (isNull) return null;
        Garletor.ProjectApi.Implementation.Xml.AnalysisBand o;
        o = new Garletor.ProjectApi.Implementation.Xml.AnalysisBand();
        // Each expected attribute gets one flag. Once a flag is set, a later attribute with that
        // name fails the first test and falls through to UnknownNode instead of overwriting the
        // value.
        Boolean[] paramsRead = new Boolean[1];
        while (Reader.MoveToNextAttribute()) {
            if (!paramsRead[0] && ((Object) Reader.LocalName == (Object)id216_MinimumMatchValue) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                // XmlConvert.ToInt32 throws FormatException for text such as "70%" and
                // OverflowException outside the Int32 range, which aborts the read.
                o.MinimumMatchValue = System.Xml.XmlConvert.ToInt32(Reader.Value);
                paramsRead[0] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name)) {
                // Namespace declarations are passed over silently. Any other unexpected attribute
                // goes to UnknownNode; the list of expected names is only for reporting and plays
                // no part in matching.
                UnknownNode(o, ":MinimumMatchValue");
            }
        }
        ((System.Xml.XmlReader)Reader).MoveToElement();
        // The unnumbered line above moves the reader back from the attributes to the element
        // itself, so IsEmptyElement describes the element. For a self-closing tag, Skip consumes
        // it and no end tag is read.
        if (Reader.IsEmptyElement) {
            Reader.Skip();
            return o;
        }
        // ReadStartElement steps into the content, and MoveToContent skips whitespace, comments
        // and processing instructions to land on an element, text or end tag.
        Reader.ReadStartElement();
        Reader.MoveToContent();
        int whileIterations0 = 0;
        int readerCount0 = ReaderCount;
        // Checking for NodeType None ends the loop at end of input, so a truncated document cannot
        // keep it running.
        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
            // AnalysisBand defines no child content, so every child node, element or not, is
            // handed to UnknownNode, which consumes it.
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                UnknownNode(o, "");
            }
            else {
                UnknownNode(o, "");
            }
            Reader.MoveToContent();
            // CheckReaderCount gets the iteration counter and a snapshot of ReaderCount, so the
            // base class can detect a pass that failed to advance the reader.
            CheckReaderCount(ref whileIterations0, ref readerCount0);
        }
        // Consumes the closing tag and leaves the reader on the node after this element, where the
        // caller's loop expects it.
        ReadEndElement();
        return o;
    }
    
    /// <summary>
    /// Reads a FileVersion element entirely from eleven attributes: identity, version number, size,
    /// names and path, comment, creator, two timestamps and the auto-upload flag. Attributes may
    /// come in any order. Any attribute that is absent leaves its property at whatever the
    /// FileVersion constructor set, and child nodes are passed to UnknownNode.
    /// </summary>
    private Garletor.ProjectApi.Implementation.Xml.FileVersion Read24_FileVersion(Boolean isNullable, Boolean checkType) {
        System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
        Boolean isNull = false;
        if (isNullable) isNull = ReadNull();
        if (checkType) {
            if (xsiType == null || (((Object) xsiType.Name == (Object) id119_FileVersion) && ((Object) xsiType.Namespace == (Object) id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
        }
        if (isNull) return null;
        Garletor.ProjectApi.Implementation.Xml.FileVersion o;
        o = new Garletor.ProjectApi.Implementation.Xml.FileVersion();
        // Flag index i guards the i-th attribute branch below, so each of the eleven names is
        // taken at most once.
        Boolean[] paramsRead = new Boolean[11];
        while (Reader.MoveToNextAttribute()) {
            if (!paramsRead[0] && ((Object) Reader.LocalName == (Object)id3_Guid) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                // XmlConvert.ToGuid expects a well-formed GUID string; malformed text throws
                // FormatException.
                o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                paramsRead[0] = true;
            }
            else if (!paramsRead[1] && ((Object) Reader.LocalName == (Object)id4_ExternalId) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.ExternalId = Reader.Value;
                paramsRead[1] = true;
            }
            else if (!paramsRead[2] && ((Object) Reader.LocalName == (Object)id207_VersionNumber) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.VersionNumber = System.Xml.XmlConvert.ToInt32(Reader.Value);
                paramsRead[2] = true;
            }
            else if (!paramsRead[3] && ((Object) Reader.LocalName == (Object)id208_Size) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                // Size is parsed as Int64, so a value such as 5000000000 (above 2,147,483,647)
                // fits. Non-numeric text still throws.
                o.Size = System.Xml.XmlConvert.ToInt64(Reader.Value);
                paramsRead[3] = true;
            }
            else if (!paramsRead[4] && ((Object) Reader.LocalName == (Object)id209_FileName) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.FileName = Reader.Value;
                paramsRead[4] = true;
            }
            else if (!paramsRead[5] && ((Object) Reader.LocalName == (Object)id173_PhysicalPath) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.PhysicalPath = Reader.Value;
                paramsRead[5] = true;
            }
            else if (!paramsRead[6] && ((Object) Reader.LocalName == (Object)id13_Comment) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.Comment = Reader.Value;
                paramsRead[6] = true;
            }
            else if (!paramsRead[7] && ((Object) Reader.LocalName == (Object)id72_CreatedBy) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.CreatedBy = Reader.Value;
                paramsRead[7] = true;
            }
            else if (!paramsRead[8] && ((Object) Reader.LocalName == (Object)id70_CreatedAt) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                // ToDateTime is the base class's XML date-time parser, and both timestamps here go
                // through it. Unlike AnalysisStatistics, no Specified flag is set, so an absent
                // timestamp cannot be told apart from the property's initial value.
                o.CreatedAt = ToDateTime(Reader.Value);
                paramsRead[8] = true;
            }
            else if (!paramsRead[9] && ((Object) Reader.LocalName == (Object)id182_FileTimeStamp) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.FileTimeStamp = ToDateTime(Reader.Value);
                paramsRead[9] = true;
            }
            else if (!paramsRead[10] && ((Object) Reader.LocalName == (Object)id210_IsAutoUpload) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                // XmlConvert.ToBoolean accepts "true", "false", "1" and "0"; "True" or "yes" throw
                // FormatException.
                o.IsAutoUpload = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                paramsRead[10] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode(o, ":Guid, :ExternalId, :VersionNumber, :Size, :FileName, :PhysicalPath, :Comment, :CreatedBy, :CreatedAt, :FileTimeStamp, :IsAutoUpload");
            }
        }
        ((System.Xml.XmlReader)Reader).MoveToElement();
        if (Reader.IsEmptyElement) {
            Reader.Skip();
            return o;
        }
        Reader.ReadStartElement();
        Reader.MoveToContent();
        int whileIterations0 = 0;
        int readerCount0 = ReaderCount;
        // As in Read58_AnalysisBand, no content is expected, and every child node is passed to
        // UnknownNode until the end tag.
        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                UnknownNode(o, "");
            }
            else {
                UnknownNode(o, "");
            }
            Reader.MoveToContent();
            CheckReaderCount(ref whileIterations0, ref readerCount0);
        }
        ReadEndElement();
        return o;
    }
    
    /// <summary>
    /// Maps a MergeState string; "NotMerged", "Merged" and "Split" are the only spellings accepted.
    /// </summary>
    private Garletor.ProjectApi.Implementation.Xml.MergeState Read32_MergeState(string s) {
        switch (s) {
            case "NotMerged": return Garletor.ProjectApi.Implementation.Xml.MergeState.NotMerged;
            case "Merged": return Garletor.ProjectApi.Implementation.Xml.MergeState.Merged;
            case "Split": return Garletor.ProjectApi.Implementation.Xml.MergeState.Split;
            default: throw CreateUnknownConstantException(s, typeof(Garletor.ProjectApi.Implementation.Xml.MergeState));
        }
    }
    
    /// <summary>
    /// Reads a LanguageDirection. Five attributes give its identity and its source and target
    /// language codes. Child elements are matched in a fixed order: the AutoSuggestDictionaries
    /// wrapper, AnalysisStatistics, ConfirmationStatistics, then CascadeItem. state0 records how
    /// far through that order the reader has come and only moves forward, so an element arriving
    /// after its slot has passed is treated as unknown.
    /// </summary>
    private Garletor.ProjectApi.Implementation.Xml.LanguageDirection Read38_LanguageDirection(Boolean isNullable, Boolean checkType) {
        System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
        Boolean isNull = false;
        if (isNullable) isNull = ReadNull();
        if (checkType) {
            if (xsiType == null || (((Object) xsiType.Name == (Object) id17_LanguageDirection) && ((Object) xsiType.Namespace == (Object) id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
        }
        if (isNull) return null;
        Garletor.ProjectApi.Implementation.Xml.LanguageDirection o;
        o = new Garletor.ProjectApi.Implementation.Xml.LanguageDirection();
        // The dictionary list is created before attributes are read. The returned object therefore
        // always has a non-null list, which stays empty for a self-closing element or when no
        // wrapper is present.
        System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary> a_0 = (o.AutoSuggestDictionaries == null) ? (o.AutoSuggestDictionaries = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary>()) : o.AutoSuggestDictionaries;
        Boolean[] paramsRead = new Boolean[9];
        while (Reader.MoveToNextAttribute()) {
            if (!paramsRead[0] && ((Object) Reader.LocalName == (Object)id3_Guid) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                paramsRead[0] = true;
            }
            else if (!paramsRead[1] && ((Object) Reader.LocalName == (Object)id4_ExternalId) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.ExternalId = Reader.Value;
                paramsRead[1] = true;
            }
            else if (!paramsRead[2] && ((Object) Reader.LocalName == (Object)id5_SettingsBundleGuid) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.SettingsBundleGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                paramsRead[2] = true;
            }
            else if (!paramsRead[7] && ((Object) Reader.LocalName == (Object)id172_TargetLanguageCode) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.TargetLanguageCode = Reader.Value;
                paramsRead[7] = true;
            }
            else if (!paramsRead[8] && ((Object) Reader.LocalName == (Object)id30_SourceLanguageCode) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.SourceLanguageCode = Reader.Value;
                paramsRead[8] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode(o, ":Guid, :ExternalId, :SettingsBundleGuid, :TargetLanguageCode, :SourceLanguageCode");
            }
        }
        ((System.Xml.XmlReader)Reader).MoveToElement();
        // A self-closing LanguageDirection returns with its attributes set and an empty dictionary
        // list; the statistics and cascade item stay as the constructor left them.
        if (Reader.IsEmptyElement) {
            Reader.Skip();
            return o;
        }
        Reader.ReadStartElement();
        // state0 values: 0 expects AutoSuggestDictionaries, 1 AnalysisStatistics, 2
        // ConfirmationStatistics, 3 CascadeItem; 4 sends everything to UnknownNode.
        int state0 = 0;
        Reader.MoveToContent();
        int whileIterations0 = 0;
        int readerCount0 = ReaderCount;
        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                switch (state0) {
                    case 0: {
                        // A matching wrapper is read and the state stays 0, so several consecutive
                        // AutoSuggestDictionaries wrappers all append to the same list. A
                        // non-matching element only switches the state to 1 without being
                        // consumed, and the loop then re-examines that same element in state 1.
                        if (((Object) Reader.LocalName == (Object)id217_AutoSuggestDictionaries) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                            // An xsi:nil wrapper is consumed by ReadNull and adds nothing, leaving
                            // the list as it was.
                            if (!ReadNull()) {
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary> a_0_0 = (o.AutoSuggestDictionaries == null) ? (o.AutoSuggestDictionaries = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary>()) : o.AutoSuggestDictionaries;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                }
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int whileIterations1 = 0;
                                    int readerCount1 = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            // Inside the wrapper only AutoSuggestDictionary items
                                            // are read, each through Read34_AutoSuggestDictionary
                                            // with type checking on. Other children go to
                                            // UnknownNode with no owning object.
                                            if (((Object) Reader.LocalName == (Object)id101_AutoSuggestDictionary) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                                                if ((object)(a_0_0) == null) Reader.Skip(); else a_0_0.Add(Read34_AutoSuggestDictionary(false, true));
                                            }
                                            else {
                                                UnknownNode(null, ":AutoSuggestDictionary");
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":AutoSuggestDictionary");
                                        }
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref whileIterations1, ref readerCount1);
                                    }
                                    // Closes the wrapper so the outer loop resumes at the sibling
                                    // after it.
                                    ReadEndElement();
                                }
                            }
                        }
                        else {
                            state0 = 1;
                        }
                        break;
                    }
                    case 1: {
                        // Cases 1 to 3 advance the state whether or not the element matches, and
                        // consume it only on a match. Example: with children
                        // AutoSuggestDictionaries then CascadeItem, the CascadeItem fails state 0
                        // (moves to 1), fails 1 (moves to 2), fails 2 (moves to 3) and is read in
                        // state 3. If CascadeItem came before AnalysisStatistics instead, the
                        // later AnalysisStatistics would hit the default branch and be dropped as
                        // unknown.
                        if (((Object) Reader.LocalName == (Object)id105_AnalysisStatistics) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                            o.AnalysisStatistics = Read28_AnalysisStatistics(false, true);
                        }
                        state0 = 2;
                        break;
                    }
                    case 2: {
                        if (((Object) Reader.LocalName == (Object)id104_ConfirmationStatistics) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                            o.ConfirmationStatistics = Read29_ConfirmationStatistics(false, true);
                        }
                        state0 = 3;
                        break;
                    }
                    case 3: {
                        if (((Object) Reader.LocalName == (Object)id28_CascadeItem) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                            o.CascadeItem = Read37_CascadeItem(false, true);
                        }
                        state0 = 4;
                        break;
                    }
                    // Once CascadeItem's slot has passed, every further element goes to
                    // UnknownNode.
                    default:
                        UnknownNode(o);
                        break;
                }
            }
            else {
                // Text and other non-element content at this level also go to UnknownNode.
                UnknownNode(o);
            }
            Reader.MoveToContent();
            CheckReaderCount(ref whileIterations0, ref readerCount0);
        }
        ReadEndElement();
        return o;
    }
    
    /// <summary>
    /// Reads a CascadeItem: two boolean attributes, then a flat run of CascadeEntryItem children
    /// with no wrapper. Each child is read by Read36_CascadeEntryItem and appended in document
    /// order.
    /// </summary>
    private Garletor.ProjectApi.Implementation.Xml.CascadeItem Read37_CascadeItem(Boolean isNullable, Boolean checkType) {
        System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
        Boolean isNull = false;
        if (isNullable) isNull = ReadNull();
        if (checkType) {
            if (xsiType == null || (((Object) xsiType.Name == (Object) id28_CascadeItem) && ((Object) xsiType.Namespace == (Object) id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
        }
        if (isNull) return null;
        Garletor.ProjectApi.Implementation.Xml.CascadeItem o;
        o = new Garletor.ProjectApi.Implementation.Xml.CascadeItem();
        // The entry list is created up front, so it is never null on return, even for a
        // self-closing element.
        System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem> a_0 = (o.CascadeEntryItem == null) ? (o.CascadeEntryItem = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem>()) : o.CascadeEntryItem;
        Boolean[] paramsRead = new Boolean[3];
        while (Reader.MoveToNextAttribute()) {
            if (!paramsRead[1] && ((Object) Reader.LocalName == (Object)id218_OverrideParent) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                // Both boolean attributes follow the XmlConvert.ToBoolean rules described for
                // IsAutoUpload, so only "true", "false", "1" and "0" parse.
                o.OverrideParent = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                paramsRead[1] = true;
            }
            else if (!paramsRead[2] && ((Object) Reader.LocalName == (Object)id219_StopSearchingWhenResultsFound) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.StopSearchingWhenResultsFound = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                paramsRead[2] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode(o, ":OverrideParent, :StopSearchingWhenResultsFound");
            }
        }
        ((System.Xml.XmlReader)Reader).MoveToElement();
        if (Reader.IsEmptyElement) {
            Reader.Skip();
            return o;
        }
        Reader.ReadStartElement();
        int state0 = 0;
        Reader.MoveToContent();
        int whileIterations0 = 0;
        int readerCount0 = ReaderCount;
        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                // In state 0 every CascadeEntryItem is appended. The first other element flips the
                // state to 1 without being consumed; it, and everything after it including any
                // later CascadeEntryItem, then goes to UnknownNode.
                if (state0 == 0) {
                    if (((Object) Reader.LocalName == (Object)id99_CascadeEntryItem) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                        if ((object)(a_0) == null) Reader.Skip(); else a_0.Add(Read36_CascadeEntryItem(false, true));
                    }
                    else {
                        state0 = 1;
                    }
                }
                else {
                    UnknownNode(o);
                }
            }
            else {
                UnknownNode(o);
            }
            Reader.MoveToContent();
            CheckReaderCount(ref whileIterations0, ref readerCount0);
        }
        ReadEndElement();
        return o;
    }
    
    /// <summary>
    /// Reads a User purely from seven attributes. All but EmailType are copied as raw strings with
    /// no validation; EmailType goes through Read59_EmailType and throws on an unknown value. Child
    /// content goes to UnknownNode.
    /// </summary>
    private Garletor.ProjectApi.Implementation.Xml.User Read60_User(Boolean isNullable, Boolean checkType) {
        System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
        Boolean isNull = false;
        if (isNullable) isNull = ReadNull();
        if (checkType) {
            if (xsiType == null || (((Object) xsiType.Name == (Object) id27_User) && ((Object) xsiType.Namespace == (Object) id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
        }
        if (isNull) return null;
        Garletor.ProjectApi.Implementation.Xml.User o;
        o = new Garletor.ProjectApi.Implementation.Xml.User();
        Boolean[] paramsRead = new Boolean[7];
        while (Reader.MoveToNextAttribute()) {
            if (!paramsRead[0] && ((Object) Reader.LocalName == (Object)id211_UserId) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                // An empty attribute yields an empty string, while an absent one leaves the
                // property untouched.
                o.UserId = Reader.Value;
                paramsRead[0] = true;
            }
            else if (!paramsRead[1] && ((Object) Reader.LocalName == (Object)id212_FullName) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.FullName = Reader.Value;
                paramsRead[1] = true;
            }
            else if (!paramsRead[2] && ((Object) Reader.LocalName == (Object)id68_Description) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.Description = Reader.Value;
                paramsRead[2] = true;
            }
            else if (!paramsRead[3] && ((Object) Reader.LocalName == (Object)id213_Email) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.Email = Reader.Value;
                paramsRead[3] = true;
            }
            else if (!paramsRead[4] && ((Object) Reader.LocalName == (Object)id214_PhoneNumber) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.PhoneNumber = Reader.Value;
                paramsRead[4] = true;
            }
            else if (!paramsRead[5] && ((Object) Reader.LocalName == (Object)id156_EmailType) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.EmailType = Read59_EmailType(Reader.Value);
                paramsRead[5] = true;
            }
            else if (!paramsRead[6] && ((Object) Reader.LocalName == (Object)id215_Type) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.Type = Reader.Value;
                paramsRead[6] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode(o, ":UserId, :FullName, :Description, :Email, :PhoneNumber, :EmailType, :Type");
            }
        }
        ((System.Xml.XmlReader)Reader).MoveToElement();
        if (Reader.IsEmptyElement) {
            Reader.Skip();
            return o;
        }
        Reader.ReadStartElement();
        Reader.MoveToContent();
        int whileIterations0 = 0;
        int readerCount0 = ReaderCount;
        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                UnknownNode(o, "");
            }
            else {
                UnknownNode(o, "");
            }
            Reader.MoveToContent();
            CheckReaderCount(ref whileIterations0, ref readerCount0);
        }
        ReadEndElement();
        return o;
    }
    
    /// <summary>
    /// Reads a SettingsBundle with Guid, ExternalId and Name taken from attributes. Its first child
    /// element, whatever its name or namespace, is kept as a raw XmlElement in Any, so that content
    /// is preserved without being interpreted here.
    /// </summary>
    private Garletor.ProjectApi.Implementation.Xml.SettingsBundle Read44_SettingsBundle(Boolean isNullable, Boolean checkType) {
        System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
        Boolean isNull = false;
        if (isNullable) isNull = ReadNull();
        if (checkType) {
            if (xsiType == null || (((Object) xsiType.Name == (Object) id20_SettingsBundle) && ((Object) xsiType.Namespace == (Object) id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
        }
        if (isNull) return null;
        Garletor.ProjectApi.Implementation.Xml.SettingsBundle o;
        o = new Garletor.ProjectApi.Implementation.Xml.SettingsBundle();
        Boolean[] paramsRead = new Boolean[4];
        while (Reader.MoveToNextAttribute()) {
            if (!paramsRead[0] && ((Object) Reader.LocalName == (Object)id3_Guid) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                paramsRead[0] = true;
            }
            else if (!paramsRead[1] && ((Object) Reader.LocalName == (Object)id4_ExternalId) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.ExternalId = Reader.Value;
                paramsRead[1] = true;
            }
            else if (!paramsRead[3] && ((Object) Reader.LocalName == (Object)id69_Name) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.Name = Reader.Value;
                paramsRead[3] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode(o, ":Guid, :ExternalId, :Name");
            }
        }
        ((System.Xml.XmlReader)Reader).MoveToElement();
        if (Reader.IsEmptyElement) {
            Reader.Skip();
            return o;
        }
        Reader.ReadStartElement();
        int state0 = 0;
        Reader.MoveToContent();
        int whileIterations0 = 0;
        int readerCount0 = ReaderCount;
        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (state0 == 0) {
                    // ReadXmlNode(false) reads the whole subtree at the reader. The cast to
                    // XmlElement holds because this branch runs only on an Element node. Only the
                    // first element is kept; state 1 sends any later child element to UnknownNode.
                    o.Any = ((System.Xml.XmlElement)ReadXmlNode(false));
                    state0 = 1;
                }
                else {
                    UnknownNode(o);
                }
            }
            else {
                UnknownNode(o);
            }
            Reader.MoveToContent();
            CheckReaderCount(ref whileIterations0, ref readerCount0);
        }
        ReadEndElement();
        return o;
    }
    
    /// <summary>
    /// Reads AnalysisStatistics: word-count and analysis timestamps and statuses from attributes,
    /// then ordered child slots Total, Repetitions, Perfect, InContextExact, Exact, a Fuzzy
    /// wrapper, New and Locked. Each CountData value comes from Read25_CountData. Ordering works as
    /// in Read38_LanguageDirection: the state counter only moves forward, and an element out of
    /// order is reported as unknown.
    /// </summary>
    private Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics Read28_AnalysisStatistics(Boolean isNullable, Boolean checkType) {
        System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
        Boolean isNull = false;
        if (isNullable) isNull = ReadNull();
        if (checkType) {
            if (xsiType == null || (((Object) xsiType.Name == (Object) id105_AnalysisStatistics) && ((Object) xsiType.Namespace == (Object) id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
        }
        if (isNull) return null;
        Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics o;
        o = new Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics();
        // The Fuzzy list is created before anything else is read, so it is never null on return.
        System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.CountData> a_12 = (o.Fuzzy == null) ? (o.Fuzzy = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.CountData>()) : o.Fuzzy;
        Boolean[] paramsRead = new Boolean[12];
        while (Reader.MoveToNextAttribute()) {
            if (!paramsRead[2] && ((Object) Reader.LocalName == (Object)id195_WordCountFileTimeStamp) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.WordCountFileTimeStamp = ToDateTime(Reader.Value);
                // The Specified flag is set only together with the value, which marks the
                // timestamp as present; when the attribute is absent the flag is not touched here.
                o.WordCountFileTimeStampSpecified = true;
                paramsRead[2] = true;
            }
            else if (!paramsRead[3] && ((Object) Reader.LocalName == (Object)id196_WordCountStatus) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                // Both status attributes go through Read26_ValueStatus and, unlike the timestamps,
                // carry no Specified flag.
                o.WordCountStatus = Read26_ValueStatus(Reader.Value);
                paramsRead[3] = true;
            }
            else if (!paramsRead[10] && ((Object) Reader.LocalName == (Object)id197_AnalysisFileTimeStamp) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.AnalysisFileTimeStamp = ToDateTime(Reader.Value);
                o.AnalysisFileTimeStampSpecified = true;
                paramsRead[10] = true;
            }
            else if (!paramsRead[11] && ((Object) Reader.LocalName == (Object)id198_AnalysisStatus) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                o.AnalysisStatus = Read26_ValueStatus(Reader.Value);
                paramsRead[11] = true;
            }
            else if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode(o, ":WordCountFileTimeStamp, :WordCountStatus, :AnalysisFileTimeStamp, :AnalysisStatus");
            }
        }
        ((System.Xml.XmlReader)Reader).MoveToElement();
        if (Reader.IsEmptyElement) {
            Reader.Skip();
            return o;
        }
        Reader.ReadStartElement();
        int state0 = 0;
        Reader.MoveToContent();
        int whileIterations0 = 0;
        int readerCount0 = ReaderCount;
        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                switch (state0) {
                    case 0: {
                        // Each single-value slot (states 0 to 4, 6 and 7) advances on the next
                        // element whether or not it matches, so an absent slot is simply passed
                        // over. Example: with children Total, Exact, New, Total is read in state
                        // 0. Exact fails 1, 2 and 3 and is read in 4. New fails 5 (moving to 6)
                        // and is read in 6.
                        if (((Object) Reader.LocalName == (Object)id199_Total) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                            o.Total = Read25_CountData(false, true);
                        }
                        state0 = 1;
                        break;
                    }
                    case 1: {
                        if (((Object) Reader.LocalName == (Object)id200_Repetitions) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                            o.Repetitions = Read25_CountData(false, true);
                        }
                        state0 = 2;
                        break;
                    }
                    case 2: {
                        if (((Object) Reader.LocalName == (Object)id201_Perfect) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                            o.Perfect = Read25_CountData(false, true);
                        }
                        state0 = 3;
                        break;
                    }
                    case 3: {
                        if (((Object) Reader.LocalName == (Object)id202_InContextExact) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                            o.InContextExact = Read25_CountData(false, true);
                        }
                        state0 = 4;
                        break;
                    }
                    case 4: {
                        if (((Object) Reader.LocalName == (Object)id203_Exact) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                            o.Exact = Read25_CountData(false, true);
                        }
                        state0 = 5;
                        break;
                    }
                    case 5: {
                        // Fuzzy mirrors the AutoSuggestDictionaries handling: the state stays 5,
                        // so repeated Fuzzy wrappers add to one list. A nil wrapper adds nothing,
                        // and children other than CountData inside it go to UnknownNode.
                        if (((Object) Reader.LocalName == (Object)id204_Fuzzy) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                            if (!ReadNull()) {
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.CountData> a_12_0 = (o.Fuzzy == null) ? (o.Fuzzy = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.CountData>()) : o.Fuzzy;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                }
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int whileIterations1 = 0;
                                    int readerCount1 = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                            if (((Object) Reader.LocalName == (Object)id106_CountData) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                                                if ((object)(a_12_0) == null) Reader.Skip(); else a_12_0.Add(Read25_CountData(false, true));
                                            }
                                            else {
                                                UnknownNode(null, ":CountData");
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":CountData");
                                        }
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref whileIterations1, ref readerCount1);
                                    }
                                    ReadEndElement();
                                }
                            }
                        }
                        else {
                            state0 = 6;
                        }
                        break;
                    }
                    case 6: {
                        if (((Object) Reader.LocalName == (Object)id205_New) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                            o.New = Read25_CountData(false, true);
                        }
                        state0 = 7;
                        break;
                    }
                    case 7: {
                        if (((Object) Reader.LocalName == (Object)id206_Locked) && ((Object) Reader.NamespaceURI == (Object)id2_Item)) {
                            o.Locked = Read25_CountData(false, true);
                        }
                        state0 = 8;
                        break;
                    }
                    // After Locked, state 8 and any later state send every further element to
                    // UnknownNode.
                    default:
                        UnknownNode(o);
                        break;
                }
            }
            else {
                UnknownNode(o);
            }
            Reader.MoveToContent();
            CheckReaderCount(ref whileIterations0, ref readerCount0);
        }
        // Consumes the AnalysisStatistics end tag, so the caller, such as the LanguageDirection
        // loop, continues at the next sibling.
        ReadEndElement();
        return o;
    }
    #endregion
}
}
