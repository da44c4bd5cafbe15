/*
 * Turns XML elements and attributes into project data objects: translation-provider cascades,
 * provider entries, auto-suggest dictionaries, task reports, task files, output files and manual
 * or automatic task templates, plus the text forms of four enumerations. Each element reader
 * checks an optional xsi:nil and xsi:type, creates the object and fills it from attributes, using
 * a per-method flag array so that a repeated attribute is treated as unknown. It then walks the
 * child content in a loop in which an integer state fixes the order in which child elements are
 * accepted. Nested objects and enum values come from the sibling Read methods, some of which are
 * not in this file. Anything unexpected goes to the base class's unknown-node handling, and the
 * loop stops at the parent's end tag.
 */
namespace Garletor.ProjectApi.Implementation.XmlSerialization.PackageProjectSerialization {
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Collections.Generic;
    using System.ComponentModel;
    
    
    public partial class XmlSerializationReaderPackageProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Builds a CascadeEntryItem. Its four scalar settings come from attributes. Its child
        /// content may hold at most one MainTranslationProviderItem first and then any number of
        /// ProjectTranslationProviderItem elements, each read by Read35_TranslationProviderItem.
        /// The reader must be positioned on the element's start tag. On return it sits after the
        /// matching end tag, or after the element itself if it is empty.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem Read36_CascadeEntryItem(bool isNullable, bool checkType) {
            // The xsi:type attribute is read only when the caller asks for type checking. Without
            // type checking, any xsi:type present is not examined here.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            // The xsi:nil test runs only for nullable call sites. Every call in this file passes
            // false, so there a nil element is still built as an object.
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // The comparison is by reference. It matches only when the xsi:type name and namespace
            // are the very same string instances as the stored id fields, so a value that is equal
            // but a separate instance fails and throws an unknown-type exception.
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)this.id99_CascadeEntryItem) 
                            || ((object)(xsiType.Namespace) != (object)this.id2_Item)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // A nil element yields null before any object is created or any attribute is read.
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem o = new global::Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem();
            // The list is created at the start so that the element loop below always has a
            // collection to append to. An element with no project provider children therefore
            // gives an empty list, not null.
            if ((o.@ProjectTranslationProviderItem == null)) {
                o.@ProjectTranslationProviderItem = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem>();
            }
            // Items are added through this local reference, so they land in the same list instance
            // that the object holds.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem> projectTranslationProviderItems = o.@ProjectTranslationProviderItem;
            // Each slot marks an attribute already taken. A second attribute with the same name
            // fails its !c[i] test and falls through to the unknown-node branch. Slots 0 and 1 are
            // never set in this method.
            bool[] c = new bool[6];
            // Walks every attribute of the element. Each one is matched against the expected names
            // by reference, in a fixed order.
            while (Reader.MoveToNextAttribute()) {
                if ((!c[2] 
                            && ((object)(Reader.LocalName) == (object)this.id220_PerformConcordanceSearch) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    // XmlConvert.ToBoolean accepts "true", "false", "1" or "0". Any other text
                    // throws a FormatException, which ends the whole read.
                    o.@PerformConcordanceSearch = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    c[2] = true;
                }
                else if ((!c[3] 
                            && ((object)(Reader.LocalName) == (object)this.id221_Penalty) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    // Text that is not a valid Int32, such as "abc" or "3000000000", throws a
                    // FormatException or an OverflowException instead of being clamped.
                    o.@Penalty = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    c[3] = true;
                }
                else if ((!c[4] 
                            && ((object)(Reader.LocalName) == (object)this.id222_PerformUpdate) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    o.@PerformUpdate = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    c[4] = true;
                }
                else if ((!c[5] 
                            && ((object)(Reader.LocalName) == (object)this.id223_PerformNormalSearch) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    o.@PerformNormalSearch = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    c[5] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":PerformConcordanceSearch, :Penalty, :PerformUpdate, :PerformNormalSearch");
                }
            }
            // Returns the reader from the last attribute to the element node itself.
            // IsEmptyElement and ReadStartElement both need that position.
            Reader.MoveToElement();
            // A self-closing element has no children to read. Skip moves past it, and the object
            // comes back with only its attribute values and an empty provider list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Consumes the start tag so that the loop begins on the first child node.
            Reader.ReadStartElement();
            // 0 means the main provider may still appear, 1 means project providers are being
            // collected, and 2 means every later element is unknown.
            int state1 = 0;
            Reader.MoveToContent();
            int whileIterations0 = 0;
            // These two values are the state that the base class's per-pass progress check keeps
            // from one iteration to the next.
            int readerCount0 = base.ReaderCount;
            // Runs until the element's own end tag. NodeType None stops the loop at the end of
            // input so that it cannot spin at EOF.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state1) {
                        // The first child element decides about the main provider. If it has that
                        // name, it is read and consumed here.
                        case 0:
                            if (((((object)(Reader.LocalName) == (object)this.id224_MainTranslationProviderItem) 
                                        && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) 
                                        && (Reader.LocalName == this.id224_MainTranslationProviderItem))) {
                                o.@MainTranslationProviderItem = this.Read35_TranslationProviderItem(false, true);
                            }
                            // State 1 is set whether or not the first element matched. An element
                            // that did not match has not been consumed, so the next pass looks at
                            // it again under state 1. For example, a first element named
                            // ProjectTranslationProviderItem is still added to the list.
                            state1 = 1;
                            break;
                        // Project provider elements are accepted repeatedly while the state stays
                        // 1, and each one is appended in document order.
                        case 1:
                            if (((((object)(Reader.LocalName) == (object)this.id225_ProjectTranslationProviderItem) 
                                        && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) 
                                        && (Reader.LocalName == this.id225_ProjectTranslationProviderItem))) {
                                if ((projectTranslationProviderItems == null)) {
                                    Reader.Skip();
                                }
                                else {
                                    // Read35_TranslationProviderItem is called with isNullable
                                    // false and checkType true. It consumes the whole child
                                    // element, end tag included.
                                    projectTranslationProviderItems.Add(this.Read35_TranslationProviderItem(false, true));
                                }
                            }
                            else {
                                // The first element that is not a project provider moves the state
                                // to 2 without being consumed. The default branch then reports it
                                // on the next pass. Example: the sequence Project, Main leaves
                                // Main reported as unknown, not read.
                                state1 = 2;
                            }
                            break;
                        // In state 2 every element is handed to unknown-node handling, which
                        // consumes it. A later ProjectTranslationProviderItem is also dropped this
                        // way.
                        default:
                            UnknownNode(((object)(o)));
                            break;
                    }
                }
                else {
                    // Text, CDATA and other non-element content inside the element is reported and
                    // skipped. It never changes the state.
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
                // Each pass must move the reader forward. The counters let the base class detect a
                // loop that makes no progress.
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes this element's end tag. The caller's reader then sits on the next sibling.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a TranslationProviderItem from three attributes: Uri and State are kept as raw
        /// strings, and Enabled is parsed as a boolean. No child content is expected. Every child
        /// node, element or not, is reported as unknown and skipped, and the method returns after
        /// the end tag.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem Read35_TranslationProviderItem(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)this.id100_TranslationProviderItem) 
                            || ((object)(xsiType.Namespace) != (object)this.id2_Item)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            // No collection needs creating here, so after any xsi checks the object is built
            // directly, with its values filled from attributes alone.
            global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem o = new global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem();
            bool[] c = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((!c[0] 
                            && ((object)(Reader.LocalName) == (object)this.id226_Uri) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    // The value is stored exactly as written, with no URI parsing, so malformed
                    // text is accepted as it is. An absent attribute leaves the property at
                    // whatever the constructor set.
                    o.@Uri = Reader.Value;
                    c[0] = true;
                }
                else if ((!c[1] 
                            && ((object)(Reader.LocalName) == (object)this.id227_State) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    o.@State = Reader.Value;
                    c[1] = true;
                }
                else if ((!c[2] 
                            && ((object)(Reader.LocalName) == (object)this.id228_Enabled) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    // Only "true", "false", "1" or "0" parse. Other text throws and ends the whole
                    // read.
                    o.@Enabled = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    c[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":Uri, :State, :Enabled");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = base.ReaderCount;
            // Any child is unexpected for this type. The empty string passed as the expected-name
            // list means no child names are accepted.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds an AutoSuggestDictionary whose only data is the FilePath attribute, stored as
        /// written without path checks. It follows the same nil, type, attribute and empty-element
        /// steps as the other readers. Every child node is reported as unknown and skipped.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary Read34_AutoSuggestDictionary(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)this.id101_AutoSuggestDictionary) 
                            || ((object)(xsiType.Namespace) != (object)this.id2_Item)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary o = new global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary();
            bool[] c = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if ((!c[0] 
                            && ((object)(Reader.LocalName) == (object)this.id229_FilePath) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    // The path text is copied as it stands. A missing attribute leaves FilePath at
                    // its constructor value.
                    o.@FilePath = Reader.Value;
                    c[0] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":FilePath");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount2 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps the attribute text of a ProjectStatus to its enum member. The match is an exact,
        /// case-sensitive string comparison, so "started" or " Started" is not recognised.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.ProjectStatus Read46_ProjectStatus(string s) {
            switch (s) {
                case @"Pending":
                    return global::Garletor.ProjectApi.Implementation.Xml.ProjectStatus.@Pending;
                case @"Started":
                    return global::Garletor.ProjectApi.Implementation.Xml.ProjectStatus.@Started;
                case @"Completed":
                    return global::Garletor.ProjectApi.Implementation.Xml.ProjectStatus.@Completed;
                case @"Archived":
                    return global::Garletor.ProjectApi.Implementation.Xml.ProjectStatus.@Archived;
                default:
                    // Unmatched text, including an empty string, raises the base class's
                    // unknown-constant exception, which names the text and the enum type. No
                    // default value is ever returned.
                    throw CreateUnknownConstantException(s, typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectStatus));
            }
        }
        
        /// <summary>
        /// Maps a TaskStatus name to one of the eleven members listed here. The match is exact and
        /// case-sensitive. Other text, such as a number, throws instead of converting.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.TaskStatus Read20_TaskStatus(string s) {
            switch (s) {
                case @"Invalid":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.@Invalid;
                case @"Created":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.@Created;
                case @"Assigned":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.@Assigned;
                case @"Started":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.@Started;
                case @"Rejected":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.@Rejected;
                case @"Completed":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.@Completed;
                case @"PartiallyCompleted":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.@PartiallyCompleted;
                case @"Failed":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.@Failed;
                case @"Cancelling":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.@Cancelling;
                case @"Cancelled":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.@Cancelled;
                case @"Skipped":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.@Skipped;
                default:
                    throw CreateUnknownConstantException(s, typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskStatus));
            }
        }
        
        /// <summary>
        /// Builds a TaskReport from eight attributes. Guid and ExternalId are set through a cast to
        /// GenericItem, the type that holds them, and LanguageDirectionGuid and IsCustomReport are
        /// parsed. The rest are stored as strings. The element has no expected children, so every
        /// child node is reported as unknown and skipped.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.TaskReport Read12_TaskReport(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)this.id121_TaskReport) 
                            || ((object)(xsiType.Namespace) != (object)this.id2_Item)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.TaskReport o = new global::Garletor.ProjectApi.Implementation.Xml.TaskReport();
            bool[] c = new bool[8];
            while (Reader.MoveToNextAttribute()) {
                // XmlConvert.ToGuid needs a well-formed GUID string. Malformed text throws a
                // FormatException and stops the read.
                if ((!c[0] 
                            && ((object)(Reader.LocalName) == (object)this.id3_Guid) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).@Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    c[0] = true;
                }
                else if ((!c[1] 
                            && ((object)(Reader.LocalName) == (object)this.id4_ExternalId) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).@ExternalId = Reader.Value;
                    c[1] = true;
                }
                else if ((!c[2] 
                            && ((object)(Reader.LocalName) == (object)this.id69_Name) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    o.@Name = Reader.Value;
                    c[2] = true;
                }
                else if ((!c[3] 
                            && ((object)(Reader.LocalName) == (object)this.id68_Description) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    o.@Description = Reader.Value;
                    c[3] = true;
                }
                else if ((!c[4] 
                            && ((object)(Reader.LocalName) == (object)this.id80_TaskTemplateId) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    o.@TaskTemplateId = Reader.Value;
                    c[4] = true;
                }
                else if ((!c[5] 
                            && ((object)(Reader.LocalName) == (object)this.id230_LanguageDirectionGuid) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    // Parsed like Guid above. If the attribute is absent, the property keeps its
                    // constructor value.
                    o.@LanguageDirectionGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    c[5] = true;
                }
                else if ((!c[6] 
                            && ((object)(Reader.LocalName) == (object)this.id173_PhysicalPath) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    o.@PhysicalPath = Reader.Value;
                    c[6] = true;
                }
                else if ((!c[7] 
                            && ((object)(Reader.LocalName) == (object)this.id231_IsCustomReport) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    // Boolean parsing follows the XML rules, so "1" and "true" both give true.
                    o.@IsCustomReport = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    c[7] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // The expected-name list reported for a stray attribute shows all eight names
                    // this reader accepts.
                    UnknownNode(((object)(o)), ":Guid, :ExternalId, :Name, :Description, :TaskTemplateId, :LanguageDirectionGuid, :PhysicalPath, :IsCustomReport");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations3 = 0;
            int readerCount3 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds an OutputFile from a LanguageFileGuid attribute and a Purpose attribute decoded
        /// by Read16_TaskFilePurpose. An unknown purpose text therefore throws instead of being
        /// ignored. Child nodes are reported as unknown and skipped.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.OutputFile Read18_OutputFile(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)this.id83_OutputFile) 
                            || ((object)(xsiType.Namespace) != (object)this.id2_Item)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.OutputFile o = new global::Garletor.ProjectApi.Implementation.Xml.OutputFile();
            bool[] c = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((!c[0] 
                            && ((object)(Reader.LocalName) == (object)this.id178_LanguageFileGuid) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    o.@LanguageFileGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    c[0] = true;
                }
                else if ((!c[1] 
                            && ((object)(Reader.LocalName) == (object)this.id232_Purpose) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    // Purpose goes through the enum reader below, so only Invalid, WorkFile or
                    // ReferenceFile are accepted.
                    o.@Purpose = this.Read16_TaskFilePurpose(Reader.Value);
                    c[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":LanguageFileGuid, :Purpose");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations4 = 0;
            int readerCount4 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps purpose text to TaskFilePurpose by exact, case-sensitive match. It is used by both
        /// OutputFile and TaskFile. Any other text throws the unknown-constant exception.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.TaskFilePurpose Read16_TaskFilePurpose(string s) {
            switch (s) {
                case @"Invalid":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskFilePurpose.@Invalid;
                case @"WorkFile":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskFilePurpose.@WorkFile;
                case @"ReferenceFile":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskFilePurpose.@ReferenceFile;
                default:
                    throw CreateUnknownConstantException(s, typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskFilePurpose));
            }
        }
        
        /// <summary>
        /// Builds a TaskFile from six attributes, with Guid and ExternalId set through its
        /// GenericItem view. It then reads an optional single Result child through
        /// Read15_ExecutionResult. Only the first child element can be a Result. Every later child,
        /// or a first child with another name, is reported as unknown and skipped.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.TaskFile Read17_TaskFile(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)this.id81_TaskFile) 
                            || ((object)(xsiType.Namespace) != (object)this.id2_Item)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.TaskFile o = new global::Garletor.ProjectApi.Implementation.Xml.TaskFile();
            // Slot 2 is never set here. The used slots are 0, 1 and 3 to 6, one per accepted
            // attribute.
            bool[] c = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                if ((!c[0] 
                            && ((object)(Reader.LocalName) == (object)this.id3_Guid) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).@Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    c[0] = true;
                }
                else if ((!c[1] 
                            && ((object)(Reader.LocalName) == (object)this.id4_ExternalId) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).@ExternalId = Reader.Value;
                    c[1] = true;
                }
                else if ((!c[3] 
                            && ((object)(Reader.LocalName) == (object)this.id233_Completed) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    // Completed is parsed as an XML boolean. Text other than true, false, 1 or 0
                    // throws.
                    o.@Completed = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    c[3] = true;
                }
                else if ((!c[4] 
                            && ((object)(Reader.LocalName) == (object)this.id234_ParentTaskFileGuid) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    // Both this and LanguageFileGuid must be well-formed GUID text, or the read
                    // fails with a FormatException.
                    o.@ParentTaskFileGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    c[4] = true;
                }
                else if ((!c[5] 
                            && ((object)(Reader.LocalName) == (object)this.id178_LanguageFileGuid) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    o.@LanguageFileGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    c[5] = true;
                }
                else if ((!c[6] 
                            && ((object)(Reader.LocalName) == (object)this.id232_Purpose) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    o.@Purpose = this.Read16_TaskFilePurpose(Reader.Value);
                    c[6] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":Guid, :ExternalId, :Completed, :ParentTaskFileGuid, :LanguageFileGuid, :Purpose");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // 0 means the Result child may still come, and 1 means everything else is unknown.
            int state6 = 0;
            Reader.MoveToContent();
            int whileIterations5 = 0;
            int readerCount5 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Only the first child element is tested for the Result name.
                    if ((state6 == 0)) {
                        if (((((object)(Reader.LocalName) == (object)this.id56_Result) 
                                    && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) 
                                    && (Reader.LocalName == this.id56_Result))) {
                            // Read15_ExecutionResult consumes the whole Result element. A second
                            // Result later falls into the unknown branch.
                            o.@Result = this.Read15_ExecutionResult(false, true);
                        }
                        // The state moves on even if the first element was not Result. That
                        // element was not consumed, so the next pass reports it through the else
                        // branch.
                        state6 = 1;
                    }
                    else {
                        // Every element after the first is reported and consumed, so the object
                        // keeps only what it has read so far.
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds an AutomaticTaskTemplate from Id, Name and Description. All three are set through
        /// the TaskTemplate base type. No children are expected: any child node is reported as
        /// unknown and skipped.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate Read4_AutomaticTaskTemplate(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)this.id108_AutomaticTaskTemplate) 
                            || ((object)(xsiType.Namespace) != (object)this.id2_Item)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate o = new global::Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate();
            bool[] c = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                // The casts show these three properties belong to TaskTemplate. The same three
                // attribute branches appear in Read9_ManualTaskTemplate.
                if ((!c[0] 
                            && ((object)(Reader.LocalName) == (object)this.id235_Id) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).@Id = Reader.Value;
                    c[0] = true;
                }
                else if ((!c[1] 
                            && ((object)(Reader.LocalName) == (object)this.id69_Name) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).@Name = Reader.Value;
                    c[1] = true;
                }
                else if ((!c[2] 
                            && ((object)(Reader.LocalName) == (object)this.id68_Description) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).@Description = Reader.Value;
                    c[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":Id, :Name, :Description");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations6 = 0;
            int readerCount6 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations6, ref readerCount6);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a ManualTaskTemplate. Its base TaskTemplate fields and four flags or enums come
        /// from attributes. Its SupportedFileTypes list is filled from one or more
        /// SupportedFileTypes wrapper elements, each holding Types children read by
        /// Read7_ManualTaskTemplateTypes. The wrappers must come before any other child element,
        /// because the first different element switches the rest of the content to unknown
        /// handling.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate Read9_ManualTaskTemplate(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)this.id25_ManualTaskTemplate) 
                            || ((object)(xsiType.Namespace) != (object)this.id2_Item)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate o = new global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate();
            // The list exists before any child is read, so a template with no wrapper element
            // still has an empty list, not null.
            if ((o.@SupportedFileTypes == null)) {
                o.@SupportedFileTypes = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes>();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes> supportedFileTypes = o.@SupportedFileTypes;
            // Slot 3 is never set. Slots 0 to 2 cover the base fields and slots 4 to 7 cover this
            // type's own attributes.
            bool[] c = new bool[8];
            while (Reader.MoveToNextAttribute()) {
                if ((!c[0] 
                            && ((object)(Reader.LocalName) == (object)this.id235_Id) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).@Id = Reader.Value;
                    c[0] = true;
                }
                else if ((!c[1] 
                            && ((object)(Reader.LocalName) == (object)this.id69_Name) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).@Name = Reader.Value;
                    c[1] = true;
                }
                else if ((!c[2] 
                            && ((object)(Reader.LocalName) == (object)this.id68_Description) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).@Description = Reader.Value;
                    c[2] = true;
                }
                else if ((!c[4] 
                            && ((object)(Reader.LocalName) == (object)this.id236_IsImported) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    o.@IsImported = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    c[4] = true;
                }
                else if ((!c[5] 
                            && ((object)(Reader.LocalName) == (object)this.id237_IsLocallyExecutable) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    o.@IsLocallyExecutable = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    c[5] = true;
                }
                else if ((!c[6] 
                            && ((object)(Reader.LocalName) == (object)this.id129_WorkflowStageType) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    // Read8_WorkflowStageType decodes the text. Like the other enum readers here,
                    // it is expected to throw on an unknown value.
                    o.@WorkflowStageType = this.Read8_WorkflowStageType(Reader.Value);
                    c[6] = true;
                }
                else if ((!c[7] 
                            && ((object)(Reader.LocalName) == (object)this.id238_GeneratedFileType) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    // The Specified flag is set only when the attribute is present. It lets an
                    // absent attribute be told apart from one set to the enum's default member,
                    // such as None.
                    o.@GeneratedFileType = this.Read6_TaskFileType(Reader.Value);
                    o.@GeneratedFileTypeSpecified = true;
                    c[7] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":Id, :Name, :Description, :IsImported, :IsLocallyExecutable, :WorkflowStageType, :GeneratedFileType");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // In state 0, SupportedFileTypes wrappers are accepted. Reading one does not change
            // the state, so several wrappers in a row all append to the same list.
            int state8 = 0;
            Reader.MoveToContent();
            int whileIterations7 = 0;
            int readerCount7 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((state8 == 0)) {
                        // The name is matched by reference first and then by value. Only an
                        // element named SupportedFileTypes in the expected namespace enters the
                        // wrapper branch.
                        if (((((object)(Reader.LocalName) == (object)this.id239_SupportedFileTypes) 
                                    && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) 
                                    && (Reader.LocalName == this.id239_SupportedFileTypes))) {
                            // A wrapper marked xsi:nil adds nothing and leaves the existing list
                            // in place. ReadNull is assumed to also move the reader past the nil
                            // element.
                            if (!ReadNull()) {
                                if ((o.@SupportedFileTypes == null)) {
                                    o.@SupportedFileTypes = new global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes>();
                                }
                                global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes> fileTypesList = o.@SupportedFileTypes;
                                // An empty wrapper contributes no items. Skip moves past it so
                                // that the outer loop can continue.
                                if ((Reader.IsEmptyElement == true)) {
                                    Reader.Skip();
                                }
                                else {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int whileIterations8 = 0;
                                    int readerCount8 = base.ReaderCount;
                                    while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                        if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                            // Inside the wrapper only Types elements are
                                            // collected, each read as a ManualTaskTemplateTypes
                                            // and appended in document order.
                                            if (((((object)(Reader.LocalName) == (object)this.id128_Types) 
                                                        && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) 
                                                        && (Reader.LocalName == this.id128_Types))) {
                                                if ((fileTypesList == null)) {
                                                    Reader.Skip();
                                                }
                                                else {
                                                    fileTypesList.Add(this.Read7_ManualTaskTemplateTypes(false, true));
                                                }
                                            }
                                            else {
                                                // Stray elements or other nodes inside the wrapper
                                                // are reported with a null target object and the
                                                // expected name Types, then skipped, so no items are
                                                // lost from the list.
                                                UnknownNode(null, ":Types");
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":Types");
                                        }
                                        Reader.MoveToContent();
                                        this.CheckReaderCount(ref whileIterations8, ref readerCount8);
                                    }
                                    ReadEndElement();
                                }
                            }
                        }
                        else {
                            // The first element that is not a wrapper moves the state on without
                            // being consumed. The else branch then reports it on the next pass,
                            // together with every later element.
                            state8 = 1;
                        }
                    }
                    else {
                        // After state 1, even another SupportedFileTypes wrapper is treated as
                        // unknown, and its Types are not added.
                        UnknownNode(((object)(o)));
                    }
                }
                else {
                    UnknownNode(((object)(o)));
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations7, ref readerCount7);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds one ManualTaskTemplateTypes entry from its FileType attribute, decoded by
        /// Read6_TaskFileType. If the attribute is missing, the value stays at the constructor
        /// default. Any child content is reported as unknown and skipped.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes Read7_ManualTaskTemplateTypes(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                // Here both the xsi:type name and its namespace are compared with the same
                // id2_Item string, which is also used as the namespace in every other check.
                if (((object)(xsiType.Name) != (object)this.id2_Item) 
                            || ((object)(xsiType.Namespace) != (object)this.id2_Item)) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes o = new global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes();
            bool[] c = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if ((!c[0] 
                            && ((object)(Reader.LocalName) == (object)this.id240_FileType) 
                            && ((object)(Reader.NamespaceURI) == (object)this.id2_Item))) {
                    // An unrecognised file-type name throws through Read6_TaskFileType, which
                    // aborts the enclosing template read as well.
                    o.@FileType = this.Read6_TaskFileType(Reader.Value);
                    c[0] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)), ":FileType");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations9 = 0;
            int readerCount9 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations9, ref readerCount9);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps text to one of the five TaskFileType members by exact, case-sensitive match. It is
        /// shared by ManualTaskTemplate.GeneratedFileType and ManualTaskTemplateTypes.FileType. An
        /// unknown name, including an empty string, throws the unknown-constant exception.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.TaskFileType Read6_TaskFileType(string s) {
            switch (s) {
                case @"None":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.@None;
                case @"NativeSource":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.@NativeSource;
                case @"BilingualSource":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.@BilingualSource;
                case @"BilingualTarget":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.@BilingualTarget;
                case @"NativeTarget":
                    return global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.@NativeTarget;
                default:
                    throw CreateUnknownConstantException(s, typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskFileType));
            }
        }
    }
}
