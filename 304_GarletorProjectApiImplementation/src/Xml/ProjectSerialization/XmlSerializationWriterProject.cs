/*
 * Turns an in-memory project object graph into XML by walking it depth-first, with one private
 * writer method for each serialized type, all built on the XmlSerializationWriter base class and
 * its shared output writer. Write63_Project is the public entry: it starts the document and hands
 * the root to Write62_Project. That method writes the project's scalar fields as attributes, then
 * calls the per-type writers for nested objects and for each list, wrapping most lists in a named
 * element. The per-type writers share one order: nil-tag or skip a null, check the exact runtime
 * type, open the element, emit attributes, write child elements, and close, so attributes always
 * come before content. Enum fields pass through switch methods that turn each member into its
 * name, and Write1_Object handles fields declared as object by choosing a writer from the value's
 * runtime type and marking the element with xsi:type.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ProjectSerialization {
    
    
    
    
    /// <summary>
    /// All output goes through the base class's Writer, so an instance needs its writer set before
    /// Write63_Project runs. The base class also keeps a per-document record of objects currently
    /// being written, which TopLevelElement resets and WriteStartElement and WriteEndElement
    /// update. The class adds no fields of its own; every private method reads only its arguments
    /// and that inherited state, so the methods can call each other in any nesting without passing
    /// context.
    /// </summary>
    public class XmlSerializationWriterProject : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Public entry point that writes one complete document for one project. It takes object
        /// rather than Project, so an argument of any other non-null type fails at the cast on the
        /// last line with an InvalidCastException, after the document start has already been
        /// written. A null argument still yields a well-formed document whose root is an empty
        /// Project element carrying no attributes, so a reader always finds a root element.
        /// </summary>
        public void Write63_Project(object o) {
            // The base implementation writes the XML declaration only while the underlying writer
            // is still in its start state, so this call must come before anything else is written
            // to the document; called after an element it writes nothing.
            this.WriteStartDocument();
            // With no project there is nothing to walk, so the root is written as an empty tag and
            // the method returns early; a reader sees the Project element but none of its
            // attributes or children.
            if ((o == null)) {
                // WriteEmptyTag writes a start and an end tag with no content and no xsi:nil
                // marker, so this empty root differs from the nil elements other methods write for
                // nullable values.
                this.WriteEmptyTag("Project", "");
                return;
            }
            // Resets the base class's set of objects that are open for writing. WriteStartElement
            // adds each object it opens to that set and rejects one that is already there, which
            // is how a circular reference is caught; without this reset that check is not active.
            // It must run before the first WriteStartElement below.
            this.TopLevelElement();
            // The root is written with isNullable false and needType false: the value is known to
            // be non-null here, and needType false makes Write62_Project demand that the runtime
            // type be exactly Project, so a subclass instance throws instead of being written as a
            // plain Project.
            this.Write62_Project("Project", "", ((Project)(o)), false, false);
        }
        
        /// <summary>
        /// Writes one Project element. The parameter pattern here repeats in every object writer
        /// below: n and ns are the element name and namespace (always empty in this class),
        /// isNullable decides whether a null becomes an xsi:nil element or nothing at all, and
        /// needType tells whether the caller has already matched the runtime type and wants an
        /// xsi:type attribute. Attributes are written first, then the nested objects and lists in a
        /// fixed sequence, then the Any node last.
        /// </summary>
        private void Write62_Project(string n, string ns, Project o, bool isNullable, bool needType) {
            // A null project writes a nil element only when the caller asked for one; with
            // isNullable false it leaves no trace. The shown entry point never passes null here,
            // but the rule matters for the other writers, where a null nested object simply drops
            // out of the XML.
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // When the caller has not vouched for the type, the value must be exactly Project. The
            // comparison uses GetType equality, not assignability, so even a subclass instance is
            // rejected through CreateUnknownTypeException rather than written with only its
            // base-class fields.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Project))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            // Passing o registers this project in the base class's set of open objects, so if the
            // same instance is reached again while its element is still open, the base class
            // throws on a circular reference. The matching WriteEndElement(o) at the end of the
            // method removes it again, so the same object may appear in two separate, non-nested
            // places.
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType(null, "");
            }
            // A Guid is a value type, so this attribute is always written, whether or not it was
            // ever set. XmlConvert renders it in the hyphenated 36-character form, lowercase and
            // without braces, independent of culture.
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            // String attributes behave differently from Guid ones: when the string is null,
            // WriteAttribute writes no attribute at all, while an empty string produces an
            // attribute with an empty value. A reader can therefore tell null from empty for
            // ExternalId, Version and Owner.
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("Version", "", ((string)(o.@Version)));
            this.WriteAttribute("Owner", "", ((string)(o.@Owner)));
            // Both template and reference project links are stored as Guid attributes rather than
            // nested elements, so the referenced projects themselves are never written here, only
            // their identifiers.
            this.WriteAttribute("ProjectTemplateGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@ProjectTemplateGuid))));
            this.WriteAttribute("ReferenceProjectGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@ReferenceProjectGuid))));
            // From here on only child elements follow. Every attribute of the Project element must
            // be written above this line, because once a child element has started the underlying
            // XmlWriter rejects further attributes on the parent with an
            // InvalidOperationException. A null GeneralProjectInfo produces no element, since
            // isNullable is false.
            this.Write30_GeneralProjectInfo("GeneralProjectInfo", "", ((GeneralProjectInfo)(o.@GeneralProjectInfo)), false, false);
            // The source language uses the Language writer, but under the element name
            // SourceLanguage; the element name, not the type, tells a reader which role the
            // language plays.
            this.Write4_Language("SourceLanguage", "", ((Language)(o.@SourceLanguage)), false, false);
            // Lists show a three-way rule used throughout this class. A null list writes nothing;
            // an empty list writes an empty wrapper, here an empty TargetLanguages element; a list
            // with items writes the wrapper with one TargetLanguage child per non-null item. For
            // example, two languages give a TargetLanguages element holding two TargetLanguage
            // elements.
            System.Collections.Generic.List<Language> a_7_0 = ((System.Collections.Generic.List<Language>)(o.@TargetLanguages));
            if ((a_7_0 != null)) {
                // The wrapper is opened with a null object, so it is not tracked for circular
                // references and is closed with the plain WriteEndElement below instead of the
                // object overload.
                this.WriteStartElement("TargetLanguages", "", null, false);
                int ia_7_0 = 0;
                // Count is read once when the loop starts and the list is indexed directly, so the
                // list must not change size while it is being written; a shrinking list would make
                // the indexer throw.
                for (int ca_7_0 = ((System.Collections.Generic.List<Language>)(a_7_0)).Count; (ia_7_0 < ca_7_0); ia_7_0 = (ia_7_0 + 1)) {
                    // Items are written with isNullable false, so a null entry in the list is
                    // skipped silently. A list of three where the middle entry is null yields only
                    // two TargetLanguage elements, and the reader cannot tell that a null was
                    // present.
                    this.Write4_Language("TargetLanguage", "", ((Language)(((System.Collections.Generic.List<Language>)(a_7_0))[ia_7_0])), false, false);
                }
                // Closes the TargetLanguages wrapper; this must come before the next sibling
                // element is started, or that sibling would be nested inside the wrapper.
                this.WriteEndElement();
            }
            // Four translation memory slots share one writer and differ only by element name. Each
            // slot is independent: a null slot writes no element, while the others are still
            // written in this order.
            this.Write46_TranslationMemory("TemplateTranslationMemory", "", ((TranslationMemory)(o.@TemplateTranslationMemory)), false, false);
            this.Write46_TranslationMemory("MasterTranslationMemory", "", ((TranslationMemory)(o.@MasterTranslationMemory)), false, false);
            this.Write46_TranslationMemory("ReferenceTranslationMemory", "", ((TranslationMemory)(o.@ReferenceTranslationMemory)), false, false);
            this.Write46_TranslationMemory("ProjectTranslationMemory", "", ((TranslationMemory)(o.@ProjectTranslationMemory)), false, false);
            // The single master termbase is written as its own element before the list of
            // termbases; both go through the same Termbase writer, so they have the same inner
            // layout.
            this.Write35_Termbase("MasterTermbase", "", ((Termbase)(o.@MasterTermbase)), false, false);
            // Termbases list follows the null, empty and filled rule described for
            // TargetLanguages, with Termbases as the wrapper and Termbase as each item.
            System.Collections.Generic.List<Termbase> a_17_0 = ((System.Collections.Generic.List<Termbase>)(o.@Termbases));
            if ((a_17_0 != null)) {
                this.WriteStartElement("Termbases", "", null, false);
                int ia_17_0 = 0;
                for (int ca_17_0 = ((System.Collections.Generic.List<Termbase>)(a_17_0)).Count; (ia_17_0 < ca_17_0); ia_17_0 = (ia_17_0 + 1)) {
                    this.Write35_Termbase("Termbase", "", ((Termbase)(((System.Collections.Generic.List<Termbase>)(a_17_0))[ia_17_0])), false, false);
                }
                this.WriteEndElement();
            }
            // The wrapper is named MasterTermbaseIndexes but each item is written as a Mappings
            // element, not as LanguageIndexPair. A reader must expect the Mappings name here, and
            // renaming either string changes the document format.
            System.Collections.Generic.List<LanguageIndexPair> a_21_0 = ((System.Collections.Generic.List<LanguageIndexPair>)(o.@MasterTermbaseIndexes));
            if ((a_21_0 != null)) {
                this.WriteStartElement("MasterTermbaseIndexes", "", null, false);
                int ia_21_0 = 0;
                for (int ca_21_0 = ((System.Collections.Generic.List<LanguageIndexPair>)(a_21_0)).Count; (ia_21_0 < ca_21_0); ia_21_0 = (ia_21_0 + 1)) {
                    // Each Mappings element carries a nested Language element and an IndexName
                    // element, written by Write28_LanguageIndexPair.
                    this.Write28_LanguageIndexPair("Mappings", "", ((LanguageIndexPair)(((System.Collections.Generic.List<LanguageIndexPair>)(a_21_0))[ia_21_0])), false, false);
                }
                this.WriteEndElement();
            }
            // Settings groups are listed inside a SettingsGroups wrapper; each group's own Setting
            // items are then written without a further wrapper, see Write20_SettingsGroup.
            System.Collections.Generic.List<SettingsGroup> a_25_0 = ((System.Collections.Generic.List<SettingsGroup>)(o.@SettingsGroups));
            if ((a_25_0 != null)) {
                this.WriteStartElement("SettingsGroups", "", null, false);
                int ia_25_0 = 0;
                for (int ca_25_0 = ((System.Collections.Generic.List<SettingsGroup>)(a_25_0)).Count; (ia_25_0 < ca_25_0); ia_25_0 = (ia_25_0 + 1)) {
                    this.Write20_SettingsGroup("SettingsGroup", "", ((SettingsGroup)(((System.Collections.Generic.List<SettingsGroup>)(a_25_0))[ia_25_0])), false, false);
                }
                this.WriteEndElement();
            }
            // Project files are the deepest branch of the tree: each ProjectFile holds language
            // files, which hold file versions, which hold statuses, so this loop drives most of
            // the document's size.
            System.Collections.Generic.List<ProjectFile> a_29_0 = ((System.Collections.Generic.List<ProjectFile>)(o.@ProjectFiles));
            if ((a_29_0 != null)) {
                this.WriteStartElement("ProjectFiles", "", null, false);
                int ia_29_0 = 0;
                for (int ca_29_0 = ((System.Collections.Generic.List<ProjectFile>)(a_29_0)).Count; (ia_29_0 < ca_29_0); ia_29_0 = (ia_29_0 + 1)) {
                    this.Write11_ProjectFile("ProjectFile", "", ((ProjectFile)(((System.Collections.Generic.List<ProjectFile>)(a_29_0))[ia_29_0])), false, false);
                }
                this.WriteEndElement();
            }
            // Tasks are written after the project files and before the workflow. A task refers to
            // files and templates only through Guid attributes, so the order of these sections
            // does not depend on one another.
            System.Collections.Generic.List<Task> a_31_0 = ((System.Collections.Generic.List<Task>)(o.@Tasks));
            if ((a_31_0 != null)) {
                this.WriteStartElement("Tasks", "", null, false);
                int ia_31_0 = 0;
                for (int ca_31_0 = ((System.Collections.Generic.List<Task>)(a_31_0)).Count; (ia_31_0 < ca_31_0); ia_31_0 = (ia_31_0 + 1)) {
                    this.Write44_Task("Task", "", ((Task)(((System.Collections.Generic.List<Task>)(a_31_0))[ia_31_0])), false, false);
                }
                this.WriteEndElement();
            }
            // The workflow is a single nested element; a null Workflow writes nothing because
            // isNullable is false.
            this.Write38_Workflow("Workflow", "", ((Workflow)(o.@Workflow)), false, false);
            // File type descriptions are listed under FileTypes, each item named
            // FileTypeInformation and carrying its Content as a child element.
            System.Collections.Generic.List<FileTypeInformation> a_34_0 = ((System.Collections.Generic.List<FileTypeInformation>)(o.@FileTypes));
            if ((a_34_0 != null)) {
                this.WriteStartElement("FileTypes", "", null, false);
                int ia_34_0 = 0;
                for (int ca_34_0 = ((System.Collections.Generic.List<FileTypeInformation>)(a_34_0)).Count; (ia_34_0 < ca_34_0); ia_34_0 = (ia_34_0 + 1)) {
                    this.Write37_FileTypeInformation("FileTypeInformation", "", ((FileTypeInformation)(((System.Collections.Generic.List<FileTypeInformation>)(a_34_0))[ia_34_0])), false, false);
                }
                this.WriteEndElement();
            }
            // Package operations form one nested element holding four separate lists of operation
            // records.
            this.Write56_PackageOperations("PackageOperations", "", ((PackageOperations)(o.@PackageOperations)), false, false);
            if (((o.@Any != null) 
                        || (o.@Any == null))) {
                // Writes the extra XmlNode held in Any as the project's last child, after all
                // known children. The node is written as it stands, under its own name, because
                // the final argument marks it as an any-element; a null node with isNullable false
                // writes nothing.
                this.WriteElementLiteral(((System.Xml.XmlNode)(o.@Any)), "", null, false, true);
            }
            else {
                throw this.CreateInvalidAnyTypeException(((object)(o.@Any)));
            }
            // Closes the Project element and removes the project from the set of open objects
            // registered by WriteStartElement above; the two calls must stay paired.
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the container for package operations: four typed lists, each wrapped and each
        /// item written by the writer for its exact type. The element has no attributes of its own.
        /// It can also be reached from Write1_Object with needType true, which is the only way the
        /// xsi:type branch below runs.
        /// </summary>
        private void Write56_PackageOperations(string n, string ns, PackageOperations o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // A subclass of PackageOperations is rejected here because the check compares exact
            // types; only Write1_Object, which passes needType true, skips this test.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(PackageOperations))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                // The xsi:type attribute names the type so that a reader of an object-typed field,
                // such as a task parameter value, can pick the right type to read it back.
                this.WriteXsiType("PackageOperations", "");
            }
            // The four lists follow the null, empty and filled rule: null omits the wrapper, empty
            // gives an empty wrapper, and items are written in list order with null entries
            // skipped.
            System.Collections.Generic.List<ProjectPackageCreation> a_2_0 = ((System.Collections.Generic.List<ProjectPackageCreation>)(o.@ProjectPackageCreationOperations));
            if ((a_2_0 != null)) {
                this.WriteStartElement("ProjectPackageCreationOperations", "", null, false);
                int ia_2_0 = 0;
                for (int ca_2_0 = ((System.Collections.Generic.List<ProjectPackageCreation>)(a_2_0)).Count; (ia_2_0 < ca_2_0); ia_2_0 = (ia_2_0 + 1)) {
                    // Project package creations carry the most attributes of the four operation
                    // kinds, including an optional DueDate; see Write55_ProjectPackageCreation.
                    this.Write55_ProjectPackageCreation("ProjectPackageCreation", "", ((ProjectPackageCreation)(((System.Collections.Generic.List<ProjectPackageCreation>)(a_2_0))[ia_2_0])), false, false);
                }
                this.WriteEndElement();
            }
            System.Collections.Generic.List<ProjectPackageImport> a_4_0 = ((System.Collections.Generic.List<ProjectPackageImport>)(o.@ProjectPackageImportOperations));
            if ((a_4_0 != null)) {
                this.WriteStartElement("ProjectPackageImportOperations", "", null, false);
                int ia_4_0 = 0;
                for (int ca_4_0 = ((System.Collections.Generic.List<ProjectPackageImport>)(a_4_0)).Count; (ia_4_0 < ca_4_0); ia_4_0 = (ia_4_0 + 1)) {
                    this.Write51_ProjectPackageImport("ProjectPackageImport", "", ((ProjectPackageImport)(((System.Collections.Generic.List<ProjectPackageImport>)(a_4_0))[ia_4_0])), false, false);
                }
                this.WriteEndElement();
            }
            // Return package creations share the same attribute set as return and project package
            // imports; only the element name differs.
            System.Collections.Generic.List<ReturnPackageCreation> a_6_0 = ((System.Collections.Generic.List<ReturnPackageCreation>)(o.@ReturnPackageCreationOperations));
            if ((a_6_0 != null)) {
                this.WriteStartElement("ReturnPackageCreationOperations", "", null, false);
                int ia_6_0 = 0;
                for (int ca_6_0 = ((System.Collections.Generic.List<ReturnPackageCreation>)(a_6_0)).Count; (ia_6_0 < ca_6_0); ia_6_0 = (ia_6_0 + 1)) {
                    this.Write52_ReturnPackageCreation("ReturnPackageCreation", "", ((ReturnPackageCreation)(((System.Collections.Generic.List<ReturnPackageCreation>)(a_6_0))[ia_6_0])), false, false);
                }
                this.WriteEndElement();
            }
            System.Collections.Generic.List<ReturnPackageImport> a_8_0 = ((System.Collections.Generic.List<ReturnPackageImport>)(o.@ReturnPackageImportOperations));
            if ((a_8_0 != null)) {
                this.WriteStartElement("ReturnPackageImportOperations", "", null, false);
                int ia_8_0 = 0;
                for (int ca_8_0 = ((System.Collections.Generic.List<ReturnPackageImport>)(a_8_0)).Count; (ia_8_0 < ca_8_0); ia_8_0 = (ia_8_0 + 1)) {
                    this.Write49_ReturnPackageImport("ReturnPackageImport", "", ((ReturnPackageImport)(((System.Collections.Generic.List<ReturnPackageImport>)(a_8_0))[ia_8_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one return package import record: identity and status attributes first, then the
        /// referenced language files as a Files list. Its attribute layout matches Write52, Write51
        /// and Write50 exactly, so a change to one of these shared fields must be made in each of
        /// these methods.
        /// </summary>
        private void Write49_ReturnPackageImport(string n, string ns, ReturnPackageImport o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ReturnPackageImport))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("ReturnPackageImport", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            // The status enum is converted to its member name through Write47_PackageStatus. A
            // value outside the named members throws there, after this element's start tag has
            // been written, leaving the output incomplete.
            this.WriteAttribute("Status", "", this.Write47_PackageStatus(o.@Status));
            // The int is formatted with XmlConvert, which is culture-independent: 42 becomes "42"
            // and -5 becomes "-5" on any machine. This writer does not limit the value to a
            // percentage range.
            this.WriteAttribute("PercentComplete", "", System.Xml.XmlConvert.ToString(((int)(o.@PercentComplete))));
            // A null error message writes no attribute, so a successful operation typically has no
            // ErrorMessage attribute at all rather than an empty one.
            this.WriteAttribute("ErrorMessage", "", ((string)(o.@ErrorMessage)));
            this.WriteAttribute("PackageName", "", ((string)(o.@PackageName)));
            this.WriteAttribute("Comment", "", ((string)(o.@Comment)));
            // PackageGuid is always written, like every Guid attribute, even when no package has
            // been assigned.
            this.WriteAttribute("PackageGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@PackageGuid))));
            this.WriteAttribute("Path", "", ((string)(o.@Path)));
            // The language files involved are stored as references holding only a Guid each, not
            // as full LanguageFile elements.
            System.Collections.Generic.List<LanguageFileRef> a_13_0 = ((System.Collections.Generic.List<LanguageFileRef>)(o.@Files));
            if ((a_13_0 != null)) {
                this.WriteStartElement("Files", "", null, false);
                int ia_13_0 = 0;
                for (int ca_13_0 = ((System.Collections.Generic.List<LanguageFileRef>)(a_13_0)).Count; (ia_13_0 < ca_13_0); ia_13_0 = (ia_13_0 + 1)) {
                    // Each reference is written by Write48_LanguageFileRef, which writes a single
                    // attribute; null references in the list are skipped.
                    this.Write48_LanguageFileRef("LanguageFileRef", "", ((LanguageFileRef)(((System.Collections.Generic.List<LanguageFileRef>)(a_13_0))[ia_13_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a reference to a language file as an element carrying only its Guid, so the full
        /// file data stays in the ProjectFiles section of the document.
        /// </summary>
        private void Write48_LanguageFileRef(string n, string ns, LanguageFileRef o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LanguageFileRef))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("LanguageFileRef", "");
            }
            // The only content of the element; a LanguageFileRef element therefore never has
            // children.
            this.WriteAttribute("LanguageFileGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@LanguageFileGuid))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Converts a package status to the exact text used in the XML. The text equals the member
        /// name, so renaming an enum member without changing its string here keeps old documents
        /// readable, while changing a string changes the format. The same method serves attributes
        /// and, through Write1_Object, element text.
        /// </summary>
        private string Write47_PackageStatus(PackageStatus v) {
            // Starts as null; every case below assigns it, and the default case throws, so null is
            // never returned.
            string s = default(string);
            switch (v) {
                case PackageStatus.NotStarted:
                    // For example, PackageStatus.NotStarted becomes the text "NotStarted"; the
                    // other cases follow the same name-for-name pattern.
                    s = "NotStarted";
                    break;
                case PackageStatus.ScheduledToCreate:
                    s = "ScheduledToCreate";
                    break;
                case PackageStatus.Creating:
                    s = "Creating";
                    break;
                case PackageStatus.CreateFailed:
                    s = "CreateFailed";
                    break;
                case PackageStatus.Created:
                    s = "Created";
                    break;
                case PackageStatus.Cancelled:
                    s = "Cancelled";
                    break;
                case PackageStatus.ScheduledToImport:
                    s = "ScheduledToImport";
                    break;
                case PackageStatus.Importing:
                    s = "Importing";
                    break;
                case PackageStatus.ImportFailed:
                    s = "ImportFailed";
                    break;
                case PackageStatus.Imported:
                    s = "Imported";
                    break;
                // Any value that is not one of the ten named members, such as an integer cast to
                // the enum, ends here.
                default:
                    // The exception carries the numeric value formatted with the invariant culture
                    // and the enum's full type name, so the message reads the same on every
                    // machine.
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.PackageStatus");
            }
            return s;
        }
        
        /// <summary>
        /// Writes one return package creation record. The layout is the same as for package
        /// imports: Guid, Status, PercentComplete, ErrorMessage, PackageName, Comment, PackageGuid
        /// and Path attributes, then a Files list of language file references.
        /// </summary>
        private void Write52_ReturnPackageCreation(string n, string ns, ReturnPackageCreation o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ReturnPackageCreation))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            // Opening with o registers the record for circular-reference checks until the
            // WriteEndElement(o) at the end of this method.
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("ReturnPackageCreation", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            // Status text comes from the shared package-status mapping; an unnamed value throws
            // with the element still open.
            this.WriteAttribute("Status", "", this.Write47_PackageStatus(o.@Status));
            this.WriteAttribute("PercentComplete", "", System.Xml.XmlConvert.ToString(((int)(o.@PercentComplete))));
            this.WriteAttribute("ErrorMessage", "", ((string)(o.@ErrorMessage)));
            this.WriteAttribute("PackageName", "", ((string)(o.@PackageName)));
            this.WriteAttribute("Comment", "", ((string)(o.@Comment)));
            this.WriteAttribute("PackageGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@PackageGuid))));
            // A null Path omits the attribute entirely; an empty one writes Path with an empty
            // value.
            this.WriteAttribute("Path", "", ((string)(o.@Path)));
            // Files follow the list rule: null omits Files, empty writes an empty Files element,
            // and null entries are dropped.
            System.Collections.Generic.List<LanguageFileRef> a_13_0 = ((System.Collections.Generic.List<LanguageFileRef>)(o.@Files));
            if ((a_13_0 != null)) {
                this.WriteStartElement("Files", "", null, false);
                int ia_13_0 = 0;
                for (int ca_13_0 = ((System.Collections.Generic.List<LanguageFileRef>)(a_13_0)).Count; (ia_13_0 < ca_13_0); ia_13_0 = (ia_13_0 + 1)) {
                    this.Write48_LanguageFileRef("LanguageFileRef", "", ((LanguageFileRef)(((System.Collections.Generic.List<LanguageFileRef>)(a_13_0))[ia_13_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one project package import record, with the same attributes and Files list as the
        /// other import and creation records; the element name passed by the caller, usually
        /// ProjectPackageImport, is what distinguishes it.
        /// </summary>
        private void Write51_ProjectPackageImport(string n, string ns, ProjectPackageImport o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ProjectPackageImport))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("ProjectPackageImport", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            // Goes through the shared status mapping, so all four operation kinds use the same
            // status texts.
            this.WriteAttribute("Status", "", this.Write47_PackageStatus(o.@Status));
            this.WriteAttribute("PercentComplete", "", System.Xml.XmlConvert.ToString(((int)(o.@PercentComplete))));
            this.WriteAttribute("ErrorMessage", "", ((string)(o.@ErrorMessage)));
            this.WriteAttribute("PackageName", "", ((string)(o.@PackageName)));
            this.WriteAttribute("Comment", "", ((string)(o.@Comment)));
            this.WriteAttribute("PackageGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@PackageGuid))));
            this.WriteAttribute("Path", "", ((string)(o.@Path)));
            // The referenced files are written as LanguageFileRef elements inside a Files wrapper.
            System.Collections.Generic.List<LanguageFileRef> a_13_0 = ((System.Collections.Generic.List<LanguageFileRef>)(o.@Files));
            if ((a_13_0 != null)) {
                this.WriteStartElement("Files", "", null, false);
                int ia_13_0 = 0;
                for (int ca_13_0 = ((System.Collections.Generic.List<LanguageFileRef>)(a_13_0)).Count; (ia_13_0 < ca_13_0); ia_13_0 = (ia_13_0 + 1)) {
                    this.Write48_LanguageFileRef("LanguageFileRef", "", ((LanguageFileRef)(((System.Collections.Generic.List<LanguageFileRef>)(a_13_0))[ia_13_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one project package creation record. It extends the common operation attributes
        /// with a flag for creating a package translation memory, two Guid links and an optional
        /// due date, and ends with the Files list. Attributes must all precede the Files list,
        /// which is why DueDate is written before it.
        /// </summary>
        private void Write55_ProjectPackageCreation(string n, string ns, ProjectPackageCreation o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ProjectPackageCreation))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("ProjectPackageCreation", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("Status", "", this.Write47_PackageStatus(o.@Status));
            this.WriteAttribute("PercentComplete", "", System.Xml.XmlConvert.ToString(((int)(o.@PercentComplete))));
            this.WriteAttribute("ErrorMessage", "", ((string)(o.@ErrorMessage)));
            this.WriteAttribute("PackageName", "", ((string)(o.@PackageName)));
            this.WriteAttribute("Comment", "", ((string)(o.@Comment)));
            this.WriteAttribute("PackageGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@PackageGuid))));
            this.WriteAttribute("Path", "", ((string)(o.@Path)));
            // Booleans are written as lowercase "true" or "false", the form XML Schema expects.
            this.WriteAttribute("CreatePackageTranslationMemory", "", System.Xml.XmlConvert.ToString(((bool)(o.@CreatePackageTranslationMemory))));
            // The task and file status that belong to this package are linked by Guid only; the
            // task and status definitions themselves live elsewhere in the document.
            this.WriteAttribute("PackageCreationTaskGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@PackageCreationTaskGuid))));
            this.WriteAttribute("TargetFileStatusGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@TargetFileStatusGuid))));
            // DueDate is optional: the attribute is written only when DueDateSpecified is true.
            // With the flag false the DueDate value is ignored, whatever it holds, so a reader
            // sees no DueDate attribute at all.
            if ((true == o.@DueDateSpecified)) {
                // FromDateTime formats the DateTime as an xs:dateTime string; how the time zone
                // appears depends on the DateTime's Kind.
                this.WriteAttribute("DueDate", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@DueDate))));
            }
            // The files list comes last because it is a child element; any new attribute has to be
            // written above this point.
            System.Collections.Generic.List<LanguageFileRef> a_12_0 = ((System.Collections.Generic.List<LanguageFileRef>)(o.@Files));
            if ((a_12_0 != null)) {
                this.WriteStartElement("Files", "", null, false);
                int ia_12_0 = 0;
                for (int ca_12_0 = ((System.Collections.Generic.List<LanguageFileRef>)(a_12_0)).Count; (ia_12_0 < ca_12_0); ia_12_0 = (ia_12_0 + 1)) {
                    this.Write48_LanguageFileRef("LanguageFileRef", "", ((LanguageFileRef)(((System.Collections.Generic.List<LanguageFileRef>)(a_12_0))[ia_12_0])), false, false);
                }
                this.WriteEndElement();
            }
            if ((o.@DueDateSpecified == false)) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one file type description: seven string attributes plus the filter type, then the
        /// description's Content as a child element. Content goes in an element rather than an
        /// attribute, so its text keeps its line breaks intact.
        /// </summary>
        private void Write37_FileTypeInformation(string n, string ns, FileTypeInformation o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(FileTypeInformation))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("FileTypeInformation", "");
            }
            // Identity Guid, always present, followed by string attributes that are each omitted
            // when null.
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("FileExtensions", "", ((string)(o.@FileExtensions)));
            this.WriteAttribute("FileName", "", ((string)(o.@FileName)));
            this.WriteAttribute("PhysicalPath", "", ((string)(o.@PhysicalPath)));
            this.WriteAttribute("FilterName", "", ((string)(o.@FilterName)));
            // The filter type is written as its member name; an unnamed value throws from
            // Write36_FilterType with this element half written.
            this.WriteAttribute("FilterType", "", this.Write36_FilterType(o.@FilterType));
            this.WriteAttribute("FileTypeName", "", ((string)(o.@FileTypeName)));
            // Content is written as escaped element text: a null Content writes no element, an
            // empty string writes an empty Content element, and characters such as < and & are
            // escaped automatically.
            this.WriteElementString("Content", "", ((string)(o.@Content)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Converts a filter type to its member name, in the same way as the other enum mappings:
        /// each of the fourteen named members maps to its own name and anything else throws.
        /// </summary>
        private string Write36_FilterType(FilterType v) {
            // Always overwritten by a case or left behind by the throw, so the method never
            // returns null.
            string s = default(string);
            switch (v) {
                case FilterType.BuiltInWordDoc:
                    s = "BuiltInWordDoc";
                    break;
                case FilterType.BuiltInWordRtf:
                    s = "BuiltInWordRtf";
                    break;
                case FilterType.BuiltInTaggedRtf:
                    s = "BuiltInTaggedRtf";
                    break;
                case FilterType.BuiltInStaggerFrameMaker:
                    s = "BuiltInStaggerFrameMaker";
                    break;
                case FilterType.BuiltInStaggerInterleaf:
                    s = "BuiltInStaggerInterleaf";
                    break;
                case FilterType.BuiltInInDesign:
                    s = "BuiltInInDesign";
                    break;
                case FilterType.BuiltInPageMaker:
                    s = "BuiltInPageMaker";
                    break;
                case FilterType.BuiltInQuarkXPress:
                    s = "BuiltInQuarkXPress";
                    break;
                case FilterType.BuiltInVentura:
                    s = "BuiltInVentura";
                    break;
                case FilterType.TagSettingsXml:
                    s = "TagSettingsXml";
                    break;
                case FilterType.TagSettingsHtml:
                    s = "TagSettingsHtml";
                    break;
                case FilterType.TagSettingsSgml:
                    s = "TagSettingsSgml";
                    break;
                case FilterType.FilterFramework:
                    s = "FilterFramework";
                    break;
                case FilterType.BuiltInItd:
                    s = "BuiltInItd";
                    break;
                // Values with no named member, for example one built by casting an integer, land
                // here.
                default:
                    // The message includes the value's invariant-culture number and the enum's
                    // full name.
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.FilterType");
            }
            return s;
        }
        
        /// <summary>
        /// Writes the workflow: three identity attributes, then the file statuses, automatic task
        /// templates and complex task templates as three wrapped lists. Templates refer to statuses
        /// and other templates through Guids, so the order of the lists is not needed to resolve
        /// those links.
        /// </summary>
        private void Write38_Workflow(string n, string ns, Workflow o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Workflow))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("Workflow", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            // The starting task template is a Guid link into the template lists written below, not
            // a nested copy of it.
            this.WriteAttribute("InitialTaskTemplateGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@InitialTaskTemplateGuid))));
            // FileStatuses follows the list rule; each status writes its own optional boolean
            // attributes.
            System.Collections.Generic.List<FileStatus> a_4_0 = ((System.Collections.Generic.List<FileStatus>)(o.@FileStatuses));
            if ((a_4_0 != null)) {
                this.WriteStartElement("FileStatuses", "", null, false);
                int ia_4_0 = 0;
                for (int ca_4_0 = ((System.Collections.Generic.List<FileStatus>)(a_4_0)).Count; (ia_4_0 < ca_4_0); ia_4_0 = (ia_4_0 + 1)) {
                    this.Write25_FileStatus("FileStatus", "", ((FileStatus)(((System.Collections.Generic.List<FileStatus>)(a_4_0))[ia_4_0])), false, false);
                }
                this.WriteEndElement();
            }
            // Automatic task templates are written by their exact-type writer, which includes
            // ImplementationTypeName; the base TaskTemplate writer does not.
            System.Collections.Generic.List<AutomaticTaskTemplate> a_6_0 = ((System.Collections.Generic.List<AutomaticTaskTemplate>)(o.@AutomaticTaskTemplates));
            if ((a_6_0 != null)) {
                this.WriteStartElement("AutomaticTaskTemplates", "", null, false);
                int ia_6_0 = 0;
                for (int ca_6_0 = ((System.Collections.Generic.List<AutomaticTaskTemplate>)(a_6_0)).Count; (ia_6_0 < ca_6_0); ia_6_0 = (ia_6_0 + 1)) {
                    this.Write23_AutomaticTaskTemplate("AutomaticTaskTemplate", "", ((AutomaticTaskTemplate)(((System.Collections.Generic.List<AutomaticTaskTemplate>)(a_6_0))[ia_6_0])), false, false);
                }
                this.WriteEndElement();
            }
            // Complex templates each hold their own list of sub-template references.
            System.Collections.Generic.List<ComplexTaskTemplate> a_8_0 = ((System.Collections.Generic.List<ComplexTaskTemplate>)(o.@ComplexTaskTemplates));
            if ((a_8_0 != null)) {
                this.WriteStartElement("ComplexTaskTemplates", "", null, false);
                int ia_8_0 = 0;
                for (int ca_8_0 = ((System.Collections.Generic.List<ComplexTaskTemplate>)(a_8_0)).Count; (ia_8_0 < ca_8_0); ia_8_0 = (ia_8_0 + 1)) {
                    this.Write22_ComplexTaskTemplate("ComplexTaskTemplate", "", ((ComplexTaskTemplate)(((System.Collections.Generic.List<ComplexTaskTemplate>)(a_8_0))[ia_8_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a complex task template: Guid, ExternalId, Description and Name attributes, then
        /// SubTaskTemplates, a list of references to other templates.
        /// </summary>
        private void Write22_ComplexTaskTemplate(string n, string ns, ComplexTaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ComplexTaskTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("ComplexTaskTemplate", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("Description", "", ((string)(o.@Description)));
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            // A null SubTaskTemplates list writes no wrapper; an empty one writes an empty
            // SubTaskTemplates element.
            System.Collections.Generic.List<SubTaskTemplate> a_6_0 = ((System.Collections.Generic.List<SubTaskTemplate>)(o.@SubTaskTemplates));
            if ((a_6_0 != null)) {
                this.WriteStartElement("SubTaskTemplates", "", null, false);
                int ia_6_0 = 0;
                for (int ca_6_0 = ((System.Collections.Generic.List<SubTaskTemplate>)(a_6_0)).Count; (ia_6_0 < ca_6_0); ia_6_0 = (ia_6_0 + 1)) {
                    this.Write21_SubTaskTemplate("SubTaskTemplate", "", ((SubTaskTemplate)(((System.Collections.Generic.List<SubTaskTemplate>)(a_6_0))[ia_6_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one sub-template reference, which holds only the Guid of the referenced template,
        /// so templates are linked rather than nested and no template can contain itself in the
        /// XML.
        /// </summary>
        private void Write21_SubTaskTemplate(string n, string ns, SubTaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(SubTaskTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("SubTaskTemplate", "");
            }
            this.WriteAttribute("TaskTemplateGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@TaskTemplateGuid))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an automatic task template. Its attributes are the same as those of a plain
        /// TaskTemplate plus ImplementationTypeName; all strings are omitted when null and both
        /// Guids are always written.
        /// </summary>
        private void Write23_AutomaticTaskTemplate(string n, string ns, AutomaticTaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(AutomaticTaskTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("AutomaticTaskTemplate", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            this.WriteAttribute("Description", "", ((string)(o.@Description)));
            // Links to the file status that applies after the task completes, by Guid only.
            this.WriteAttribute("FileStatusAfterCompletionGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@FileStatusAfterCompletionGuid))));
            this.WriteAttribute("WellknownName", "", ((string)(o.@WellknownName)));
            // Stored as plain text; this writer does not check that it names an existing type.
            this.WriteAttribute("ImplementationTypeName", "", ((string)(o.@ImplementationTypeName)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a file status. IsBilingual is always written; the other four booleans each have a
        /// Specified flag and appear only when it is true.
        /// </summary>
        private void Write25_FileStatus(string n, string ns, FileStatus o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(FileStatus))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("FileStatus", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            this.WriteAttribute("Description", "", ((string)(o.@Description)));
            // Unlike the four flags below, IsBilingual has no Specified switch, so false is
            // written explicitly as "false".
            this.WriteAttribute("IsBilingual", "", System.Xml.XmlConvert.ToString(((bool)(o.@IsBilingual))));
            // Optional boolean: with IsConstantSpecified false the attribute is left out even if
            // IsConstant is true, so a reader sees no value at all rather than false.
            if ((true == o.@IsConstantSpecified)) {
                this.WriteAttribute("IsConstant", "", System.Xml.XmlConvert.ToString(((bool)(o.@IsConstant))));
            }
            // Same optional rule: IsOriginal is written only when IsOriginalSpecified is true.
            if ((true == o.@IsOriginalSpecified)) {
                this.WriteAttribute("IsOriginal", "", System.Xml.XmlConvert.ToString(((bool)(o.@IsOriginal))));
            }
            // IsReviewed appears only when IsReviewedSpecified is true.
            if ((true == o.@IsReviewedSpecified)) {
                this.WriteAttribute("IsReviewed", "", System.Xml.XmlConvert.ToString(((bool)(o.@IsReviewed))));
            }
            // IsAutomatic appears only when IsAutomaticSpecified is true. For example, with only
            // this flag set, the element carries IsBilingual and IsAutomatic but none of the other
            // three.
            if ((true == o.@IsAutomaticSpecified)) {
                this.WriteAttribute("IsAutomatic", "", System.Xml.XmlConvert.ToString(((bool)(o.@IsAutomatic))));
            }
            if ((o.@IsConstantSpecified == false)) {
            }
            if ((o.@IsOriginalSpecified == false)) {
            }
            if ((o.@IsReviewedSpecified == false)) {
            }
            if ((o.@IsAutomaticSpecified == false)) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one task: identity, progress and status attributes, links to templates and a
        /// predecessor by Guid, creation data, two optional timestamps, then four wrapped lists for
        /// assignees, files, reports and parameters. Parameter values are object-typed and go
        /// through Write1_Object, the one place where a task can contain arbitrary typed data.
        /// </summary>
        private void Write44_Task(string n, string ns, Task o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Task))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("Task", "");
            }
            // Opening the task with o registers it, so a parameter value that is this same task
            // would be caught as a circular reference when its element is opened again.
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            // The percentage is a double and is formatted with XmlConvert in a round-trip form:
            // 0.5 becomes "0.5", and infinity or NaN become "INF" or "NaN". No range check is done
            // here.
            this.WriteAttribute("PercentComplete", "", System.Xml.XmlConvert.ToString(((double)(o.@PercentComplete))));
            // Status text comes from Write43_TaskStatus; unnamed values throw there.
            this.WriteAttribute("Status", "", this.Write43_TaskStatus(o.@Status));
            this.WriteAttribute("Result", "", ((string)(o.@Result)));
            this.WriteAttribute("ComplexTaskTemplateGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@ComplexTaskTemplateGuid))));
            this.WriteAttribute("TaskTemplateGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@TaskTemplateGuid))));
            // CreatedAt has no Specified flag, so it is always written, even when it was never set
            // and still holds the DateTime default.
            this.WriteAttribute("CreatedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@CreatedAt))));
            // The predecessor is a Guid link, so chains of tasks never nest inside one another in
            // the XML.
            this.WriteAttribute("PredecessorTaskGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@PredecessorTaskGuid))));
            this.WriteAttribute("CreatedBy", "", ((string)(o.@CreatedBy)));
            // CompletedAt is written only when CompletedAtSpecified is true; its value is ignored
            // otherwise.
            if ((true == o.@CompletedAtSpecified)) {
                this.WriteAttribute("CompletedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@CompletedAt))));
            }
            // StartedAt is likewise optional and guarded by its own flag, independent of
            // CompletedAt.
            if ((true == o.@StartedAtSpecified)) {
                this.WriteAttribute("StartedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@StartedAt))));
            }
            // Assignees are plain strings, each written as an AssignedToUser element inside
            // AssignedTo. A null name writes no element, so a list with one null among three names
            // yields two AssignedToUser elements.
            System.Collections.Generic.List<string> a_13_0 = ((System.Collections.Generic.List<string>)(o.@AssignedTo));
            if ((a_13_0 != null)) {
                this.WriteStartElement("AssignedTo", "", null, false);
                int ia_13_0 = 0;
                for (int ca_13_0 = ((System.Collections.Generic.List<string>)(a_13_0)).Count; (ia_13_0 < ca_13_0); ia_13_0 = (ia_13_0 + 1)) {
                    this.WriteElementString("AssignedToUser", "", ((string)(((System.Collections.Generic.List<string>)(a_13_0))[ia_13_0])));
                }
                this.WriteEndElement();
            }
            // Task files are written with the TaskFile writer; each item carries project-file and
            // language-file Guids rather than the files themselves.
            System.Collections.Generic.List<TaskFile> a_15_0 = ((System.Collections.Generic.List<TaskFile>)(o.@Files));
            if ((a_15_0 != null)) {
                this.WriteStartElement("Files", "", null, false);
                int ia_15_0 = 0;
                for (int ca_15_0 = ((System.Collections.Generic.List<TaskFile>)(a_15_0)).Count; (ia_15_0 < ca_15_0); ia_15_0 = (ia_15_0 + 1)) {
                    this.Write41_TaskFile("TaskFile", "", ((TaskFile)(((System.Collections.Generic.List<TaskFile>)(a_15_0))[ia_15_0])), false, false);
                }
                this.WriteEndElement();
            }
            // The wrapper is Reports but each item's element name is Report, not TaskReport.
            System.Collections.Generic.List<TaskReport> a_18_0 = ((System.Collections.Generic.List<TaskReport>)(o.@Reports));
            if ((a_18_0 != null)) {
                this.WriteStartElement("Reports", "", null, false);
                int ia_18_0 = 0;
                for (int ca_18_0 = ((System.Collections.Generic.List<TaskReport>)(a_18_0)).Count; (ia_18_0 < ca_18_0); ia_18_0 = (ia_18_0 + 1)) {
                    this.Write39_TaskReport("Report", "", ((TaskReport)(((System.Collections.Generic.List<TaskReport>)(a_18_0))[ia_18_0])), false, false);
                }
                this.WriteEndElement();
            }
            // Parameters go through Write42_TaskParameter; their values can be of many types, see
            // Write1_Object.
            System.Collections.Generic.List<TaskParameter> a_20_0 = ((System.Collections.Generic.List<TaskParameter>)(o.@Parameters));
            if ((a_20_0 != null)) {
                this.WriteStartElement("Parameters", "", null, false);
                int ia_20_0 = 0;
                for (int ca_20_0 = ((System.Collections.Generic.List<TaskParameter>)(a_20_0)).Count; (ia_20_0 < ca_20_0); ia_20_0 = (ia_20_0 + 1)) {
                    this.Write42_TaskParameter("TaskParameter", "", ((TaskParameter)(((System.Collections.Generic.List<TaskParameter>)(a_20_0))[ia_20_0])), false, false);
                }
                this.WriteEndElement();
            }
            if ((o.@CompletedAtSpecified == false)) {
            }
            if ((o.@StartedAtSpecified == false)) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a named task parameter. The name is an attribute and the value is a child element
        /// whose form depends on the value's runtime type, since the field is declared as object.
        /// </summary>
        private void Write42_TaskParameter(string n, string ns, TaskParameter o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(TaskParameter))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("TaskParameter", "");
            }
            // A null parameter name omits the Name attribute.
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            // The value is written as a Value element chosen by Write1_Object. For example, an
            // int[] holding 3 and 5 becomes a Value element with xsi:type ArrayOfInt containing
            // two int elements, while a null value writes nothing.
            this.Write1_Object("Value", "", ((object)(o.@Value)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a value whose declared type is object. With needType false it compares the
        /// runtime type against a fixed list of known types, one exact match at a time, and hands
        /// the value to that type's writer with needType true, so the element carries an xsi:type
        /// naming the type. Lists and enums without their own writer are written inline. Anything
        /// unmatched goes to WriteTypedPrimitive, and a plain object becomes an empty element.
        /// </summary>
        private void Write1_Object(string n, string ns, object o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // The type list is consulted only when the caller has not asked for the type to be
            // written as-is; with needType true the method skips straight to an empty element.
            if ((needType == false)) {
                System.Type t = o.GetType();
                // A plain object instance matches here and falls through to the empty element at
                // the end of the method, with no xsi:type, since it has no fields to write.
                if ((t == typeof(object))) {
                }
                else if ((t == typeof(Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryOptions))) {
                    // Every matched branch passes needType true, so the target writer skips its
                    // own exact-type check and writes an xsi:type attribute; isNullable is passed
                    // on unchanged, though o is not null here.
                    this.Write61_Item(n, ns, ((Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryOptions)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(Garletor.ProjectApi.AutomaticTasks.DeliverProjectOptions))) {
                    this.Write60_DeliverProjectOptions(n, ns, ((Garletor.ProjectApi.AutomaticTasks.DeliverProjectOptions)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(Garletor.ProjectApi.AutomaticTasks.TranslationCountOptions))) {
                    this.Write59_TranslationCountOptions(n, ns, ((Garletor.ProjectApi.AutomaticTasks.TranslationCountOptions)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation))) {
                    this.Write58_Item(n, ns, ((Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(Garletor.ProjectApi.AutomaticTasks.PackageReportOptions))) {
                    this.Write57_PackageReportOptions(n, ns, ((Garletor.ProjectApi.AutomaticTasks.PackageReportOptions)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(PackageOperations))) {
                    this.Write56_PackageOperations(n, ns, ((PackageOperations)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(LanguageFileRef))) {
                    this.Write48_LanguageFileRef(n, ns, ((LanguageFileRef)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(PackageOperation))) {
                    // The base PackageOperation type has its own branch; its writer writes only
                    // the common operation attributes, without Path or Files.
                    this.Write53_PackageOperation(n, ns, ((PackageOperation)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(PackageCreation))) {
                    this.Write54_PackageCreation(n, ns, ((PackageCreation)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(ProjectPackageCreation))) {
                    this.Write55_ProjectPackageCreation(n, ns, ((ProjectPackageCreation)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(ReturnPackageCreation))) {
                    this.Write52_ReturnPackageCreation(n, ns, ((ReturnPackageCreation)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(PackageImport))) {
                    this.Write50_PackageImport(n, ns, ((PackageImport)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(ProjectPackageImport))) {
                    this.Write51_ProjectPackageImport(n, ns, ((ProjectPackageImport)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(ReturnPackageImport))) {
                    this.Write49_ReturnPackageImport(n, ns, ((ReturnPackageImport)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(TranslationMemory))) {
                    this.Write46_TranslationMemory(n, ns, ((TranslationMemory)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(TaskParameter))) {
                    // A TaskParameter can itself be the value of another parameter; it is then
                    // written with its own Name and Value, recursing into this method again.
                    this.Write42_TaskParameter(n, ns, ((TaskParameter)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(ServerInfo))) {
                    this.Write32_ServerInfo(n, ns, ((ServerInfo)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(GeneralProjectInfo))) {
                    this.Write30_GeneralProjectInfo(n, ns, ((GeneralProjectInfo)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(GeneralProjectTemplateInfo))) {
                    this.Write26_GeneralProjectTemplateInfo(n, ns, ((GeneralProjectTemplateInfo)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(SubTaskTemplate))) {
                    this.Write21_SubTaskTemplate(n, ns, ((SubTaskTemplate)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(Setting))) {
                    this.Write19_Setting(n, ns, ((Setting)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(TextField))) {
                    this.Write16_TextField(n, ns, ((TextField)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(Attribute))) {
                    this.Write15_Attribute(n, ns, ((Attribute)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(PreviousBilingualFile))) {
                    this.Write9_PreviousBilingualFile(n, ns, ((PreviousBilingualFile)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(FileVersionStatus))) {
                    this.Write6_FileVersionStatus(n, ns, ((FileVersionStatus)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(WordCountInformation))) {
                    this.Write3_WordCountInformation(n, ns, ((WordCountInformation)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(GenericItem))) {
                    // A bare GenericItem gets only Guid and ExternalId; its subclasses have their
                    // own branches, so their full data is written.
                    this.Write45_GenericItem(n, ns, ((GenericItem)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(Task))) {
                    // If a parameter's value is the task that owns the parameter, the task writer
                    // opens the same object again and the base class throws on the circular
                    // reference.
                    this.Write44_Task(n, ns, ((Task)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(TaskFile))) {
                    this.Write41_TaskFile(n, ns, ((TaskFile)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(TaskReport))) {
                    this.Write39_TaskReport(n, ns, ((TaskReport)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(Workflow))) {
                    this.Write38_Workflow(n, ns, ((Workflow)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(FileTypeInformation))) {
                    this.Write37_FileTypeInformation(n, ns, ((FileTypeInformation)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(Termbase))) {
                    this.Write35_Termbase(n, ns, ((Termbase)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(TermbaseServer))) {
                    this.Write34_TermbaseServer(n, ns, ((TermbaseServer)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(ServerListItem))) {
                    this.Write33_ServerListItem(n, ns, ((ServerListItem)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(ProjectListItem))) {
                    this.Write31_ProjectListItem(n, ns, ((ProjectListItem)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(LanguageIndexPair))) {
                    this.Write28_LanguageIndexPair(n, ns, ((LanguageIndexPair)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(ProjectTemplateListItem))) {
                    this.Write27_ProjectTemplateListItem(n, ns, ((ProjectTemplateListItem)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(FileStatus))) {
                    this.Write25_FileStatus(n, ns, ((FileStatus)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(TaskTemplate))) {
                    this.Write24_TaskTemplate(n, ns, ((TaskTemplate)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(AutomaticTaskTemplate))) {
                    this.Write23_AutomaticTaskTemplate(n, ns, ((AutomaticTaskTemplate)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(ComplexTaskTemplate))) {
                    this.Write22_ComplexTaskTemplate(n, ns, ((ComplexTaskTemplate)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(SettingsGroup))) {
                    this.Write20_SettingsGroup(n, ns, ((SettingsGroup)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(ServerConnectionProfile))) {
                    this.Write13_ServerConnectionProfile(n, ns, ((ServerConnectionProfile)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(TranslationMemoryServer))) {
                    this.Write14_TranslationMemoryServer(n, ns, ((TranslationMemoryServer)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(PhysicalTranslationMemory))) {
                    this.Write18_PhysicalTranslationMemory(n, ns, ((PhysicalTranslationMemory)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(FileVersion))) {
                    this.Write7_FileVersion(n, ns, ((FileVersion)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(GenericItemWithSettings))) {
                    this.Write5_GenericItemWithSettings(n, ns, ((GenericItemWithSettings)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(LanguageFile))) {
                    this.Write8_LanguageFile(n, ns, ((LanguageFile)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(Language))) {
                    this.Write4_Language(n, ns, ((Language)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(ProjectFile))) {
                    this.Write11_ProjectFile(n, ns, ((ProjectFile)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(Customer))) {
                    this.Write2_Customer(n, ns, ((Customer)(o)), isNullable, true);
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<FileVersionStatus>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfFileVersionStatus", "");
                    System.Collections.Generic.List<FileVersionStatus> a_56_0 = ((System.Collections.Generic.List<FileVersionStatus>)(o));
                    // This check cannot fail, because o is not null here; the loop below still
                    // skips null entries, since items are written with isNullable false.
                    if ((a_56_0 != null)) {
                        int ia_56_0 = 0;
                        for (int ca_56_0 = ((System.Collections.Generic.List<FileVersionStatus>)(a_56_0)).Count; (ia_56_0 < ca_56_0); ia_56_0 = (ia_56_0 + 1)) {
                            this.Write6_FileVersionStatus("FileVersionStatus", "", ((FileVersionStatus)(((System.Collections.Generic.List<FileVersionStatus>)(a_56_0))[ia_56_0])), false, false);
                        }
                    }
                    // Closes the list element on the raw Writer, matching the raw
                    // WriteStartElement above.
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<FileVersion>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfFileVersion", "");
                    System.Collections.Generic.List<FileVersion> a_59_0 = ((System.Collections.Generic.List<FileVersion>)(o));
                    if ((a_59_0 != null)) {
                        int ia_59_0 = 0;
                        for (int ca_59_0 = ((System.Collections.Generic.List<FileVersion>)(a_59_0)).Count; (ia_59_0 < ca_59_0); ia_59_0 = (ia_59_0 + 1)) {
                            this.Write7_FileVersion("FileVersion", "", ((FileVersion)(((System.Collections.Generic.List<FileVersion>)(a_59_0))[ia_59_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<LanguageFile>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfLanguageFile", "");
                    System.Collections.Generic.List<LanguageFile> a_62_0 = ((System.Collections.Generic.List<LanguageFile>)(o));
                    if ((a_62_0 != null)) {
                        int ia_62_0 = 0;
                        for (int ca_62_0 = ((System.Collections.Generic.List<LanguageFile>)(a_62_0)).Count; (ia_62_0 < ca_62_0); ia_62_0 = (ia_62_0 + 1)) {
                            this.Write8_LanguageFile("LanguageFile", "", ((LanguageFile)(((System.Collections.Generic.List<LanguageFile>)(a_62_0))[ia_62_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<PreviousBilingualFile>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfPreviousBilingualFile", "");
                    System.Collections.Generic.List<PreviousBilingualFile> a_65_0 = ((System.Collections.Generic.List<PreviousBilingualFile>)(o));
                    if ((a_65_0 != null)) {
                        int ia_65_0 = 0;
                        for (int ca_65_0 = ((System.Collections.Generic.List<PreviousBilingualFile>)(a_65_0)).Count; (ia_65_0 < ca_65_0); ia_65_0 = (ia_65_0 + 1)) {
                            this.Write9_PreviousBilingualFile("PreviousBilingualFile", "", ((PreviousBilingualFile)(((System.Collections.Generic.List<PreviousBilingualFile>)(a_65_0))[ia_65_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(FileRole))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("FileRole", "");
                    this.Writer.WriteString(this.Write10_FileRole(((FileRole)(o))));
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(ServerType))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ServerType", "");
                    this.Writer.WriteString(this.Write12_ServerType(((ServerType)(o))));
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<ServerConnectionProfile>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfServerConnectionProfile", "");
                    System.Collections.Generic.List<ServerConnectionProfile> a_74_0 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o));
                    if ((a_74_0 != null)) {
                        int ia_74_0 = 0;
                        for (int ca_74_0 = ((System.Collections.Generic.List<ServerConnectionProfile>)(a_74_0)).Count; (ia_74_0 < ca_74_0); ia_74_0 = (ia_74_0 + 1)) {
                            this.Write13_ServerConnectionProfile("ServerConnectionProfile", "", ((ServerConnectionProfile)(((System.Collections.Generic.List<ServerConnectionProfile>)(a_74_0))[ia_74_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<string>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfString", "");
                    System.Collections.Generic.List<string> a_77_0 = ((System.Collections.Generic.List<string>)(o));
                    if ((a_77_0 != null)) {
                        int ia_77_0 = 0;
                        for (int ca_77_0 = ((System.Collections.Generic.List<string>)(a_77_0)).Count; (ia_77_0 < ca_77_0); ia_77_0 = (ia_77_0 + 1)) {
                            this.WriteElementString("Value", "", ((string)(((System.Collections.Generic.List<string>)(a_77_0))[ia_77_0])));
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<Attribute>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfAttribute", "");
                    System.Collections.Generic.List<Attribute> a_78_0 = ((System.Collections.Generic.List<Attribute>)(o));
                    if ((a_78_0 != null)) {
                        int ia_78_0 = 0;
                        for (int ca_78_0 = ((System.Collections.Generic.List<Attribute>)(a_78_0)).Count; (ia_78_0 < ca_78_0); ia_78_0 = (ia_78_0 + 1)) {
                            this.Write15_Attribute("Attribute", "", ((Attribute)(((System.Collections.Generic.List<Attribute>)(a_78_0))[ia_78_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<TextField>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfTextField", "");
                    System.Collections.Generic.List<TextField> a_79_0 = ((System.Collections.Generic.List<TextField>)(o));
                    if ((a_79_0 != null)) {
                        int ia_79_0 = 0;
                        for (int ca_79_0 = ((System.Collections.Generic.List<TextField>)(a_79_0)).Count; (ia_79_0 < ca_79_0); ia_79_0 = (ia_79_0 + 1)) {
                            this.Write16_TextField("TextField", "", ((TextField)(((System.Collections.Generic.List<TextField>)(a_79_0))[ia_79_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(PhysicalTranslationMemoryType))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("PhysicalTranslationMemoryType", "");
                    this.Writer.WriteString(this.Write17_PhysicalTranslationMemoryType(((PhysicalTranslationMemoryType)(o))));
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<SubTaskTemplate>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfSubTaskTemplate", "");
                    System.Collections.Generic.List<SubTaskTemplate> a_83_0 = ((System.Collections.Generic.List<SubTaskTemplate>)(o));
                    if ((a_83_0 != null)) {
                        int ia_83_0 = 0;
                        for (int ca_83_0 = ((System.Collections.Generic.List<SubTaskTemplate>)(a_83_0)).Count; (ia_83_0 < ca_83_0); ia_83_0 = (ia_83_0 + 1)) {
                            this.Write21_SubTaskTemplate("SubTaskTemplate", "", ((SubTaskTemplate)(((System.Collections.Generic.List<SubTaskTemplate>)(a_83_0))[ia_83_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(ProjectStatus))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ProjectStatus", "");
                    this.Writer.WriteString(this.Write29_ProjectStatus(((ProjectStatus)(o))));
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<ServerConnectionProfile>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfServerConnectionProfile1", "");
                    System.Collections.Generic.List<ServerConnectionProfile> a_86_0 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o));
                    if ((a_86_0 != null)) {
                        int ia_86_0 = 0;
                        for (int ca_86_0 = ((System.Collections.Generic.List<ServerConnectionProfile>)(a_86_0)).Count; (ia_86_0 < ca_86_0); ia_86_0 = (ia_86_0 + 1)) {
                            this.Write13_ServerConnectionProfile("Profile", "", ((ServerConnectionProfile)(((System.Collections.Generic.List<ServerConnectionProfile>)(a_86_0))[ia_86_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(FilterType))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("FilterType", "");
                    this.Writer.WriteString(this.Write36_FilterType(((FilterType)(o))));
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<FileStatus>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfFileStatus", "");
                    System.Collections.Generic.List<FileStatus> a_89_0 = ((System.Collections.Generic.List<FileStatus>)(o));
                    if ((a_89_0 != null)) {
                        int ia_89_0 = 0;
                        for (int ca_89_0 = ((System.Collections.Generic.List<FileStatus>)(a_89_0)).Count; (ia_89_0 < ca_89_0); ia_89_0 = (ia_89_0 + 1)) {
                            this.Write25_FileStatus("FileStatus", "", ((FileStatus)(((System.Collections.Generic.List<FileStatus>)(a_89_0))[ia_89_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<AutomaticTaskTemplate>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfAutomaticTaskTemplate", "");
                    System.Collections.Generic.List<AutomaticTaskTemplate> a_92_0 = ((System.Collections.Generic.List<AutomaticTaskTemplate>)(o));
                    if ((a_92_0 != null)) {
                        int ia_92_0 = 0;
                        for (int ca_92_0 = ((System.Collections.Generic.List<AutomaticTaskTemplate>)(a_92_0)).Count; (ia_92_0 < ca_92_0); ia_92_0 = (ia_92_0 + 1)) {
                            this.Write23_AutomaticTaskTemplate("AutomaticTaskTemplate", "", ((AutomaticTaskTemplate)(((System.Collections.Generic.List<AutomaticTaskTemplate>)(a_92_0))[ia_92_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<ComplexTaskTemplate>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfComplexTaskTemplate", "");
                    System.Collections.Generic.List<ComplexTaskTemplate> a_95_0 = ((System.Collections.Generic.List<ComplexTaskTemplate>)(o));
                    if ((a_95_0 != null)) {
                        int ia_95_0 = 0;
                        for (int ca_95_0 = ((System.Collections.Generic.List<ComplexTaskTemplate>)(a_95_0)).Count; (ia_95_0 < ca_95_0); ia_95_0 = (ia_95_0 + 1)) {
                            this.Write22_ComplexTaskTemplate("ComplexTaskTemplate", "", ((ComplexTaskTemplate)(((System.Collections.Generic.List<ComplexTaskTemplate>)(a_95_0))[ia_95_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(TaskFilePurpose))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("TaskFilePurpose", "");
                    this.Writer.WriteString(this.Write40_TaskFilePurpose(((TaskFilePurpose)(o))));
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<string>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfString1", "");
                    System.Collections.Generic.List<string> a_100_0 = ((System.Collections.Generic.List<string>)(o));
                    if ((a_100_0 != null)) {
                        int ia_100_0 = 0;
                        for (int ca_100_0 = ((System.Collections.Generic.List<string>)(a_100_0)).Count; (ia_100_0 < ca_100_0); ia_100_0 = (ia_100_0 + 1)) {
                            this.WriteElementString("AssignedToUser", "", ((string)(((System.Collections.Generic.List<string>)(a_100_0))[ia_100_0])));
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<TaskFile>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfTaskFile", "");
                    System.Collections.Generic.List<TaskFile> a_101_0 = ((System.Collections.Generic.List<TaskFile>)(o));
                    if ((a_101_0 != null)) {
                        int ia_101_0 = 0;
                        for (int ca_101_0 = ((System.Collections.Generic.List<TaskFile>)(a_101_0)).Count; (ia_101_0 < ca_101_0); ia_101_0 = (ia_101_0 + 1)) {
                            this.Write41_TaskFile("TaskFile", "", ((TaskFile)(((System.Collections.Generic.List<TaskFile>)(a_101_0))[ia_101_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<TaskReport>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfTaskReport", "");
                    System.Collections.Generic.List<TaskReport> a_102_0 = ((System.Collections.Generic.List<TaskReport>)(o));
                    if ((a_102_0 != null)) {
                        int ia_102_0 = 0;
                        for (int ca_102_0 = ((System.Collections.Generic.List<TaskReport>)(a_102_0)).Count; (ia_102_0 < ca_102_0); ia_102_0 = (ia_102_0 + 1)) {
                            // Items in a standalone TaskReport list are named Report, matching the
                            // element name inside a Task.
                            this.Write39_TaskReport("Report", "", ((TaskReport)(((System.Collections.Generic.List<TaskReport>)(a_102_0))[ia_102_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<TaskParameter>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfTaskParameter", "");
                    System.Collections.Generic.List<TaskParameter> a_103_0 = ((System.Collections.Generic.List<TaskParameter>)(o));
                    if ((a_103_0 != null)) {
                        int ia_103_0 = 0;
                        for (int ca_103_0 = ((System.Collections.Generic.List<TaskParameter>)(a_103_0)).Count; (ia_103_0 < ca_103_0); ia_103_0 = (ia_103_0 + 1)) {
                            this.Write42_TaskParameter("TaskParameter", "", ((TaskParameter)(((System.Collections.Generic.List<TaskParameter>)(a_103_0))[ia_103_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(TaskStatus))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("TaskStatus", "");
                    this.Writer.WriteString(this.Write43_TaskStatus(((TaskStatus)(o))));
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<Language>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfLanguage", "");
                    System.Collections.Generic.List<Language> a_106_0 = ((System.Collections.Generic.List<Language>)(o));
                    if ((a_106_0 != null)) {
                        int ia_106_0 = 0;
                        for (int ca_106_0 = ((System.Collections.Generic.List<Language>)(a_106_0)).Count; (ia_106_0 < ca_106_0); ia_106_0 = (ia_106_0 + 1)) {
                            // Items in a standalone language list are named TargetLanguage, the
                            // same name the Project writer uses for its target languages.
                            this.Write4_Language("TargetLanguage", "", ((Language)(((System.Collections.Generic.List<Language>)(a_106_0))[ia_106_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<PhysicalTranslationMemory>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfPhysicalTranslationMemory", "");
                    System.Collections.Generic.List<PhysicalTranslationMemory> a_107_0 = ((System.Collections.Generic.List<PhysicalTranslationMemory>)(o));
                    if ((a_107_0 != null)) {
                        int ia_107_0 = 0;
                        for (int ca_107_0 = ((System.Collections.Generic.List<PhysicalTranslationMemory>)(a_107_0)).Count; (ia_107_0 < ca_107_0); ia_107_0 = (ia_107_0 + 1)) {
                            this.Write18_PhysicalTranslationMemory("PhysicalTranslationMemory", "", ((PhysicalTranslationMemory)(((System.Collections.Generic.List<PhysicalTranslationMemory>)(a_107_0))[ia_107_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<Termbase>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfTermbase", "");
                    System.Collections.Generic.List<Termbase> a_108_0 = ((System.Collections.Generic.List<Termbase>)(o));
                    if ((a_108_0 != null)) {
                        int ia_108_0 = 0;
                        for (int ca_108_0 = ((System.Collections.Generic.List<Termbase>)(a_108_0)).Count; (ia_108_0 < ca_108_0); ia_108_0 = (ia_108_0 + 1)) {
                            this.Write35_Termbase("Termbase", "", ((Termbase)(((System.Collections.Generic.List<Termbase>)(a_108_0))[ia_108_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<LanguageIndexPair>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfLanguageIndexPair", "");
                    System.Collections.Generic.List<LanguageIndexPair> a_109_0 = ((System.Collections.Generic.List<LanguageIndexPair>)(o));
                    if ((a_109_0 != null)) {
                        int ia_109_0 = 0;
                        for (int ca_109_0 = ((System.Collections.Generic.List<LanguageIndexPair>)(a_109_0)).Count; (ia_109_0 < ca_109_0); ia_109_0 = (ia_109_0 + 1)) {
                            // Items in a standalone LanguageIndexPair list are named Mappings,
                            // matching the Project's MasterTermbaseIndexes section.
                            this.Write28_LanguageIndexPair("Mappings", "", ((LanguageIndexPair)(((System.Collections.Generic.List<LanguageIndexPair>)(a_109_0))[ia_109_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<SettingsGroup>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfSettingsGroup", "");
                    System.Collections.Generic.List<SettingsGroup> a_110_0 = ((System.Collections.Generic.List<SettingsGroup>)(o));
                    if ((a_110_0 != null)) {
                        int ia_110_0 = 0;
                        for (int ca_110_0 = ((System.Collections.Generic.List<SettingsGroup>)(a_110_0)).Count; (ia_110_0 < ca_110_0); ia_110_0 = (ia_110_0 + 1)) {
                            this.Write20_SettingsGroup("SettingsGroup", "", ((SettingsGroup)(((System.Collections.Generic.List<SettingsGroup>)(a_110_0))[ia_110_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<ProjectFile>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfProjectFile", "");
                    System.Collections.Generic.List<ProjectFile> a_111_0 = ((System.Collections.Generic.List<ProjectFile>)(o));
                    if ((a_111_0 != null)) {
                        int ia_111_0 = 0;
                        for (int ca_111_0 = ((System.Collections.Generic.List<ProjectFile>)(a_111_0)).Count; (ia_111_0 < ca_111_0); ia_111_0 = (ia_111_0 + 1)) {
                            this.Write11_ProjectFile("ProjectFile", "", ((ProjectFile)(((System.Collections.Generic.List<ProjectFile>)(a_111_0))[ia_111_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<Task>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfTask", "");
                    System.Collections.Generic.List<Task> a_112_0 = ((System.Collections.Generic.List<Task>)(o));
                    if ((a_112_0 != null)) {
                        int ia_112_0 = 0;
                        for (int ca_112_0 = ((System.Collections.Generic.List<Task>)(a_112_0)).Count; (ia_112_0 < ca_112_0); ia_112_0 = (ia_112_0 + 1)) {
                            this.Write44_Task("Task", "", ((Task)(((System.Collections.Generic.List<Task>)(a_112_0))[ia_112_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<FileTypeInformation>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfFileTypeInformation", "");
                    System.Collections.Generic.List<FileTypeInformation> a_113_0 = ((System.Collections.Generic.List<FileTypeInformation>)(o));
                    if ((a_113_0 != null)) {
                        int ia_113_0 = 0;
                        for (int ca_113_0 = ((System.Collections.Generic.List<FileTypeInformation>)(a_113_0)).Count; (ia_113_0 < ca_113_0); ia_113_0 = (ia_113_0 + 1)) {
                            this.Write37_FileTypeInformation("FileTypeInformation", "", ((FileTypeInformation)(((System.Collections.Generic.List<FileTypeInformation>)(a_113_0))[ia_113_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(PackageStatus))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("PackageStatus", "");
                    this.Writer.WriteString(this.Write47_PackageStatus(((PackageStatus)(o))));
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<LanguageFileRef>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfLanguageFileRef", "");
                    System.Collections.Generic.List<LanguageFileRef> a_116_0 = ((System.Collections.Generic.List<LanguageFileRef>)(o));
                    if ((a_116_0 != null)) {
                        int ia_116_0 = 0;
                        for (int ca_116_0 = ((System.Collections.Generic.List<LanguageFileRef>)(a_116_0)).Count; (ia_116_0 < ca_116_0); ia_116_0 = (ia_116_0 + 1)) {
                            this.Write48_LanguageFileRef("LanguageFileRef", "", ((LanguageFileRef)(((System.Collections.Generic.List<LanguageFileRef>)(a_116_0))[ia_116_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<ProjectPackageCreation>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfProjectPackageCreation", "");
                    System.Collections.Generic.List<ProjectPackageCreation> a_117_0 = ((System.Collections.Generic.List<ProjectPackageCreation>)(o));
                    if ((a_117_0 != null)) {
                        int ia_117_0 = 0;
                        for (int ca_117_0 = ((System.Collections.Generic.List<ProjectPackageCreation>)(a_117_0)).Count; (ia_117_0 < ca_117_0); ia_117_0 = (ia_117_0 + 1)) {
                            this.Write55_ProjectPackageCreation("ProjectPackageCreation", "", ((ProjectPackageCreation)(((System.Collections.Generic.List<ProjectPackageCreation>)(a_117_0))[ia_117_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<ProjectPackageImport>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfProjectPackageImport", "");
                    System.Collections.Generic.List<ProjectPackageImport> a_118_0 = ((System.Collections.Generic.List<ProjectPackageImport>)(o));
                    if ((a_118_0 != null)) {
                        int ia_118_0 = 0;
                        for (int ca_118_0 = ((System.Collections.Generic.List<ProjectPackageImport>)(a_118_0)).Count; (ia_118_0 < ca_118_0); ia_118_0 = (ia_118_0 + 1)) {
                            this.Write51_ProjectPackageImport("ProjectPackageImport", "", ((ProjectPackageImport)(((System.Collections.Generic.List<ProjectPackageImport>)(a_118_0))[ia_118_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<ReturnPackageCreation>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfReturnPackageCreation", "");
                    System.Collections.Generic.List<ReturnPackageCreation> a_119_0 = ((System.Collections.Generic.List<ReturnPackageCreation>)(o));
                    if ((a_119_0 != null)) {
                        int ia_119_0 = 0;
                        for (int ca_119_0 = ((System.Collections.Generic.List<ReturnPackageCreation>)(a_119_0)).Count; (ia_119_0 < ca_119_0); ia_119_0 = (ia_119_0 + 1)) {
                            this.Write52_ReturnPackageCreation("ReturnPackageCreation", "", ((ReturnPackageCreation)(((System.Collections.Generic.List<ReturnPackageCreation>)(a_119_0))[ia_119_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<ReturnPackageImport>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfReturnPackageImport", "");
                    System.Collections.Generic.List<ReturnPackageImport> a_120_0 = ((System.Collections.Generic.List<ReturnPackageImport>)(o));
                    if ((a_120_0 != null)) {
                        int ia_120_0 = 0;
                        for (int ca_120_0 = ((System.Collections.Generic.List<ReturnPackageImport>)(a_120_0)).Count; (ia_120_0 < ca_120_0); ia_120_0 = (ia_120_0 + 1)) {
                            this.Write49_ReturnPackageImport("ReturnPackageImport", "", ((ReturnPackageImport)(((System.Collections.Generic.List<ReturnPackageImport>)(a_120_0))[ia_120_0])), false, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(int[]))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfInt", "");
                    int[] a_121_0 = ((int[])(o));
                    if ((a_121_0 != null)) {
                        for (int ia_121_0 = 0; (ia_121_0 < a_121_0.Length); ia_121_0 = (ia_121_0 + 1)) {
                            // XmlConvert output for an int holds only digits and an optional minus
                            // sign, so the raw writer can skip escaping. For example, the values 3
                            // and -1 become the int elements 3 and -1.
                            this.WriteElementStringRaw("int", "", System.Xml.XmlConvert.ToString(((int)(a_121_0[ia_121_0]))));
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else if ((t == typeof(System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation>))) {
                    this.Writer.WriteStartElement(n, ns);
                    this.WriteXsiType("ArrayOfProjectTranslationMemoryLocation", "");
                    System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation> a_122_0 = ((System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation>)(o));
                    if ((a_122_0 != null)) {
                        int ia_122_0 = 0;
                        for (int ca_122_0 = ((System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation>)(a_122_0)).Count; (ia_122_0 < ca_122_0); ia_122_0 = (ia_122_0 + 1)) {
                            // This branch passes isNullable true, so a null entry becomes an
                            // element marked xsi:nil instead of being dropped; a list holding one
                            // location and one null yields two ProjectTranslationMemoryLocation
                            // elements.
                            this.Write58_Item("ProjectTranslationMemoryLocation", "", ((Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation)(((System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation>)(a_122_0))[ia_122_0])), true, false);
                        }
                    }
                    this.Writer.WriteEndElement();
                    return;
                }
                else {
                    // Every runtime type not matched above, such as string, int, bool or DateTime,
                    // goes to WriteTypedPrimitive, which writes the value with an xsi:type naming
                    // its XML Schema type; for instance the string "abc" becomes a Value element
                    // typed as a string with the text abc. A type it cannot represent raises an
                    // exception there.
                    this.WriteTypedPrimitive(n, ns, o, true);
                    return;
                }
            }
            // Reached for a plain object, or when the caller passed needType true: an element with
            // no attributes and no content. Registering o here keeps circular-reference checks in
            // place even for this empty element.
            this.WriteStartElement(n, ns, o, false, null);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a translation memory location using child elements rather than attributes:
        /// TargetLcid as a number and TranslationMemoryFolder as text. It is called with isNullable
        /// true from the location lists, so a null location becomes a nil element there.
        /// </summary>
        private void Write58_Item(string n, string ns, Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("ProjectTranslationMemoryLocation", "");
            }
            // The int is written through the raw writer because its XmlConvert form needs no
            // escaping; it is always present, so a location always has a TargetLcid element.
            this.WriteElementStringRaw("TargetLcid", "", System.Xml.XmlConvert.ToString(((int)(o.@TargetLcid))));
            // A null folder writes no TranslationMemoryFolder element; an empty string writes an
            // empty one.
            this.WriteElementString("TranslationMemoryFolder", "", ((string)(o.@TranslationMemoryFolder)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one project file: identity, path and type attributes, the role enum, Guid links
        /// to a parent project file and a file type, the name, then its language files and previous
        /// bilingual files as two wrapped lists. A parent is linked by Guid, so nested project
        /// files do not nest in the XML.
        /// </summary>
        private void Write11_ProjectFile(string n, string ns, ProjectFile o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ProjectFile))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("ProjectFile", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("Path", "", ((string)(o.@Path)));
            this.WriteAttribute("Type", "", ((string)(o.@Type)));
            // The role text comes from Write10_FileRole; an unnamed role throws after this
            // element's start tag is out.
            this.WriteAttribute("Role", "", this.Write10_FileRole(o.@Role));
            this.WriteAttribute("ParentProjectFileGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@ParentProjectFileGuid))));
            // Points to a FileTypeInformation element in the Project's FileTypes list by Guid.
            this.WriteAttribute("FileTypeInformationGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@FileTypeInformationGuid))));
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            // Each language file carries its own versions and word counts, so this loop produces
            // most of a project file's content.
            System.Collections.Generic.List<LanguageFile> a_10_0 = ((System.Collections.Generic.List<LanguageFile>)(o.@LanguageFiles));
            if ((a_10_0 != null)) {
                this.WriteStartElement("LanguageFiles", "", null, false);
                int ia_10_0 = 0;
                for (int ca_10_0 = ((System.Collections.Generic.List<LanguageFile>)(a_10_0)).Count; (ia_10_0 < ca_10_0); ia_10_0 = (ia_10_0 + 1)) {
                    this.Write8_LanguageFile("LanguageFile", "", ((LanguageFile)(((System.Collections.Generic.List<LanguageFile>)(a_10_0))[ia_10_0])), false, false);
                }
                this.WriteEndElement();
            }
            // Previous bilingual files are listed after the language files; both lists follow the
            // null, empty and filled rule.
            System.Collections.Generic.List<PreviousBilingualFile> a_13_0 = ((System.Collections.Generic.List<PreviousBilingualFile>)(o.@PreviousBilingualFiles));
            if ((a_13_0 != null)) {
                this.WriteStartElement("PreviousBilingualFiles", "", null, false);
                int ia_13_0 = 0;
                for (int ca_13_0 = ((System.Collections.Generic.List<PreviousBilingualFile>)(a_13_0)).Count; (ia_13_0 < ca_13_0); ia_13_0 = (ia_13_0 + 1)) {
                    this.Write9_PreviousBilingualFile("PreviousBilingualFile", "", ((PreviousBilingualFile)(((System.Collections.Generic.List<PreviousBilingualFile>)(a_13_0))[ia_13_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a previous bilingual file: a Guid under the attribute name TargetLanguage, the
        /// physical path and a reviewed flag. It writes no child elements.
        /// </summary>
        private void Write9_PreviousBilingualFile(string n, string ns, PreviousBilingualFile o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(PreviousBilingualFile))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("PreviousBilingualFile", "");
            }
            this.WriteAttribute("TargetLanguage", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@TargetLanguage))));
            this.WriteAttribute("PhysicalPath", "", ((string)(o.@PhysicalPath)));
            // Always written as "true" or "false"; there is no Specified flag for this boolean.
            this.WriteAttribute("IsReviewed", "", System.Xml.XmlConvert.ToString(((bool)(o.@IsReviewed))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one language file. It has three always-present Guid attributes, eight optional
        /// timestamps each guarded by its own Specified flag, two status and package Guids, the
        /// checked-out owner and a release flag, then the file versions and the word counts as
        /// child elements. For example, if only DueDateSpecified is true, DueDate is the only
        /// timestamp attribute written.
        /// </summary>
        private void Write8_LanguageFile(string n, string ns, LanguageFile o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LanguageFile))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("LanguageFile", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            // The settings group is linked by Guid; the group itself is written in the Project's
            // SettingsGroups section.
            this.WriteAttribute("SettingsGroupGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@SettingsGroupGuid))));
            // Each optional timestamp follows the same rule: written only when its Specified flag
            // is true, and its value is ignored otherwise.
            if ((true == o.@LastProjectPackageImportedAtSpecified)) {
                this.WriteAttribute("LastProjectPackageImportedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@LastProjectPackageImportedAt))));
            }
            if ((true == o.@LastReturnPackageCreatedAtSpecified)) {
                this.WriteAttribute("LastReturnPackageCreatedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@LastReturnPackageCreatedAt))));
            }
            if ((true == o.@LastProjectPackageCreatedAtSpecified)) {
                this.WriteAttribute("LastProjectPackageCreatedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@LastProjectPackageCreatedAt))));
            }
            if ((true == o.@LastReturnPackageImportedAtSpecified)) {
                this.WriteAttribute("LastReturnPackageImportedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@LastReturnPackageImportedAt))));
            }
            // This Guid is always written, even when there is no current project package.
            this.WriteAttribute("CurrentProjectPackageTargetFileStatusGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@CurrentProjectPackageTargetFileStatusGuid))));
            // The due date of the current package is optional and independent of the file's own
            // DueDate below.
            if ((true == o.@CurrentProjectPackageDueDateSpecified)) {
                this.WriteAttribute("CurrentProjectPackageDueDate", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@CurrentProjectPackageDueDate))));
            }
            this.WriteAttribute("CurrentProjectPackageGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@CurrentProjectPackageGuid))));
            if ((true == o.@DueDateSpecified)) {
                this.WriteAttribute("DueDate", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@DueDate))));
            }
            if ((true == o.@LastReturnPackageFileTimeStampSpecified)) {
                this.WriteAttribute("LastReturnPackageFileTimeStamp", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@LastReturnPackageFileTimeStamp))));
            }
            // The language is stored as a Guid, not as a nested Language element.
            this.WriteAttribute("Language", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Language))));
            this.WriteAttribute("TargetFileStatusGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@TargetFileStatusGuid))));
            if ((true == o.@LastWordCountFileTimeStampSpecified)) {
                this.WriteAttribute("LastWordCountFileTimeStamp", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@LastWordCountFileTimeStamp))));
            }
            // A null CheckedOutTo writes no attribute, so a file that is not checked out has no
            // such attribute at all.
            this.WriteAttribute("CheckedOutTo", "", ((string)(o.@CheckedOutTo)));
            // The last attribute; all attributes have to come before the FileVersions list starts.
            this.WriteAttribute("IsReleasingOwnership", "", System.Xml.XmlConvert.ToString(((bool)(o.@IsReleasingOwnership))));
            // Versions are listed under FileVersions, each with its own list of statuses.
            System.Collections.Generic.List<FileVersion> a_25_0 = ((System.Collections.Generic.List<FileVersion>)(o.@FileVersions));
            if ((a_25_0 != null)) {
                this.WriteStartElement("FileVersions", "", null, false);
                int ia_25_0 = 0;
                for (int ca_25_0 = ((System.Collections.Generic.List<FileVersion>)(a_25_0)).Count; (ia_25_0 < ca_25_0); ia_25_0 = (ia_25_0 + 1)) {
                    this.Write7_FileVersion("FileVersion", "", ((FileVersion)(((System.Collections.Generic.List<FileVersion>)(a_25_0))[ia_25_0])), false, false);
                }
                this.WriteEndElement();
            }
            // Word counts are written after the versions as one nested element; a null
            // WordCountInformation writes nothing.
            this.Write3_WordCountInformation("WordCountInformation", "", ((WordCountInformation)(o.@WordCountInformation)), false, false);
            if ((o.@LastProjectPackageImportedAtSpecified == false)) {
            }
            if ((o.@LastReturnPackageCreatedAtSpecified == false)) {
            }
            if ((o.@LastProjectPackageCreatedAtSpecified == false)) {
            }
            if ((o.@LastReturnPackageImportedAtSpecified == false)) {
            }
            if ((o.@CurrentProjectPackageDueDateSpecified == false)) {
            }
            if ((o.@DueDateSpecified == false)) {
            }
            if ((o.@LastReturnPackageFileTimeStampSpecified == false)) {
            }
            if ((o.@LastWordCountFileTimeStampSpecified == false)) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes word-count figures as ten integer attributes. The values are written exactly as
        /// stored; this method does not compute Total from the other figures.
        /// </summary>
        private void Write3_WordCountInformation(string n, string ns, WordCountInformation o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(WordCountInformation))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("WordCountInformation", "");
            }
            // Every figure is written even when it is zero, because int values have no null state;
            // XmlConvert formats them culture-independently.
            this.WriteAttribute("MatchesContextTm", "", System.Xml.XmlConvert.ToString(((int)(o.@MatchesContextTm))));
            this.WriteAttribute("Matches100", "", System.Xml.XmlConvert.ToString(((int)(o.@Matches100))));
            this.WriteAttribute("MatchesFuzzy1", "", System.Xml.XmlConvert.ToString(((int)(o.@MatchesFuzzy1))));
            this.WriteAttribute("MatchesFuzzy2", "", System.Xml.XmlConvert.ToString(((int)(o.@MatchesFuzzy2))));
            this.WriteAttribute("MatchesFuzzy3", "", System.Xml.XmlConvert.ToString(((int)(o.@MatchesFuzzy3))));
            this.WriteAttribute("MatchesFuzzy4", "", System.Xml.XmlConvert.ToString(((int)(o.@MatchesFuzzy4))));
            this.WriteAttribute("NoMatches", "", System.Xml.XmlConvert.ToString(((int)(o.@NoMatches))));
            this.WriteAttribute("Repetitions", "", System.Xml.XmlConvert.ToString(((int)(o.@Repetitions))));
            this.WriteAttribute("Total", "", System.Xml.XmlConvert.ToString(((int)(o.@Total))));
            this.WriteAttribute("Untranslated", "", System.Xml.XmlConvert.ToString(((int)(o.@Untranslated))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one file version: identity, author, comment, two timestamps, size, version
        /// number, path and file name, then the version's status history as a Statuses list.
        /// </summary>
        private void Write7_FileVersion(string n, string ns, FileVersion o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(FileVersion))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("FileVersion", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("CreatedBy", "", ((string)(o.@CreatedBy)));
            this.WriteAttribute("Comment", "", ((string)(o.@Comment)));
            // Both timestamps are always written; they have no Specified flags, unlike the
            // optional dates of a language file.
            this.WriteAttribute("FileTimeStamp", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@FileTimeStamp))));
            this.WriteAttribute("CreatedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@CreatedAt))));
            // Size is a long, so files larger than the int range are written correctly, for
            // example "5000000000".
            this.WriteAttribute("Size", "", System.Xml.XmlConvert.ToString(((long)(o.@Size))));
            this.WriteAttribute("VersionNumber", "", System.Xml.XmlConvert.ToString(((int)(o.@VersionNumber))));
            this.WriteAttribute("PhysicalPath", "", ((string)(o.@PhysicalPath)));
            this.WriteAttribute("FileName", "", ((string)(o.@FileName)));
            // Statuses lists the FileVersionStatus records in list order; null entries are
            // skipped.
            System.Collections.Generic.List<FileVersionStatus> a_15_0 = ((System.Collections.Generic.List<FileVersionStatus>)(o.@Statuses));
            if ((a_15_0 != null)) {
                this.WriteStartElement("Statuses", "", null, false);
                int ia_15_0 = 0;
                for (int ca_15_0 = ((System.Collections.Generic.List<FileVersionStatus>)(a_15_0)).Count; (ia_15_0 < ca_15_0); ia_15_0 = (ia_15_0 + 1)) {
                    this.Write6_FileVersionStatus("FileVersionStatus", "", ((FileVersionStatus)(((System.Collections.Generic.List<FileVersionStatus>)(a_15_0))[ia_15_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one status entry of a file version: the status Guid and the date it applies from,
        /// both always written.
        /// </summary>
        private void Write6_FileVersionStatus(string n, string ns, FileVersionStatus o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(FileVersionStatus))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("FileVersionStatus", "");
            }
            this.WriteAttribute("FileStatusGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@FileStatusGuid))));
            // The date has no Specified flag and is always written, formatted as xs:dateTime.
            this.WriteAttribute("Date", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@Date))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Converts a file role to its member name, in the same way as the other enum mappings; the
        /// five named members map to their own names and any other value throws with its number and
        /// the enum's full name.
        /// </summary>
        private string Write10_FileRole(FileRole v) {
            string s = default(string);
            switch (v) {
                case FileRole.Unknown:
                    s = "Unknown";
                    break;
                case FileRole.Translatable:
                    s = "Translatable";
                    break;
                case FileRole.Localizable:
                    s = "Localizable";
                    break;
                case FileRole.Reference:
                    s = "Reference";
                    break;
                case FileRole.Auxiliary:
                    s = "Auxiliary";
                    break;
                // Reached only for a value that is not one of the five named members.
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.FileRole");
            }
            return s;
        }
        
        /// <summary>
        /// Writes a settings group: Guid, ExternalId and Name attributes, then its Setting items as
        /// direct children. Unlike every other list in this class there is no wrapper element, so a
        /// null list and an empty list give the same output: a SettingsGroup element with no
        /// children.
        /// </summary>
        private void Write20_SettingsGroup(string n, string ns, SettingsGroup o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(SettingsGroup))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("SettingsGroup", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            // No wrapper is opened before this loop, so each Setting element sits directly inside
            // SettingsGroup.
            System.Collections.Generic.List<Setting> a_3_0 = ((System.Collections.Generic.List<Setting>)(o.@Setting));
            if ((a_3_0 != null)) {
                int ia_3_0 = 0;
                for (int ca_3_0 = ((System.Collections.Generic.List<Setting>)(a_3_0)).Count; (ia_3_0 < ca_3_0); ia_3_0 = (ia_3_0 + 1)) {
                    // Null entries are skipped, as isNullable is false.
                    this.Write19_Setting("Setting", "", ((Setting)(((System.Collections.Generic.List<Setting>)(a_3_0))[ia_3_0])), false, false);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one setting: its Name attribute and then an arbitrary XML node held in Any as its
        /// only child. The setting's value is therefore free-form XML, not a typed field.
        /// </summary>
        private void Write19_Setting(string n, string ns, Setting o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Setting))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("Setting", "");
            }
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            if (((o.@Any != null) 
                        || (o.@Any == null))) {
                // The node is copied into the output under its own name; a null node with
                // isNullable false writes nothing, leaving an empty Setting element.
                this.WriteElementLiteral(((System.Xml.XmlNode)(o.@Any)), "", null, false, true);
            }
            else {
                throw this.CreateInvalidAnyTypeException(((object)(o.@Any)));
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a language-to-index mapping: Guid and ExternalId attributes, then a full nested
        /// Language element and an IndexName text element.
        /// </summary>
        private void Write28_LanguageIndexPair(string n, string ns, LanguageIndexPair o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LanguageIndexPair))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("LanguageIndexPair", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            // The language is written as a complete nested element, word counts included, rather
            // than as a Guid link; a null Language writes no element.
            this.Write4_Language("Language", "", ((Language)(o.@Language)), false, false);
            // A null IndexName writes no element; an empty string writes an empty one.
            this.WriteElementString("IndexName", "", ((string)(o.@IndexName)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a language: Guid, ExternalId and a settings-group Guid, the locale number as
        /// Lcid, then its word counts as a nested element. The element name comes from the caller,
        /// so the same layout appears as SourceLanguage, TargetLanguage or Language.
        /// </summary>
        private void Write4_Language(string n, string ns, Language o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Language))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("Language", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("SettingsGroupGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@SettingsGroupGuid))));
            // The locale identifier is written as a plain integer, formatted
            // culture-independently.
            this.WriteAttribute("Lcid", "", System.Xml.XmlConvert.ToString(((int)(o.@Lcid))));
            // Word counts are nested inside the language element; a null WordCountInformation
            // writes no element.
            this.Write3_WordCountInformation("WordCountInformation", "", ((WordCountInformation)(o.@WordCountInformation)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a termbase: Guid, ExternalId and Name attributes, then the server that hosts it
        /// as a nested TermbaseServer element.
        /// </summary>
        private void Write35_Termbase(string n, string ns, Termbase o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Termbase))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("Termbase", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            // The server is nested, not linked by Guid, so the same server object under two
            // termbases is written in full twice. That is allowed, because each copy is closed
            // before the next one opens.
            this.Write34_TermbaseServer("TermbaseServer", "", ((TermbaseServer)(o.@TermbaseServer)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a termbase server: identity, default-profile Guid and Name, then its connection
        /// profiles in a Profiles wrapper whose items are named Profile.
        /// </summary>
        private void Write34_TermbaseServer(string n, string ns, TermbaseServer o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(TermbaseServer))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("TermbaseServer", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            // The default profile is a Guid link to one of the profiles listed below; this writer
            // does not check that such a profile exists.
            this.WriteAttribute("DefaultProfileGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@DefaultProfileGuid))));
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            System.Collections.Generic.List<ServerConnectionProfile> a_5_0 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o.@Profiles));
            if ((a_5_0 != null)) {
                // Items here are named Profile, while TranslationMemoryServer and ServerInfo name
                // theirs ServerConnectionProfile; the same type is written under different names
                // depending on its parent.
                this.WriteStartElement("Profiles", "", null, false);
                int ia_5_0 = 0;
                for (int ca_5_0 = ((System.Collections.Generic.List<ServerConnectionProfile>)(a_5_0)).Count; (ia_5_0 < ca_5_0); ia_5_0 = (ia_5_0 + 1)) {
                    this.Write13_ServerConnectionProfile("Profile", "", ((ServerConnectionProfile)(((System.Collections.Generic.List<ServerConnectionProfile>)(a_5_0))[ia_5_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a server connection profile: Guid, ExternalId, Name, the server type enum, server
        /// address, port number and secure-connection flag, all as attributes with no child
        /// elements.
        /// </summary>
        private void Write13_ServerConnectionProfile(string n, string ns, ServerConnectionProfile o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ServerConnectionProfile))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("ServerConnectionProfile", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            // Server type text comes from Write12_ServerType; an unnamed value throws.
            this.WriteAttribute("Type", "", this.Write12_ServerType(o.@Type));
            this.WriteAttribute("Server", "", ((string)(o.@Server)));
            // The port is written as an integer; this writer does not check its range.
            this.WriteAttribute("Port", "", System.Xml.XmlConvert.ToString(((int)(o.@Port))));
            this.WriteAttribute("UseSecureConnection", "", System.Xml.XmlConvert.ToString(((bool)(o.@UseSecureConnection))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Converts a server type to its member name; the five named members map to their own names
        /// and any other value throws with its number and the enum's full name.
        /// </summary>
        private string Write12_ServerType(ServerType v) {
            string s = default(string);
            switch (v) {
                case ServerType.SynergyServer:
                    s = "SynergyServer";
                    break;
                case ServerType.TranslationMemoryServer:
                    s = "TranslationMemoryServer";
                    break;
                case ServerType.AnywhereTranslationMemoryServer:
                    s = "AnywhereTranslationMemoryServer";
                    break;
                case ServerType.TermbaseServer:
                    s = "TermbaseServer";
                    break;
                case ServerType.AnywhereTermbaseServer:
                    s = "AnywhereTermbaseServer";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.ServerType");
            }
            return s;
        }
        
        /// <summary>
        /// Writes a physical translation memory: identity, location fields, a loaded flag, name,
        /// target language Guid and memory type as attributes, then its server as a nested element
        /// and its attributes and text fields as two wrapped lists.
        /// </summary>
        private void Write18_PhysicalTranslationMemory(string n, string ns, PhysicalTranslationMemory o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(PhysicalTranslationMemory))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("PhysicalTranslationMemory", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("Path", "", ((string)(o.@Path)));
            this.WriteAttribute("DatabaseServerName", "", ((string)(o.@DatabaseServerName)));
            this.WriteAttribute("Container", "", ((string)(o.@Container)));
            // The loaded flag is always written as "true" or "false".
            this.WriteAttribute("Loaded", "", System.Xml.XmlConvert.ToString(((bool)(o.@Loaded))));
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            this.WriteAttribute("TargetLanguage", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@TargetLanguage))));
            // Memory type text is File or Server, from Write17_PhysicalTranslationMemoryType.
            this.WriteAttribute("Type", "", this.Write17_PhysicalTranslationMemoryType(o.@Type));
            // The server is nested in full; a null TranslationMemoryServer writes no element.
            this.Write14_TranslationMemoryServer("TranslationMemoryServer", "", ((TranslationMemoryServer)(o.@TranslationMemoryServer)), false, false);
            // The wrapper Attributes holds items of the model's own Attribute type, each with a
            // name and a list of values; these are child elements, not XML attributes.
            System.Collections.Generic.List<Attribute> a_13_0 = ((System.Collections.Generic.List<Attribute>)(o.@Attributes));
            if ((a_13_0 != null)) {
                this.WriteStartElement("Attributes", "", null, false);
                int ia_13_0 = 0;
                for (int ca_13_0 = ((System.Collections.Generic.List<Attribute>)(a_13_0)).Count; (ia_13_0 < ca_13_0); ia_13_0 = (ia_13_0 + 1)) {
                    this.Write15_Attribute("Attribute", "", ((Attribute)(((System.Collections.Generic.List<Attribute>)(a_13_0))[ia_13_0])), false, false);
                }
                this.WriteEndElement();
            }
            // Text fields are written under TextFields; each item holds only a name.
            System.Collections.Generic.List<TextField> a_15_0 = ((System.Collections.Generic.List<TextField>)(o.@TextFields));
            if ((a_15_0 != null)) {
                this.WriteStartElement("TextFields", "", null, false);
                int ia_15_0 = 0;
                for (int ca_15_0 = ((System.Collections.Generic.List<TextField>)(a_15_0)).Count; (ia_15_0 < ca_15_0); ia_15_0 = (ia_15_0 + 1)) {
                    this.Write16_TextField("TextField", "", ((TextField)(((System.Collections.Generic.List<TextField>)(a_15_0))[ia_15_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a text field definition, which consists of a Name attribute only; a null name
        /// leaves an empty TextField element.
        /// </summary>
        private void Write16_TextField(string n, string ns, TextField o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(TextField))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("TextField", "");
            }
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a named attribute definition and its allowed values. The name is an XML attribute
        /// and the values are Value elements inside a Values wrapper.
        /// </summary>
        private void Write15_Attribute(string n, string ns, Attribute o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Attribute))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("Attribute", "");
            }
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            // A null Values list omits the wrapper; an empty list writes an empty Values element;
            // null strings in the list write no Value element.
            System.Collections.Generic.List<string> a_3_0 = ((System.Collections.Generic.List<string>)(o.@Values));
            if ((a_3_0 != null)) {
                this.WriteStartElement("Values", "", null, false);
                int ia_3_0 = 0;
                for (int ca_3_0 = ((System.Collections.Generic.List<string>)(a_3_0)).Count; (ia_3_0 < ca_3_0); ia_3_0 = (ia_3_0 + 1)) {
                    this.WriteElementString("Value", "", ((string)(((System.Collections.Generic.List<string>)(a_3_0))[ia_3_0])));
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a translation memory server: identity, default-profile Guid and Name, then its
        /// connection profiles in a ServerConnectionProfiles wrapper.
        /// </summary>
        private void Write14_TranslationMemoryServer(string n, string ns, TranslationMemoryServer o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(TranslationMemoryServer))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("TranslationMemoryServer", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("DefaultServerConnectionProfileGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@DefaultServerConnectionProfileGuid))));
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            System.Collections.Generic.List<ServerConnectionProfile> a_5_0 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o.@ServerConnectionProfiles));
            if ((a_5_0 != null)) {
                this.WriteStartElement("ServerConnectionProfiles", "", null, false);
                int ia_5_0 = 0;
                for (int ca_5_0 = ((System.Collections.Generic.List<ServerConnectionProfile>)(a_5_0)).Count; (ia_5_0 < ca_5_0); ia_5_0 = (ia_5_0 + 1)) {
                    // Items here use the element name ServerConnectionProfile, unlike the Profile
                    // name under a termbase server.
                    this.Write13_ServerConnectionProfile("ServerConnectionProfile", "", ((ServerConnectionProfile)(((System.Collections.Generic.List<ServerConnectionProfile>)(a_5_0))[ia_5_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Converts a memory type to File or Server; any other value throws with its number and the
        /// enum's full name.
        /// </summary>
        private string Write17_PhysicalTranslationMemoryType(PhysicalTranslationMemoryType v) {
            string s = default(string);
            switch (v) {
                case PhysicalTranslationMemoryType.File:
                    s = "File";
                    break;
                case PhysicalTranslationMemoryType.Server:
                    s = "Server";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.PhysicalTranslationMemoryType");
            }
            return s;
        }
        
        /// <summary>
        /// Converts a task status to its member name; the ten named members map to their own names,
        /// so for example TaskStatus.PartiallyCompleted becomes "PartiallyCompleted", and any other
        /// value throws.
        /// </summary>
        private string Write43_TaskStatus(TaskStatus v) {
            string s = default(string);
            switch (v) {
                case TaskStatus.Created:
                    s = "Created";
                    break;
                case TaskStatus.Assigned:
                    s = "Assigned";
                    break;
                case TaskStatus.Started:
                    s = "Started";
                    break;
                case TaskStatus.Rejected:
                    s = "Rejected";
                    break;
                case TaskStatus.Completed:
                    s = "Completed";
                    break;
                case TaskStatus.PartiallyCompleted:
                    s = "PartiallyCompleted";
                    break;
                case TaskStatus.Failed:
                    s = "Failed";
                    break;
                case TaskStatus.Cancelling:
                    s = "Cancelling";
                    break;
                case TaskStatus.CancellingRollback:
                    s = "CancellingRollback";
                    break;
                case TaskStatus.Cancelled:
                    s = "Cancelled";
                    break;
                // Values outside the ten named members end here.
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.TaskStatus");
            }
            return s;
        }
        
        /// <summary>
        /// Writes a task report: identity, the language Guid, the report's path and a comment, all
        /// as attributes with no child elements.
        /// </summary>
        private void Write39_TaskReport(string n, string ns, TaskReport o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(TaskReport))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("TaskReport", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            // The language is a Guid link, always written.
            this.WriteAttribute("Language", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Language))));
            this.WriteAttribute("PhysicalPath", "", ((string)(o.@PhysicalPath)));
            this.WriteAttribute("Comment", "", ((string)(o.@Comment)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one file entry of a task: links to the project file and language file by Guid,
        /// the purpose enum, a completed flag and a result string.
        /// </summary>
        private void Write41_TaskFile(string n, string ns, TaskFile o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(TaskFile))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("TaskFile", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("ProjectFileGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@ProjectFileGuid))));
            this.WriteAttribute("LanguageFileGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@LanguageFileGuid))));
            // The purpose text comes from Write40_TaskFilePurpose and is WorkFile or
            // ReferenceFile; any other value throws.
            this.WriteAttribute("Purpose", "", this.Write40_TaskFilePurpose(o.@Purpose));
            // The completed flag is always written as "true" or "false".
            this.WriteAttribute("Completed", "", System.Xml.XmlConvert.ToString(((bool)(o.@Completed))));
            this.WriteAttribute("Result", "", ((string)(o.@Result)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Converts a task file purpose to WorkFile or ReferenceFile, the only two values accepted;
        /// anything else throws with its number and the enum's full name.
        /// </summary>
        private string Write40_TaskFilePurpose(TaskFilePurpose v) {
            string s = default(string);
            switch (v) {
                case TaskFilePurpose.WorkFile:
                    s = "WorkFile";
                    break;
                case TaskFilePurpose.ReferenceFile:
                    s = "ReferenceFile";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.TaskFilePurpose");
            }
            return s;
        }
        
        /// <summary>
        /// Converts a project status to Pending, Started, Completed or Archived; any other value
        /// throws with its number and the enum's full name.
        /// </summary>
        private string Write29_ProjectStatus(ProjectStatus v) {
            string s = default(string);
            switch (v) {
                case ProjectStatus.Pending:
                    s = "Pending";
                    break;
                case ProjectStatus.Started:
                    s = "Started";
                    break;
                case ProjectStatus.Completed:
                    s = "Completed";
                    break;
                case ProjectStatus.Archived:
                    s = "Archived";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.ProjectStatus");
            }
            return s;
        }
        
        /// <summary>
        /// Writes a customer as four attributes: Guid, ExternalId, Name and Email. Null strings are
        /// left out, so a customer without an email address has no Email attribute.
        /// </summary>
        private void Write2_Customer(string n, string ns, Customer o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Customer))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("Customer", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            this.WriteAttribute("Email", "", ((string)(o.@Email)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the shared base fields of items that carry a settings group. With needType false,
        /// a LanguageFile or Language runtime type is handed to its full writer with needType true
        /// instead of being cut down to these three attributes; any other subclass throws. With
        /// needType true only the base fields are written.
        /// </summary>
        private void Write5_GenericItemWithSettings(string n, string ns, GenericItemWithSettings o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(GenericItemWithSettings))) {
                    // For example, a Language passed here with needType false is written by
                    // Write4_Language with an xsi:type of Language, so its Lcid and word counts
                    // are kept.
                    if ((t == typeof(LanguageFile))) {
                        this.Write8_LanguageFile(n, ns, ((LanguageFile)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(Language))) {
                        this.Write4_Language(n, ns, ((Language)(o)), isNullable, true);
                        return;
                    }
                    // A subclass with no branch above is rejected rather than written as the base
                    // type.
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("GenericItemWithSettings", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("SettingsGroupGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@SettingsGroupGuid))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a base task template. With needType false, an AutomaticTaskTemplate runtime type
        /// is handed to its own writer so ImplementationTypeName is kept; any other subclass
        /// throws.
        /// </summary>
        private void Write24_TaskTemplate(string n, string ns, TaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(TaskTemplate))) {
                    // The forwarded call passes needType true, so the automatic template's element
                    // gets an xsi:type attribute that tells a reader its real type.
                    if ((t == typeof(AutomaticTaskTemplate))) {
                        this.Write23_AutomaticTaskTemplate(n, ns, ((AutomaticTaskTemplate)(o)), isNullable, true);
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("TaskTemplate", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            this.WriteAttribute("Description", "", ((string)(o.@Description)));
            this.WriteAttribute("FileStatusAfterCompletionGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@FileStatusAfterCompletionGuid))));
            this.WriteAttribute("WellknownName", "", ((string)(o.@WellknownName)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a project template list entry: identity, the template file path, then general
        /// template information as a nested ProjectTemplateInfo element.
        /// </summary>
        private void Write27_ProjectTemplateListItem(string n, string ns, ProjectTemplateListItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ProjectTemplateListItem))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("ProjectTemplateListItem", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("ProjectTemplateFilePath", "", ((string)(o.@ProjectTemplateFilePath)));
            // A null ProjectTemplateInfo writes no element, since isNullable is false.
            this.Write26_GeneralProjectTemplateInfo("ProjectTemplateInfo", "", ((GeneralProjectTemplateInfo)(o.@ProjectTemplateInfo)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes general template information: name, description, creation time and author.
        /// CreatedAt has no Specified flag, so it is always written.
        /// </summary>
        private void Write26_GeneralProjectTemplateInfo(string n, string ns, GeneralProjectTemplateInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(GeneralProjectTemplateInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("GeneralProjectTemplateInfo", "");
            }
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            this.WriteAttribute("Description", "", ((string)(o.@Description)));
            this.WriteAttribute("CreatedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@CreatedAt))));
            this.WriteAttribute("CreatedBy", "", ((string)(o.@CreatedBy)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a project list entry: identity, the project file path and a nested ProjectInfo
        /// element holding general project information.
        /// </summary>
        private void Write31_ProjectListItem(string n, string ns, ProjectListItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ProjectListItem))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("ProjectListItem", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("ProjectFilePath", "", ((string)(o.@ProjectFilePath)));
            // Uses the same writer as the Project's own GeneralProjectInfo, under the element name
            // ProjectInfo.
            this.Write30_GeneralProjectInfo("ProjectInfo", "", ((GeneralProjectInfo)(o.@ProjectInfo)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes general project information: four optional timestamps, each written only when its
        /// Specified flag is true, plus organisation, status, description, name, import flag,
        /// author and creation time, then the customer as a nested element. CreatedAt is always
        /// written; the other dates are optional.
        /// </summary>
        private void Write30_GeneralProjectInfo(string n, string ns, GeneralProjectInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(GeneralProjectInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("GeneralProjectInfo", "");
            }
            // For example, a project that has started but not finished, with only
            // StartedAtSpecified true, gets a StartedAt attribute and no CompletedAt or
            // ArchivedAt.
            if ((true == o.@CompletedAtSpecified)) {
                this.WriteAttribute("CompletedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@CompletedAt))));
            }
            if ((true == o.@StartedAtSpecified)) {
                this.WriteAttribute("StartedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@StartedAt))));
            }
            if ((true == o.@ArchivedAtSpecified)) {
                this.WriteAttribute("ArchivedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@ArchivedAt))));
            }
            this.WriteAttribute("OrganizationID", "", ((string)(o.@OrganizationID)));
            if ((true == o.@DueDateSpecified)) {
                this.WriteAttribute("DueDate", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@DueDate))));
            }
            // Project status text comes from Write29_ProjectStatus; an unnamed value throws after
            // the start tag is written.
            this.WriteAttribute("Status", "", this.Write29_ProjectStatus(o.@Status));
            this.WriteAttribute("Description", "", ((string)(o.@Description)));
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            // The import flag has no Specified switch and is always written.
            this.WriteAttribute("IsImported", "", System.Xml.XmlConvert.ToString(((bool)(o.@IsImported))));
            this.WriteAttribute("CreatedBy", "", ((string)(o.@CreatedBy)));
            this.WriteAttribute("CreatedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@CreatedAt))));
            // The customer is nested in full; a null Customer writes no element. This has to
            // follow every attribute of this element.
            this.Write2_Customer("Customer", "", ((Customer)(o.@Customer)), false, false);
            if ((o.@CompletedAtSpecified == false)) {
            }
            if ((o.@StartedAtSpecified == false)) {
            }
            if ((o.@ArchivedAtSpecified == false)) {
            }
            if ((o.@DueDateSpecified == false)) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a server list entry: identity, local data folder and the server's details as a
        /// nested ServerInfo element.
        /// </summary>
        private void Write33_ServerListItem(string n, string ns, ServerListItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ServerListItem))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("ServerListItem", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteAttribute("LocalDataFolder", "", ((string)(o.@LocalDataFolder)));
            this.Write32_ServerInfo("ServerInfo", "", ((ServerInfo)(o.@ServerInfo)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes server details: name, default-profile Guid and the connection profiles in a
        /// ServerConnectionProfiles wrapper.
        /// </summary>
        private void Write32_ServerInfo(string n, string ns, ServerInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ServerInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("ServerInfo", "");
            }
            this.WriteAttribute("Name", "", ((string)(o.@Name)));
            this.WriteAttribute("DefaultServerConnectionProfileGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@DefaultServerConnectionProfileGuid))));
            System.Collections.Generic.List<ServerConnectionProfile> a_3_0 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o.@ServerConnectionProfiles));
            if ((a_3_0 != null)) {
                this.WriteStartElement("ServerConnectionProfiles", "", null, false);
                int ia_3_0 = 0;
                for (int ca_3_0 = ((System.Collections.Generic.List<ServerConnectionProfile>)(a_3_0)).Count; (ia_3_0 < ca_3_0); ia_3_0 = (ia_3_0 + 1)) {
                    this.Write13_ServerConnectionProfile("ServerConnectionProfile", "", ((ServerConnectionProfile)(((System.Collections.Generic.List<ServerConnectionProfile>)(a_3_0))[ia_3_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the base identity fields shared by most model types. With needType false, a
        /// runtime type that is one of the listed subclasses is handed to that subclass's full
        /// writer with needType true; an unlisted subclass throws; only an exact GenericItem gets
        /// just Guid and ExternalId here.
        /// </summary>
        private void Write45_GenericItem(string n, string ns, GenericItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                // The checks compare exact types, so their order does not change the result: each
                // runtime type can match at most one branch.
                if ((t != typeof(GenericItem))) {
                    if ((t == typeof(Task))) {
                        this.Write44_Task(n, ns, ((Task)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(TaskFile))) {
                        this.Write41_TaskFile(n, ns, ((TaskFile)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(TaskReport))) {
                        this.Write39_TaskReport(n, ns, ((TaskReport)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(Workflow))) {
                        this.Write38_Workflow(n, ns, ((Workflow)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(FileTypeInformation))) {
                        this.Write37_FileTypeInformation(n, ns, ((FileTypeInformation)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(Termbase))) {
                        this.Write35_Termbase(n, ns, ((Termbase)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(TermbaseServer))) {
                        this.Write34_TermbaseServer(n, ns, ((TermbaseServer)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(ServerListItem))) {
                        this.Write33_ServerListItem(n, ns, ((ServerListItem)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(ProjectListItem))) {
                        this.Write31_ProjectListItem(n, ns, ((ProjectListItem)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(LanguageIndexPair))) {
                        this.Write28_LanguageIndexPair(n, ns, ((LanguageIndexPair)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(ProjectTemplateListItem))) {
                        this.Write27_ProjectTemplateListItem(n, ns, ((ProjectTemplateListItem)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(FileStatus))) {
                        this.Write25_FileStatus(n, ns, ((FileStatus)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(TaskTemplate))) {
                        this.Write24_TaskTemplate(n, ns, ((TaskTemplate)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(AutomaticTaskTemplate))) {
                        this.Write23_AutomaticTaskTemplate(n, ns, ((AutomaticTaskTemplate)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(ComplexTaskTemplate))) {
                        this.Write22_ComplexTaskTemplate(n, ns, ((ComplexTaskTemplate)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(SettingsGroup))) {
                        this.Write20_SettingsGroup(n, ns, ((SettingsGroup)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(ServerConnectionProfile))) {
                        this.Write13_ServerConnectionProfile(n, ns, ((ServerConnectionProfile)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(TranslationMemoryServer))) {
                        this.Write14_TranslationMemoryServer(n, ns, ((TranslationMemoryServer)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(PhysicalTranslationMemory))) {
                        this.Write18_PhysicalTranslationMemory(n, ns, ((PhysicalTranslationMemory)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(FileVersion))) {
                        this.Write7_FileVersion(n, ns, ((FileVersion)(o)), isNullable, true);
                        return;
                    }
                    // A GenericItemWithSettings is matched exactly here; its own subclasses
                    // LanguageFile and Language have their own branches, so they never go through
                    // its writer from this method.
                    if ((t == typeof(GenericItemWithSettings))) {
                        this.Write5_GenericItemWithSettings(n, ns, ((GenericItemWithSettings)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(LanguageFile))) {
                        this.Write8_LanguageFile(n, ns, ((LanguageFile)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(Language))) {
                        this.Write4_Language(n, ns, ((Language)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(ProjectFile))) {
                        this.Write11_ProjectFile(n, ns, ((ProjectFile)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(Customer))) {
                        this.Write2_Customer(n, ns, ((Customer)(o)), isNullable, true);
                        return;
                    }
                    // A GenericItem subclass with no branch here cannot be written through this
                    // method.
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("GenericItem", "");
            }
            // Only the two identity attributes are written for an exact GenericItem; both are also
            // the first two attributes of most subclass writers.
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.@ExternalId)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a translation memory slot, which has no attributes of its own and holds only its
        /// physical memories in a PhysicalTranslationMemories wrapper. A slot with a null list
        /// gives an empty element.
        /// </summary>
        private void Write46_TranslationMemory(string n, string ns, TranslationMemory o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(TranslationMemory))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("TranslationMemory", "");
            }
            System.Collections.Generic.List<PhysicalTranslationMemory> a_3_0 = ((System.Collections.Generic.List<PhysicalTranslationMemory>)(o.@PhysicalTranslationMemories));
            if ((a_3_0 != null)) {
                this.WriteStartElement("PhysicalTranslationMemories", "", null, false);
                int ia_3_0 = 0;
                for (int ca_3_0 = ((System.Collections.Generic.List<PhysicalTranslationMemory>)(a_3_0)).Count; (ia_3_0 < ca_3_0); ia_3_0 = (ia_3_0 + 1)) {
                    // Each physical memory is written in full, including its nested server and
                    // lists.
                    this.Write18_PhysicalTranslationMemory("PhysicalTranslationMemory", "", ((PhysicalTranslationMemory)(((System.Collections.Generic.List<PhysicalTranslationMemory>)(a_3_0))[ia_3_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a package import. With needType false, a ProjectPackageImport or
        /// ReturnPackageImport runtime type is handed to its own writer with needType true; other
        /// subclasses throw. The attributes and Files list here are the same as in those subclass
        /// writers.
        /// </summary>
        private void Write50_PackageImport(string n, string ns, PackageImport o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(PackageImport))) {
                    if ((t == typeof(ProjectPackageImport))) {
                        this.Write51_ProjectPackageImport(n, ns, ((ProjectPackageImport)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(ReturnPackageImport))) {
                        this.Write49_ReturnPackageImport(n, ns, ((ReturnPackageImport)(o)), isNullable, true);
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("PackageImport", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("Status", "", this.Write47_PackageStatus(o.@Status));
            this.WriteAttribute("PercentComplete", "", System.Xml.XmlConvert.ToString(((int)(o.@PercentComplete))));
            this.WriteAttribute("ErrorMessage", "", ((string)(o.@ErrorMessage)));
            this.WriteAttribute("PackageName", "", ((string)(o.@PackageName)));
            this.WriteAttribute("Comment", "", ((string)(o.@Comment)));
            this.WriteAttribute("PackageGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@PackageGuid))));
            this.WriteAttribute("Path", "", ((string)(o.@Path)));
            System.Collections.Generic.List<LanguageFileRef> a_13_0 = ((System.Collections.Generic.List<LanguageFileRef>)(o.@Files));
            if ((a_13_0 != null)) {
                this.WriteStartElement("Files", "", null, false);
                int ia_13_0 = 0;
                for (int ca_13_0 = ((System.Collections.Generic.List<LanguageFileRef>)(a_13_0)).Count; (ia_13_0 < ca_13_0); ia_13_0 = (ia_13_0 + 1)) {
                    this.Write48_LanguageFileRef("LanguageFileRef", "", ((LanguageFileRef)(((System.Collections.Generic.List<LanguageFileRef>)(a_13_0))[ia_13_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a package creation. With needType false, a ProjectPackageCreation or
        /// ReturnPackageCreation runtime type is handed to its own writer, so the project variant
        /// keeps its extra attributes; other subclasses throw.
        /// </summary>
        private void Write54_PackageCreation(string n, string ns, PackageCreation o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(PackageCreation))) {
                    // Forwarding keeps DueDate and the other extra project-package attributes,
                    // which this base writer does not write.
                    if ((t == typeof(ProjectPackageCreation))) {
                        this.Write55_ProjectPackageCreation(n, ns, ((ProjectPackageCreation)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(ReturnPackageCreation))) {
                        this.Write52_ReturnPackageCreation(n, ns, ((ReturnPackageCreation)(o)), isNullable, true);
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("PackageCreation", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("Status", "", this.Write47_PackageStatus(o.@Status));
            this.WriteAttribute("PercentComplete", "", System.Xml.XmlConvert.ToString(((int)(o.@PercentComplete))));
            this.WriteAttribute("ErrorMessage", "", ((string)(o.@ErrorMessage)));
            this.WriteAttribute("PackageName", "", ((string)(o.@PackageName)));
            this.WriteAttribute("Comment", "", ((string)(o.@Comment)));
            this.WriteAttribute("PackageGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@PackageGuid))));
            this.WriteAttribute("Path", "", ((string)(o.@Path)));
            System.Collections.Generic.List<LanguageFileRef> a_13_0 = ((System.Collections.Generic.List<LanguageFileRef>)(o.@Files));
            if ((a_13_0 != null)) {
                this.WriteStartElement("Files", "", null, false);
                int ia_13_0 = 0;
                for (int ca_13_0 = ((System.Collections.Generic.List<LanguageFileRef>)(a_13_0)).Count; (ia_13_0 < ca_13_0); ia_13_0 = (ia_13_0 + 1)) {
                    this.Write48_LanguageFileRef("LanguageFileRef", "", ((LanguageFileRef)(((System.Collections.Generic.List<LanguageFileRef>)(a_13_0))[ia_13_0])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the base package operation. With needType false, any of the five known operation
        /// subclasses is handed to its own writer; an exact PackageOperation gets only the seven
        /// common attributes, with no Path and no Files list.
        /// </summary>
        private void Write53_PackageOperation(string n, string ns, PackageOperation o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(PackageOperation))) {
                    // Forwarding passes needType true, so the resulting element carries an
                    // xsi:type naming the subclass, which the reader needs to recover Path and
                    // Files.
                    if ((t == typeof(PackageCreation))) {
                        this.Write54_PackageCreation(n, ns, ((PackageCreation)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(ProjectPackageCreation))) {
                        this.Write55_ProjectPackageCreation(n, ns, ((ProjectPackageCreation)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(ReturnPackageCreation))) {
                        this.Write52_ReturnPackageCreation(n, ns, ((ReturnPackageCreation)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(PackageImport))) {
                        this.Write50_PackageImport(n, ns, ((PackageImport)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(ProjectPackageImport))) {
                        this.Write51_ProjectPackageImport(n, ns, ((ProjectPackageImport)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(ReturnPackageImport))) {
                        this.Write49_ReturnPackageImport(n, ns, ((ReturnPackageImport)(o)), isNullable, true);
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("PackageOperation", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@Guid))));
            this.WriteAttribute("Status", "", this.Write47_PackageStatus(o.@Status));
            this.WriteAttribute("PercentComplete", "", System.Xml.XmlConvert.ToString(((int)(o.@PercentComplete))));
            this.WriteAttribute("ErrorMessage", "", ((string)(o.@ErrorMessage)));
            this.WriteAttribute("PackageName", "", ((string)(o.@PackageName)));
            this.WriteAttribute("Comment", "", ((string)(o.@Comment)));
            // The base operation ends here; the Path attribute and Files list exist only in the
            // creation and import writers.
            this.WriteAttribute("PackageGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.@PackageGuid))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes package report options as a single Comment child element; a null comment leaves
        /// the element empty.
        /// </summary>
        private void Write57_PackageReportOptions(string n, string ns, Garletor.ProjectApi.AutomaticTasks.PackageReportOptions o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.AutomaticTasks.PackageReportOptions))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("PackageReportOptions", "");
            }
            this.WriteElementString("Comment", "", ((string)(o.@Comment)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes translation count options as a single DisableReport element holding "true" or
        /// "false"; the raw writer is used because that text needs no escaping.
        /// </summary>
        private void Write59_TranslationCountOptions(string n, string ns, Garletor.ProjectApi.AutomaticTasks.TranslationCountOptions o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.AutomaticTasks.TranslationCountOptions))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("TranslationCountOptions", "");
            }
            this.WriteElementStringRaw("DisableReport", "", System.Xml.XmlConvert.ToString(((bool)(o.@DisableReport))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes delivery options: the target languages as an int array inside a TargetLanguages
        /// wrapper, then the target location as text.
        /// </summary>
        private void Write60_DeliverProjectOptions(string n, string ns, Garletor.ProjectApi.AutomaticTasks.DeliverProjectOptions o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.AutomaticTasks.DeliverProjectOptions))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("DeliverProjectOptions", "");
            }
            // An array rather than a list, so the loop uses Length; a null array omits
            // TargetLanguages and an empty one writes an empty wrapper.
            int[] a_3_0 = ((int[])(o.@TargetLanguages));
            if ((a_3_0 != null)) {
                this.WriteStartElement("TargetLanguages", "", null, false);
                for (int ia_3_0 = 0; (ia_3_0 < a_3_0.Length); ia_3_0 = (ia_3_0 + 1)) {
                    // Each number is written as an int element, for example 1031 gives an int
                    // element holding 1031; XmlConvert output needs no escaping, so the raw writer
                    // is used.
                    this.WriteElementStringRaw("int", "", System.Xml.XmlConvert.ToString(((int)(a_3_0[ia_3_0]))));
                }
                this.WriteEndElement();
            }
            // A null TargetLocation writes no element.
            this.WriteElementString("TargetLocation", "", ((string)(o.@TargetLocation)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes project translation memory options: the ExportSegments flag as an element, then
        /// the locations in a Locations wrapper. Location items are written with isNullable true,
        /// so a null entry becomes a nil ProjectTranslationMemoryLocation element instead of being
        /// dropped, which keeps the number of entries visible to a reader.
        /// </summary>
        private void Write61_Item(string n, string ns, Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryOptions o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryOptions))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("ProjectTranslationMemoryOptions", "");
            }
            // The flag is always written as "true" or "false"; there is no Specified switch.
            this.WriteElementStringRaw("ExportSegments", "", System.Xml.XmlConvert.ToString(((bool)(o.@ExportSegments))));
            System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation> a_4_0 = ((System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation>)(o.@Locations));
            if ((a_4_0 != null)) {
                this.WriteStartElement("Locations", "", null, false);
                int ia_4_0 = 0;
                for (int ca_4_0 = ((System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation>)(a_4_0)).Count; (ia_4_0 < ca_4_0); ia_4_0 = (ia_4_0 + 1)) {
                    // The only list inside a class writer here whose items are nullable: with
                    // locations [a, null] the output holds a's element followed by one nil
                    // element.
                    this.Write58_Item("ProjectTranslationMemoryLocation", "", ((Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation)(((System.Collections.Generic.List<Garletor.ProjectApi.AutomaticTasks.ProjectTranslationMemoryLocation>)(a_4_0))[ia_4_0])), true, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// The base class declares this method abstract, so it must be overridden. The empty body
        /// registers no type callbacks, and all output comes from the Write methods above.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
