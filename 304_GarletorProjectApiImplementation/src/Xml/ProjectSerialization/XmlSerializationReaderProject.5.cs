/*
 * Turns XML elements of one project-file format into object trees: a file entry with its language
 * versions, earlier bilingual files, version history and word-count figures, plus a
 * translation-memory location. Each reader method follows the same pattern. It does the optional
 * xsi:nil and xsi:type checks, matches attributes by name into properties, then reads child
 * elements in a loop until the parent's end tag. Nesting works by calling down: the file-entry
 * reader calls the language and previous-bilingual readers, the language reader calls the version
 * and word-count readers, and the version reader calls a status reader. All methods share one
 * underlying XmlReader, so each must leave it positioned just past the element it was given.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ProjectSerialization {
    using System.Xml.Serialization;
    using System.Xml;
    using System;
    
    public partial class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Reads one translation-memory location element and returns the new object, or null when
        /// isNullable is true and the element carries xsi:nil. The element accepts no attributes of
        /// its own. Its data comes from two child elements, TargetLcid and TranslationMemoryFolder,
        /// which may appear in either order, each at most once. Children that do not match are
        /// passed to UnknownNode together with the list of expected names.
        /// </summary>
        private global::Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation Read58_Item(bool isNullable, bool checkType) {
            // The xsi:type attribute is looked up only when the caller asks for type checking;
            // with checkType false, any xsi:type on the element is ignored here.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // Only a nullable call consults xsi:nil. For a non-nullable call isNull stays
                // false, so a nil-marked element is read as an ordinary object.
                isNull = this.ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                // Names are compared as object references, not by string content. A match
                // therefore needs the reader's name and the id field to be the same string
                // instance, which holds when both come from the same name table. Both the type
                // name and the namespace must match.
                if (((object)(xsiType.Name) != (object)(this.id99_Item)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    // Only the one expected type name is accepted; any other xsi:type value aborts
                    // the whole read with an exception rather than being skipped.
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // The null check comes after the type check, so a nil element carrying a wrong
            // xsi:type still throws.
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation o = new global::Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation();
            // One flag per child field: index 0 for TargetLcid, index 1 for
            // TranslationMemoryFolder. Once a flag is set, a later element with the same name
            // fails the match and falls to UnknownNode, so the first occurrence wins.
            bool[] paramsRead = new bool[2];
            // Because this type takes no attributes, every attribute except namespace declarations
            // is reported as unknown.
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // The attribute loop leaves the reader on the last attribute. Moving back to the
            // element is required before IsEmptyElement and ReadStartElement can look at the
            // element itself.
            this.Reader.MoveToElement();
            // A self-closing element has no children, so the object is returned with whatever
            // values its constructor gave it, after skipping past the element.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // These two values are fed to CheckReaderCount on every pass, which lets the base
            // class notice a loop body that stops moving the reader forward.
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            // The loop ends at the parent's end tag, or at None if the input runs out.
            // MoveToContent passes over comments and whitespace, so only elements and text reach
            // the checks below.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if (((this.Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && (!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id170_TargetLcid)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                    // XmlConvert.ToInt32 parses the element text in XML number form. Text such as
                    // abc throws FormatException and 2147483648 throws OverflowException, either
                    // of which ends the whole read.
                    o.TargetLcid = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                    paramsRead[0] = true;
                }
                else {
                    if (((this.Reader.NodeType == System.Xml.XmlNodeType.Element) 
                                && (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id171_TranslationMemoryFolder)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // ReadElementString returns the element's text and moves past its end tag,
                        // which is why no extra advance is needed before MoveToContent below.
                        o.TranslationMemoryFolder = this.Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else {
                        // Text nodes, unknown elements and repeated known elements all end up
                        // here; the string lists the names that would have been accepted.
                        this.UnknownNode(((object)(o)), ":TargetLcid, :TranslationMemoryFolder");
                    }
                }
                // Skips whitespace and comments so the loop condition sees the next real node.
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the parent's closing tag so the caller's loop resumes on the following
            // sibling.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one project file element into a ProjectFile. Eight attributes map onto scalar
        /// properties. The body may hold a LanguageFiles wrapper followed by a
        /// PreviousBilingualFiles wrapper, in that order, and each wrapper contains repeated item
        /// elements read by their own method. Both lists are non-null on the returned object even
        /// when their wrappers are absent.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ProjectFile Read11_ProjectFile(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id25_ProjectFile)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ProjectFile o = new global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.ProjectFile();
            // The list is created up front so that LanguageFiles is non-null whether or not the
            // XML contains the wrapper, including for a self-closing element.
            if ((o.LanguageFiles == null)) {
                o.LanguageFiles = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.LanguageFile>();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.LanguageFile> a__languageFiles3 = o.LanguageFiles;
            if ((o.PreviousBilingualFiles == null)) {
                o.PreviousBilingualFiles = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.PreviousBilingualFile>();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.PreviousBilingualFile> a__previousBilingualFiles3 = o.PreviousBilingualFiles;
            // Flags indexed by field position; the attribute branches below use indices 0, 1 and 4
            // to 9. Each flag stops a second match for the same name.
            bool[] paramsRead = new bool[10];
            // Each attribute is tested against the known names in turn through the nested else
            // chain. The first name that matches and has not yet been read takes the value;
            // anything left over reaches the unknown-attribute branch at the bottom.
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id3_Guid)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // Guid attributes go through XmlConvert.ToGuid, which throws on text that is
                    // not a GUID, so one malformed id aborts the whole file entry.
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id4_ExternalId)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.ExternalId = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (!paramsRead[4] && ((object)(this.Reader.LocalName) == (object)(this.id46_Path)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            o.Path = this.Reader.Value;
                            paramsRead[4] = true;
                        }
                        else {
                            if (!paramsRead[5] && ((object)(this.Reader.LocalName) == (object)(this.id172_Type)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                o.Type = this.Reader.Value;
                                paramsRead[5] = true;
                            }
                            else {
                                if (!paramsRead[6] && ((object)(this.Reader.LocalName) == (object)(this.id173_Role)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                    // The raw Role text is handed to Read10_FileRole, which
                                    // converts it to the property's type.
                                    o.Role = this.Read10_FileRole(this.Reader.Value);
                                    paramsRead[6] = true;
                                }
                                else {
                                    if (!paramsRead[7] && ((object)(this.Reader.LocalName) == (object)(this.id174_ParentProjectFileGuid)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                        o.ParentProjectFileGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                                        paramsRead[7] = true;
                                    }
                                    else {
                                        if (!paramsRead[8] && ((object)(this.Reader.LocalName) == (object)(this.id175_FileTypeInformationGuid)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            o.FileTypeInformationGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                                            paramsRead[8] = true;
                                        }
                                        else {
                                            if (!paramsRead[9] && ((object)(this.Reader.LocalName) == (object)(this.id69_Name)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                o.Name = this.Reader.Value;
                                                paramsRead[9] = true;
                                            }
                                            else {
                                                // Namespace declarations are skipped silently; every
                                                // other unrecognised attribute is reported together
                                                // with the list of accepted names.
                                                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                                                    this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :Path, :Type, :Role, :ParentProjectFileGuid, :FileTypeInformationGuid, :Name");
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
            this.Reader.MoveToElement();
            // An empty element means no wrappers were read, so both lists stay as the empty lists
            // created above.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // Tracks the position in the expected child sequence: 0 expects LanguageFiles, 1
            // expects PreviousBilingualFiles, and 2 accepts nothing further.
            int state0 = 0;
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // A child that does not match the current state is not consumed. The state
                    // moves on and the same node is examined again on the next pass. For children
                    // LanguageFiles, PreviousBilingualFiles, LanguageFiles: the first is read in
                    // state 0. The second fails state 0, sets state 1 and is read on the next
                    // pass. The third fails state 1, sets state 2 and is reported as unknown.
                    switch (state0) {
                        case 0:
                            if (((object)(this.Reader.LocalName) == (object)(this.id176_LanguageFiles)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // ReadNull returns true for a wrapper marked xsi:nil, and the list
                                // is then left untouched.
                                if ((!this.ReadNull())) {
                                    if ((o.LanguageFiles == null)) {
                                        o.LanguageFiles = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.LanguageFile>();
                                    }
                                    global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.LanguageFile> a_0_0 = o.LanguageFiles;
                                    // An empty wrapper adds nothing; the skip moves past it so the
                                    // outer loop continues with the next sibling.
                                    if ((this.Reader.IsEmptyElement)) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        // ReadStartElement steps inside the wrapper so the inner
                                        // loop sees its items, and ReadEndElement below steps back
                                        // out.
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations1 = 0;
                                        int readerCount1 = base.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            // Inside the wrapper, only LanguageFile elements in
                                            // the expected namespace are read, and each becomes
                                            // one list entry in document order.
                                            if (((this.Reader.NodeType == System.Xml.XmlNodeType.Element) 
                                                        && ((object)(this.Reader.LocalName) == (object)(this.id126_LanguageFile)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                if ((a_0_0 == null)) {
                                                    this.Reader.Skip();
                                                }
                                                else {
                                                    // Items are read with isNullable false and checkType
                                                    // true, so an item's xsi:nil is not honoured but a
                                                    // foreign xsi:type throws.
                                                    a_0_0.Add(this.Read8_LanguageFile(false, true));
                                                }
                                            }
                                            else {
                                                // Unknown children of the wrapper are reported with
                                                // a null owner, since they sit inside the list
                                                // rather than directly in the file entry.
                                                this.UnknownNode(null, ":LanguageFile");
                                            }
                                            this.Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations1, ref readerCount1);
                                        }
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // Only a non-matching element advances the state. Because a match
                                // leaves state0 at 0, a second LanguageFiles wrapper right after
                                // the first adds its items to the same list.
                                state0 = 1;
                            }
                            break;
                        case 1:
                            // Same wrapper handling as LanguageFiles, applied to the list of
                            // earlier bilingual files.
                            if (((object)(this.Reader.LocalName) == (object)(this.id177_PreviousBilingualFiles)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                if ((!this.ReadNull())) {
                                    if ((o.PreviousBilingualFiles == null)) {
                                        o.PreviousBilingualFiles = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.PreviousBilingualFile>();
                                    }
                                    global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.PreviousBilingualFile> a_1_0 = o.PreviousBilingualFiles;
                                    if ((this.Reader.IsEmptyElement)) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations2 = 0;
                                        int readerCount2 = base.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if (((this.Reader.NodeType == System.Xml.XmlNodeType.Element) 
                                                        && ((object)(this.Reader.LocalName) == (object)(this.id110_PreviousBilingualFile)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                if ((a_1_0 == null)) {
                                                    this.Reader.Skip();
                                                }
                                                else {
                                                    // Each PreviousBilingualFile item is read with type
                                                    // checking on and nil handling off, as language
                                                    // files are.
                                                    a_1_0.Add(this.Read9_PreviousBilingualFile(false, true));
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":PreviousBilingualFile");
                                            }
                                            this.Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations2, ref readerCount2);
                                        }
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // From here on, every further element falls to the default branch.
                                // That is how LanguageFiles-before-PreviousBilingualFiles is
                                // enforced: anything out of order is reported as unknown.
                                state0 = 2;
                            }
                            break;
                        default:
                            this.UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    // Non-element content directly inside the file entry, such as stray text, is
                    // reported as unknown.
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a previous bilingual file element, which carries all of its data in three
        /// attributes: TargetLanguage as an integer, PhysicalPath as text and IsReviewed as a
        /// boolean. It has no recognised children. Anything inside the element is reported as
        /// unknown, and the object is returned after the closing tag.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.PreviousBilingualFile Read9_PreviousBilingualFile(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id110_PreviousBilingualFile)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.PreviousBilingualFile o = new global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.PreviousBilingualFile();
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id12_TargetLanguage)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // TargetLanguage is parsed as a 32-bit integer: TargetLanguage="42" sets 42,
                    // while a non-numeric value throws.
                    o.TargetLanguage = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id56_PhysicalPath)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.PhysicalPath = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (!paramsRead[2] && ((object)(this.Reader.LocalName) == (object)(this.id79_IsReviewed)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            // XmlConvert.ToBoolean accepts true, false, 1 and 0; other spellings
                            // such as True or yes throw.
                            o.IsReviewed = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                            paramsRead[2] = true;
                        }
                        else {
                            if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                                this.UnknownNode(((object)(o)), ":TargetLanguage, :PhysicalPath, :IsReviewed");
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                // With no expected children, every node inside the element goes to UnknownNode,
                // and the empty expected-names string reflects that nothing is allowed here. The
                // loop depends on UnknownNode consuming the node so that the reader advances each
                // pass.
                this.UnknownNode(((object)(o)), "");
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one language file element. It takes seventeen attributes covering identifiers,
        /// status GUIDs, package timestamps and ownership fields, then an optional FileVersions
        /// wrapper followed by an optional WordCountInformation element. Nested versions are read
        /// through Read7_FileVersion and the word counts through Read3_WordCountInformation.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.LanguageFile Read8_LanguageFile(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id126_LanguageFile)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.LanguageFile o = new global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.LanguageFile();
            // Pre-creating the list means FileVersions is non-null on every returned object, even
            // for a self-closing element.
            if ((o.FileVersions == null)) {
                o.FileVersions = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersion>();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersion> a__fileVersions3 = o.FileVersions;
            bool[] paramsRead = new bool[19];
            // A value that fails to parse in any branch throws at once, so the partly filled
            // object is never returned.
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id3_Guid)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id4_ExternalId)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.ExternalId = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (!paramsRead[2] && ((object)(this.Reader.LocalName) == (object)(this.id178_SettingsGroupGuid)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            o.SettingsGroupGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                            paramsRead[2] = true;
                        }
                        else {
                            if (!paramsRead[5] && ((object)(this.Reader.LocalName) == (object)(this.id179_LastProjectPackageImportedAt)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // Each timestamp attribute sets its value and a matching Specified
                                // flag, so a consumer can tell an absent attribute from one that
                                // held the default DateTime. Parsing goes through the base class's
                                // ToDateTime.
                                o.LastProjectPackageImportedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                o.LastProjectPackageImportedAtSpecified = true;
                                paramsRead[5] = true;
                            }
                            else {
                                if (!paramsRead[6] && ((object)(this.Reader.LocalName) == (object)(this.id180_LastReturnPackageCreatedAt)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                    o.LastReturnPackageCreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                    o.LastReturnPackageCreatedAtSpecified = true;
                                    paramsRead[6] = true;
                                }
                                else {
                                    if (!paramsRead[7] && ((object)(this.Reader.LocalName) == (object)(this.id181_LastProjectPackageCreatedAt)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                        o.LastProjectPackageCreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                        o.LastProjectPackageCreatedAtSpecified = true;
                                        paramsRead[7] = true;
                                    }
                                    else {
                                        if (!paramsRead[8] && ((object)(this.Reader.LocalName) == (object)(this.id182_LastReturnPackageImportedAt)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            o.LastReturnPackageImportedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                            o.LastReturnPackageImportedAtSpecified = true;
                                            paramsRead[8] = true;
                                        }
                                        else {
                                            // The attribute matched by id183_Item fills
                                            // CurrentProjectPackageTargetFileStatusGuid, as the
                                            // expected-names list below also shows.
                                            if (!paramsRead[9] && ((object)(this.Reader.LocalName) == (object)(this.id183_Item)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                o.CurrentProjectPackageTargetFileStatusGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                                                paramsRead[9] = true;
                                            }
                                            else {
                                                if (!paramsRead[10] && ((object)(this.Reader.LocalName) == (object)(this.id184_CurrentProjectPackageDueDate)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                    o.CurrentProjectPackageDueDate = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                                    o.CurrentProjectPackageDueDateSpecified = true;
                                                    paramsRead[10] = true;
                                                }
                                                else {
                                                    if (!paramsRead[11] && ((object)(this.Reader.LocalName) == (object)(this.id185_CurrentProjectPackageGuid)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                        o.CurrentProjectPackageGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                                                        paramsRead[11] = true;
                                                    }
                                                    else {
                                                        if (!paramsRead[12] && ((object)(this.Reader.LocalName) == (object)(this.id53_DueDate)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                            o.DueDate = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                                            o.DueDateSpecified = true;
                                                            paramsRead[12] = true;
                                                        }
                                                        else {
                                                            if (!paramsRead[13] && ((object)(this.Reader.LocalName) == (object)(this.id186_LastReturnPackageFileTimeStamp)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                                o.LastReturnPackageFileTimeStamp = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                                                o.LastReturnPackageFileTimeStampSpecified = true;
                                                                paramsRead[13] = true;
                                                            }
                                                            else {
                                                                if (!paramsRead[14] && ((object)(this.Reader.LocalName) == (object)(this.id127_Language)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                                    o.Language = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                                                                    paramsRead[14] = true;
                                                                }
                                                                else {
                                                                    if (!paramsRead[15] && ((object)(this.Reader.LocalName) == (object)(this.id52_TargetFileStatusGuid)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                                        o.TargetFileStatusGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                                                                        paramsRead[15] = true;
                                                                    }
                                                                    else {
                                                                        if (!paramsRead[16] && ((object)(this.Reader.LocalName) == (object)(this.id187_LastWordCountFileTimeStamp)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                                            o.LastWordCountFileTimeStamp = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                                                            o.LastWordCountFileTimeStampSpecified = true;
                                                                            paramsRead[16] = true;
                                                                        }
                                                                        else {
                                                                            if (!paramsRead[17] && ((object)(this.Reader.LocalName) == (object)(this.id188_CheckedOutTo)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                                                // CheckedOutTo is stored as the raw attribute text
                                                                                // with no conversion.
                                                                                o.CheckedOutTo = this.Reader.Value;
                                                                                paramsRead[17] = true;
                                                                            }
                                                                            else {
                                                                                if (!paramsRead[18] && ((object)(this.Reader.LocalName) == (object)(this.id189_IsReleasingOwnership)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                                                    // IsReleasingOwnership uses the same strict boolean
                                                                                    // parsing as IsReviewed: only true, false, 1 or 0.
                                                                                    o.IsReleasingOwnership = System.Xml.XmlConvert.ToBoolean(this.Reader.Value);
                                                                                    paramsRead[18] = true;
                                                                                }
                                                                                else {
                                                                                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                                                                                        this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :SettingsGroupGuid, :LastProjectPackageImportedAt, :LastReturnPackageCreatedAt, :LastProjectPackageCreatedAt, :LastReturnPackageImportedAt, :CurrentProjectPackageTargetFileStatusGuid, :CurrentProjectPackageDueDate, " +
                                                                                                ":CurrentProjectPackageGuid, :DueDate, :LastReturnPackageFileTimeS" +
                                                                                                "tamp, :Language, :TargetFileStatusGuid, :LastWordCountFileTimeStamp" +
                                                                                                ", :CheckedOutTo, :IsReleasingOwnership");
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
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // State 0 expects FileVersions, state 1 expects WordCountInformation, and state 2
            // accepts nothing.
            int state0 = 0;
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state0) {
                        case 0:
                            // As in the file-entry reader, a matching wrapper leaves the state at
                            // 0, while a non-matching element moves to state 1 without being
                            // consumed.
                            if (((object)(this.Reader.LocalName) == (object)(this.id190_FileVersions)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                if ((!this.ReadNull())) {
                                    if ((o.FileVersions == null)) {
                                        o.FileVersions = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersion>();
                                    }
                                    global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersion> a_0_0 = o.FileVersions;
                                    if ((this.Reader.IsEmptyElement)) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        // Steps inside the wrapper; the matching ReadEndElement
                                        // below steps back out to the language file's children.
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations1 = 0;
                                        int readerCount1 = base.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if (((this.Reader.NodeType == System.Xml.XmlNodeType.Element) 
                                                        && ((object)(this.Reader.LocalName) == (object)(this.id124_FileVersion)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                                if ((a_0_0 == null)) {
                                                    this.Reader.Skip();
                                                }
                                                else {
                                                    // Each FileVersion is appended in document order,
                                                    // with type checking on and nil handling off.
                                                    a_0_0.Add(this.Read7_FileVersion(false, true));
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":FileVersion");
                                            }
                                            this.Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations1, ref readerCount1);
                                        }
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state0 = 1;
                            }
                            break;
                        case 1:
                            // Unlike the list state, this branch always advances to state 2,
                            // whether or not the element matched. A FileVersions wrapper followed
                            // by WordCountInformation reads both. Two WordCountInformation
                            // elements in a row give the first to the property and report the
                            // second as unknown. An unrelated element in state 1 is not consumed
                            // here and is reported on the next pass.
                            if (((object)(this.Reader.LocalName) == (object)(this.id112_WordCountInformation)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // The call passes isNullable false, so it never assigns null here.
                                // When the element is missing, the property keeps whatever the
                                // constructor left.
                                o.WordCountInformation = this.Read3_WordCountInformation(false, true);
                            }
                            state0 = 2;
                            break;
                        // Reached in state 2: any element after the WordCountInformation slot, or
                        // one that matched neither expected name, is reported as unknown.
                        default:
                            this.UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a word count information element whose ten counters are all 32-bit integer
        /// attributes; the element has no recognised children. Counters absent from the XML are not
        /// assigned and keep the value the constructor gives them.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.WordCountInformation Read3_WordCountInformation(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id112_WordCountInformation)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.WordCountInformation o = new global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.WordCountInformation();
            // One flag per counter, indices 0 to 9 in the order of the branches below.
            bool[] paramsRead = new bool[10];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id191_MatchesContextTm)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // Every counter parses with XmlConvert.ToInt32, so a value such as 12.5, or
                    // one above 2147483647, throws and aborts the read.
                    o.MatchesContextTm = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id192_Matches100)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.Matches100 = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                        paramsRead[1] = true;
                    }
                    else {
                        if (!paramsRead[2] && ((object)(this.Reader.LocalName) == (object)(this.id193_MatchesFuzzy1)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            o.MatchesFuzzy1 = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                            paramsRead[2] = true;
                        }
                        else {
                            if (!paramsRead[3] && ((object)(this.Reader.LocalName) == (object)(this.id194_MatchesFuzzy2)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                o.MatchesFuzzy2 = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                                paramsRead[3] = true;
                            }
                            else {
                                if (!paramsRead[4] && ((object)(this.Reader.LocalName) == (object)(this.id195_MatchesFuzzy3)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                    o.MatchesFuzzy3 = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                                    paramsRead[4] = true;
                                }
                                else {
                                    if (!paramsRead[5] && ((object)(this.Reader.LocalName) == (object)(this.id196_MatchesFuzzy4)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                        o.MatchesFuzzy4 = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                                        paramsRead[5] = true;
                                    }
                                    else {
                                        if (!paramsRead[6] && ((object)(this.Reader.LocalName) == (object)(this.id197_NoMatches)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            o.NoMatches = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                                            paramsRead[6] = true;
                                        }
                                        else {
                                            if (!paramsRead[7] && ((object)(this.Reader.LocalName) == (object)(this.id198_Repetitions)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                o.Repetitions = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                                                paramsRead[7] = true;
                                            }
                                            else {
                                                if (!paramsRead[8] && ((object)(this.Reader.LocalName) == (object)(this.id199_Total)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                    o.Total = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                                                    paramsRead[8] = true;
                                                }
                                                else {
                                                    if (!paramsRead[9] && ((object)(this.Reader.LocalName) == (object)(this.id200_Untranslated)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                        o.Untranslated = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                                                        paramsRead[9] = true;
                                                    }
                                                    else {
                                                        if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                                                            this.UnknownNode(((object)(o)), ":MatchesContextTm, :Matches100, :MatchesFuzzy1, :MatchesFuzzy2, " +
                                                                    ":MatchesFuzzy3, :MatchesFuzzy4, :NoMatches, :Repetitions, :Total, :Untranslated");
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
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                // Any child node, element or text, is unexpected here and is handed to UnknownNode
                // with an empty list of expected names.
                this.UnknownNode(((object)(o)), "");
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one file version element: ten attributes describing the stored file, its author
        /// and its timing, then an optional Statuses wrapper whose FileVersionStatus items are read
        /// by Read6_FileVersionStatus. Statuses is non-null on every returned object because it is
        /// created before any input is read.
        /// </summary>
        private global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersion Read7_FileVersion(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (!(xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id124_FileVersion)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersion o = new global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersion();
            if ((o.Statuses == null)) {
                o.Statuses = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersionStatus>();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersionStatus> a__statuses3 = o.Statuses;
            // The attribute branches use indices 0, 1 and 3 to 10 of this array.
            bool[] paramsRead = new bool[11];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)(this.id3_Guid)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)(this.id4_ExternalId)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.ExternalId = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (!paramsRead[3] && ((object)(this.Reader.LocalName) == (object)(this.id85_CreatedBy)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            o.CreatedBy = this.Reader.Value;
                            paramsRead[3] = true;
                        }
                        else {
                            if (!paramsRead[4] && ((object)(this.Reader.LocalName) == (object)(this.id44_Comment)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                o.Comment = this.Reader.Value;
                                paramsRead[4] = true;
                            }
                            else {
                                if (!paramsRead[5] && ((object)(this.Reader.LocalName) == (object)(this.id201_FileTimeStamp)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                    // FileTimeStamp and CreatedAt are parsed with the base class's
                                    // ToDateTime. Unlike the language file's timestamps, no
                                    // Specified flag is set alongside them.
                                    o.FileTimeStamp = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                    paramsRead[5] = true;
                                }
                                else {
                                    if (!paramsRead[6] && ((object)(this.Reader.LocalName) == (object)(this.id83_CreatedAt)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                        o.CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                        paramsRead[6] = true;
                                    }
                                    else {
                                        if (!paramsRead[7] && ((object)(this.Reader.LocalName) == (object)(this.id202_Size)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            // Size is read as a 64-bit integer, so a value such as
                                            // 5000000000 is accepted, though it lies beyond the
                                            // 32-bit range used for VersionNumber.
                                            o.Size = System.Xml.XmlConvert.ToInt64(this.Reader.Value);
                                            paramsRead[7] = true;
                                        }
                                        else {
                                            if (!paramsRead[8] && ((object)(this.Reader.LocalName) == (object)(this.id203_VersionNumber)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                o.VersionNumber = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                                                paramsRead[8] = true;
                                            }
                                            else {
                                                if (!paramsRead[9] && ((object)(this.Reader.LocalName) == (object)(this.id56_PhysicalPath)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                    o.PhysicalPath = this.Reader.Value;
                                                    paramsRead[9] = true;
                                                }
                                                else {
                                                    if (!paramsRead[10] && ((object)(this.Reader.LocalName) == (object)(this.id55_FileName)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                        o.FileName = this.Reader.Value;
                                                        paramsRead[10] = true;
                                                    }
                                                    else {
                                                        if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                                                            this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :CreatedBy, :Comment, :FileTimeStamp, :CreatedAt, :Size, :VersionNumber, :" +
                                                                    "PhysicalPath, :FileName");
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
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            int state0 = 0;
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // With a single expected child, the state is only 0 or 1. A non-matching
                    // element moves it to 1 without being consumed, and from then on every element
                    // is reported as unknown. A second Statuses wrapper directly after the first
                    // still matches in state 0 and appends to the same list.
                    if ((state0 == 0)) {
                        if (((object)(this.Reader.LocalName) == (object)(this.id204_Statuses)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            if ((!this.ReadNull())) {
                                if ((o.Statuses == null)) {
                                    o.Statuses = new System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersionStatus>();
                                }
                                global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectSerialization.FileVersionStatus> a_0_0 = o.Statuses;
                                if ((this.Reader.IsEmptyElement)) {
                                    this.Reader.Skip();
                                }
                                else {
                                    this.Reader.ReadStartElement();
                                    this.Reader.MoveToContent();
                                    int whileIterations1 = 0;
                                    int readerCount1 = base.ReaderCount;
                                    // Inner loop over the Statuses items, bounded by the wrapper's
                                    // end tag just as the outer loop is bounded by the version's
                                    // end tag.
                                    while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                        if (((this.Reader.NodeType == System.Xml.XmlNodeType.Element) 
                                                    && ((object)(this.Reader.LocalName) == (object)(this.id111_FileVersionStatus)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                            if ((a_0_0 == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                // Status items get type checking but no nil
                                                // handling, matching the other list readers.
                                                a_0_0.Add(this.Read6_FileVersionStatus(false, true));
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, ":FileVersionStatus");
                                        }
                                        this.Reader.MoveToContent();
                                        this.CheckReaderCount(ref whileIterations1, ref readerCount1);
                                    }
                                    this.ReadEndElement();
                                }
                            }
                        }
                        else {
                            state0 = 1;
                        }
                    }
                    else {
                        // Once state0 is 1, elements are reported as unknown with the version as
                        // their owner, and no expected names are given.
                        this.UnknownNode(((object)(o)), null);
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            this.ReadEndElement();
            return o;
        }
    }
}
