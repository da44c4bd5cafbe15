/*
 * Turns a project template object graph into XML by walking it depth-first, starting from the
 * single public entry point and passing through one private writer per nested type. Each writer
 * follows the same steps: it returns on null, rejects any runtime type other than the exact
 * declared type, opens the element, writes scalar fields as attributes, then writes child objects
 * and lists in a fixed order and closes the element. Small switch-based mappers turn enum fields
 * into member-name strings and throw on undefined values. All output goes through the XmlWriter
 * state held by the XmlSerializationWriter base class, so the calls must run in document order and
 * the document cannot be built out of sequence.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization {
    using System;
    using System.Xml.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    using System.Collections.Generic;
    using System.Globalization;
    
    
    /// <summary>
    ///Class for writing XML documents from ProjectTemplate instance of objects.
    ///</summary> 
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Style", "IDE1006:NamingRuleViolation", Justification = "Follow existing naming structure from auto-generated code")]
    public class XmlSerializationWriterProjectTemplate : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Public entry point for the whole document. A null argument produces an empty
        /// ProjectTemplate root element instead of an exception, so the caller always gets a
        /// document with that root name. A non-null argument must be a ProjectTemplate, or the cast
        /// below throws.
        /// </summary>
        public void Write48_ProjectTemplate(object o) {
            // WriteStartDocument has to come before either root element, so it runs first in both
            // branches.
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteEmptyTag("ProjectTemplate", "");
                return;
            }
            // TopLevelElement resets the base writer's set of objects whose elements are still
            // open. WriteStartElement with an object registers that object in the set, and
            // WriteEndElement with the same object removes it. The base writer uses this set to
            // reject an object that appears again inside its own element, so each document starts
            // with an empty set.
            TopLevelElement();
            // isNullable and needType are both false here, so the exact-type check in the root
            // writer applies and no xsi:type attribute is written.
            this.Write47_ProjectTemplate("ProjectTemplate", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ProjectTemplate)(o)), false, false);
        }
        
        /// <summary>
        /// Writes the root element's three attributes, then its children in this order: general
        /// info, source language, target languages, master and reference translation memories,
        /// master termbase, termbases, index mappings, settings groups, workflow and file types.
        /// This call order fixes the element order in the document, so reordering the calls changes
        /// the document's shape for any reader that expects this sequence.
        /// </summary>
        private void Write47_ProjectTemplate(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ProjectTemplate o, bool isNullable, bool needType) {
            // Every call in this class passes isNullable as false, so a null child object writes
            // nothing at all rather than an xsi:nil element. A missing property therefore shows up
            // as an absent element.
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // With needType false, the instance must be exactly this type. An instance of a
            // derived class throws here instead of being written, because no writer in this class
            // handles derived types.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ProjectTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            // Passing o registers the object with the base writer's open-object tracking. The
            // matching WriteEndElement(o) at the end of the method removes it, so the two calls
            // must stay paired.
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            // XmlConvert writes a Guid as hyphenated hex digits. Because Guid is a value type,
            // this attribute is always present. Null strings passed to WriteAttribute are skipped
            // by the base writer, so ExternalId and Version simply disappear when they are null.
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            this.WriteAttribute("Version", "", ((string)(o.Version)));
            // A nested object becomes a child element named after the property, not after its
            // type. If GeneralProjectTemplateInfo is null, no element is written.
            this.Write26_GeneralProjectTemplateInfo("GeneralProjectTemplateInfo", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.GeneralProjectTemplateInfo)(o.GeneralProjectTemplateInfo)), false, false);
            this.Write4_Language("SourceLanguage", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Language)(o.SourceLanguage)), false, false);
            // A null list writes no wrapper element, while an empty list writes an empty
            // TargetLanguages element, so the two states stay distinguishable in the output. For
            // example, two languages give a TargetLanguages element holding two TargetLanguage
            // children.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Language> a3 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Language>)(o.TargetLanguages));
            if ((a3 != null)) {
                this.WriteStartElement("TargetLanguages", "", null, false);
                // Items are written in list order. A null entry is skipped silently by the
                // language writer, so a list holding a language, a null and another language
                // produces two TargetLanguage children.
                for (int ia3 = 0; (ia3 < a3.Count); ia3 = (ia3 + 1)) {
                    this.Write4_Language("TargetLanguage", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Language)(a3[ia3])), false, false);
                }
                WriteEndElement();
            }
            // The master and reference translation memories share one writer and differ only in
            // the element name passed in.
            this.Write46_TranslationMemory("MasterTranslationMemory", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TranslationMemory)(o.MasterTranslationMemory)), false, false);
            this.Write46_TranslationMemory("ReferenceTranslationMemory", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TranslationMemory)(o.ReferenceTranslationMemory)), false, false);
            this.Write35_Termbase("MasterTermbase", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Termbase)(o.MasterTermbase)), false, false);
            // Termbases follow the same rule as the other lists: a null list writes no wrapper,
            // and an empty list writes an empty Termbases element.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Termbase> a39 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Termbase>)(o.Termbases));
            if ((a39 != null)) {
                this.WriteStartElement("Termbases", "", null, false);
                for (int ia39 = 0; (ia39 < a39.Count); ia39 = (ia39 + 1)) {
                    this.Write35_Termbase("Termbase", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Termbase)(a39[ia39])), false, false);
                }
                WriteEndElement();
            }
            // Each LanguageIndexPair item is written under the element name Mappings, not under
            // its type name, so any reader of this document must expect Mappings inside
            // MasterTermbaseIndexes.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.LanguageIndexPair> a48 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.LanguageIndexPair>)(o.MasterTermbaseIndexes));
            if ((a48 != null)) {
                this.WriteStartElement("MasterTermbaseIndexes", "", null, false);
                for (int ia48 = 0; (ia48 < a48.Count); ia48 = (ia48 + 1)) {
                    this.Write28_LanguageIndexPair("Mappings", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.LanguageIndexPair)(a48[ia48])), false, false);
                }
                WriteEndElement();
            }
            // Settings groups get their own wrapper element. Inside each group, the individual
            // settings are written without a wrapper; see the group writer.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.SettingsGroup> a57 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.SettingsGroup>)(o.SettingsGroups));
            if ((a57 != null)) {
                this.WriteStartElement("SettingsGroups", "", null, false);
                for (int ia57 = 0; (ia57 < a57.Count); ia57 = (ia57 + 1)) {
                    this.Write20_SettingsGroup("SettingsGroup", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.SettingsGroup)(a57[ia57])), false, false);
                }
                WriteEndElement();
            }
            // Workflow comes after the settings groups and before the file types, which matches
            // the fixed child order of this element.
            this.Write38_Workflow("Workflow", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Workflow)(o.Workflow)), false, false);
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FileTypeInformation> a67 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FileTypeInformation>)(o.FileTypes));
            if ((a67 != null)) {
                this.WriteStartElement("FileTypes", "", null, false);
                for (int ia67 = 0; (ia67 < a67.Count); ia67 = (ia67 + 1)) {
                    this.Write37_FileTypeInformation("FileTypeInformation", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FileTypeInformation)(a67[ia67])), false, false);
                }
                this.WriteEndElement();
            }
            // This call closes the root element and releases o from open-object tracking. The
            // parameterless WriteEndElement calls above close wrapper elements that never
            // registered an object.
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one file type as eight attributes, followed by its Content text as a child
        /// element. If FilterType holds an undefined value, the mapper throws while this element is
        /// still open, and the exception leaves the output incomplete.
        /// </summary>
        private void Write37_FileTypeInformation(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FileTypeInformation o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FileTypeInformation))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                // An xsi:type annotation is written only when needType is true, and no call in
                // this class passes true.
                this.WriteXsiType("FileTypeInformation", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            this.WriteAttribute("FileExtensions", "", ((string)(o.FileExtensions)));
            this.WriteAttribute("FileName", "", ((string)(o.FileName)));
            this.WriteAttribute("PhysicalPath", "", ((string)(o.PhysicalPath)));
            this.WriteAttribute("FilterName", "", ((string)(o.FilterName)));
            // The mapper returns the enum member's own name, so FilterType.TagSettingsXml becomes
            // "TagSettingsXml". Unlike the string attributes here, this attribute is never left
            // out, because the mapper either returns a non-null string or throws.
            this.WriteAttribute("FilterType", "", this.Write36_FilterType(((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType)(o.FilterType))));
            this.WriteAttribute("FileTypeName", "", ((string)(o.FileTypeName)));
            // WriteElementString writes nothing when the value is null, so a null Content produces
            // no Content element, while an empty string produces an empty one.
            this.WriteElementString("Content", "", o.Content);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each of the fourteen FilterType members to a string equal to its name. A member
        /// added to the enum without a matching case here makes the serialization of any file type
        /// that uses it throw.
        /// </summary>
        private string Write36_FilterType(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType v) {
            // s stays null only on the throwing default path, so the return statement always
            // receives a string.
            string s = null;
            switch (v) {
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.BuiltInWordDoc:
                    s = "BuiltInWordDoc";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.BuiltInWordRtf:
                    s = "BuiltInWordRtf";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.BuiltInTaggedRtf:
                    s = "BuiltInTaggedRtf";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.BuiltInStaggerFrameMaker:
                    s = "BuiltInStaggerFrameMaker";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.BuiltInStaggerInterleaf:
                    s = "BuiltInStaggerInterleaf";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.BuiltInInDesign:
                    s = "BuiltInInDesign";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.BuiltInPageMaker:
                    s = "BuiltInPageMaker";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.BuiltInQuarkXPress:
                    s = "BuiltInQuarkXPress";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.BuiltInVentura:
                    s = "BuiltInVentura";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.TagSettingsXml:
                    s = "TagSettingsXml";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.TagSettingsHtml:
                    s = "TagSettingsHtml";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.TagSettingsSgml:
                    s = "TagSettingsSgml";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.FilterFramework:
                    s = "FilterFramework";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FilterType.BuiltInItd:
                    s = "BuiltInItd";
                    break;
                default:
                    // The unknown value is cast to long and formatted with the invariant culture,
                    // so an out-of-range value such as 42 is reported as "42", whatever the
                    // current culture.
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(global::System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.FilterType");
            }
            return s;
        }
        
        /// <summary>
        /// Writes the workflow's identity and its initial task reference as attributes, then three
        /// optional lists in this order: file statuses, automatic task templates and complex task
        /// templates. Each list uses the same null/empty wrapper rule as the root's lists.
        /// </summary>
        private void Write38_Workflow(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Workflow o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Workflow))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Workflow", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            // InitialTaskTemplateGuid is a Guid value, so it is always written, even when no task
            // was assigned. Nothing here checks that it matches a task template written below.
            this.WriteAttribute("InitialTaskTemplateGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.InitialTaskTemplateGuid))));
            // A null FileStatuses list writes no wrapper; each non-null status becomes a
            // FileStatus child.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FileStatus> a72 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FileStatus>)(o.FileStatuses));
            if ((a72 != null)) {
                this.WriteStartElement("FileStatuses", "", null, false);
                for (int ia72 = 0; (ia72 < a72.Count); ia72 = (ia72 + 1)) {
                    this.Write25_FileStatus("FileStatus", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FileStatus)(a72[ia72])), false, false);
                }
                this.WriteEndElement();
            }
            // Automatic task templates are written before complex ones, which fixes their order in
            // the document.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.AutomaticTaskTemplate> a81 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.AutomaticTaskTemplate>)(o.AutomaticTaskTemplates));
            if ((a81 != null)) {
                this.WriteStartElement("AutomaticTaskTemplates", "", null, false);
                for (int ia81 = 0; (ia81 < a81.Count); ia81 = (ia81 + 1)) {
                    this.Write23_AutomaticTaskTemplate("AutomaticTaskTemplate", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.AutomaticTaskTemplate)(a81[ia81])), false, false);
                }
                this.WriteEndElement();
            }
            // Complex task templates come last inside Workflow, and each one nests its own
            // sub-task list.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ComplexTaskTemplate> a90 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ComplexTaskTemplate>)(o.ComplexTaskTemplates));
            if ((a90 != null)) {
                this.WriteStartElement("ComplexTaskTemplates", "", null, false);
                for (int ia90 = 0; (ia90 < a90.Count); ia90 = (ia90 + 1)) {
                    this.Write22_ComplexTaskTemplate("ComplexTaskTemplate", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ComplexTaskTemplate)(a90[ia90])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a complex task's attributes, then a SubTaskTemplates wrapper. Sub-tasks refer to
        /// other templates by Guid instead of nesting them, so this stays a single flat pass with
        /// no recursion into the referenced templates.
        /// </summary>
        private void Write22_ComplexTaskTemplate(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ComplexTaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ComplexTaskTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ComplexTaskTemplate", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            this.WriteAttribute("Description", "", ((string)(o.Description)));
            this.WriteAttribute("Name", "", ((string)(o.Name)));
            // A null list writes no SubTaskTemplates wrapper, and an empty list writes an empty
            // one.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.SubTaskTemplate> a97 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.SubTaskTemplate>)(o.SubTaskTemplates));
            if ((a97 != null)) {
                this.WriteStartElement("SubTaskTemplates", "", null, false);
                for (int ia97 = 0; (ia97 < a97.Count); ia97 = (ia97 + 1)) {
                    this.Write21_SubTaskTemplate("SubTaskTemplate", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.SubTaskTemplate)(a97[ia97])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// A sub-task holds only a TaskTemplateGuid attribute, which refers to another template by
        /// identifier. This writer does not check that the identifier matches any template written
        /// elsewhere in the document.
        /// </summary>
        private void Write21_SubTaskTemplate(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.SubTaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.SubTaskTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("SubTaskTemplate", "");
            }
            this.WriteAttribute("TaskTemplateGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.TaskTemplateGuid))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an automatic task template entirely as attributes, with no child elements.
        /// FileStatusAfterCompletionGuid is a Guid value and is always written, while the string
        /// attributes, including WellknownName and ImplementationTypeName, are left out when null.
        /// </summary>
        private void Write23_AutomaticTaskTemplate(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.AutomaticTaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.AutomaticTaskTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("AutomaticTaskTemplate", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            this.WriteAttribute("Name", "", ((string)(o.Name)));
            this.WriteAttribute("Description", "", ((string)(o.Description)));
            this.WriteAttribute("FileStatusAfterCompletionGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.FileStatusAfterCompletionGuid))));
            this.WriteAttribute("WellknownName", "", ((string)(o.WellknownName)));
            this.WriteAttribute("ImplementationTypeName", "", ((string)(o.ImplementationTypeName)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a file status. IsBilingual is always present, while the four other flags appear
        /// only when their matching Specified property is true.
        /// </summary>
        private void Write25_FileStatus(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FileStatus o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.FileStatus))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("FileStatus", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            this.WriteAttribute("Name", "", ((string)(o.Name)));
            this.WriteAttribute("Description", "", ((string)(o.Description)));
            // XmlConvert writes booleans as lowercase text, so true becomes "true" and false
            // becomes "false".
            this.WriteAttribute("IsBilingual", "", System.Xml.XmlConvert.ToString(((bool)(o.IsBilingual))));
            // When IsConstantSpecified is false, IsConstant is left out whatever its value, so a
            // reader cannot tell an unset flag from a false one unless the Specified property was
            // set. The three checks below follow the same rule.
            if (o.IsConstantSpecified) {
                this.WriteAttribute("IsConstant", "", System.Xml.XmlConvert.ToString(((bool)(o.IsConstant))));
            }
            if (o.IsOriginalSpecified) {
                this.WriteAttribute("IsOriginal", "", System.Xml.XmlConvert.ToString(((bool)(o.IsOriginal))));
            }
            if (o.IsReviewedSpecified) {
                this.WriteAttribute("IsReviewed", "", System.Xml.XmlConvert.ToString(((bool)(o.IsReviewed))));
            }
            if (o.IsAutomaticSpecified) {
                this.WriteAttribute("IsAutomatic", "", System.Xml.XmlConvert.ToString(((bool)(o.IsAutomatic))));
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a settings group's attributes, then its settings as repeated Setting children
        /// directly under the group, with no wrapper element. Because there is no wrapper, a null
        /// list and an empty list produce the same output.
        /// </summary>
        private void Write20_SettingsGroup(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.SettingsGroup o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.SettingsGroup))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("SettingsGroup", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            this.WriteAttribute("Name", "", ((string)(o.Name)));
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Setting> a117 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Setting>)(o.Setting));
            if ((a117 != null)) {
                // Null entries in the Setting list are skipped by the setting writer, so they
                // leave no trace in the group.
                for (int ia117 = 0; (ia117 < a117.Count); ia117 = (ia117 + 1)) {
                    this.Write19_Setting("Setting", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Setting)(a117[ia117])), false, false);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a setting's Name attribute, then its payload, an XmlNode held in Any, copied into
        /// the output as a literal child element.
        /// </summary>
        private void Write19_Setting(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Setting o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Setting))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Setting", "");
            }
            this.WriteAttribute("Name", "", ((string)(o.Name)));
            if (((o.Any != null) 
                        || (o.Any == null))) {
                // The last argument, true, tells WriteElementLiteral to use the node's own name
                // instead of the empty name passed in. With isNullable false, a null node writes
                // no child element.
                this.WriteElementLiteral(((System.Xml.XmlNode)(o.Any)), "", null, false, true);
            }
            else {
                throw this.CreateInvalidAnyTypeException(o.Any);
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a language-to-index mapping. The attributes come first, then the Language child,
        /// then IndexName as element text, which is omitted when null.
        /// </summary>
        private void Write28_LanguageIndexPair(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.LanguageIndexPair o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.LanguageIndexPair))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("LanguageIndexPair", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            // This reuses the same language writer as the root's source and target languages, so
            // the mapping's language element has exactly the same shape as those.
            this.Write4_Language("Language", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Language)(o.Language)), false, false);
            this.WriteElementString("IndexName", "", o.IndexName);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a language's four attributes, then its word-count child element. Four places call
        /// it: the source language, each target language, each index mapping and the root.
        /// </summary>
        private void Write4_Language(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Language o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Language))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Language", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            this.WriteAttribute("SettingsGroupGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.SettingsGroupGuid))));
            // Lcid is an int and is written in invariant form, so 1033 becomes "1033" and a
            // negative value keeps its leading minus sign.
            this.WriteAttribute("Lcid", "", System.Xml.XmlConvert.ToString(((int)(o.Lcid))));
            // A null WordCountInformation writes nothing, so a language can appear without word
            // counts.
            this.Write3_WordCountInformation("WordCountInformation", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.WordCountInformation)(o.WordCountInformation)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes all ten float counters as attributes. They are always present because floats
        /// cannot be null. XmlConvert formats them with the invariant culture, so 12.5 becomes
        /// "12.5" with a period, and infinities become "INF" and "-INF".
        /// </summary>
        private void Write3_WordCountInformation(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.WordCountInformation o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.WordCountInformation))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("WordCountInformation", "");
            }
            this.WriteAttribute("MatchesContextTm", "", System.Xml.XmlConvert.ToString(((float)(o.MatchesContextTm))));
            this.WriteAttribute("Matches100", "", System.Xml.XmlConvert.ToString(((float)(o.Matches100))));
            this.WriteAttribute("MatchesFuzzy1", "", System.Xml.XmlConvert.ToString(((float)(o.MatchesFuzzy1))));
            this.WriteAttribute("MatchesFuzzy2", "", System.Xml.XmlConvert.ToString(((float)(o.MatchesFuzzy2))));
            this.WriteAttribute("MatchesFuzzy3", "", System.Xml.XmlConvert.ToString(((float)(o.MatchesFuzzy3))));
            this.WriteAttribute("MatchesFuzzy4", "", System.Xml.XmlConvert.ToString(((float)(o.MatchesFuzzy4))));
            this.WriteAttribute("NoMatches", "", System.Xml.XmlConvert.ToString(((float)(o.NoMatches))));
            this.WriteAttribute("Repetitions", "", System.Xml.XmlConvert.ToString(((float)(o.Repetitions))));
            this.WriteAttribute("Total", "", System.Xml.XmlConvert.ToString(((float)(o.Total))));
            this.WriteAttribute("Untranslated", "", System.Xml.XmlConvert.ToString(((float)(o.Untranslated))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a termbase's three attributes, then an optional TermbaseServer child. The same
        /// writer handles the master termbase and each entry in the Termbases list.
        /// </summary>
        private void Write35_Termbase(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Termbase o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Termbase))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Termbase", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            this.WriteAttribute("Name", "", ((string)(o.Name)));
            // A null TermbaseServer writes no element, which leaves the termbase with attributes
            // only.
            this.Write34_TermbaseServer("TermbaseServer", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TermbaseServer)(o.TermbaseServer)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a termbase server's attributes, then its connection profiles inside a Profiles
        /// wrapper, using the same null/empty wrapper rule as the other lists.
        /// </summary>
        private void Write34_TermbaseServer(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TermbaseServer o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TermbaseServer))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TermbaseServer", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            // DefaultProfileGuid is always written. Nothing here checks that it matches one of the
            // profiles listed below.
            this.WriteAttribute("DefaultProfileGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.DefaultProfileGuid))));
            this.WriteAttribute("Name", "", ((string)(o.Name)));
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerConnectionProfile> a184 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerConnectionProfile>)(o.Profiles));
            if ((a184 != null)) {
                this.WriteStartElement("Profiles", "", null, false);
                for (int ia184 = 0; (ia184 < a184.Count); ia184 = (ia184 + 1)) {
                    // Items here are named Profile, while the translation memory server writes the
                    // same type under the name ServerConnectionProfile. The element name comes
                    // from the caller, not from the type.
                    this.Write13_ServerConnectionProfile("Profile", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerConnectionProfile)(a184[ia184])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a connection profile entirely as attributes. Type goes through the ServerType
        /// mapper, Port is written as an invariant integer, so 8080 becomes "8080", and
        /// UseSecureConnection is written as "true" or "false".
        /// </summary>
        private void Write13_ServerConnectionProfile(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerConnectionProfile o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerConnectionProfile))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ServerConnectionProfile", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            this.WriteAttribute("Name", "", ((string)(o.Name)));
            // An undefined ServerType value throws here while this profile's element is still
            // open.
            this.WriteAttribute("Type", "", this.Write12_ServerType(((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerType)(o.Type))));
            this.WriteAttribute("Server", "", ((string)(o.Server)));
            this.WriteAttribute("Port", "", System.Xml.XmlConvert.ToString(((int)(o.Port))));
            this.WriteAttribute("UseSecureConnection", "", System.Xml.XmlConvert.ToString(((bool)(o.UseSecureConnection))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each of the five ServerType members to its own name, and throws with the invariant
        /// numeric value for anything else.
        /// </summary>
        private string Write12_ServerType(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerType v) {
            string s = null;
            switch (v) {
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerType.SynergyServer:
                    s = "SynergyServer";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerType.TranslationMemoryServer:
                    s = "TranslationMemoryServer";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerType.AnywhereTranslationMemoryServer:
                    s = "AnywhereTranslationMemoryServer";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerType.TermbaseServer:
                    s = "TermbaseServer";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerType.AnywhereTermbaseServer:
                    s = "AnywhereTermbaseServer";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(global::System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.ServerType");
            }
            return s;
        }
        
        /// <summary>
        /// A translation memory element carries no attributes of its own, only the
        /// PhysicalTranslationMemories wrapper. A non-null memory with a null list therefore
        /// produces an empty element, while a null memory produces no element.
        /// </summary>
        private void Write46_TranslationMemory(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TranslationMemory o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TranslationMemory))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TranslationMemory", "");
            }
            // Each physical memory is written in list order, and null entries are skipped.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.PhysicalTranslationMemory> a219 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.PhysicalTranslationMemory>)(o.PhysicalTranslationMemories));
            if ((a219 != null)) {
                this.WriteStartElement("PhysicalTranslationMemories", "", null, false);
                for (int ia219 = 0; (ia219 < a219.Count); ia219 = (ia219 + 1)) {
                    this.Write18_PhysicalTranslationMemory("PhysicalTranslationMemory", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.PhysicalTranslationMemory)(a219[ia219])), false, false);
                }
                WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a physical translation memory's attributes, then three optional children in this
        /// order: its server, its Attributes list and its TextFields list.
        /// </summary>
        private void Write18_PhysicalTranslationMemory(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.PhysicalTranslationMemory o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.PhysicalTranslationMemory))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("PhysicalTranslationMemory", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            // Path, DatabaseServerName, Container and Name go to WriteAttribute without a cast,
            // and the base writer leaves them out when they are null, like every other string
            // attribute here.
            this.WriteAttribute("Path", "", o.Path);
            this.WriteAttribute("DatabaseServerName", "", o.DatabaseServerName);
            this.WriteAttribute("Container", "", o.Container);
            this.WriteAttribute("Loaded", "", System.Xml.XmlConvert.ToString(((bool)(o.Loaded))));
            this.WriteAttribute("Name", "", o.Name);
            // TargetLanguage is written as a bare integer attribute rather than as a nested
            // Language element, so this document shows the physical memory's target language as a
            // number only.
            this.WriteAttribute("TargetLanguage", "", System.Xml.XmlConvert.ToString(((int)(o.TargetLanguage))));
            // The Type mapper accepts only File and Server; any other value throws before the
            // children are written.
            this.WriteAttribute("Type", "", this.Write17_PhysicalTranslationMemoryType(((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.PhysicalTranslationMemoryType)(o.Type))));
            // A null TranslationMemoryServer writes no element, but the lists after it are still
            // written.
            this.Write14_TranslationMemoryServer("TranslationMemoryServer", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TranslationMemoryServer)(o.TranslationMemoryServer)), false, false);
            // The Attributes wrapper follows the usual rule: it is absent for a null list and
            // empty for an empty one.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Attribute> a235 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Attribute>)(o.Attributes));
            if ((a235 != null)) {
                this.WriteStartElement("Attributes", "", null, false);
                for (int ia235 = 0; (ia235 < a235.Count); ia235 = (ia235 + 1)) {
                    this.Write15_Attribute("Attribute", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Attribute)(a235[ia235])), false, false);
                }
                this.WriteEndElement();
            }
            // TextFields come after Attributes, which fixes their order as the last children of
            // this element.
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TextField> a244 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TextField>)(o.TextFields));
            if ((a244 != null)) {
                this.WriteStartElement("TextFields", "", null, false);
                for (int ia244 = 0; (ia244 < a244.Count); ia244 = (ia244 + 1)) {
                    this.Write16_TextField("TextField", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TextField)(a244[ia244])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// A text field is written as a lone Name attribute, and a null name gives an element with
        /// no attributes.
        /// </summary>
        private void Write16_TextField(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TextField o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TextField))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TextField", "");
            }
            this.WriteAttribute("Name", "", ((string)(o.Name)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a named attribute and its string values, each as a Value element inside a Values
        /// wrapper.
        /// </summary>
        private void Write15_Attribute(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Attribute o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.Attribute))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Attribute", "");
            }
            this.WriteAttribute("Name", "", ((string)(o.Name)));
            System.Collections.Generic.List<string> a254 = ((System.Collections.Generic.List<string>)(o.Values));
            if ((a254 != null)) {
                this.WriteStartElement("Values", "", null, false);
                for (int ia254 = 0; (ia254 < a254.Count); ia254 = (ia254 + 1)) {
                    // WriteElementString skips null strings, so a value list holding x, a null and
                    // y produces two Value elements, and an empty string produces an empty Value
                    // element.
                    this.WriteElementString("Value", "", ((string)(a254[ia254])));
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a translation memory server's attributes, then its profiles inside a
        /// ServerConnectionProfiles wrapper, using the same profile writer as the termbase server
        /// but a different item element name.
        /// </summary>
        private void Write14_TranslationMemoryServer(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TranslationMemoryServer o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.TranslationMemoryServer))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TranslationMemoryServer", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.Guid))));
            this.WriteAttribute("ExternalId", "", o.ExternalId);
            // DefaultServerConnectionProfileGuid is a Guid value and is always written, whether or
            // not a matching profile is listed below.
            this.WriteAttribute("DefaultServerConnectionProfileGuid", "", System.Xml.XmlConvert.ToString(((System.Guid)(o.DefaultServerConnectionProfileGuid))));
            this.WriteAttribute("Name", "", o.Name);
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerConnectionProfile> a246 = ((System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerConnectionProfile>)(o.ServerConnectionProfiles));
            if ((a246 != null)) {
                this.WriteStartElement("ServerConnectionProfiles", "", null, false);
                for (int ia246 = 0; (ia246 < a246.Count); ia246 = (ia246 + 1)) {
                    this.Write13_ServerConnectionProfile("ServerConnectionProfile", "", ((Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.ServerConnectionProfile)(a246[ia246])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps the two PhysicalTranslationMemoryType members, File and Server, to their names, and
        /// throws for any other value.
        /// </summary>
        private string Write17_PhysicalTranslationMemoryType(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.PhysicalTranslationMemoryType v) {
            string s = null;
            switch (v) {
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.PhysicalTranslationMemoryType.File:
                    s = "File";
                    break;
                case Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.PhysicalTranslationMemoryType.Server:
                    s = "Server";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(global::System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.PhysicalTranslationMemoryType");
            }
            return s;
        }
        
        /// <summary>
        /// Writes general template information as four attributes on one element, with no children.
        /// </summary>
        private void Write26_GeneralProjectTemplateInfo(string n, string ns, Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.GeneralProjectTemplateInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization.GeneralProjectTemplateInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("GeneralProjectTemplateInfo", "");
            }
            this.WriteAttribute("Name", "", ((string)(o.Name)));
            this.WriteAttribute("Description", "", ((string)(o.Description)));
            // FromDateTime is a base-class helper that turns the DateTime into XML date-time text.
            // Because DateTime is a value type, CreatedAt is always written, even when it was
            // never set.
            this.WriteAttribute("CreatedAt", "", FromDateTime(o.CreatedAt));
            this.WriteAttribute("CreatedBy", "", ((string)(o.CreatedBy)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// This override of the base writer is required, but nothing is registered here: every type
        /// in the graph is dispatched directly by the writer methods above.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
