/*
 * Turns a PackageProject object graph into XML by walking it depth first, with one private writer
 * method per model type and one string-mapping method per enumeration. The public entry point
 * opens the document and passes the root to the PackageProject writer. That writer emits
 * attributes first, then child elements, and calls the matching writer for each nested object or
 * list item. The model-type writers share one contract: a null object writes nothing unless the
 * caller asks for a nil element, an unexpected runtime type throws, and accepted derived types are
 * forwarded to their own writer and marked with xsi:type. A separate dispatcher handles values
 * whose declared type is object.
 */
namespace Garletor.ProjectApi.Implementation.XmlSerialization.PackageProjectSerialization {
    
    
    /// <summary>
    /// Derives from XmlSerializationWriter, whose protected helpers do the actual output:
    /// WriteStartElement, WriteAttribute, WriteXsiType, WriteElementString and the exception
    /// factories. This class only decides element and attribute names, their order, and which
    /// values appear. It declares no fields, so all output state during a write lives in the base
    /// writer. The public method Write79_PackageProject is the only entry point; every other method
    /// is private and is reached from it or from a dispatcher further down.
    /// </summary>
    public class XmlSerializationWriterPackageProject : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Public entry point for a whole document. The document start is written before the null
        /// test, so both branches begin the same way. For a non-null root, TopLevelElement runs
        /// before the root element is opened. The root is then passed with isNullable false and
        /// needType false, so its runtime type must be exactly PackageProject: an instance of a
        /// subclass is rejected by the exact-type check inside Write78_PackageProject instead of
        /// being written.
        /// </summary>
        public void Write79_PackageProject(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                // A null root still produces output: an empty PackageProject element with no
                // namespace, not an xsi:nil marker and not an empty document.
                this.WriteEmptyTag("PackageProject", @"");
                return;
            }
            this.TopLevelElement();
            // The explicit cast throws InvalidCastException when o is not a PackageProject at all.
            // That happens before Write78_PackageProject can reach its own unknown-type check, so
            // a wrong object and a subclass fail with different exceptions.
            this.Write78_PackageProject("PackageProject", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageProject)(o)), false, false);
        }
        
        /// <summary>
        /// Writes the root element. Its content is the full project layout that Write74_Project
        /// produces, read through casts to GenericItem, GenericItemWithSettings,
        /// ProjectConfiguration and Project, with the package-specific values spliced in: five
        /// package attributes after the project attributes, and two package elements after
        /// PackageOperations. The order is forced because an XML writer can only add attributes to
        /// an element before its first child, so every WriteAttribute call here comes before the
        /// first WriteStartElement for LanguageDirections.
        /// </summary>
        private void Write78_PackageProject(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.PackageProject o, bool isNullable, bool needType) {
            // Null handling used by the model writers: with isNullable false, which is what every
            // call inside this class passes or passes through, a null object produces no element
            // at all, so a missing property simply disappears from the output.
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // needType false means the caller declared exactly this type. Anything else, including
            // a subclass of PackageProject, is rejected through CreateUnknownTypeException rather
            // than written with some of its members missing.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageProject))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            // The object itself is handed to WriteStartElement. The WriteEndElement(o) at the end
            // of the method receives the same object, and the two calls must stay paired if
            // content is added between them.
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, @"");
            }
            // Guid values go through XmlConvert.ToString, which gives the 36-character hyphenated
            // text form; the ExternalId string is passed as it is.
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("SettingsBundleGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings)(o)).SettingsBundleGuid));
            // LanguageResourceFilePath comes from ProjectConfiguration, and Version, Owner and the
            // two GUID attributes come from Project, in the same order Write74_Project uses, so a
            // package file and a plain project file share their leading attributes.
            this.WriteAttribute("LanguageResourceFilePath", @"", ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).LanguageResourceFilePath);
            this.WriteAttribute("Version", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).Version);
            this.WriteAttribute("Owner", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).Owner);
            // Both ProjectTemplateGuid and ReferenceProjectGuid are written unconditionally, so a
            // project without a template or reference still shows whatever GUID the property
            // holds.
            this.WriteAttribute("ProjectTemplateGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).ProjectTemplateGuid));
            this.WriteAttribute("ReferenceProjectGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).ReferenceProjectGuid));
            // The package attributes follow the inherited ones. PackageCreatedAt goes through
            // FromDateTime for the xs:dateTime text form, and it is written unconditionally, with
            // no Specified flag like those the task dates use.
            this.WriteAttribute("PackageCreatedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.PackageCreatedAt));
            this.WriteAttribute("PackageCreatedBy", @"", o.PackageCreatedBy);
            this.WriteAttribute("Comment", @"", o.Comment);
            // PackageGuid and PackageType close the attribute block. Write77_PackageType turns the
            // type into its member name and throws for a value outside the enumeration, which
            // stops the write before any child element exists.
            this.WriteAttribute("PackageGuid", @"", System.Xml.XmlConvert.ToString(o.PackageGuid));
            this.WriteAttribute("PackageType", @"", this.Write77_PackageType(o.PackageType));
            // Each collection follows one pattern. A null list leaves out its wrapper element
            // entirely; an empty list still writes an empty wrapper; a null item inside the list
            // is skipped, because the item writer is called with isNullable false. For example,
            // three LanguageDirection entries with the middle one null yield a LanguageDirections
            // element holding two LanguageDirection children.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection> a1 = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).LanguageDirections;
            if ((a1 != null)) {
                this.WriteStartElement("LanguageDirections", @"", null, false);
                int ai1 = 0;
                // The count is read once, through the non-generic ICollection view, before the
                // loop starts; the loop then reads items by index.
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write38_LanguageDirection("LanguageDirection", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            // TermbaseConfiguration is a single nested object, not a list: a null value drops the
            // element, and a present one is written with its own children by
            // Write57_TermbaseConfiguration.
            this.Write57_TermbaseConfiguration("TermbaseConfiguration", @"", ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).TermbaseConfiguration, false, false);
            // Settings bundles are listed here in full. Other elements, such as language
            // directions and language files, refer to a bundle only through their
            // SettingsBundleGuid attribute.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle> a2 = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).SettingsBundles;
            if ((a2 != null)) {
                this.WriteStartElement("SettingsBundles", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write44_SettingsBundle("SettingsBundle", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            // The initial task template uses the element name InitialTaskTemplate although its
            // writer is the one for ComplexTaskTemplate items; in every writer here the element
            // name comes from the caller, not from the type.
            this.Write3_ComplexTaskTemplate("InitialTaskTemplate", @"", ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).InitialTaskTemplate, false, false);
            // Analysis bands keep their list order, and each band carries only a minimum match
            // value.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand> a3 = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).AnalysisBands;
            if ((a3 != null)) {
                this.WriteStartElement("AnalysisBands", @"", null, false);
                int ai3 = 0;
                int ca3 = ((global::System.Collections.ICollection)(a3)).Count;
                for (ai3 = 0; (ai3 < ca3); ai3 = (ai3 + 1)) {
                    this.Write58_AnalysisBand("AnalysisBand", @"", a3[ai3], false, false);
                }
                this.WriteEndElement();
            }
            // Manual task templates at configuration level use the same item writer as the list
            // inside a workflow, so both produce ManualTaskTemplate elements with identical
            // layout.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> a4 = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).ManualTaskTemplates;
            if ((a4 != null)) {
                this.WriteStartElement("ManualTaskTemplates", @"", null, false);
                int ai4 = 0;
                int ca4 = ((global::System.Collections.ICollection)(a4)).Count;
                for (ai4 = 0; (ai4 < ca4); ai4 = (ai4 + 1)) {
                    this.Write9_ManualTaskTemplate("ManualTaskTemplate", @"", a4[ai4], false, false);
                }
                this.WriteEndElement();
            }
            // Users are written as attribute-only User elements; an undefined EmailType on any
            // user throws and aborts the document.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.User> a5 = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).Users;
            if ((a5 != null)) {
                this.WriteStartElement("Users", @"", null, false);
                int ai5 = 0;
                int ca5 = ((global::System.Collections.ICollection)(a5)).Count;
                for (ai5 = 0; (ai5 < ca5); ai5 = (ai5 + 1)) {
                    this.Write60_User("User", @"", a5[ai5], false, false);
                }
                this.WriteEndElement();
            }
            // CascadeItem closes the configuration part. From GeneralProjectInfo on, the children
            // come from members reached through the Project cast.
            this.Write37_CascadeItem("CascadeItem", @"", ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).CascadeItem, false, false);
            this.Write47_GeneralProjectInfo("GeneralProjectInfo", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).GeneralProjectInfo, false, false);
            // SourceLanguageCode is a child element with text content, not an attribute, so its
            // value is escaped as element text and it has to come after all the attributes above.
            this.WriteElementString("SourceLanguageCode", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).SourceLanguageCode);
            // ProjectFiles is the largest subtree: each project file carries its language files,
            // their versions and their statistics.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectFile> a6 = ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).ProjectFiles;
            if ((a6 != null)) {
                this.WriteStartElement("ProjectFiles", @"", null, false);
                int ai6 = 0;
                int ca6 = ((global::System.Collections.ICollection)(a6)).Count;
                for (ai6 = 0; (ai6 < ca6); ai6 = (ai6 + 1)) {
                    this.Write41_ProjectFile("ProjectFile", @"", a6[ai6], false, false);
                }
                this.WriteEndElement();
            }
            // This is the only direct child here whose writer also accepts a derived type. An
            // AnalysisStatistics value is written under the same WordCountStatistics name, but
            // with an xsi:type attribute and the extra analysis counts.
            this.Write27_WordCountStatistics("WordCountStatistics", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).WordCountStatistics, false, false);
            // The Tasks element holds ManualTask and AutomaticTask children directly;
            // Write62_ProjectTasks chooses the element name for each item.
            this.Write62_ProjectTasks("Tasks", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).Tasks, false, false);
            // PackageOperations groups the history of package creations and imports into four
            // wrapped lists.
            this.Write73_PackageOperations("PackageOperations", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)).PackageOperations, false, false);
            // PackageTasks and PackageLicenseInfo exist only on PackageProject. Because they come
            // last, everything before them matches the content of Write74_Project.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef> a7 = o.PackageTasks;
            if ((a7 != null)) {
                this.WriteStartElement("PackageTasks", @"", null, false);
                int ai7 = 0;
                int ca7 = ((global::System.Collections.ICollection)(a7)).Count;
                for (ai7 = 0; (ai7 < ca7); ai7 = (ai7 + 1)) {
                    // Package tasks are written as references holding only a task GUID, not as
                    // full tasks.
                    this.Write63_TaskRef("TaskRef", @"", a7[ai7], false, false);
                }
                this.WriteEndElement();
            }
            // The license block is the last child; when it is null the root simply ends after
            // PackageTasks or PackageOperations.
            this.Write76_PackageLicenseInfo("PackageLicenseInfo", @"", o.PackageLicenseInfo, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the license block of a package: an element with no attributes and one optional
        /// Grant child. Write1_Object can route an object-typed value here with needType true. In
        /// that case the exact-type check is skipped and the element is tagged with xsi:type
        /// PackageLicenseInfo, so a reader learns the concrete type.
        /// </summary>
        private void Write76_PackageLicenseInfo(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.PackageLicenseInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageLicenseInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("PackageLicenseInfo", @"");
            }
            // A null Grant leaves the PackageLicenseInfo element empty rather than failing.
            this.Write75_PackageLicenseInfoGrant("Grant", @"", o.Grant, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the Grant child of the license block. Its only content is the Feature attribute,
        /// written as given; the element has no children.
        /// </summary>
        private void Write75_PackageLicenseInfoGrant(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.PackageLicenseInfoGrant o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageLicenseInfoGrant))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, @"");
            }
            this.WriteAttribute("Feature", @"", o.Feature);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a reference to a task by its GUID alone. It is the item writer for PackageTasks
        /// on the root and for the Tasks list of every package operation, so those lists carry task
        /// identifiers only. The full task data is written by Write62_ProjectTasks under the
        /// project's Tasks element.
        /// </summary>
        private void Write63_TaskRef(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TaskRef o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskRef))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TaskRef", @"");
            }
            this.WriteAttribute("TaskGuid", @"", System.Xml.XmlConvert.ToString(o.TaskGuid));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the container for package history, splitting operations into four separately
        /// wrapped lists: project package creations, project package imports, return package
        /// creations and return package imports. Any combination may be null and thus absent. The
        /// wrappers appear in this fixed order whatever order the operations took place in.
        /// </summary>
        private void Write73_PackageOperations(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.PackageOperations o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageOperations))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("PackageOperations", @"");
            }
            // Items go to the exact-type writers, so a list declared for ProjectPackageCreation
            // must hold exactly that class; a derived instance throws when its writer checks the
            // type.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation> a1 = o.ProjectPackageCreationOperations;
            if ((a1 != null)) {
                this.WriteStartElement("ProjectPackageCreationOperations", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write72_ProjectPackageCreation("ProjectPackageCreation", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            // Import lists follow the creation lists; their items carry the same shared attributes
            // plus an import Path.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport> a2 = o.ProjectPackageImportOperations;
            if ((a2 != null)) {
                this.WriteStartElement("ProjectPackageImportOperations", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write67_ProjectPackageImport("ProjectPackageImport", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation> a3 = o.ReturnPackageCreationOperations;
            if ((a3 != null)) {
                this.WriteStartElement("ReturnPackageCreationOperations", @"", null, false);
                int ai3 = 0;
                int ca3 = ((global::System.Collections.ICollection)(a3)).Count;
                for (ai3 = 0; (ai3 < ca3); ai3 = (ai3 + 1)) {
                    this.Write69_ReturnPackageCreation("ReturnPackageCreation", @"", a3[ai3], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport> a4 = o.ReturnPackageImportOperations;
            if ((a4 != null)) {
                this.WriteStartElement("ReturnPackageImportOperations", @"", null, false);
                int ai4 = 0;
                int ca4 = ((global::System.Collections.ICollection)(a4)).Count;
                for (ai4 = 0; (ai4 < ca4); ai4 = (ai4 + 1)) {
                    this.Write66_ReturnPackageImport("ReturnPackageImport", @"", a4[ai4], false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one return package import. The six shared operation attributes are read through a
        /// PackageOperation cast and Path through a PackageImport cast, the same sequence
        /// Write67_ProjectPackageImport uses; only the element name and the xsi:type name differ.
        /// The Tasks and Files reference lists and the Result element follow the attributes.
        /// </summary>
        private void Write66_ReturnPackageImport(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ReturnPackageImport", @"");
            }
            // PackageName and Comment are plain strings and go out as given; the two GUIDs that
            // follow use the hyphenated XmlConvert form.
            this.WriteAttribute("PackageName", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PackageName);
            this.WriteAttribute("Comment", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Comment);
            this.WriteAttribute("PackageGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PackageGuid));
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Guid));
            // Status is mapped by Write65_PackageStatus. An undefined status throws here, in the
            // middle of the element, and stops the whole write.
            this.WriteAttribute("Status", @"", this.Write65_PackageStatus(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Status));
            // PercentComplete is converted with XmlConvert, which formats numbers independently of
            // the current culture, so a decimal separator never depends on the machine.
            this.WriteAttribute("PercentComplete", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PercentComplete));
            // Path belongs to the import base type and must be written here, before the reference
            // lists, because it is an attribute.
            this.WriteAttribute("Path", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageImport)(o)).Path);
            // Tasks and Files hold references only: a TaskRef carries a task GUID and a
            // TaskFileRef a task file GUID.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef> a1 = ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Tasks;
            if ((a1 != null)) {
                this.WriteStartElement("Tasks", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write63_TaskRef("TaskRef", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef> a2 = ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Files;
            if ((a2 != null)) {
                this.WriteStartElement("Files", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write64_TaskFileRef("TaskFileRef", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            // The Result element comes last and is written only when an ExecutionResult exists.
            this.Write15_ExecutionResult("Result", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Result, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the outcome of a task, a task file or a package operation: a Guid attribute
        /// followed by zero or more messages. Unlike most lists in this class the messages have no
        /// wrapper. Each one appears directly under the result element with the element name
        /// Messages, so a result with two messages has two sibling Messages children, and a result
        /// with none is an element holding only its Guid attribute.
        /// </summary>
        private void Write15_ExecutionResult(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ExecutionResult o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ExecutionResult))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ExecutionResult", @"");
            }
            // The result's own Guid is written unconditionally; the messages below depend on a
            // non-null list.
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(o.Guid));
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ExecutionMessage> a1 = o.Messages;
            if ((a1 != null)) {
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    // The name Messages is repeated once per item instead of naming a wrapper
                    // around them.
                    this.Write14_ExecutionMessage("Messages", @"", a1[ai1], false, false);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one message: its level, text and source as attributes, and the exception details
        /// as a child element. ExceptionData is the only value written as element content, so the
        /// three short values must come first as attributes.
        /// </summary>
        private void Write14_ExecutionMessage(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ExecutionMessage o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ExecutionMessage))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ExecutionMessage", @"");
            }
            // Level goes through Write13_MessageLevel, so an undefined level throws before Message
            // and Source are written.
            this.WriteAttribute("Level", @"", this.Write13_MessageLevel(o.Level));
            this.WriteAttribute("Message", @"", o.Message);
            this.WriteAttribute("Source", @"", o.Source);
            // ExceptionData is written as escaped text inside its own element, so any markup
            // characters it contains are kept as text.
            this.WriteElementString("ExceptionData", @"", o.ExceptionData);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps a MessageLevel to the text stored in the Level attribute, using each member's own
        /// name, so Warning is written as Warning. A value outside the three named members, such as
        /// a number cast to the enum, throws through CreateInvalidEnumValueException with the
        /// number in invariant-culture text and the full type name. The members are listed one by
        /// one, so a new member added to MessageLevel needs a matching case here, or writing it
        /// throws.
        /// </summary>
        private string Write13_MessageLevel(global::Garletor.ProjectApi.Implementation.Xml.MessageLevel v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.MessageLevel.Information:
                    s = @"Information";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.MessageLevel.Warning:
                    s = @"Warning";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.MessageLevel.Error:
                    s = @"Error";
                    break;
                default:
                    // The value is cast to long before formatting, so the message shows the
                    // underlying number whatever the enum's base type; a level cast from 7, for
                    // example, is reported as 7.
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.MessageLevel");
            }
            return s;
        }
        
        /// <summary>
        /// Writes a reference to a task file by its TaskFileGuid alone. It is the item writer for
        /// the Files lists of every package operation writer and for the ArrayOfTaskFileRef branch
        /// of Write1_Object.
        /// </summary>
        private void Write64_TaskFileRef(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TaskFileRef", @"");
            }
            this.WriteAttribute("TaskFileGuid", @"", System.Xml.XmlConvert.ToString(o.TaskFileGuid));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps PackageStatus to its member name for the Status attribute of package operations.
        /// The eight members from Invalid through Cancelled each map to their own name; any other
        /// value throws. All seven operation writers call this method, from the base
        /// PackageOperation to the four concrete types, so one unmapped status anywhere in the
        /// package history stops the write of the entire document.
        /// </summary>
        private string Write65_PackageStatus(global::Garletor.ProjectApi.Implementation.Xml.PackageStatus v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.Invalid:
                    s = @"Invalid";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.NotStarted:
                    s = @"NotStarted";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.Scheduled:
                    s = @"Scheduled";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.InProgress:
                    s = @"InProgress";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.Failed:
                    s = @"Failed";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.Completed:
                    s = @"Completed";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.Cancelling:
                    s = @"Cancelling";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.PackageStatus.Cancelled:
                    s = @"Cancelled";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.PackageStatus");
            }
            return s;
        }
        
        /// <summary>
        /// Writes one return package creation. Its layout matches Write72_ProjectPackageCreation:
        /// shared operation attributes, then Path read through a PackageCreation cast, then Tasks,
        /// Files and Result. Path is read from PackageCreation here, whereas the import writers
        /// read it through a PackageImport cast.
        /// </summary>
        private void Write69_ReturnPackageCreation(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ReturnPackageCreation", @"");
            }
            this.WriteAttribute("PackageName", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PackageName);
            this.WriteAttribute("Comment", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Comment);
            this.WriteAttribute("PackageGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PackageGuid));
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Guid));
            // Status and PercentComplete follow the identity attributes in the same order every
            // operation writer uses.
            this.WriteAttribute("Status", @"", this.Write65_PackageStatus(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Status));
            this.WriteAttribute("PercentComplete", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PercentComplete));
            // Path must stay ahead of the Tasks wrapper below; once a child element is open, no
            // more attributes can be added to this element.
            this.WriteAttribute("Path", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageCreation)(o)).Path);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef> a1 = ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Tasks;
            if ((a1 != null)) {
                this.WriteStartElement("Tasks", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write63_TaskRef("TaskRef", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef> a2 = ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Files;
            if ((a2 != null)) {
                this.WriteStartElement("Files", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write64_TaskFileRef("TaskFileRef", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            this.Write15_ExecutionResult("Result", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Result, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one project package import: the package name, comment, package GUID, operation
        /// GUID, status and percent complete shared by all operations, then the import Path, the
        /// two reference lists and the result. A reader tells it apart from a return package import
        /// only by element name, or by xsi:type when it came through one of the dispatchers.
        /// </summary>
        private void Write67_ProjectPackageImport(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ProjectPackageImport", @"");
            }
            this.WriteAttribute("PackageName", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PackageName);
            this.WriteAttribute("Comment", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Comment);
            this.WriteAttribute("PackageGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PackageGuid));
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Guid));
            this.WriteAttribute("Status", @"", this.Write65_PackageStatus(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Status));
            this.WriteAttribute("PercentComplete", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PercentComplete));
            // Path is read through the PackageImport cast, the same base the return import writer
            // uses.
            this.WriteAttribute("Path", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageImport)(o)).Path);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef> a1 = ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Tasks;
            if ((a1 != null)) {
                this.WriteStartElement("Tasks", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write63_TaskRef("TaskRef", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef> a2 = ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Files;
            if ((a2 != null)) {
                this.WriteStartElement("Files", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write64_TaskFileRef("TaskFileRef", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            this.Write15_ExecutionResult("Result", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Result, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one project package creation with the same structure as the other operation
        /// writers. It is reached from the ProjectPackageCreationOperations loop with needType
        /// false, and from Write1_Object, Write70_PackageOperation or Write71_PackageCreation with
        /// needType true; in the latter case an xsi:type of ProjectPackageCreation is added right
        /// after the element opens.
        /// </summary>
        private void Write72_ProjectPackageCreation(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ProjectPackageCreation", @"");
            }
            this.WriteAttribute("PackageName", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PackageName);
            this.WriteAttribute("Comment", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Comment);
            this.WriteAttribute("PackageGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PackageGuid));
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Guid));
            this.WriteAttribute("Status", @"", this.Write65_PackageStatus(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Status));
            this.WriteAttribute("PercentComplete", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PercentComplete));
            this.WriteAttribute("Path", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageCreation)(o)).Path);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef> a1 = ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Tasks;
            if ((a1 != null)) {
                this.WriteStartElement("Tasks", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write63_TaskRef("TaskRef", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef> a2 = ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Files;
            if ((a2 != null)) {
                this.WriteStartElement("Files", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write64_TaskFileRef("TaskFileRef", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            // A null Result leaves the creation element ending after its reference lists.
            this.Write15_ExecutionResult("Result", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Result, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the Tasks element whose children are the project's tasks in list order, each
        /// named after its concrete class. Items are tested with is, ManualTask first and
        /// AutomaticTask second. A null item is skipped, and any other non-null item, including an
        /// instance of Task itself, throws. No wrapper sits between Tasks and the items.
        /// </summary>
        private void Write62_ProjectTasks(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ProjectTasks o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectTasks))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, @"");
            }
            // The list is the Items property of the tasks object, so the Tasks element has no
            // attributes and only task children.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.Task> a1 = o.Items;
            if ((a1 != null)) {
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    global::Garletor.ProjectApi.Implementation.Xml.Task o2 = a1[ai1];
                    if ((o2 != null)) {
                        // An is test also matches subclasses, but the writer it calls then
                        // requires the exact class, so a subclass of ManualTask passes this test
                        // and throws inside Write22_ManualTask.
                        if ((o2 is global::Garletor.ProjectApi.Implementation.Xml.ManualTask)) {
                            this.Write22_ManualTask("ManualTask", @"", ((global::Garletor.ProjectApi.Implementation.Xml.ManualTask)(o2)), false, false);
                            continue;
                        }
                        else {
                            if ((o2 is global::Garletor.ProjectApi.Implementation.Xml.AutomaticTask)) {
                                this.Write21_AutomaticTask("AutomaticTask", @"", ((global::Garletor.ProjectApi.Implementation.Xml.AutomaticTask)(o2)), false, false);
                                continue;
                            }
                            else {
                                if ((o2 != null)) {
                                    // Reached for a task that is neither a ManualTask nor an
                                    // AutomaticTask; the exception stops the whole write.
                                    throw this.CreateUnknownTypeException(o2);
                                }
                                continue;
                            }
                        }
                    }
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an automatic task. Every attribute, including CompletedAt and StartedAt, comes
        /// from the Task base and is written before the five child groups TaskTemplateIds, Files,
        /// OutputFiles, Reports and Parameters, which are followed by Result. The element and
        /// xsi:type names are the only differences from the content Write23_Task writes;
        /// AutomaticTask adds no members of its own to the output.
        /// </summary>
        private void Write21_AutomaticTask(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.AutomaticTask o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.AutomaticTask))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("AutomaticTask", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            // ComplexTaskTemplateId names the complex template the task was created from; it is
            // written as a plain string.
            this.WriteAttribute("ComplexTaskTemplateId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).ComplexTaskTemplateId);
            this.WriteAttribute("PercentComplete", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).PercentComplete));
            this.WriteAttribute("Comment", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Comment);
            this.WriteAttribute("Description", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Description);
            this.WriteAttribute("Name", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Name);
            this.WriteAttribute("Status", @"", this.Write20_TaskStatus(((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Status));
            // CreatedAt is written unconditionally. CompletedAt and StartedAt below appear only
            // when their Specified flag is set, so a task that has not started carries neither
            // attribute even though both properties still hold a DateTime.
            this.WriteAttribute("CreatedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).CreatedAt));
            // PredecessorTaskGuid is written unconditionally, so a task with no predecessor still
            // shows the GUID value the property holds.
            this.WriteAttribute("PredecessorTaskGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).PredecessorTaskGuid));
            this.WriteAttribute("CreatedBy", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).CreatedBy);
            if (((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).CompletedAtSpecified) {
                this.WriteAttribute("CompletedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).CompletedAt));
            }
            if (((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).StartedAtSpecified) {
                this.WriteAttribute("StartedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).StartedAt));
            }
            // TaskTemplateIds is a list of plain strings; each becomes a TaskTemplateId element
            // with the string as its text.
            global::System.Collections.Generic.List<string> a1 = ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).TaskTemplateIds;
            if ((a1 != null)) {
                this.WriteStartElement("TaskTemplateIds", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.WriteElementString("TaskTemplateId", @"", a1[ai1]);
                }
                this.WriteEndElement();
            }
            // Files holds full task file entries, each with its own optional Result, unlike the
            // package operation lists, which hold only references.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFile> a2 = ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Files;
            if ((a2 != null)) {
                this.WriteStartElement("Files", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write17_TaskFile("TaskFile", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            // Output files are written as attribute-only OutputFile elements pointing at language
            // files by GUID.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.OutputFile> a3 = ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).OutputFiles;
            if ((a3 != null)) {
                this.WriteStartElement("OutputFiles", @"", null, false);
                int ai3 = 0;
                int ca3 = ((global::System.Collections.ICollection)(a3)).Count;
                for (ai3 = 0; (ai3 < ca3); ai3 = (ai3 + 1)) {
                    this.Write18_OutputFile("OutputFile", @"", a3[ai3], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskReport> a4 = ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Reports;
            if ((a4 != null)) {
                this.WriteStartElement("Reports", @"", null, false);
                int ai4 = 0;
                int ca4 = ((global::System.Collections.ICollection)(a4)).Count;
                for (ai4 = 0; (ai4 < ca4); ai4 = (ai4 + 1)) {
                    // Report items use the element name Report, not TaskReport, matching the
                    // ArrayOfTaskReport branch in Write1_Object.
                    this.Write12_TaskReport("Report", @"", a4[ai4], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskParameter> a5 = ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Parameters;
            if ((a5 != null)) {
                this.WriteStartElement("Parameters", @"", null, false);
                int ai5 = 0;
                int ca5 = ((global::System.Collections.ICollection)(a5)).Count;
                for (ai5 = 0; (ai5 < ca5); ai5 = (ai5 + 1)) {
                    // Parameters carry an object-typed Value, so each one can contain any of the
                    // types Write1_Object recognises.
                    this.Write19_TaskParameter("TaskParameter", @"", a5[ai5], false, false);
                }
                this.WriteEndElement();
            }
            // The task's own Result comes after all lists and before the element is closed.
            this.Write15_ExecutionResult("Result", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Result, false, false);
            if (((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).CompletedAtSpecified) {
            }
            if (((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).StartedAtSpecified) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one named task parameter: Name as an attribute and Value as a child element.
        /// Value is typed object, so it goes through Write1_Object, which picks the writer from the
        /// runtime type and marks it with xsi:type; a null Value leaves the parameter with no Value
        /// child.
        /// </summary>
        private void Write19_TaskParameter(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TaskParameter o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskParameter))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TaskParameter", @"");
            }
            this.WriteAttribute("Name", @"", o.Name);
            // The element name Value is fixed here; the concrete type travels in the xsi:type
            // attribute that Write1_Object adds.
            this.Write1_Object("Value", @"", o.Value, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a value whose declared type is object. An instance of plain object becomes an
        /// empty element. Any other runtime type is compared by exact equality with the model
        /// classes, enumerations and list types below, and the matching writer is called with
        /// needType true, so the element carries xsi:type. Lists get a wrapper named by n that
        /// holds their items, enumerations become element text, and anything unmatched goes to
        /// WriteTypedPrimitive. Because the tests use ==, a class derived from a listed type does
        /// not match and falls through to the primitive path.
        /// </summary>
        private void Write1_Object(string n, string ns, object o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                // An exact object instance skips the whole chain and reaches the empty element at
                // the end of the method.
                if ((t != typeof(object))) {
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageLicenseInfo))) {
                        // Every dispatch passes isNullable through and needType true, so the
                        // target writer skips its own exact-type check and writes xsi:type
                        // instead.
                        this.Write76_PackageLicenseInfo(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.PackageLicenseInfo)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageOperations))) {
                        this.Write73_PackageOperations(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperations)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageOperation))) {
                        // PackageOperation and PackageCreation are matched as exact types, so each
                        // reaches its own writer directly rather than through the base-type
                        // dispatch inside Write70_PackageOperation.
                        this.Write70_PackageOperation(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageCreation))) {
                        this.Write71_PackageCreation(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.PackageCreation)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation))) {
                        this.Write72_ProjectPackageCreation(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation))) {
                        this.Write69_ReturnPackageCreation(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageImport))) {
                        this.Write68_PackageImport(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.PackageImport)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport))) {
                        this.Write67_ProjectPackageImport(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport))) {
                        this.Write66_ReturnPackageImport(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef))) {
                        this.Write64_TaskFileRef(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskRef))) {
                        this.Write63_TaskRef(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TaskRef)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.User))) {
                        // A user value lands in the attribute-only User writer with xsi:type User.
                        this.Write60_User(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.User)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand))) {
                        this.Write58_AnalysisBand(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseConfiguration))) {
                        // The termbase types each have their own branch, so an object-typed value
                        // can be any single part of a termbase configuration.
                        this.Write57_TermbaseConfiguration(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TermbaseConfiguration)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseRecognitionOptions))) {
                        this.Write56_TermbaseRecognitionOptions(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TermbaseRecognitionOptions)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping))) {
                        this.Write54_TermbaseLanguageIndexMapping(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.Termbase))) {
                        this.Write53_Termbase(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.Termbase)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseFilter))) {
                        this.Write52_TermbaseFilter(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TermbaseFilter)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseServer))) {
                        this.Write51_TermbaseServer(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TermbaseServer)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.GeneralProjectInfo))) {
                        this.Write47_GeneralProjectInfo(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.GeneralProjectInfo)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.GeneralProjectTemplateInfo))) {
                        this.Write42_GeneralProjectTemplateInfo(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.GeneralProjectTemplateInfo)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile))) {
                        this.Write39_PreviousBilingualFile(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.CascadeItem))) {
                        this.Write37_CascadeItem(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.CascadeItem)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem))) {
                        this.Write36_CascadeEntryItem(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem))) {
                        this.Write35_TranslationProviderItem(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary))) {
                        this.Write34_AutoSuggestDictionary(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.LanguageFileRef))) {
                        this.Write31_LanguageFileRef(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.LanguageFileRef)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TQAData))) {
                        this.Write30_TQAData(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TQAData)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics))) {
                        this.Write29_ConfirmationStatistics(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics))) {
                        // WordCountStatistics and AnalysisStatistics are matched separately, so
                        // each gets its own xsi:type even though the first writer can also forward
                        // to the second.
                        this.Write27_WordCountStatistics(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics))) {
                        this.Write28_AnalysisStatistics(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.CountData))) {
                        this.Write25_CountData(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.CountData)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskParameter))) {
                        this.Write19_TaskParameter(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TaskParameter)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.OutputFile))) {
                        this.Write18_OutputFile(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.OutputFile)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ExecutionResult))) {
                        // Execution results and messages can also be parameter values; they get
                        // the same layout as inside a task, plus xsi:type.
                        this.Write15_ExecutionResult(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ExecutionResult)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ExecutionMessage))) {
                        this.Write14_ExecutionMessage(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ExecutionMessage)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate))) {
                        this.Write5_TaskTemplate(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate))) {
                        this.Write9_ManualTaskTemplate(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate))) {
                        this.Write4_AutomaticTaskTemplate(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ComplexTaskTemplate))) {
                        this.Write3_ComplexTaskTemplate(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ComplexTaskTemplate)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate))) {
                        this.Write2_SubTaskTemplate(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.GenericItem))) {
                        // An exact GenericItem gets the two-attribute base writer; its subclasses
                        // are matched by their own branches, not through the base.
                        this.Write49_GenericItem(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings))) {
                        this.Write50_GenericItemWithSettings(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration))) {
                        this.Write61_ProjectConfiguration(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.Project))) {
                        // A Project value reaches the full project writer, with every nested list
                        // written under xsi:type Project.
                        this.Write74_Project(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection))) {
                        this.Write38_LanguageDirection(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.LanguageFile))) {
                        this.Write33_LanguageFile(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.LanguageFile)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectListItem))) {
                        this.Write48_ProjectListItem(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectListItem)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.Customer))) {
                        this.Write45_Customer(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.Customer)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle))) {
                        this.Write44_SettingsBundle(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectTemplateListItem))) {
                        this.Write43_ProjectTemplateListItem(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectTemplateListItem)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectFile))) {
                        this.Write41_ProjectFile(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectFile)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.FileVersion))) {
                        this.Write24_FileVersion(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.FileVersion)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.Task))) {
                        // An exact Task reaches Write23_Task with needType true, so the base
                        // writer writes the common task content and does not forward.
                        this.Write23_Task(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ManualTask))) {
                        this.Write22_ManualTask(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ManualTask)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.AutomaticTask))) {
                        this.Write21_AutomaticTask(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.AutomaticTask)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskFile))) {
                        this.Write17_TaskFile(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TaskFile)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskReport))) {
                        this.Write12_TaskReport(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TaskReport)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.FilterDefinition))) {
                        this.Write11_FilterDefinition(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.FilterDefinition)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.Workflow))) {
                        this.Write10_Workflow(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.Workflow)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate>))) {
                        // Lists are written straight to the underlying XmlWriter: the wrapper uses
                        // the caller's name and namespace, gets xsi:type ArrayOfSubTaskTemplate,
                        // and each item is an ordinary exact-type SubTaskTemplate element. An
                        // empty list gives a wrapper holding only the xsi:type attribute.
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfSubTaskTemplate", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate> a11 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate>)(o));
                        if ((a11 != null)) {
                            int ai11 = 0;
                            int ca11 = ((global::System.Collections.ICollection)(a11)).Count;
                            for (ai11 = 0; (ai11 < ca11); ai11 = (ai11 + 1)) {
                                this.Write2_SubTaskTemplate("SubTaskTemplate", "", a11[ai11], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ComplexTaskTemplate>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfComplexTaskTemplate", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ComplexTaskTemplate> a12 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ComplexTaskTemplate>)(o));
                        if ((a12 != null)) {
                            int ai12 = 0;
                            int ca12 = ((global::System.Collections.ICollection)(a12)).Count;
                            for (ai12 = 0; (ai12 < ca12); ai12 = (ai12 + 1)) {
                                this.Write3_ComplexTaskTemplate("ComplexTaskTemplate", "", a12[ai12], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskFileType))) {
                        // Enumeration values become element text: the wrapper carries xsi:type
                        // TaskFileType and its content is the member name from
                        // Write6_TaskFileType, for example NativeSource; an undefined value throws
                        // there.
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("TaskFileType", "");
                        this.Writer.WriteString(this.Write6_TaskFileType(((global::Garletor.ProjectApi.Implementation.Xml.TaskFileType)(o))));
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfManualTaskTemplateTypes", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes> a13 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes>)(o));
                        if ((a13 != null)) {
                            int ai13 = 0;
                            int ca13 = ((global::System.Collections.ICollection)(a13)).Count;
                            for (ai13 = 0; (ai13 < ca13); ai13 = (ai13 + 1)) {
                                // Items of this list are named Types, as in the SupportedFileTypes
                                // wrapper of Write9_ManualTaskTemplate, so an object-typed list
                                // and a template property produce the same item elements.
                                this.Write7_ManualTaskTemplateTypes("Types", "", a13[ai13], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("WorkflowStageType", "");
                        // A workflow stage is written as its member name, such as Review, inside
                        // an element typed WorkflowStageType.
                        this.Writer.WriteString(this.Write8_WorkflowStageType(((global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType)(o))));
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfManualTaskTemplate", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> a14 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>)(o));
                        if ((a14 != null)) {
                            int ai14 = 0;
                            int ca14 = ((global::System.Collections.ICollection)(a14)).Count;
                            for (ai14 = 0; (ai14 < ca14); ai14 = (ai14 + 1)) {
                                this.Write9_ManualTaskTemplate("ManualTaskTemplate", "", a14[ai14], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfAutomaticTaskTemplate", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate> a15 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate>)(o));
                        if ((a15 != null)) {
                            int ai15 = 0;
                            int ca15 = ((global::System.Collections.ICollection)(a15)).Count;
                            for (ai15 = 0; (ai15 < ca15); ai15 = (ai15 + 1)) {
                                this.Write4_AutomaticTaskTemplate("AutomaticTaskTemplate", "", a15[ai15], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.MessageLevel))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("MessageLevel", "");
                        // A message level value gets the same names as the Level attribute of a
                        // message, here as element text.
                        this.Writer.WriteString(this.Write13_MessageLevel(((global::Garletor.ProjectApi.Implementation.Xml.MessageLevel)(o))));
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskFilePurpose))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("TaskFilePurpose", "");
                        // A task file purpose value is written as Invalid, WorkFile or
                        // ReferenceFile text.
                        this.Writer.WriteString(this.Write16_TaskFilePurpose(((global::Garletor.ProjectApi.Implementation.Xml.TaskFilePurpose)(o))));
                        this.Writer.WriteEndElement();
                        return;
                    }
                    // A List<string> value is written with xsi:type ArrayOfString and one
                    // TaskTemplateId element per string, the item name the task writers use for
                    // TaskTemplateIds.
                    if ((t == typeof(global::System.Collections.Generic.List<string>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfString", "");
                        global::System.Collections.Generic.List<string> a16 = ((global::System.Collections.Generic.List<string>)(o));
                        if ((a16 != null)) {
                            int ai16 = 0;
                            int ca16 = ((global::System.Collections.ICollection)(a16)).Count;
                            for (ai16 = 0; (ai16 < ca16); ai16 = (ai16 + 1)) {
                                this.WriteElementString("TaskTemplateId", "", a16[ai16]);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFile>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfTaskFile", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFile> a17 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFile>)(o));
                        if ((a17 != null)) {
                            int ai17 = 0;
                            int ca17 = ((global::System.Collections.ICollection)(a17)).Count;
                            for (ai17 = 0; (ai17 < ca17); ai17 = (ai17 + 1)) {
                                this.Write17_TaskFile("TaskFile", "", a17[ai17], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.OutputFile>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfOutputFile", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.OutputFile> a18 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.OutputFile>)(o));
                        if ((a18 != null)) {
                            int ai18 = 0;
                            int ca18 = ((global::System.Collections.ICollection)(a18)).Count;
                            for (ai18 = 0; (ai18 < ca18); ai18 = (ai18 + 1)) {
                                this.Write18_OutputFile("OutputFile", "", a18[ai18], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskReport>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfTaskReport", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskReport> a19 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskReport>)(o));
                        if ((a19 != null)) {
                            int ai19 = 0;
                            int ca19 = ((global::System.Collections.ICollection)(a19)).Count;
                            for (ai19 = 0; (ai19 < ca19); ai19 = (ai19 + 1)) {
                                // Report items keep the element name Report, as in the task
                                // writers.
                                this.Write12_TaskReport("Report", "", a19[ai19], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskParameter>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfTaskParameter", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskParameter> a20 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskParameter>)(o));
                        if ((a20 != null)) {
                            int ai20 = 0;
                            int ca20 = ((global::System.Collections.ICollection)(a20)).Count;
                            for (ai20 = 0; (ai20 < ca20); ai20 = (ai20 + 1)) {
                                this.Write19_TaskParameter("TaskParameter", "", a20[ai20], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskStatus))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("TaskStatus", "");
                        // A task status value becomes one of the eleven names from
                        // Write20_TaskStatus, as element text.
                        this.Writer.WriteString(this.Write20_TaskStatus(((global::Garletor.ProjectApi.Implementation.Xml.TaskStatus)(o))));
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.FileVersion>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfFileVersion", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.FileVersion> a21 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.FileVersion>)(o));
                        if ((a21 != null)) {
                            int ai21 = 0;
                            int ca21 = ((global::System.Collections.ICollection)(a21)).Count;
                            for (ai21 = 0; (ai21 < ca21); ai21 = (ai21 + 1)) {
                                this.Write24_FileVersion("FileVersion", "", a21[ai21], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ValueStatus))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ValueStatus", "");
                        // Value status text is Complete, Partial, OutOfDate or None.
                        this.Writer.WriteString(this.Write26_ValueStatus(((global::Garletor.ProjectApi.Implementation.Xml.ValueStatus)(o))));
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.CountData>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfCountData", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.CountData> a22 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.CountData>)(o));
                        if ((a22 != null)) {
                            int ai22 = 0;
                            int ca22 = ((global::System.Collections.ICollection)(a22)).Count;
                            for (ai22 = 0; (ai22 < ca22); ai22 = (ai22 + 1)) {
                                this.Write25_CountData("CountData", "", a22[ai22], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageFileRef>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfLanguageFileRef", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageFileRef> a23 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageFileRef>)(o));
                        if ((a23 != null)) {
                            int ai23 = 0;
                            int ca23 = ((global::System.Collections.ICollection)(a23)).Count;
                            for (ai23 = 0; (ai23 < ca23); ai23 = (ai23 + 1)) {
                                this.Write31_LanguageFileRef("LanguageFileRef", "", a23[ai23], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.MergeState))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("MergeState", "");
                        // Merge state values are written without any Specified flag here, since
                        // the value itself is the whole element.
                        this.Writer.WriteString(this.Write32_MergeState(((global::Garletor.ProjectApi.Implementation.Xml.MergeState)(o))));
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfAutoSuggestDictionary", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary> a24 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary>)(o));
                        if ((a24 != null)) {
                            int ai24 = 0;
                            int ca24 = ((global::System.Collections.ICollection)(a24)).Count;
                            for (ai24 = 0; (ai24 < ca24); ai24 = (ai24 + 1)) {
                                this.Write34_AutoSuggestDictionary("AutoSuggestDictionary", "", a24[ai24], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<string>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfString1", "");
                        global::System.Collections.Generic.List<string> a25 = ((global::System.Collections.Generic.List<string>)(o));
                        if ((a25 != null)) {
                            int ai25 = 0;
                            int ca25 = ((global::System.Collections.ICollection)(a25)).Count;
                            for (ai25 = 0; (ai25 < ca25); ai25 = (ai25 + 1)) {
                                this.WriteElementString("SpecificTargetLanguage", "", a25[ai25]);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageFile>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfLanguageFile", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageFile> a26 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageFile>)(o));
                        if ((a26 != null)) {
                            int ai26 = 0;
                            int ca26 = ((global::System.Collections.ICollection)(a26)).Count;
                            for (ai26 = 0; (ai26 < ca26); ai26 = (ai26 + 1)) {
                                this.Write33_LanguageFile("LanguageFile", "", a26[ai26], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfPreviousBilingualFile", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile> a27 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile>)(o));
                        if ((a27 != null)) {
                            int ai27 = 0;
                            int ca27 = ((global::System.Collections.ICollection)(a27)).Count;
                            for (ai27 = 0; (ai27 < ca27); ai27 = (ai27 + 1)) {
                                this.Write39_PreviousBilingualFile("PreviousBilingualFile", "", a27[ai27], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.FileRole))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("FileRole", "");
                        // File role values are written as one of the five role names.
                        this.Writer.WriteString(this.Write40_FileRole(((global::Garletor.ProjectApi.Implementation.Xml.FileRole)(o))));
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectStatus))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ProjectStatus", "");
                        // Project status values are written as Pending, Started, Completed or
                        // Archived.
                        this.Writer.WriteString(this.Write46_ProjectStatus(((global::Garletor.ProjectApi.Implementation.Xml.ProjectStatus)(o))));
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfLanguageDirection", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection> a28 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection>)(o));
                        if ((a28 != null)) {
                            int ai28 = 0;
                            int ca28 = ((global::System.Collections.ICollection)(a28)).Count;
                            for (ai28 = 0; (ai28 < ca28); ai28 = (ai28 + 1)) {
                                this.Write38_LanguageDirection("LanguageDirection", "", a28[ai28], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("TermbaseSearchOrder", "");
                        // A termbase search order value becomes Hierarchical, Sequential or
                        // Parallel.
                        this.Writer.WriteString(this.Write55_TermbaseSearchOrder(((global::Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder)(o))));
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfSettingsBundle", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle> a29 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle>)(o));
                        if ((a29 != null)) {
                            int ai29 = 0;
                            int ca29 = ((global::System.Collections.ICollection)(a29)).Count;
                            for (ai29 = 0; (ai29 < ca29); ai29 = (ai29 + 1)) {
                                this.Write44_SettingsBundle("SettingsBundle", "", a29[ai29], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfAnalysisBand", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand> a30 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand>)(o));
                        if ((a30 != null)) {
                            int ai30 = 0;
                            int ca30 = ((global::System.Collections.ICollection)(a30)).Count;
                            for (ai30 = 0; (ai30 < ca30); ai30 = (ai30 + 1)) {
                                this.Write58_AnalysisBand("AnalysisBand", "", a30[ai30], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.EmailType))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("EmailType", "");
                        // An email type value becomes None, Smtp or MicrosoftExchange.
                        this.Writer.WriteString(this.Write59_EmailType(((global::Garletor.ProjectApi.Implementation.Xml.EmailType)(o))));
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.User>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfUser", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.User> a31 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.User>)(o));
                        if ((a31 != null)) {
                            int ai31 = 0;
                            int ca31 = ((global::System.Collections.ICollection)(a31)).Count;
                            for (ai31 = 0; (ai31 < ca31); ai31 = (ai31 + 1)) {
                                this.Write60_User("User", "", a31[ai31], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectFile>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfProjectFile", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectFile> a32 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectFile>)(o));
                        if ((a32 != null)) {
                            int ai32 = 0;
                            int ca32 = ((global::System.Collections.ICollection)(a32)).Count;
                            for (ai32 = 0; (ai32 < ca32); ai32 = (ai32 + 1)) {
                                this.Write41_ProjectFile("ProjectFile", "", a32[ai32], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfTaskRef", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef> a33 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef>)(o));
                        if ((a33 != null)) {
                            int ai33 = 0;
                            int ca33 = ((global::System.Collections.ICollection)(a33)).Count;
                            for (ai33 = 0; (ai33 < ca33); ai33 = (ai33 + 1)) {
                                this.Write63_TaskRef("TaskRef", "", a33[ai33], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfTaskFileRef", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef> a34 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef>)(o));
                        if ((a34 != null)) {
                            int ai34 = 0;
                            int ca34 = ((global::System.Collections.ICollection)(a34)).Count;
                            for (ai34 = 0; (ai34 < ca34); ai34 = (ai34 + 1)) {
                                this.Write64_TaskFileRef("TaskFileRef", "", a34[ai34], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageStatus))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("PackageStatus", "");
                        // A package status value becomes one of the eight status names.
                        this.Writer.WriteString(this.Write65_PackageStatus(((global::Garletor.ProjectApi.Implementation.Xml.PackageStatus)(o))));
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfProjectPackageCreation", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation> a35 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation>)(o));
                        if ((a35 != null)) {
                            int ai35 = 0;
                            int ca35 = ((global::System.Collections.ICollection)(a35)).Count;
                            for (ai35 = 0; (ai35 < ca35); ai35 = (ai35 + 1)) {
                                this.Write72_ProjectPackageCreation("ProjectPackageCreation", "", a35[ai35], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfProjectPackageImport", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport> a36 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport>)(o));
                        if ((a36 != null)) {
                            int ai36 = 0;
                            int ca36 = ((global::System.Collections.ICollection)(a36)).Count;
                            for (ai36 = 0; (ai36 < ca36); ai36 = (ai36 + 1)) {
                                this.Write67_ProjectPackageImport("ProjectPackageImport", "", a36[ai36], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfReturnPackageCreation", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation> a37 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation>)(o));
                        if ((a37 != null)) {
                            int ai37 = 0;
                            int ca37 = ((global::System.Collections.ICollection)(a37)).Count;
                            for (ai37 = 0; (ai37 < ca37); ai37 = (ai37 + 1)) {
                                this.Write69_ReturnPackageCreation("ReturnPackageCreation", "", a37[ai37], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport>))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("ArrayOfReturnPackageImport", "");
                        global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport> a38 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport>)(o));
                        if ((a38 != null)) {
                            int ai38 = 0;
                            int ca38 = ((global::System.Collections.ICollection)(a38)).Count;
                            for (ai38 = 0; (ai38 < ca38); ai38 = (ai38 + 1)) {
                                this.Write66_ReturnPackageImport("ReturnPackageImport", "", a38[ai38], false, false);
                            }
                        }
                        this.Writer.WriteEndElement();
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageType))) {
                        this.Writer.WriteStartElement(n, ns);
                        this.WriteXsiType("PackageType", "");
                        // A package type value becomes ProjectPackage or ReturnPackage.
                        this.Writer.WriteString(this.Write77_PackageType(((global::Garletor.ProjectApi.Implementation.Xml.PackageType)(o))));
                        this.Writer.WriteEndElement();
                        return;
                    }
                    // Values that match nothing above, such as strings or numbers, are handed to
                    // the base class as a typed primitive, with true asking for an xsi:type
                    // attribute on the element.
                    this.WriteTypedPrimitive(n, ns, o, true);
                    return;
                }
            }
            // Reached for an exact object instance: an empty element with no attributes and no
            // xsi:type.
            this.WriteStartElement(n, ns, o, false, null);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps PackageType to the text of the root's PackageType attribute. Only ProjectPackage
        /// and ReturnPackage are accepted, and any other value throws. Because this attribute is
        /// written before any child element of the root, the failure happens before any child
        /// content has been produced. Write1_Object also uses this method for object-typed
        /// PackageType values.
        /// </summary>
        private string Write77_PackageType(global::Garletor.ProjectApi.Implementation.Xml.PackageType v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.PackageType.ProjectPackage:
                    s = @"ProjectPackage";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.PackageType.ReturnPackage:
                    s = @"ReturnPackage";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.PackageType");
            }
            return s;
        }
        
        /// <summary>
        /// Writes one project file: identity, path, role, name, parent file GUID and filter
        /// definition id as attributes, then three wrapped lists. SpecificTargetLanguages holds
        /// plain strings as SpecificTargetLanguage elements, LanguageFiles holds LanguageFile
        /// entries from Write33_LanguageFile, and PreviousBilingualFiles holds entries from
        /// Write39_PreviousBilingualFile. ParentProjectFileGuid is written unconditionally, so a
        /// file without a parent still shows the GUID value its property holds.
        /// </summary>
        private void Write41_ProjectFile(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ProjectFile o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectFile))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ProjectFile", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("Path", @"", o.Path);
            // Role is mapped by Write40_FileRole; an undefined role throws before the name and the
            // remaining attributes are written.
            this.WriteAttribute("Role", @"", this.Write40_FileRole(o.Role));
            this.WriteAttribute("Name", @"", o.Name);
            this.WriteAttribute("ParentProjectFileGuid", @"", System.Xml.XmlConvert.ToString(o.ParentProjectFileGuid));
            // FilterDefinitionId is a string naming a filter definition; the definition itself is
            // not nested here.
            this.WriteAttribute("FilterDefinitionId", @"", o.FilterDefinitionId);
            // Target language codes are written one per element, so a file limited to two
            // languages has two SpecificTargetLanguage children.
            global::System.Collections.Generic.List<string> a1 = o.SpecificTargetLanguages;
            if ((a1 != null)) {
                this.WriteStartElement("SpecificTargetLanguages", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.WriteElementString("SpecificTargetLanguage", @"", a1[ai1]);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageFile> a2 = o.LanguageFiles;
            if ((a2 != null)) {
                this.WriteStartElement("LanguageFiles", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write33_LanguageFile("LanguageFile", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile> a3 = o.PreviousBilingualFiles;
            if ((a3 != null)) {
                this.WriteStartElement("PreviousBilingualFiles", @"", null, false);
                int ai3 = 0;
                int ca3 = ((global::System.Collections.ICollection)(a3)).Count;
                for (ai3 = 0; (ai3 < ca3); ai3 = (ai3 + 1)) {
                    this.Write39_PreviousBilingualFile("PreviousBilingualFile", @"", a3[ai3], false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one earlier bilingual file entry as three attributes: target language code,
        /// physical path, and IsReviewed as true or false through XmlConvert. The element has no
        /// children.
        /// </summary>
        private void Write39_PreviousBilingualFile(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("PreviousBilingualFile", @"");
            }
            this.WriteAttribute("TargetLanguageCode", @"", o.TargetLanguageCode);
            this.WriteAttribute("PhysicalPath", @"", o.PhysicalPath);
            this.WriteAttribute("IsReviewed", @"", System.Xml.XmlConvert.ToString(o.IsReviewed));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one language file. It carries GenericItem and GenericItemWithSettings attributes,
        /// an optional MergeState and the LanguageCode, then file versions, analysis and
        /// confirmation statistics, TQA data and child file references. MergeState is written only
        /// when MergeStateSpecified is true, so a file whose state is not set has no attribute
        /// rather than a default member name. ChildFiles holds LanguageFileRef entries, each just a
        /// GUID, rather than nested LanguageFile elements.
        /// </summary>
        private void Write33_LanguageFile(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.LanguageFile o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.LanguageFile))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("LanguageFile", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("SettingsBundleGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings)(o)).SettingsBundleGuid));
            if (o.MergeStateSpecified) {
                // Write32_MergeState is only called behind this flag, so an undefined merge state
                // throws only when the flag is set.
                this.WriteAttribute("MergeState", @"", this.Write32_MergeState(o.MergeState));
            }
            this.WriteAttribute("LanguageCode", @"", o.LanguageCode);
            // File versions keep their list order, each as an attribute-only FileVersion element.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.FileVersion> a1 = o.FileVersions;
            if ((a1 != null)) {
                this.WriteStartElement("FileVersions", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write24_FileVersion("FileVersion", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            // The three statistics-like children are each optional and are written only when
            // present.
            this.Write28_AnalysisStatistics("AnalysisStatistics", @"", o.AnalysisStatistics, false, false);
            this.Write29_ConfirmationStatistics("ConfirmationStatistics", @"", o.ConfirmationStatistics, false, false);
            this.Write30_TQAData("TQAData", @"", o.TQAData, false, false);
            // Child files are references by GUID, so a merged or split file points at its related
            // language files without duplicating them.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageFileRef> a2 = o.ChildFiles;
            if ((a2 != null)) {
                this.WriteStartElement("ChildFiles", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write31_LanguageFileRef("LanguageFileRef", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            if (o.MergeStateSpecified) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a pointer to another language file by its LanguageFileGuid alone; it is used for
        /// the ChildFiles list and for object-typed LanguageFileRef lists.
        /// </summary>
        private void Write31_LanguageFileRef(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.LanguageFileRef o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.LanguageFileRef))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("LanguageFileRef", @"");
            }
            this.WriteAttribute("LanguageFileGuid", @"", System.Xml.XmlConvert.ToString(o.LanguageFileGuid));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes quality assessment data as three attributes: TQAResult converted by XmlConvert,
        /// and DocumentCategory and EvaluationComment as given. The element has no children.
        /// </summary>
        private void Write30_TQAData(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TQAData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TQAData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TQAData", @"");
            }
            this.WriteAttribute("TQAResult", @"", System.Xml.XmlConvert.ToString(o.TQAResult));
            this.WriteAttribute("DocumentCategory", @"", o.DocumentCategory);
            this.WriteAttribute("EvaluationComment", @"", o.EvaluationComment);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes counts per confirmation state: an optional FileTimeStamp and a Status attribute,
        /// then up to seven CountData children named after the state they count, in a fixed order
        /// from Unspecified to ApprovedSignOff. A null count object omits its element, so a reader
        /// cannot rely on all seven being present.
        /// </summary>
        private void Write29_ConfirmationStatistics(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ConfirmationStatistics", @"");
            }
            // FileTimeStamp appears only when FileTimeStampSpecified is true; otherwise the
            // element starts with Status.
            if (o.FileTimeStampSpecified) {
                this.WriteAttribute("FileTimeStamp", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.FileTimeStamp));
            }
            // Status goes through Write26_ValueStatus and is always present, so the statistics
            // state whether they are Complete, Partial, OutOfDate or None even when every count
            // element is missing.
            this.WriteAttribute("Status", @"", this.Write26_ValueStatus(o.Status));
            // Each count child reuses Write25_CountData, and the element name is the only thing
            // that tells the states apart.
            this.Write25_CountData("Unspecified", @"", o.Unspecified, false, false);
            this.Write25_CountData("Draft", @"", o.Draft, false, false);
            this.Write25_CountData("Translated", @"", o.Translated, false, false);
            this.Write25_CountData("RejectedTranslation", @"", o.RejectedTranslation, false, false);
            this.Write25_CountData("ApprovedTranslation", @"", o.ApprovedTranslation, false, false);
            this.Write25_CountData("RejectedSignOff", @"", o.RejectedSignOff, false, false);
            this.Write25_CountData("ApprovedSignOff", @"", o.ApprovedSignOff, false, false);
            if (o.FileTimeStampSpecified) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one set of counts as five attributes, Words, Characters, Segments, Placeables and
        /// Tags, each formatted by XmlConvert in culture-independent form. The element name comes
        /// from the caller and names the category, such as Exact or Draft, or is CountData for
        /// items of the Fuzzy list and of object-typed lists.
        /// </summary>
        private void Write25_CountData(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.CountData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.CountData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("CountData", @"");
            }
            this.WriteAttribute("Words", @"", System.Xml.XmlConvert.ToString(o.Words));
            this.WriteAttribute("Characters", @"", System.Xml.XmlConvert.ToString(o.Characters));
            this.WriteAttribute("Segments", @"", System.Xml.XmlConvert.ToString(o.Segments));
            this.WriteAttribute("Placeables", @"", System.Xml.XmlConvert.ToString(o.Placeables));
            this.WriteAttribute("Tags", @"", System.Xml.XmlConvert.ToString(o.Tags));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps ValueStatus to its member name. It serves the Status attribute of confirmation
        /// statistics and the WordCountStatus and AnalysisStatus attributes of the word count
        /// writers. Complete, Partial, OutOfDate and None are the only accepted values; anything
        /// else throws.
        /// </summary>
        private string Write26_ValueStatus(global::Garletor.ProjectApi.Implementation.Xml.ValueStatus v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.ValueStatus.Complete:
                    s = @"Complete";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.ValueStatus.Partial:
                    s = @"Partial";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.ValueStatus.OutOfDate:
                    s = @"OutOfDate";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.ValueStatus.None:
                    s = @"None";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.ValueStatus");
            }
            return s;
        }
        
        /// <summary>
        /// Writes analysis statistics, which extend word count statistics. The base attributes come
        /// first (WordCountFileTimeStamp when specified, then WordCountStatus), then the analysis
        /// ones (AnalysisFileTimeStamp when specified, then AnalysisStatus). Only then come the
        /// children: the base ones, Total and Repetitions, followed by Perfect, InContextExact,
        /// Exact, the Fuzzy list, New and Locked. The inherited members are split around the
        /// derived ones, not written as one block, because all attributes must precede all
        /// children.
        /// </summary>
        private void Write28_AnalysisStatistics(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("AnalysisStatistics", @"");
            }
            // The base attributes are read through a WordCountStatistics cast, so their Specified
            // flag is the base one, independent of the analysis time stamp flag below.
            if (((global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics)(o)).WordCountFileTimeStampSpecified) {
                this.WriteAttribute("WordCountFileTimeStamp", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics)(o)).WordCountFileTimeStamp));
            }
            this.WriteAttribute("WordCountStatus", @"", this.Write26_ValueStatus(((global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics)(o)).WordCountStatus));
            if (o.AnalysisFileTimeStampSpecified) {
                this.WriteAttribute("AnalysisFileTimeStamp", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.AnalysisFileTimeStamp));
            }
            this.WriteAttribute("AnalysisStatus", @"", this.Write26_ValueStatus(o.AnalysisStatus));
            // Total and Repetitions are written here, after every attribute, in the same order
            // Write27_WordCountStatistics uses.
            this.Write25_CountData("Total", @"", ((global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics)(o)).Total, false, false);
            this.Write25_CountData("Repetitions", @"", ((global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics)(o)).Repetitions, false, false);
            if (((global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics)(o)).WordCountFileTimeStampSpecified) {
            }
            // The match categories follow in a fixed order; each is omitted when its count object
            // is null.
            this.Write25_CountData("Perfect", @"", o.Perfect, false, false);
            this.Write25_CountData("InContextExact", @"", o.InContextExact, false, false);
            this.Write25_CountData("Exact", @"", o.Exact, false, false);
            // Fuzzy is a wrapped list whose items are all named CountData, so its entries are told
            // apart only by their position in the list.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.CountData> a1 = o.Fuzzy;
            if ((a1 != null)) {
                this.WriteStartElement("Fuzzy", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write25_CountData("CountData", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            // New and Locked close the element after the fuzzy list.
            this.Write25_CountData("New", @"", o.New, false, false);
            this.Write25_CountData("Locked", @"", o.Locked, false, false);
            if (o.AnalysisFileTimeStampSpecified) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one file version entirely as attributes: identity, version number, size, file
        /// name, physical path, comment, creator, creation time, file time stamp and the
        /// auto-upload flag. Both dates are written unconditionally through FromDateTime, unlike
        /// the task and statistics dates, which depend on a Specified flag.
        /// </summary>
        private void Write24_FileVersion(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.FileVersion o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.FileVersion))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("FileVersion", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            // VersionNumber and Size are formatted by XmlConvert, so their text does not depend on
            // the current culture.
            this.WriteAttribute("VersionNumber", @"", System.Xml.XmlConvert.ToString(o.VersionNumber));
            this.WriteAttribute("Size", @"", System.Xml.XmlConvert.ToString(o.Size));
            this.WriteAttribute("FileName", @"", o.FileName);
            this.WriteAttribute("PhysicalPath", @"", o.PhysicalPath);
            this.WriteAttribute("Comment", @"", o.Comment);
            this.WriteAttribute("CreatedBy", @"", o.CreatedBy);
            this.WriteAttribute("CreatedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.CreatedAt));
            this.WriteAttribute("FileTimeStamp", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.FileTimeStamp));
            // IsAutoUpload is written as true or false in every case, not only when set.
            this.WriteAttribute("IsAutoUpload", @"", System.Xml.XmlConvert.ToString(o.IsAutoUpload));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps MergeState to NotMerged, Merged or Split for the optional MergeState attribute of a
        /// language file. It is called only when MergeStateSpecified is true or from Write1_Object,
        /// and any value outside the three throws.
        /// </summary>
        private string Write32_MergeState(global::Garletor.ProjectApi.Implementation.Xml.MergeState v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.MergeState.NotMerged:
                    s = @"NotMerged";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.MergeState.Merged:
                    s = @"Merged";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.MergeState.Split:
                    s = @"Split";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.MergeState");
            }
            return s;
        }
        
        /// <summary>
        /// Maps FileRole to one of five names, Unknown, Translatable, Localizable, Reference or
        /// Auxiliary, for the Role attribute of a project file. Unknown is an ordinary member here
        /// and is written as its name; only values outside the five throw.
        /// </summary>
        private string Write40_FileRole(global::Garletor.ProjectApi.Implementation.Xml.FileRole v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.FileRole.Unknown:
                    s = @"Unknown";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.FileRole.Translatable:
                    s = @"Translatable";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.FileRole.Localizable:
                    s = @"Localizable";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.FileRole.Reference:
                    s = @"Reference";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.FileRole.Auxiliary:
                    s = @"Auxiliary";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.FileRole");
            }
            return s;
        }
        
        /// <summary>
        /// Writes one user as attributes only: id, full name, description, email, phone number,
        /// email type and the Type string. EmailType is an enumeration mapped by Write59_EmailType,
        /// while Type is a plain string written as given.
        /// </summary>
        private void Write60_User(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.User o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.User))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("User", @"");
            }
            this.WriteAttribute("UserId", @"", o.UserId);
            this.WriteAttribute("FullName", @"", o.FullName);
            this.WriteAttribute("Description", @"", o.Description);
            this.WriteAttribute("Email", @"", o.Email);
            this.WriteAttribute("PhoneNumber", @"", o.PhoneNumber);
            // EmailType is the only mapped value on a user; an undefined value throws after the
            // five string attributes have been written.
            this.WriteAttribute("EmailType", @"", this.Write59_EmailType(o.EmailType));
            this.WriteAttribute("Type", @"", o.Type);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps EmailType to None, Smtp or MicrosoftExchange for a user's EmailType attribute.
        /// Every user element writes this attribute, so an undefined value on any user throws.
        /// </summary>
        private string Write59_EmailType(global::Garletor.ProjectApi.Implementation.Xml.EmailType v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.EmailType.None:
                    s = @"None";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.EmailType.Smtp:
                    s = @"Smtp";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.EmailType.MicrosoftExchange:
                    s = @"MicrosoftExchange";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.EmailType");
            }
            return s;
        }
        
        /// <summary>
        /// Writes one analysis band holding only its MinimumMatchValue, converted by XmlConvert.
        /// The order of the AnalysisBands list is kept, so a reader sees the bands in the order the
        /// configuration holds them.
        /// </summary>
        private void Write58_AnalysisBand(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("AnalysisBand", @"");
            }
            this.WriteAttribute("MinimumMatchValue", @"", System.Xml.XmlConvert.ToString(o.MinimumMatchValue));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one settings bundle: Guid, ExternalId and Name attributes, then the Any content,
        /// which is passed to WriteElementLiteral and copied into the bundle as a literal XML node.
        /// Other writers refer to a bundle through SettingsBundleGuid attributes rather than
        /// nesting it.
        /// </summary>
        private void Write44_SettingsBundle(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("SettingsBundle", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("Name", @"", o.Name);
            if (((o.Any != null) 
                        || (o.Any == null))) {
                this.WriteElementLiteral(o.Any, "", null, false, true);
            }
            else {
                throw this.CreateInvalidAnyTypeException(o.Any);
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps TermbaseSearchOrder to Hierarchical, Sequential or Parallel. Unlike most
        /// enumeration values in this class it ends up as element text, in the SearchOrder child of
        /// recognition options, and only when SearchOrderSpecified is true.
        /// </summary>
        private string Write55_TermbaseSearchOrder(global::Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder.Hierarchical:
                    s = @"Hierarchical";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder.Sequential:
                    s = @"Sequential";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder.Parallel:
                    s = @"Parallel";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder");
            }
            return s;
        }
        
        /// <summary>
        /// Writes one language direction: identity and settings GUID, then target and source
        /// language codes as attributes, then the auto-suggest dictionaries list and the analysis
        /// statistics, confirmation statistics and cascade children. Its CascadeItem is written by
        /// the same writer as the configuration-level one, so each direction can carry its own
        /// cascade next to the project-wide one.
        /// </summary>
        private void Write38_LanguageDirection(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("LanguageDirection", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("SettingsBundleGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings)(o)).SettingsBundleGuid));
            // Both language codes are plain strings written as given, target before source.
            this.WriteAttribute("TargetLanguageCode", @"", o.TargetLanguageCode);
            this.WriteAttribute("SourceLanguageCode", @"", o.SourceLanguageCode);
            // Auto-suggest dictionaries are a wrapped list; each item holds only a file path.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary> a1 = o.AutoSuggestDictionaries;
            if ((a1 != null)) {
                this.WriteStartElement("AutoSuggestDictionaries", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write34_AutoSuggestDictionary("AutoSuggestDictionary", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            // Direction-level statistics use the same writers as file-level ones; here the
            // analysis element must be an exact AnalysisStatistics.
            this.Write28_AnalysisStatistics("AnalysisStatistics", @"", o.AnalysisStatistics, false, false);
            this.Write29_ConfirmationStatistics("ConfirmationStatistics", @"", o.ConfirmationStatistics, false, false);
            this.Write37_CascadeItem("CascadeItem", @"", o.CascadeItem, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a cascade: OverrideParent and StopSearchingWhenResultsFound as true or false
        /// attributes, then the entries as repeated CascadeEntryItem children with no wrapper, in
        /// list order. A null or empty entry list gives an element holding only the two attributes.
        /// </summary>
        private void Write37_CascadeItem(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.CascadeItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.CascadeItem))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("CascadeItem", @"");
            }
            this.WriteAttribute("OverrideParent", @"", System.Xml.XmlConvert.ToString(o.OverrideParent));
            this.WriteAttribute("StopSearchingWhenResultsFound", @"", System.Xml.XmlConvert.ToString(o.StopSearchingWhenResultsFound));
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem> a1 = o.CascadeEntryItem;
            if ((a1 != null)) {
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    // Each entry is named CascadeEntryItem directly under the cascade, so the list
                    // property and its items share one element name.
                    this.Write36_CascadeEntryItem("CascadeEntryItem", @"", a1[ai1], false, false);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one cascade entry: four attributes for the three search flags and Penalty, the
        /// MainTranslationProviderItem child, then zero or more ProjectTranslationProviderItem
        /// children directly after it. Both child kinds use Write35_TranslationProviderItem and
        /// differ only by element name.
        /// </summary>
        private void Write36_CascadeEntryItem(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("CascadeEntryItem", @"");
            }
            this.WriteAttribute("PerformConcordanceSearch", @"", System.Xml.XmlConvert.ToString(o.PerformConcordanceSearch));
            // Penalty is converted by XmlConvert, keeping its text culture independent like the
            // boolean flags around it.
            this.WriteAttribute("Penalty", @"", System.Xml.XmlConvert.ToString(o.Penalty));
            this.WriteAttribute("PerformUpdate", @"", System.Xml.XmlConvert.ToString(o.PerformUpdate));
            this.WriteAttribute("PerformNormalSearch", @"", System.Xml.XmlConvert.ToString(o.PerformNormalSearch));
            // The main provider comes first and is omitted when null; the additional providers
            // follow it as siblings, without a wrapper.
            this.Write35_TranslationProviderItem("MainTranslationProviderItem", @"", o.MainTranslationProviderItem, false, false);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem> a1 = o.ProjectTranslationProviderItem;
            if ((a1 != null)) {
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write35_TranslationProviderItem("ProjectTranslationProviderItem", @"", a1[ai1], false, false);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one translation provider reference: Uri and State as given and Enabled as true or
        /// false. The element name is chosen by the caller, which is how main and additional
        /// providers differ.
        /// </summary>
        private void Write35_TranslationProviderItem(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TranslationProviderItem", @"");
            }
            this.WriteAttribute("Uri", @"", o.Uri);
            this.WriteAttribute("State", @"", o.State);
            this.WriteAttribute("Enabled", @"", System.Xml.XmlConvert.ToString(o.Enabled));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an auto-suggest dictionary reference consisting only of its FilePath attribute.
        /// </summary>
        private void Write34_AutoSuggestDictionary(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("AutoSuggestDictionary", @"");
            }
            this.WriteAttribute("FilePath", @"", o.FilePath);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps ProjectStatus to Pending, Started, Completed or Archived for the Status attribute
        /// of general project information. Every project info element writes this attribute, so an
        /// undefined status throws for any project or list item that carries project info.
        /// </summary>
        private string Write46_ProjectStatus(global::Garletor.ProjectApi.Implementation.Xml.ProjectStatus v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.ProjectStatus.Pending:
                    s = @"Pending";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.ProjectStatus.Started:
                    s = @"Started";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.ProjectStatus.Completed:
                    s = @"Completed";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.ProjectStatus.Archived:
                    s = @"Archived";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.ProjectStatus");
            }
            return s;
        }
        
        /// <summary>
        /// Maps TaskStatus to one of eleven member names, Invalid through Skipped, for the Status
        /// attribute of every task writer. For example, PartiallyCompleted is written as
        /// PartiallyCompleted; a value outside the eleven throws with its number and the type name.
        /// </summary>
        private string Write20_TaskStatus(global::Garletor.ProjectApi.Implementation.Xml.TaskStatus v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.Invalid:
                    s = @"Invalid";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.Created:
                    s = @"Created";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.Assigned:
                    s = @"Assigned";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.Started:
                    s = @"Started";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.Rejected:
                    s = @"Rejected";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.Completed:
                    s = @"Completed";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.PartiallyCompleted:
                    s = @"PartiallyCompleted";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.Failed:
                    s = @"Failed";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.Cancelling:
                    s = @"Cancelling";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.Cancelled:
                    s = @"Cancelled";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskStatus.Skipped:
                    s = @"Skipped";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.TaskStatus");
            }
            return s;
        }
        
        /// <summary>
        /// Writes one task report entirely as attributes: identity, name, description, task
        /// template id, language direction GUID and physical path. IsCustomReport is written only
        /// when true, so only custom reports carry that attribute.
        /// </summary>
        private void Write12_TaskReport(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TaskReport o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskReport))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TaskReport", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("Name", @"", o.Name);
            this.WriteAttribute("Description", @"", o.Description);
            this.WriteAttribute("TaskTemplateId", @"", o.TaskTemplateId);
            // LanguageDirectionGuid ties the report to a language direction by GUID instead of
            // nesting it.
            this.WriteAttribute("LanguageDirectionGuid", @"", System.Xml.XmlConvert.ToString(o.LanguageDirectionGuid));
            this.WriteAttribute("PhysicalPath", @"", o.PhysicalPath);
            if (o.IsCustomReport) {
                this.WriteAttribute("IsCustomReport", @"", System.Xml.XmlConvert.ToString(o.IsCustomReport));
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one output file of a task as the GUID of the language file it refers to, plus its
        /// Purpose mapped by Write16_TaskFilePurpose.
        /// </summary>
        private void Write18_OutputFile(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.OutputFile o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.OutputFile))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("OutputFile", @"");
            }
            this.WriteAttribute("LanguageFileGuid", @"", System.Xml.XmlConvert.ToString(o.LanguageFileGuid));
            this.WriteAttribute("Purpose", @"", this.Write16_TaskFilePurpose(o.Purpose));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps TaskFilePurpose to Invalid, WorkFile or ReferenceFile for the Purpose attribute of
        /// task files and output files; any other value throws.
        /// </summary>
        private string Write16_TaskFilePurpose(global::Garletor.ProjectApi.Implementation.Xml.TaskFilePurpose v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.TaskFilePurpose.Invalid:
                    s = @"Invalid";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskFilePurpose.WorkFile:
                    s = @"WorkFile";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskFilePurpose.ReferenceFile:
                    s = @"ReferenceFile";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.TaskFilePurpose");
            }
            return s;
        }
        
        /// <summary>
        /// Writes one task file: identity, the Completed flag, the parent task file GUID, the
        /// language file GUID and Purpose as attributes, then an optional Result child. It ties a
        /// task to a language file by GUID rather than nesting the language file.
        /// </summary>
        private void Write17_TaskFile(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TaskFile o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskFile))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TaskFile", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("Completed", @"", System.Xml.XmlConvert.ToString(o.Completed));
            // ParentTaskFileGuid is written unconditionally, like the other GUID attributes in
            // this writer.
            this.WriteAttribute("ParentTaskFileGuid", @"", System.Xml.XmlConvert.ToString(o.ParentTaskFileGuid));
            this.WriteAttribute("LanguageFileGuid", @"", System.Xml.XmlConvert.ToString(o.LanguageFileGuid));
            this.WriteAttribute("Purpose", @"", this.Write16_TaskFilePurpose(o.Purpose));
            // The per-file Result sits inside the TaskFile element, separate from the task's own
            // Result.
            this.Write15_ExecutionResult("Result", @"", o.Result, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an automatic task template with only the three TaskTemplate attributes Id, Name
        /// and Description, read through a TaskTemplate cast; the element has no children.
        /// </summary>
        private void Write4_AutomaticTaskTemplate(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("AutomaticTaskTemplate", @"");
            }
            this.WriteAttribute("Id", @"", ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).Id);
            this.WriteAttribute("Name", @"", ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).Name);
            this.WriteAttribute("Description", @"", ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).Description);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a manual task template: the TaskTemplate attributes, then flags and the workflow
        /// stage, then the supported file types list. IsImported is written only when true and
        /// IsLocallyExecutable only when false, so a template that is not imported and is locally
        /// executable has neither attribute. The workflow stage is always written, and
        /// GeneratedFileType only when it is specified.
        /// </summary>
        private void Write9_ManualTaskTemplate(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ManualTaskTemplate", @"");
            }
            this.WriteAttribute("Id", @"", ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).Id);
            this.WriteAttribute("Name", @"", ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).Name);
            this.WriteAttribute("Description", @"", ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).Description);
            // Writing IsImported only when true means its output is either the text true or
            // nothing at all.
            if (o.IsImported) {
                this.WriteAttribute("IsImported", @"", System.Xml.XmlConvert.ToString(o.IsImported));
            }
            // The opposite rule from IsImported: this flag is written only when false, so its
            // output is either false or nothing.
            if ((o.IsLocallyExecutable == false)) {
                this.WriteAttribute("IsLocallyExecutable", @"", System.Xml.XmlConvert.ToString(o.IsLocallyExecutable));
            }
            // WorkflowStageType has no Specified flag; an undefined stage throws through
            // Write8_WorkflowStageType.
            this.WriteAttribute("WorkflowStageType", @"", this.Write8_WorkflowStageType(o.WorkflowStageType));
            // GeneratedFileType shares Write6_TaskFileType with the supported types list, but here
            // it depends on GeneratedFileTypeSpecified.
            if (o.GeneratedFileTypeSpecified) {
                this.WriteAttribute("GeneratedFileType", @"", this.Write6_TaskFileType(o.GeneratedFileType));
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes> a1 = o.SupportedFileTypes;
            if ((a1 != null)) {
                this.WriteStartElement("SupportedFileTypes", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    // Each supported type is written as a Types element carrying one FileType
                    // attribute.
                    this.Write7_ManualTaskTemplateTypes("Types", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            if (o.GeneratedFileTypeSpecified) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one supported file type entry whose only content is the FileType attribute,
        /// mapped by Write6_TaskFileType.
        /// </summary>
        private void Write7_ManualTaskTemplateTypes(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, @"");
            }
            this.WriteAttribute("FileType", @"", this.Write6_TaskFileType(o.FileType));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps TaskFileType to None, NativeSource, BilingualSource, BilingualTarget or
        /// NativeTarget. It serves the FileType attribute of supported file type entries and the
        /// optional GeneratedFileType attribute of a manual template; any other value throws.
        /// </summary>
        private string Write6_TaskFileType(global::Garletor.ProjectApi.Implementation.Xml.TaskFileType v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.None:
                    s = @"None";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.NativeSource:
                    s = @"NativeSource";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.BilingualSource:
                    s = @"BilingualSource";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.BilingualTarget:
                    s = @"BilingualTarget";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.NativeTarget:
                    s = @"NativeTarget";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.TaskFileType");
            }
            return s;
        }
        
        /// <summary>
        /// Maps WorkflowStageType to Translation, Review, SignOff, Error, ImplementCustomerReview
        /// or Unknown for the WorkflowStageType attribute, which every manual task template writes.
        /// Error and Unknown are ordinary members here and are written as their names; only values
        /// outside the six throw.
        /// </summary>
        private string Write8_WorkflowStageType(global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType.Translation:
                    s = @"Translation";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType.Review:
                    s = @"Review";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType.SignOff:
                    s = @"SignOff";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType.Error:
                    s = @"Error";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType.ImplementCustomerReview:
                    s = @"ImplementCustomerReview";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType.Unknown:
                    s = @"Unknown";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.WorkflowStageType");
            }
            return s;
        }
        
        /// <summary>
        /// Writes a complex task template: Description, Name and Id as attributes, then the ordered
        /// SubTaskTemplates list. It reads these three values from its own type and writes them in
        /// a different order from Write5_TaskTemplate, which does not change their meaning, since
        /// attribute order in XML carries no information.
        /// </summary>
        private void Write3_ComplexTaskTemplate(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ComplexTaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ComplexTaskTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ComplexTaskTemplate", @"");
            }
            this.WriteAttribute("Description", @"", o.Description);
            this.WriteAttribute("Name", @"", o.Name);
            this.WriteAttribute("Id", @"", o.Id);
            // The list order is kept, so the steps of the template are read back in the order they
            // are held here.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate> a1 = o.SubTaskTemplates;
            if ((a1 != null)) {
                this.WriteStartElement("SubTaskTemplates", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write2_SubTaskTemplate("SubTaskTemplate", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one step of a complex template as a reference: only the TaskTemplateId attribute,
        /// naming the task template it uses.
        /// </summary>
        private void Write2_SubTaskTemplate(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("SubTaskTemplate", @"");
            }
            this.WriteAttribute("TaskTemplateId", @"", o.TaskTemplateId);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a workflow: GenericItem identity attributes, then three wrapped template lists,
        /// complex, manual and automatic, each omitted when null. The only callers in this class
        /// are Write1_Object and Write49_GenericItem, and both pass needType true, so a workflow
        /// element written here carries xsi:type Workflow.
        /// </summary>
        private void Write10_Workflow(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.Workflow o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.Workflow))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Workflow", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            // Complex templates come first; their steps refer by id to the manual and automatic
            // templates listed after them.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ComplexTaskTemplate> a1 = o.ComplexTaskTemplates;
            if ((a1 != null)) {
                this.WriteStartElement("ComplexTaskTemplates", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write3_ComplexTaskTemplate("ComplexTaskTemplate", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> a2 = o.ManualTaskTemplates;
            if ((a2 != null)) {
                this.WriteStartElement("ManualTaskTemplates", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write9_ManualTaskTemplate("ManualTaskTemplate", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate> a3 = o.AutomaticTaskTemplates;
            if ((a3 != null)) {
                this.WriteStartElement("AutomaticTaskTemplates", @"", null, false);
                int ai3 = 0;
                int ca3 = ((global::System.Collections.ICollection)(a3)).Count;
                for (ai3 = 0; (ai3 < ca3); ai3 = (ai3 + 1)) {
                    this.Write4_AutomaticTaskTemplate("AutomaticTaskTemplate", @"", a3[ai3], false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a filter definition with identity and file name as attributes and the definition
        /// Content as child element text, which WriteElementString escapes, so markup in the
        /// content is stored as text.
        /// </summary>
        private void Write11_FilterDefinition(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.FilterDefinition o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.FilterDefinition))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("FilterDefinition", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("FilterDefinitionFileName", @"", o.FilterDefinitionFileName);
            this.WriteElementString("Content", @"", o.Content);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a manual task. The Task attributes come first, through casts to GenericItem and
        /// Task, then the manual-only AssignedBy and AssignedTo and the optional AssignedAt and
        /// DueDate, all before the first child. The children match Write21_AutomaticTask exactly:
        /// TaskTemplateIds, Files, OutputFiles, Reports, Parameters and Result.
        /// </summary>
        private void Write22_ManualTask(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ManualTask o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ManualTask))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ManualTask", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("ComplexTaskTemplateId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).ComplexTaskTemplateId);
            this.WriteAttribute("PercentComplete", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).PercentComplete));
            this.WriteAttribute("Comment", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Comment);
            this.WriteAttribute("Description", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Description);
            this.WriteAttribute("Name", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Name);
            this.WriteAttribute("Status", @"", this.Write20_TaskStatus(((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Status));
            this.WriteAttribute("CreatedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).CreatedAt));
            this.WriteAttribute("PredecessorTaskGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).PredecessorTaskGuid));
            this.WriteAttribute("CreatedBy", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).CreatedBy);
            if (((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).CompletedAtSpecified) {
                this.WriteAttribute("CompletedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).CompletedAt));
            }
            if (((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).StartedAtSpecified) {
                this.WriteAttribute("StartedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).StartedAt));
            }
            // The assignment attributes sit after the inherited ones and cannot move below the
            // child lists, since attributes must be written before element content.
            this.WriteAttribute("AssignedBy", @"", o.AssignedBy);
            this.WriteAttribute("AssignedTo", @"", o.AssignedTo);
            // AssignedAt and DueDate each depend on their own Specified flag; an unassigned task
            // with no due date carries neither.
            if (o.AssignedAtSpecified) {
                this.WriteAttribute("AssignedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.AssignedAt));
            }
            if (o.DueDateSpecified) {
                this.WriteAttribute("DueDate", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.DueDate));
            }
            // From here on, the content matches the automatic task writer element for element.
            global::System.Collections.Generic.List<string> a1 = ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).TaskTemplateIds;
            if ((a1 != null)) {
                this.WriteStartElement("TaskTemplateIds", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.WriteElementString("TaskTemplateId", @"", a1[ai1]);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFile> a2 = ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Files;
            if ((a2 != null)) {
                this.WriteStartElement("Files", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write17_TaskFile("TaskFile", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.OutputFile> a3 = ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).OutputFiles;
            if ((a3 != null)) {
                this.WriteStartElement("OutputFiles", @"", null, false);
                int ai3 = 0;
                int ca3 = ((global::System.Collections.ICollection)(a3)).Count;
                for (ai3 = 0; (ai3 < ca3); ai3 = (ai3 + 1)) {
                    this.Write18_OutputFile("OutputFile", @"", a3[ai3], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskReport> a4 = ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Reports;
            if ((a4 != null)) {
                this.WriteStartElement("Reports", @"", null, false);
                int ai4 = 0;
                int ca4 = ((global::System.Collections.ICollection)(a4)).Count;
                for (ai4 = 0; (ai4 < ca4); ai4 = (ai4 + 1)) {
                    this.Write12_TaskReport("Report", @"", a4[ai4], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskParameter> a5 = ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Parameters;
            if ((a5 != null)) {
                this.WriteStartElement("Parameters", @"", null, false);
                int ai5 = 0;
                int ca5 = ((global::System.Collections.ICollection)(a5)).Count;
                for (ai5 = 0; (ai5 < ca5); ai5 = (ai5 + 1)) {
                    this.Write19_TaskParameter("TaskParameter", @"", a5[ai5], false, false);
                }
                this.WriteEndElement();
            }
            this.Write15_ExecutionResult("Result", @"", ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).Result, false, false);
            if (((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).CompletedAtSpecified) {
            }
            if (((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)).StartedAtSpecified) {
            }
            if (o.AssignedAtSpecified) {
            }
            if (o.DueDateSpecified) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a task whose declared type is the Task base class. With needType false, a
        /// ManualTask or AutomaticTask is forwarded to its own writer with needType true, and any
        /// other subclass throws. When the object is exactly a Task, the common attributes and
        /// child lists are written: the content the two subclass writers produce, minus the
        /// manual-only attributes.
        /// </summary>
        private void Write23_Task(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.Task o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.Task))) {
                    // Forwarding keeps the caller's element name, so the subclass element is told
                    // apart only by its xsi:type.
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ManualTask))) {
                        this.Write22_ManualTask(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ManualTask)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.AutomaticTask))) {
                        this.Write21_AutomaticTask(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.AutomaticTask)(o)), isNullable, true);
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Task", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("ComplexTaskTemplateId", @"", o.ComplexTaskTemplateId);
            this.WriteAttribute("PercentComplete", @"", System.Xml.XmlConvert.ToString(o.PercentComplete));
            this.WriteAttribute("Comment", @"", o.Comment);
            this.WriteAttribute("Description", @"", o.Description);
            this.WriteAttribute("Name", @"", o.Name);
            this.WriteAttribute("Status", @"", this.Write20_TaskStatus(o.Status));
            this.WriteAttribute("CreatedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.CreatedAt));
            this.WriteAttribute("PredecessorTaskGuid", @"", System.Xml.XmlConvert.ToString(o.PredecessorTaskGuid));
            this.WriteAttribute("CreatedBy", @"", o.CreatedBy);
            if (o.CompletedAtSpecified) {
                this.WriteAttribute("CompletedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.CompletedAt));
            }
            if (o.StartedAtSpecified) {
                this.WriteAttribute("StartedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.StartedAt));
            }
            global::System.Collections.Generic.List<string> a1 = o.TaskTemplateIds;
            if ((a1 != null)) {
                this.WriteStartElement("TaskTemplateIds", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.WriteElementString("TaskTemplateId", @"", a1[ai1]);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFile> a2 = o.Files;
            if ((a2 != null)) {
                this.WriteStartElement("Files", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write17_TaskFile("TaskFile", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.OutputFile> a3 = o.OutputFiles;
            if ((a3 != null)) {
                this.WriteStartElement("OutputFiles", @"", null, false);
                int ai3 = 0;
                int ca3 = ((global::System.Collections.ICollection)(a3)).Count;
                for (ai3 = 0; (ai3 < ca3); ai3 = (ai3 + 1)) {
                    this.Write18_OutputFile("OutputFile", @"", a3[ai3], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskReport> a4 = o.Reports;
            if ((a4 != null)) {
                this.WriteStartElement("Reports", @"", null, false);
                int ai4 = 0;
                int ca4 = ((global::System.Collections.ICollection)(a4)).Count;
                for (ai4 = 0; (ai4 < ca4); ai4 = (ai4 + 1)) {
                    this.Write12_TaskReport("Report", @"", a4[ai4], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskParameter> a5 = o.Parameters;
            if ((a5 != null)) {
                this.WriteStartElement("Parameters", @"", null, false);
                int ai5 = 0;
                int ca5 = ((global::System.Collections.ICollection)(a5)).Count;
                for (ai5 = 0; (ai5 < ca5); ai5 = (ai5 + 1)) {
                    this.Write19_TaskParameter("TaskParameter", @"", a5[ai5], false, false);
                }
                this.WriteEndElement();
            }
            this.Write15_ExecutionResult("Result", @"", o.Result, false, false);
            if (o.CompletedAtSpecified) {
            }
            if (o.StartedAtSpecified) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a project template list entry: identity and the template file path as attributes,
        /// then a ProjectTemplateInfo child from Write42_GeneralProjectTemplateInfo, omitted when
        /// null.
        /// </summary>
        private void Write43_ProjectTemplateListItem(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ProjectTemplateListItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectTemplateListItem))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ProjectTemplateListItem", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("ProjectTemplateFilePath", @"", o.ProjectTemplateFilePath);
            this.Write42_GeneralProjectTemplateInfo("ProjectTemplateInfo", @"", o.ProjectTemplateInfo, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes template info as three attributes. CreatedAt has no Specified flag and is written
        /// unconditionally through FromDateTime.
        /// </summary>
        private void Write42_GeneralProjectTemplateInfo(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.GeneralProjectTemplateInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.GeneralProjectTemplateInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("GeneralProjectTemplateInfo", @"");
            }
            this.WriteAttribute("Description", @"", o.Description);
            this.WriteAttribute("CreatedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.CreatedAt));
            this.WriteAttribute("CreatedBy", @"", o.CreatedBy);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a customer as identity, Name and Email attributes. It is the Customer child of
        /// general project info and one of the GenericItem subclasses forwarded by
        /// Write49_GenericItem.
        /// </summary>
        private void Write45_Customer(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.Customer o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.Customer))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Customer", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("Name", @"", o.Name);
            this.WriteAttribute("Email", @"", o.Email);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a project list entry: identity and project file path attributes, then the
        /// ProjectInfo and SettingsBundle children, each omitted when null.
        /// </summary>
        private void Write48_ProjectListItem(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ProjectListItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectListItem))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ProjectListItem", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("ProjectFilePath", @"", o.ProjectFilePath);
            this.Write47_GeneralProjectInfo("ProjectInfo", @"", o.ProjectInfo, false, false);
            this.Write44_SettingsBundle("SettingsBundle", @"", o.SettingsBundle, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes general project information, mostly as attributes. IsInPlace, IsImported,
        /// Description, Name, CreatedAt, Status and CreatedBy appear unconditionally, and the
        /// strings PackageConvertor and LanguageCloudLocation are passed as given. DueDate,
        /// ArchivedAt, IsSecure, CompletedAt and StartedAt depend on Specified flags. IsCloudBased
        /// has no flag and is written only when true. The single child element is Customer.
        /// </summary>
        private void Write47_GeneralProjectInfo(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.GeneralProjectInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.GeneralProjectInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("GeneralProjectInfo", @"");
            }
            // IsInPlace is written as true or false on every project info element.
            this.WriteAttribute("IsInPlace", @"", System.Xml.XmlConvert.ToString(o.IsInPlace));
            if (o.DueDateSpecified) {
                this.WriteAttribute("DueDate", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.DueDate));
            }
            if (o.ArchivedAtSpecified) {
                this.WriteAttribute("ArchivedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.ArchivedAt));
            }
            this.WriteAttribute("PackageConvertor", @"", o.PackageConvertor);
            this.WriteAttribute("LanguageCloudLocation", @"", o.LanguageCloudLocation);
            // IsCloudBased appears only when true, so a project with it false carries no such
            // attribute.
            if (o.IsCloudBased) {
                this.WriteAttribute("IsCloudBased", @"", System.Xml.XmlConvert.ToString(o.IsCloudBased));
            }
            // IsSecure is guarded by IsSecureSpecified instead, so false is written as false when
            // specified, unlike IsCloudBased.
            if (o.IsSecureSpecified) {
                this.WriteAttribute("IsSecure", @"", System.Xml.XmlConvert.ToString(o.IsSecure));
            }
            if (o.CompletedAtSpecified) {
                this.WriteAttribute("CompletedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.CompletedAt));
            }
            this.WriteAttribute("IsImported", @"", System.Xml.XmlConvert.ToString(o.IsImported));
            this.WriteAttribute("Description", @"", o.Description);
            this.WriteAttribute("Name", @"", o.Name);
            this.WriteAttribute("CreatedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.CreatedAt));
            if (o.StartedAtSpecified) {
                this.WriteAttribute("StartedAt", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.StartedAt));
            }
            // Status goes through Write46_ProjectStatus; an undefined value throws before
            // CreatedBy and the Customer child.
            this.WriteAttribute("Status", @"", this.Write46_ProjectStatus(o.Status));
            this.WriteAttribute("CreatedBy", @"", o.CreatedBy);
            // The customer is the only child; a null customer leaves project info as an
            // attribute-only element.
            this.Write45_Customer("Customer", @"", o.Customer, false, false);
            if (o.DueDateSpecified) {
            }
            if (o.ArchivedAtSpecified) {
            }
            if (o.IsSecureSpecified) {
            }
            if (o.CompletedAtSpecified) {
            }
            if (o.StartedAtSpecified) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a plain project with the structure Write78_PackageProject uses, minus the package
        /// attributes and the PackageTasks and PackageLicenseInfo elements. Its callers here are
        /// Write1_Object, Write61_ProjectConfiguration, Write50_GenericItemWithSettings and
        /// Write49_GenericItem, all passing needType true, so a Project element written by this
        /// class carries xsi:type Project.
        /// </summary>
        private void Write74_Project(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.Project o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.Project))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Project", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("SettingsBundleGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings)(o)).SettingsBundleGuid));
            this.WriteAttribute("LanguageResourceFilePath", @"", ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).LanguageResourceFilePath);
            // Version and Owner are read directly here, while the package writer reads them
            // through a Project cast; the output is the same.
            this.WriteAttribute("Version", @"", o.Version);
            this.WriteAttribute("Owner", @"", o.Owner);
            this.WriteAttribute("ProjectTemplateGuid", @"", System.Xml.XmlConvert.ToString(o.ProjectTemplateGuid));
            this.WriteAttribute("ReferenceProjectGuid", @"", System.Xml.XmlConvert.ToString(o.ReferenceProjectGuid));
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection> a1 = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).LanguageDirections;
            if ((a1 != null)) {
                this.WriteStartElement("LanguageDirections", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write38_LanguageDirection("LanguageDirection", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            this.Write57_TermbaseConfiguration("TermbaseConfiguration", @"", ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).TermbaseConfiguration, false, false);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle> a2 = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).SettingsBundles;
            if ((a2 != null)) {
                this.WriteStartElement("SettingsBundles", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write44_SettingsBundle("SettingsBundle", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            this.Write3_ComplexTaskTemplate("InitialTaskTemplate", @"", ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).InitialTaskTemplate, false, false);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand> a3 = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).AnalysisBands;
            if ((a3 != null)) {
                this.WriteStartElement("AnalysisBands", @"", null, false);
                int ai3 = 0;
                int ca3 = ((global::System.Collections.ICollection)(a3)).Count;
                for (ai3 = 0; (ai3 < ca3); ai3 = (ai3 + 1)) {
                    this.Write58_AnalysisBand("AnalysisBand", @"", a3[ai3], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> a4 = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).ManualTaskTemplates;
            if ((a4 != null)) {
                this.WriteStartElement("ManualTaskTemplates", @"", null, false);
                int ai4 = 0;
                int ca4 = ((global::System.Collections.ICollection)(a4)).Count;
                for (ai4 = 0; (ai4 < ca4); ai4 = (ai4 + 1)) {
                    this.Write9_ManualTaskTemplate("ManualTaskTemplate", @"", a4[ai4], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.User> a5 = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).Users;
            if ((a5 != null)) {
                this.WriteStartElement("Users", @"", null, false);
                int ai5 = 0;
                int ca5 = ((global::System.Collections.ICollection)(a5)).Count;
                for (ai5 = 0; (ai5 < ca5); ai5 = (ai5 + 1)) {
                    this.Write60_User("User", @"", a5[ai5], false, false);
                }
                this.WriteEndElement();
            }
            this.Write37_CascadeItem("CascadeItem", @"", ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).CascadeItem, false, false);
            this.Write47_GeneralProjectInfo("GeneralProjectInfo", @"", o.GeneralProjectInfo, false, false);
            this.WriteElementString("SourceLanguageCode", @"", o.SourceLanguageCode);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ProjectFile> a6 = o.ProjectFiles;
            if ((a6 != null)) {
                this.WriteStartElement("ProjectFiles", @"", null, false);
                int ai6 = 0;
                int ca6 = ((global::System.Collections.ICollection)(a6)).Count;
                for (ai6 = 0; (ai6 < ca6); ai6 = (ai6 + 1)) {
                    this.Write41_ProjectFile("ProjectFile", @"", a6[ai6], false, false);
                }
                this.WriteEndElement();
            }
            // WordCountStatistics may hold an AnalysisStatistics, which the writer forwards with
            // xsi:type.
            this.Write27_WordCountStatistics("WordCountStatistics", @"", o.WordCountStatistics, false, false);
            this.Write62_ProjectTasks("Tasks", @"", o.Tasks, false, false);
            this.Write73_PackageOperations("PackageOperations", @"", o.PackageOperations, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes word count statistics: an optional WordCountFileTimeStamp, the WordCountStatus
        /// attribute and the Total and Repetitions count children. When the object is an
        /// AnalysisStatistics and the caller passed needType false, as Write78_PackageProject and
        /// Write74_Project do, the call is forwarded to Write28_AnalysisStatistics under the same
        /// element name with xsi:type added; any other subclass throws.
        /// </summary>
        private void Write27_WordCountStatistics(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics))) {
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics))) {
                        this.Write28_AnalysisStatistics(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics)(o)), isNullable, true);
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("WordCountStatistics", @"");
            }
            if (o.WordCountFileTimeStampSpecified) {
                this.WriteAttribute("WordCountFileTimeStamp", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.WordCountFileTimeStamp));
            }
            this.WriteAttribute("WordCountStatus", @"", this.Write26_ValueStatus(o.WordCountStatus));
            this.Write25_CountData("Total", @"", o.Total, false, false);
            this.Write25_CountData("Repetitions", @"", o.Repetitions, false, false);
            if (o.WordCountFileTimeStampSpecified) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the termbase configuration using child elements throughout: a TermbaseServer
        /// element, then one Termbases element per termbase and one LanguageIndexMappings element
        /// per mapping, both without wrappers, then RecognitionOptions. For example, two termbases
        /// and one mapping give two sibling Termbases elements followed by one
        /// LanguageIndexMappings element.
        /// </summary>
        private void Write57_TermbaseConfiguration(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TermbaseConfiguration o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseConfiguration))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TermbaseConfiguration", @"");
            }
            this.Write51_TermbaseServer("TermbaseServer", @"", o.TermbaseServer, false, false);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.Termbase> a1 = o.Termbases;
            if ((a1 != null)) {
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    // Each termbase is named Termbases, the list's own name, so no separate
                    // wrapper exists around them.
                    this.Write53_Termbase("Termbases", @"", a1[ai1], false, false);
                }
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping> a2 = o.LanguageIndexMappings;
            if ((a2 != null)) {
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write54_TermbaseLanguageIndexMapping("LanguageIndexMappings", @"", a2[ai2], false, false);
                }
            }
            // Recognition options come last; a null value leaves the configuration without them.
            this.Write56_TermbaseRecognitionOptions("RecognitionOptions", @"", o.RecognitionOptions, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes recognition options as child elements. Booleans and numbers are converted by
        /// XmlConvert and written raw; the SearchOrder enumeration goes through WriteElementString.
        /// ShowWithNoAvailableTranslation and SearchOrder appear only when their Specified flags
        /// are set, while MinimumMatchValue and SearchDepth appear unconditionally, in a fixed
        /// order.
        /// </summary>
        private void Write56_TermbaseRecognitionOptions(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TermbaseRecognitionOptions o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseRecognitionOptions))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TermbaseRecognitionOptions", @"");
            }
            if (o.ShowWithNoAvailableTranslationSpecified) {
                // WriteElementStringRaw skips escaping; the XmlConvert text of booleans and
                // numbers contains no markup characters, so none is needed.
                this.WriteElementStringRaw("ShowWithNoAvailableTranslation", @"", System.Xml.XmlConvert.ToString(o.ShowWithNoAvailableTranslation));
            }
            this.WriteElementStringRaw("MinimumMatchValue", @"", System.Xml.XmlConvert.ToString(o.MinimumMatchValue));
            this.WriteElementStringRaw("SearchDepth", @"", System.Xml.XmlConvert.ToString(o.SearchDepth));
            if (o.SearchOrderSpecified) {
                this.WriteElementString("SearchOrder", @"", this.Write55_TermbaseSearchOrder(o.SearchOrder));
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one language-to-index mapping with Language and Index as text child elements;
        /// Index is a string here and is written as given.
        /// </summary>
        private void Write54_TermbaseLanguageIndexMapping(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TermbaseLanguageIndexMapping", @"");
            }
            this.WriteElementString("Language", @"", o.Language);
            this.WriteElementString("Index", @"", o.Index);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one termbase: Name and SettingsXml as text elements, an optional Filter child,
        /// and Enabled as a raw boolean element. SettingsXml is written as escaped text, so any XML
        /// it contains appears with its angle brackets escaped rather than as nested elements.
        /// </summary>
        private void Write53_Termbase(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.Termbase o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.Termbase))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Termbase", @"");
            }
            this.WriteElementString("Name", @"", o.Name);
            this.WriteElementString("SettingsXml", @"", o.SettingsXml);
            this.Write52_TermbaseFilter("Filter", @"", o.Filter, false, false);
            this.WriteElementStringRaw("Enabled", @"", System.Xml.XmlConvert.ToString(o.Enabled));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a termbase filter with Id, converted by XmlConvert and written raw, and Name as
        /// text child elements.
        /// </summary>
        private void Write52_TermbaseFilter(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TermbaseFilter o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseFilter))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TermbaseFilter", @"");
            }
            this.WriteElementStringRaw("Id", @"", System.Xml.XmlConvert.ToString(o.Id));
            this.WriteElementString("Name", @"", o.Name);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the termbase server as a single ServerConnectionUri text child.
        /// </summary>
        private void Write51_TermbaseServer(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TermbaseServer o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseServer))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TermbaseServer", @"");
            }
            this.WriteElementString("ServerConnectionUri", @"", o.ServerConnectionUri);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a project configuration: identity, settings GUID and language resource path as
        /// attributes, then language directions, termbase configuration, settings bundles, initial
        /// task template, analysis bands, manual task templates, users and cascade. This is the
        /// leading part of a Project element; with needType false a Project instance is forwarded
        /// to Write74_Project and any other subclass throws.
        /// </summary>
        private void Write61_ProjectConfiguration(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration))) {
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.Project))) {
                        this.Write74_Project(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)), isNullable, true);
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ProjectConfiguration", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("SettingsBundleGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings)(o)).SettingsBundleGuid));
            this.WriteAttribute("LanguageResourceFilePath", @"", o.LanguageResourceFilePath);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection> a1 = o.LanguageDirections;
            if ((a1 != null)) {
                this.WriteStartElement("LanguageDirections", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write38_LanguageDirection("LanguageDirection", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            this.Write57_TermbaseConfiguration("TermbaseConfiguration", @"", o.TermbaseConfiguration, false, false);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle> a2 = o.SettingsBundles;
            if ((a2 != null)) {
                this.WriteStartElement("SettingsBundles", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write44_SettingsBundle("SettingsBundle", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            this.Write3_ComplexTaskTemplate("InitialTaskTemplate", @"", o.InitialTaskTemplate, false, false);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand> a3 = o.AnalysisBands;
            if ((a3 != null)) {
                this.WriteStartElement("AnalysisBands", @"", null, false);
                int ai3 = 0;
                int ca3 = ((global::System.Collections.ICollection)(a3)).Count;
                for (ai3 = 0; (ai3 < ca3); ai3 = (ai3 + 1)) {
                    this.Write58_AnalysisBand("AnalysisBand", @"", a3[ai3], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> a4 = o.ManualTaskTemplates;
            if ((a4 != null)) {
                this.WriteStartElement("ManualTaskTemplates", @"", null, false);
                int ai4 = 0;
                int ca4 = ((global::System.Collections.ICollection)(a4)).Count;
                for (ai4 = 0; (ai4 < ca4); ai4 = (ai4 + 1)) {
                    this.Write9_ManualTaskTemplate("ManualTaskTemplate", @"", a4[ai4], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.User> a5 = o.Users;
            if ((a5 != null)) {
                this.WriteStartElement("Users", @"", null, false);
                int ai5 = 0;
                int ca5 = ((global::System.Collections.ICollection)(a5)).Count;
                for (ai5 = 0; (ai5 < ca5); ai5 = (ai5 + 1)) {
                    this.Write60_User("User", @"", a5[ai5], false, false);
                }
                this.WriteEndElement();
            }
            this.Write37_CascadeItem("CascadeItem", @"", o.CascadeItem, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an item that has identity plus a settings bundle GUID. With needType false it
        /// forwards four subclasses, ProjectConfiguration, Project, LanguageDirection and
        /// LanguageFile, to their writers with xsi:type; an exact GenericItemWithSettings gets only
        /// Guid, ExternalId and SettingsBundleGuid.
        /// </summary>
        private void Write50_GenericItemWithSettings(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings))) {
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration))) {
                        this.Write61_ProjectConfiguration(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.Project))) {
                        this.Write74_Project(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection))) {
                        this.Write38_LanguageDirection(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.LanguageFile))) {
                        this.Write33_LanguageFile(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.LanguageFile)(o)), isNullable, true);
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("GenericItemWithSettings", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", @"", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("SettingsBundleGuid", @"", System.Xml.XmlConvert.ToString(o.SettingsBundleGuid));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the common base of most model types, a GUID plus ExternalId. With needType false,
        /// each subclass listed below is compared with == and forwarded to its own writer with
        /// needType true, and any other subclass throws. A plain GenericItem becomes an element
        /// with the two attributes and no children.
        /// </summary>
        private void Write49_GenericItem(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.GenericItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.GenericItem))) {
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings))) {
                        this.Write50_GenericItemWithSettings(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration))) {
                        this.Write61_ProjectConfiguration(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.Project))) {
                        this.Write74_Project(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.Project)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection))) {
                        this.Write38_LanguageDirection(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.LanguageFile))) {
                        this.Write33_LanguageFile(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.LanguageFile)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectListItem))) {
                        this.Write48_ProjectListItem(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectListItem)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.Customer))) {
                        this.Write45_Customer(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.Customer)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle))) {
                        this.Write44_SettingsBundle(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectTemplateListItem))) {
                        this.Write43_ProjectTemplateListItem(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectTemplateListItem)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectFile))) {
                        this.Write41_ProjectFile(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectFile)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.FileVersion))) {
                        this.Write24_FileVersion(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.FileVersion)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.Task))) {
                        this.Write23_Task(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.Task)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ManualTask))) {
                        this.Write22_ManualTask(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ManualTask)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.AutomaticTask))) {
                        this.Write21_AutomaticTask(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.AutomaticTask)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskFile))) {
                        this.Write17_TaskFile(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TaskFile)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskReport))) {
                        this.Write12_TaskReport(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.TaskReport)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.FilterDefinition))) {
                        this.Write11_FilterDefinition(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.FilterDefinition)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.Workflow))) {
                        this.Write10_Workflow(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.Workflow)(o)), isNullable, true);
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("GenericItem", @"");
            }
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(o.Guid));
            this.WriteAttribute("ExternalId", @"", o.ExternalId);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a task template through its base type. With needType false a ManualTaskTemplate
        /// or AutomaticTaskTemplate is forwarded with xsi:type and other subclasses throw; an exact
        /// TaskTemplate gets Id, Name and Description with no children.
        /// </summary>
        private void Write5_TaskTemplate(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate))) {
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate))) {
                        this.Write9_ManualTaskTemplate(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate))) {
                        this.Write4_AutomaticTaskTemplate(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate)(o)), isNullable, true);
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TaskTemplate", @"");
            }
            this.WriteAttribute("Id", @"", o.Id);
            this.WriteAttribute("Name", @"", o.Name);
            this.WriteAttribute("Description", @"", o.Description);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a package import through its base type. ProjectPackageImport and
        /// ReturnPackageImport are forwarded when needType is false, other subclasses throw, and an
        /// exact PackageImport gets the shared operation attributes, its Path, the Tasks and Files
        /// reference lists and the Result.
        /// </summary>
        private void Write68_PackageImport(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.PackageImport o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageImport))) {
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport))) {
                        this.Write67_ProjectPackageImport(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport))) {
                        this.Write66_ReturnPackageImport(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport)(o)), isNullable, true);
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("PackageImport", @"");
            }
            this.WriteAttribute("PackageName", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PackageName);
            this.WriteAttribute("Comment", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Comment);
            this.WriteAttribute("PackageGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PackageGuid));
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Guid));
            this.WriteAttribute("Status", @"", this.Write65_PackageStatus(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Status));
            this.WriteAttribute("PercentComplete", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PercentComplete));
            this.WriteAttribute("Path", @"", o.Path);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef> a1 = ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Tasks;
            if ((a1 != null)) {
                this.WriteStartElement("Tasks", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write63_TaskRef("TaskRef", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef> a2 = ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Files;
            if ((a2 != null)) {
                this.WriteStartElement("Files", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write64_TaskFileRef("TaskFileRef", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            this.Write15_ExecutionResult("Result", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Result, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a package creation through its base type. ProjectPackageCreation and
        /// ReturnPackageCreation are forwarded when needType is false, other subclasses throw, and
        /// an exact PackageCreation gets the shared operation attributes, its creation Path, the
        /// two reference lists and the Result.
        /// </summary>
        private void Write71_PackageCreation(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.PackageCreation o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageCreation))) {
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation))) {
                        this.Write72_ProjectPackageCreation(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation))) {
                        this.Write69_ReturnPackageCreation(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation)(o)), isNullable, true);
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("PackageCreation", @"");
            }
            this.WriteAttribute("PackageName", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PackageName);
            this.WriteAttribute("Comment", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Comment);
            this.WriteAttribute("PackageGuid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PackageGuid));
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Guid));
            this.WriteAttribute("Status", @"", this.Write65_PackageStatus(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Status));
            this.WriteAttribute("PercentComplete", @"", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).PercentComplete));
            this.WriteAttribute("Path", @"", o.Path);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef> a1 = ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Tasks;
            if ((a1 != null)) {
                this.WriteStartElement("Tasks", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write63_TaskRef("TaskRef", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef> a2 = ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Files;
            if ((a2 != null)) {
                this.WriteStartElement("Files", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write64_TaskFileRef("TaskFileRef", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            this.Write15_ExecutionResult("Result", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageOperation)(o)).Result, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the root of the package operation hierarchy. With needType false it forwards the
        /// two intermediate types, PackageCreation and PackageImport, and the four concrete
        /// subclasses directly, so a concrete object takes one hop, not two. An exact
        /// PackageOperation has no Path attribute, since Path is read only from the creation and
        /// import types.
        /// </summary>
        private void Write70_PackageOperation(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.PackageOperation o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageOperation))) {
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageCreation))) {
                        this.Write71_PackageCreation(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.PackageCreation)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation))) {
                        this.Write72_ProjectPackageCreation(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation))) {
                        this.Write69_ReturnPackageCreation(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageImport))) {
                        this.Write68_PackageImport(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.PackageImport)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport))) {
                        this.Write67_ProjectPackageImport(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport)(o)), isNullable, true);
                        return;
                    }
                    if ((t == typeof(global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport))) {
                        this.Write66_ReturnPackageImport(n, ns, ((global::Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport)(o)), isNullable, true);
                        return;
                    }
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("PackageOperation", @"");
            }
            this.WriteAttribute("PackageName", @"", o.PackageName);
            this.WriteAttribute("Comment", @"", o.Comment);
            this.WriteAttribute("PackageGuid", @"", System.Xml.XmlConvert.ToString(o.PackageGuid));
            this.WriteAttribute("Guid", @"", System.Xml.XmlConvert.ToString(o.Guid));
            this.WriteAttribute("Status", @"", this.Write65_PackageStatus(o.Status));
            this.WriteAttribute("PercentComplete", @"", System.Xml.XmlConvert.ToString(o.PercentComplete));
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskRef> a1 = o.Tasks;
            if ((a1 != null)) {
                this.WriteStartElement("Tasks", @"", null, false);
                int ai1 = 0;
                int ca1 = ((global::System.Collections.ICollection)(a1)).Count;
                for (ai1 = 0; (ai1 < ca1); ai1 = (ai1 + 1)) {
                    this.Write63_TaskRef("TaskRef", @"", a1[ai1], false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TaskFileRef> a2 = o.Files;
            if ((a2 != null)) {
                this.WriteStartElement("Files", @"", null, false);
                int ai2 = 0;
                int ca2 = ((global::System.Collections.ICollection)(a2)).Count;
                for (ai2 = 0; (ai2 < ca2); ai2 = (ai2 + 1)) {
                    this.Write64_TaskFileRef("TaskFileRef", @"", a2[ai2], false, false);
                }
                this.WriteEndElement();
            }
            this.Write15_ExecutionResult("Result", @"", o.Result, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// The base writer requires this override; leaving it empty registers no callbacks, so
        /// every type is handled by the explicit writer methods above.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
