/*
 * Turns an in-memory ProjectTemplate object graph into XML through the System.Xml.Serialization
 * writer base class. Control enters only through Write77_ProjectTemplate, which starts the
 * document and hands the root to a chain of private per-type methods. Each method writes one
 * element for one object, recursing into child objects and lists. Enum values are turned into text
 * by separate switch-based helpers. The shared state is the base writer's output position, so
 * every start-element call must be matched by an end-element call in the same method, and
 * attributes must be written before any child element.
 */
namespace Garletor.ProjectApi.Implementation.XmlSerialization.ProjectTemplateSerialization {
    
    
    /// <summary>
    /// Serializer for the ProjectTemplate tree: one public entry point and one private method per
    /// element type, all sharing the base class's underlying XML writer. Every per-type method
    /// follows the same pattern: skip or write a null tag, check the exact runtime type, open the
    /// element, write attributes, then write child elements in a fixed order, then close the
    /// element.
    /// </summary>
    public class XmlSerializationWriterProjectTemplate : global::System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Public entry point; callers pass the root object typed as object, and it must be a
        /// ProjectTemplate whose runtime type is exactly that class, or the cast or the type check
        /// below throws.
        /// </summary>
        public void Write77_ProjectTemplate(object o) {
            // The document declaration has to be written before any element, including the empty
            // tag used for a null root.
            this.WriteStartDocument();
            // A null root still produces a well-formed document holding a single empty
            // ProjectTemplate element, rather than no root at all.
            if ((o == null)) {
                this.WriteEmptyTag("ProjectTemplate", "");
                return;
            }
            // Runs only for a non-null root, just before the root element is started, so the base
            // writer is set up for a top-level element before the recursive writes begin.
            this.TopLevelElement();
            // The root is written with isNullable and needType both false, so the exact-type check
            // in Write76_ProjectTemplate applies, and no xsi:type attribute is emitted.
            this.Write76_ProjectTemplate("ProjectTemplate", "", ((global::Garletor.ProjectApi.Implementation.Xml.ProjectTemplate)(o)), false, false);
        }

        /// <summary>
        /// Shared parameter contract for every Write*_ element method here: n and ns give the
        /// element name and namespace chosen by the caller; isNullable decides whether a null
        /// object becomes an explicit null tag or is left out; needType decides whether an xsi:type
        /// attribute is written instead of enforcing an exact type match. Every call in this class
        /// passes false for both flags.
        /// </summary>
        private void Write76_ProjectTemplate(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ProjectTemplate o, bool isNullable, bool needType) {
            // Every caller passes isNullable false, so a null template writes nothing at all and
            // the parent simply lacks the element.
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // With needType false, a subclass of ProjectTemplate is rejected with the base class's
            // unknown-type exception instead of being written as if it were the base type; the
            // check compares exact Type objects, so inheritance does not satisfy it.
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ProjectTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            // The object is passed along with the element name so the base writer can tie this
            // start to the WriteEndElement(o) call at the end of the method; the two calls must
            // stay paired.
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            // All attributes are written before any child element, because an XML writer cannot
            // add attributes to an element once its content has started. The Guid, ExternalId and
            // SettingsBundleGuid members are read through casts to GenericItem and
            // GenericItemWithSettings, and the Guid values are converted to text with XmlConvert.
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", "", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("SettingsBundleGuid", "", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings)(o)).SettingsBundleGuid));
            // LanguageResourceFilePath and the collections that follow are read through a cast to
            // ProjectConfiguration; Version is read straight from the template.
            this.WriteAttribute("LanguageResourceFilePath", "", ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).LanguageResourceFilePath);
            this.WriteAttribute("Version", "", o.Version);
            // List pattern used throughout: a null list writes no wrapper element, while an empty
            // list writes an empty LanguageDirections wrapper. Items are written in list order,
            // and a null item inside the list is skipped because isNullable is false.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection> a = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).LanguageDirections;
            if ((a != null)) {
                this.WriteStartElement("LanguageDirections", "", null, false);
                for (int ia = 0; (ia < a.Count); ia = (ia + 1)) {
                    this.Write57_LanguageDirection("LanguageDirection", "", ((global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection)(a[ia])), false, false);
                }
                this.WriteEndElement();
            }
            // A null TermbaseConfiguration leaves the element out; it is written after
            // LanguageDirections and before SettingsBundles, and this call order is the order the
            // elements appear in the output.
            this.Write70_TermbaseConfiguration("TermbaseConfiguration", "", ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).TermbaseConfiguration, false, false);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle> b = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).SettingsBundles;
            if ((b != null)) {
                this.WriteStartElement("SettingsBundles", "", null, false);
                for (int ib = 0; (ib < b.Count); ib = (ib + 1)) {
                    this.Write60_SettingsBundle("SettingsBundle", "", ((global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle)(b[ib])), false, false);
                }
                this.WriteEndElement();
            }
            // The complex task template appears under the element name InitialTaskTemplate rather
            // than its type name; Write3_ComplexTaskTemplate takes the name from this argument.
            this.Write3_ComplexTaskTemplate("InitialTaskTemplate", "", ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).InitialTaskTemplate, false, false);
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand> c = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).AnalysisBands;
            if ((c != null)) {
                this.WriteStartElement("AnalysisBands", "", null, false);
                for (int ic = 0; (ic < c.Count); ic = (ic + 1)) {
                    this.Write71_AnalysisBand("AnalysisBand", "", ((global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand)(c[ic])), false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> d = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).ManualTaskTemplates;
            if ((d != null)) {
                this.WriteStartElement("ManualTaskTemplates", "", null, false);
                for (int id = 0; (id < d.Count); id = (id + 1)) {
                    this.Write9_ManualTaskTemplate("ManualTaskTemplate", "", ((global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate)(d[id])), false, false);
                }
                this.WriteEndElement();
            }
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.User> e = ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).Users;
            if ((e != null)) {
                this.WriteStartElement("Users", "", null, false);
                for (int ie = 0; (ie < e.Count); ie = (ie + 1)) {
                    this.Write73_User("User", "", ((global::Garletor.ProjectApi.Implementation.Xml.User)(e[ie])), false, false);
                }
                this.WriteEndElement();
            }
            // The same CascadeItem writer is reused for each LanguageDirection's cascade, so a
            // change to Write56_CascadeItem changes both places in the output.
            this.Write56_CascadeItem("CascadeItem", "", ((global::Garletor.ProjectApi.Implementation.Xml.ProjectConfiguration)(o)).CascadeItem, false, false);
            // GeneralProjectTemplateInfo and FilterConfiguration are members of the template type
            // itself, unlike the cast members above, and they close out the child elements.
            this.Write58_GeneralProjectTemplateInfo("GeneralProjectTemplateInfo", "", o.GeneralProjectTemplateInfo, false, false);
            this.Write75_FilterConfiguration("FilterConfiguration", "", o.FilterConfiguration, false, false);
            // Closes the ProjectTemplate element opened above; the object is passed so the end
            // matches the object-bearing start call.
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a FilterConfiguration element holding the filter manager content as text,
        /// followed by a wrapped list of filter definitions.
        /// </summary>
        private void Write75_FilterConfiguration(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.FilterConfiguration o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.FilterConfiguration))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("FilterConfiguration", "");
            }
            // The configuration content is written as an escaped text element, so markup inside
            // the string is stored as text rather than as nested XML.
            this.WriteElementString("FilterManagerConfigFileContent", "", o.FilterManagerConfigFileContent);
            // Null FilterDefinitions writes no FilterDefinitions wrapper; an empty list writes an
            // empty wrapper.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.FilterDefinition> a = o.FilterDefinitions;
            if ((a != null)) {
                this.WriteStartElement("FilterDefinitions", "", null, false);
                for (int ia = 0; (ia < a.Count); ia = (ia + 1)) {
                    this.Write11_FilterDefinition("FilterDefinition", "", ((global::Garletor.ProjectApi.Implementation.Xml.FilterDefinition)(a[ia])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one FilterDefinition: identity attributes inherited from GenericItem, the file
        /// name attribute, then the Content text element.
        /// </summary>
        private void Write11_FilterDefinition(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.FilterDefinition o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.FilterDefinition))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("FilterDefinition", "");
            }
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", "", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            // All three attributes must come before the Content child element, since attributes
            // cannot be added once element content begins.
            this.WriteAttribute("FilterDefinitionFileName", "", o.FilterDefinitionFileName);
            // Content goes through WriteElementString, which escapes the text, so the stored
            // content round-trips as a string.
            this.WriteElementString("Content", "", o.Content);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the descriptive metadata of the template as three attributes on an otherwise
        /// empty element.
        /// </summary>
        private void Write58_GeneralProjectTemplateInfo(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.GeneralProjectTemplateInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.GeneralProjectTemplateInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("GeneralProjectTemplateInfo", "");
            }
            this.WriteAttribute("Description", "", o.Description);
            // CreatedAt is formatted by the base writer's FromDateTime helper, which produces the
            // XML Schema dateTime text form rather than a culture-dependent string.
            this.WriteAttribute("CreatedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.CreatedAt));
            this.WriteAttribute("CreatedBy", "", o.CreatedBy);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a cascade: two boolean flags as attributes, then one CascadeEntryItem element per
        /// entry, directly under the cascade element with no wrapper.
        /// </summary>
        private void Write56_CascadeItem(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.CascadeItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.CascadeItem))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("CascadeItem", "");
            }
            // Booleans go through XmlConvert, giving the lowercase true and false that XML Schema
            // expects, not the True and False that bool.ToString gives.
            this.WriteAttribute("OverrideParent", "", System.Xml.XmlConvert.ToString(o.OverrideParent));
            this.WriteAttribute("StopSearchingWhenResultsFound", "", System.Xml.XmlConvert.ToString(o.StopSearchingWhenResultsFound));
            // Unlike most lists here, entries are not wrapped: each entry becomes a
            // CascadeEntryItem child of CascadeItem, so a null list and an empty list both produce
            // no entry elements.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem> a = o.CascadeEntryItem;
            if ((a != null)) {
                for (int ia = 0; (ia < a.Count); ia = (ia + 1)) {
                    this.Write55_CascadeEntryItem("CascadeEntryItem", "", ((global::Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem)(a[ia])), false, false);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one cascade entry: search and update flags and a penalty as attributes, then the
        /// main provider element, then any number of project provider elements.
        /// </summary>
        private void Write55_CascadeEntryItem(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.CascadeEntryItem))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("CascadeEntryItem", "");
            }
            // Penalty is formatted with XmlConvert, so the number is written with the invariant
            // format the reader side can parse regardless of the current culture.
            this.WriteAttribute("PerformConcordanceSearch", "", System.Xml.XmlConvert.ToString(o.PerformConcordanceSearch));
            this.WriteAttribute("Penalty", "", System.Xml.XmlConvert.ToString(o.Penalty));
            this.WriteAttribute("PerformUpdate", "", System.Xml.XmlConvert.ToString(o.PerformUpdate));
            this.WriteAttribute("PerformNormalSearch", "", System.Xml.XmlConvert.ToString(o.PerformNormalSearch));
            // A null main provider leaves out the MainTranslationProviderItem element; the project
            // providers still follow.
            this.Write54_TranslationProviderItem("MainTranslationProviderItem", "", o.MainTranslationProviderItem, false, false);
            // Project providers are written as repeated ProjectTranslationProviderItem elements
            // without a wrapper, all through the same Write54_TranslationProviderItem method as
            // the main provider, differing only in element name.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem> a = o.ProjectTranslationProviderItem;
            if ((a != null)) {
                for (int ia = 0; (ia < a.Count); ia = (ia + 1)) {
                    this.Write54_TranslationProviderItem("ProjectTranslationProviderItem", "", ((global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem)(a[ia])), false, false);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one translation provider as Uri, State and Enabled attributes; Uri and State are
        /// written as given, only Enabled is converted.
        /// </summary>
        private void Write54_TranslationProviderItem(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TranslationProviderItem))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TranslationProviderItem", "");
            }
            this.WriteAttribute("Uri", "", o.Uri);
            this.WriteAttribute("State", "", o.State);
            this.WriteAttribute("Enabled", "", System.Xml.XmlConvert.ToString(o.Enabled));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one user as attributes only; EmailType is converted from its enum before being
        /// written.
        /// </summary>
        private void Write73_User(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.User o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.User))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("User", "");
            }
            this.WriteAttribute("UserId", "", o.UserId);
            this.WriteAttribute("FullName", "", o.FullName);
            this.WriteAttribute("Description", "", o.Description);
            this.WriteAttribute("Email", "", o.Email);
            this.WriteAttribute("PhoneNumber", "", o.PhoneNumber);
            // The enum-to-text conversion runs before the attribute is written, so an undefined
            // EmailType value throws here and the User element is left open in the output.
            this.WriteAttribute("EmailType", "", this.Write72_EmailType(o.EmailType));
            this.WriteAttribute("Type", "", o.Type);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each EmailType member to its exact name, so the attribute text matches the enum
        /// member name, for example EmailType.Smtp becomes "Smtp".
        /// </summary>
        private string Write72_EmailType(global::Garletor.ProjectApi.Implementation.Xml.EmailType v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.EmailType.None:
                    s = "None";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.EmailType.Smtp:
                    s = "Smtp";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.EmailType.MicrosoftExchange:
                    s = "MicrosoftExchange";
                    break;
                // Any value outside the three listed members, such as a cast integer like
                // (EmailType)7, reaches this branch; the raw number is formatted with the
                // invariant culture, giving "7", and passed with the enum's type name to the base
                // class exception factory.
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(global::System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.EmailType");
            }
            return s;
        }
        
        /// <summary>
        /// Writes a manual task template: inherited TaskTemplate identity attributes, several
        /// optional attributes, then a wrapped list of supported file types.
        /// </summary>
        private void Write9_ManualTaskTemplate(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ManualTaskTemplate", "");
            }
            // Id, Name and Description are declared on TaskTemplate and read through a cast to it.
            this.WriteAttribute("Id", "", ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).Id);
            this.WriteAttribute("Name", "", ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).Name);
            this.WriteAttribute("Description", "", ((global::Garletor.ProjectApi.Implementation.Xml.TaskTemplate)(o)).Description);
            // IsImported is written only when true; a false value leaves the attribute out of the
            // output entirely.
            if (o.IsImported) {
                this.WriteAttribute("IsImported", "", System.Xml.XmlConvert.ToString(o.IsImported));
            }
            // IsLocallyExecutable has the opposite rule: it is written only when false, so a true
            // value produces no attribute.
            if ((o.IsLocallyExecutable == false)) {
                this.WriteAttribute("IsLocallyExecutable", "", System.Xml.XmlConvert.ToString(o.IsLocallyExecutable));
            }
            // WorkflowStageType is always written; an undefined stage value throws from
            // Write8_WorkflowStageType.
            this.WriteAttribute("WorkflowStageType", "", this.Write8_WorkflowStageType(o.WorkflowStageType));
            // GeneratedFileType is written only when its companion Specified flag is set, so a
            // template with the flag false gets no GeneratedFileType attribute whatever the enum
            // holds.
            if (o.GeneratedFileTypeSpecified) {
                this.WriteAttribute("GeneratedFileType", "", this.Write6_TaskFileType(o.GeneratedFileType));
            }
            // Each supported file type becomes a Types element inside a SupportedFileTypes
            // wrapper; a null list writes no wrapper.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes> a = o.SupportedFileTypes;
            if ((a != null)) {
                this.WriteStartElement("SupportedFileTypes", "", null, false);
                for (int ia = 0; (ia < a.Count); ia = (ia + 1)) {
                    this.Write7_ManualTaskTemplateTypes("Types", "", ((global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes)(a[ia])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one Types element carrying a single FileType attribute.
        /// </summary>
        private void Write7_ManualTaskTemplateTypes(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(null, "");
            }
            // The file type is always written here, unlike GeneratedFileType above, which depends
            // on a Specified flag.
            this.WriteAttribute("FileType", "", this.Write6_TaskFileType(o.FileType));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each TaskFileType member to its exact name; shared by the GeneratedFileType
        /// attribute and each Types element.
        /// </summary>
        private string Write6_TaskFileType(global::Garletor.ProjectApi.Implementation.Xml.TaskFileType v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.None:
                    s = "None";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.NativeSource:
                    s = "NativeSource";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.BilingualSource:
                    s = "BilingualSource";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.BilingualTarget:
                    s = "BilingualTarget";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TaskFileType.NativeTarget:
                    s = "NativeTarget";
                    break;
                // Values outside the five listed members throw, with the number written in
                // invariant-culture digits, rather than producing an attribute the reader might
                // not recognise.
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(global::System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.TaskFileType");
            }
            return s;
        }
        
        /// <summary>
        /// Maps each WorkflowStageType member to its exact name; Unknown and Error are ordinary
        /// members here and are written as text, not rejected.
        /// </summary>
        private string Write8_WorkflowStageType(global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType.Translation:
                    s = "Translation";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType.Review:
                    s = "Review";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType.SignOff:
                    s = "SignOff";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType.Error:
                    s = "Error";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType.ImplementCustomerReview:
                    s = "ImplementCustomerReview";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.WorkflowStageType.Unknown:
                    s = "Unknown";
                    break;
                // Only values that match none of the six members reach this branch and throw.
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(global::System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.WorkflowStageType");
            }
            return s;
        }
        
        /// <summary>
        /// Writes one analysis band as a single MinimumMatchValue attribute.
        /// </summary>
        private void Write71_AnalysisBand(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.AnalysisBand))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("AnalysisBand", "");
            }
            // The value is formatted with XmlConvert so the number text does not depend on the
            // current culture.
            this.WriteAttribute("MinimumMatchValue", "", System.Xml.XmlConvert.ToString(o.MinimumMatchValue));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a complex task template's Description, Name and Id attributes, then its sub-task
        /// references inside a SubTaskTemplates wrapper.
        /// </summary>
        private void Write3_ComplexTaskTemplate(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ComplexTaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ComplexTaskTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ComplexTaskTemplate", "");
            }
            this.WriteAttribute("Description", "", o.Description);
            this.WriteAttribute("Name", "", o.Name);
            this.WriteAttribute("Id", "", o.Id);
            // A null SubTaskTemplates list writes no wrapper; an empty list writes an empty
            // wrapper.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate> a = o.SubTaskTemplates;
            if ((a != null)) {
                this.WriteStartElement("SubTaskTemplates", "", null, false);
                for (int ia = 0; (ia < a.Count); ia = (ia + 1)) {
                    this.Write2_SubTaskTemplate("SubTaskTemplate", "", ((global::Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate)(a[ia])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one sub-task as an element holding only the Id of the task template it refers to.
        /// </summary>
        private void Write2_SubTaskTemplate(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("SubTaskTemplate", "");
            }
            this.WriteAttribute("TaskTemplateId", "", o.TaskTemplateId);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a settings bundle: identity and name attributes, then one arbitrary XML element
        /// held in its Any member.
        /// </summary>
        private void Write60_SettingsBundle(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.SettingsBundle))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("SettingsBundle", "");
            }
            // Identity attributes come from GenericItem, as for the template and filter
            // definitions.
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", "", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("Name", "", o.Name);
            // Any must be an XmlElement or null; the null case passes this check and goes to
            // WriteElementLiteral along with real elements.
            if (((o.Any is global::System.Xml.XmlElement) 
                        || (o.Any == null))) {
                // The node is written as literal XML under its own name; the empty name and any
                // flag mean the element keeps its own name and namespace instead of being renamed.
                this.WriteElementLiteral(((global::System.Xml.XmlNode)(o.Any)), "", null, false, true);
            }
            else {
                // Any other node kind, such as a text or attribute node, throws the base class's
                // invalid-any exception, and the SettingsBundle element is left open.
                throw this.CreateInvalidAnyTypeException(o.Any);
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the termbase configuration: server, repeated termbases, repeated language index
        /// mappings, then recognition options, as child elements in that order.
        /// </summary>
        private void Write70_TermbaseConfiguration(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TermbaseConfiguration o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseConfiguration))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TermbaseConfiguration", "");
            }
            // A null server leaves out the TermbaseServer element; the lists that follow are still
            // written.
            this.Write64_TermbaseServer("TermbaseServer", "", o.TermbaseServer, false, false);
            // Each termbase is written as its own element named Termbases, with no wrapper, so
            // three termbases give three sibling Termbases elements and a null or empty list gives
            // none.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.Termbase> a = o.Termbases;
            if ((a != null)) {
                for (int ia = 0; (ia < a.Count); ia = (ia + 1)) {
                    this.Write66_Termbase("Termbases", "", ((global::Garletor.ProjectApi.Implementation.Xml.Termbase)(a[ia])), false, false);
                }
            }
            // Language index mappings follow the same unwrapped pattern, each item becoming an
            // element named LanguageIndexMappings.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping> b = o.LanguageIndexMappings;
            if ((b != null)) {
                for (int ib = 0; (ib < b.Count); ib = (ib + 1)) {
                    this.Write67_TermbaseLanguageIndexMapping("LanguageIndexMappings", "", ((global::Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping)(b[ib])), false, false);
                }
            }
            // RecognitionOptions comes last; a null value leaves it out.
            this.Write69_TermbaseRecognitionOptions("RecognitionOptions", "", o.RecognitionOptions, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes recognition options as child elements rather than attributes, two of which depend
        /// on Specified flags.
        /// </summary>
        private void Write69_TermbaseRecognitionOptions(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TermbaseRecognitionOptions o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseRecognitionOptions))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TermbaseRecognitionOptions", "");
            }
            // ShowWithNoAvailableTranslation is written only when its Specified flag is set.
            if (o.ShowWithNoAvailableTranslationSpecified) {
                // Raw writing skips escaping, which is sound here because XmlConvert boolean and
                // number text contains no markup characters.
                this.WriteElementStringRaw("ShowWithNoAvailableTranslation", "", System.Xml.XmlConvert.ToString(o.ShowWithNoAvailableTranslation));
            }
            // MinimumMatchValue and SearchDepth have no Specified flag and are always written.
            this.WriteElementStringRaw("MinimumMatchValue", "", System.Xml.XmlConvert.ToString(o.MinimumMatchValue));
            this.WriteElementStringRaw("SearchDepth", "", System.Xml.XmlConvert.ToString(o.SearchDepth));
            // SearchOrder is written only when its Specified flag is set; when it is, an undefined
            // enum value throws from Write68_TermbaseSearchOrder.
            if (o.SearchOrderSpecified) {
                // The enum name goes through the escaping WriteElementString, unlike the raw
                // number and boolean elements above.
                this.WriteElementString("SearchOrder", "", this.Write68_TermbaseSearchOrder(o.SearchOrder));
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each TermbaseSearchOrder member to its exact name, such as Parallel becoming
        /// "Parallel".
        /// </summary>
        private string Write68_TermbaseSearchOrder(global::Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder.Hierarchical:
                    s = "Hierarchical";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder.Sequential:
                    s = "Sequential";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder.Parallel:
                    s = "Parallel";
                    break;
                // Values matching none of the three members throw with their invariant-culture
                // number.
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(global::System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.TermbaseSearchOrder");
            }
            return s;
        }
        
        /// <summary>
        /// Writes one language-to-index mapping as two escaped text child elements.
        /// </summary>
        private void Write67_TermbaseLanguageIndexMapping(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseLanguageIndexMapping))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TermbaseLanguageIndexMapping", "");
            }
            // A null Language or Index value writes no child element for that value, since
            // WriteElementString returns without writing for null text.
            this.WriteElementString("Language", "", o.Language);
            this.WriteElementString("Index", "", o.Index);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one termbase: Name and SettingsXml as escaped text, then the filter element, then
        /// Enabled.
        /// </summary>
        private void Write66_Termbase(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.Termbase o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.Termbase))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Termbase", "");
            }
            this.WriteElementString("Name", "", o.Name);
            // SettingsXml is written as escaped text, so any XML inside it is stored as a string,
            // not as nested elements.
            this.WriteElementString("SettingsXml", "", o.SettingsXml);
            // A null filter leaves out the Filter element; Enabled is still written after it.
            this.Write65_TermbaseFilter("Filter", "", o.Filter, false, false);
            // Enabled comes after Filter in the output because this call follows the filter write.
            this.WriteElementStringRaw("Enabled", "", System.Xml.XmlConvert.ToString(o.Enabled));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a termbase filter as Id and Name child elements.
        /// </summary>
        private void Write65_TermbaseFilter(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TermbaseFilter o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseFilter))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TermbaseFilter", "");
            }
            // The numeric Id uses XmlConvert and raw writing; Name is escaped because it is free
            // text.
            this.WriteElementStringRaw("Id", "", System.Xml.XmlConvert.ToString(o.Id));
            this.WriteElementString("Name", "", o.Name);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the server element holding only its connection address as text.
        /// </summary>
        private void Write64_TermbaseServer(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.TermbaseServer o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.TermbaseServer))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("TermbaseServer", "");
            }
            this.WriteElementString("ServerConnectionUri", "", o.ServerConnectionUri);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one language direction: identity, settings-bundle and language-code attributes,
        /// then dictionaries, statistics and its own cascade as child elements.
        /// </summary>
        private void Write57_LanguageDirection(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.LanguageDirection))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("LanguageDirection", "");
            }
            // Guid, ExternalId and SettingsBundleGuid are read through the same base-type casts as
            // for the template itself.
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid));
            this.WriteAttribute("ExternalId", "", ((global::Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId);
            this.WriteAttribute("SettingsBundleGuid", "", System.Xml.XmlConvert.ToString(((global::Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings)(o)).SettingsBundleGuid));
            // Target language is written before source language; this call order fixes the
            // attribute order in the output.
            this.WriteAttribute("TargetLanguageCode", "", o.TargetLanguageCode);
            this.WriteAttribute("SourceLanguageCode", "", o.SourceLanguageCode);
            // Dictionaries are wrapped in an AutoSuggestDictionaries element when the list is
            // non-null, even if it is empty.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary> a = o.AutoSuggestDictionaries;
            if ((a != null)) {
                this.WriteStartElement("AutoSuggestDictionaries", "", null, false);
                for (int ia = 0; (ia < a.Count); ia = (ia + 1)) {
                    this.Write53_AutoSuggestDictionary("AutoSuggestDictionary", "", ((global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary)(a[ia])), false, false);
                }
                this.WriteEndElement();
            }
            // Both statistics objects are optional; null ones leave out their elements.
            this.Write31_AnalysisStatistics("AnalysisStatistics", "", o.AnalysisStatistics, false, false);
            this.Write32_ConfirmationStatistics("ConfirmationStatistics", "", o.ConfirmationStatistics, false, false);
            // Uses the same cascade writer as the template-level CascadeItem, writing this
            // direction's own cascade.
            this.Write56_CascadeItem("CascadeItem", "", o.CascadeItem, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes confirmation statistics: an optional timestamp and a status attribute, then one
        /// CountData child per confirmation level.
        /// </summary>
        private void Write32_ConfirmationStatistics(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ConfirmationStatistics", "");
            }
            // FileTimeStamp is written only when its Specified flag is set, formatted by
            // FromDateTime.
            if (o.FileTimeStampSpecified) {
                this.WriteAttribute("FileTimeStamp", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.FileTimeStamp));
            }
            // Status is always written; it must be done before the CountData children start, as
            // attributes cannot follow child content.
            this.WriteAttribute("Status", "", this.Write29_ValueStatus(o.Status));
            // Seven counts are written through one CountData method, each under its own element
            // name; a null count leaves out only that element.
            this.Write28_CountData("Unspecified", "", o.Unspecified, false, false);
            this.Write28_CountData("Draft", "", o.Draft, false, false);
            this.Write28_CountData("Translated", "", o.Translated, false, false);
            this.Write28_CountData("RejectedTranslation", "", o.RejectedTranslation, false, false);
            this.Write28_CountData("ApprovedTranslation", "", o.ApprovedTranslation, false, false);
            this.Write28_CountData("RejectedSignOff", "", o.RejectedSignOff, false, false);
            this.Write28_CountData("ApprovedSignOff", "", o.ApprovedSignOff, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one set of counts as five attributes; the element name comes from the caller, so
        /// the same method serves Total, Draft, Fuzzy entries and the rest.
        /// </summary>
        private void Write28_CountData(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.CountData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.CountData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("CountData", "");
            }
            // Each count goes through XmlConvert, giving invariant-culture digits with no
            // thousands separators.
            this.WriteAttribute("Words", "", System.Xml.XmlConvert.ToString(o.Words));
            this.WriteAttribute("Characters", "", System.Xml.XmlConvert.ToString(o.Characters));
            this.WriteAttribute("Segments", "", System.Xml.XmlConvert.ToString(o.Segments));
            this.WriteAttribute("Placeables", "", System.Xml.XmlConvert.ToString(o.Placeables));
            this.WriteAttribute("Tags", "", System.Xml.XmlConvert.ToString(o.Tags));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each ValueStatus member to its exact name; shared by the confirmation status and
        /// both analysis status attributes.
        /// </summary>
        private string Write29_ValueStatus(global::Garletor.ProjectApi.Implementation.Xml.ValueStatus v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.ValueStatus.Complete:
                    s = "Complete";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.ValueStatus.Partial:
                    s = "Partial";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.ValueStatus.OutOfDate:
                    s = "OutOfDate";
                    break;
                case global::Garletor.ProjectApi.Implementation.Xml.ValueStatus.None:
                    s = "None";
                    break;
                default:
                    // Undefined status values throw with their invariant-culture number.
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(global::System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.ValueStatus");
            }
            return s;
        }
        
        /// <summary>
        /// Writes analysis statistics, combining word-count members declared on WordCountStatistics
        /// with the analysis members declared on AnalysisStatistics.
        /// </summary>
        private void Write31_AnalysisStatistics(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.AnalysisStatistics))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("AnalysisStatistics", "");
            }
            // The word-count timestamp and status are read through a cast to WordCountStatistics;
            // the timestamp is written only when its Specified flag is set.
            if (((global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics)(o)).WordCountFileTimeStampSpecified) {
                this.WriteAttribute("WordCountFileTimeStamp", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics)(o)).WordCountFileTimeStamp));
            }
            this.WriteAttribute("WordCountStatus", "", this.Write29_ValueStatus(((global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics)(o)).WordCountStatus));
            // The analysis timestamp follows the same Specified rule, and both status attributes
            // are always written.
            if (o.AnalysisFileTimeStampSpecified) {
                this.WriteAttribute("AnalysisFileTimeStamp", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.AnalysisFileTimeStamp));
            }
            this.WriteAttribute("AnalysisStatus", "", this.Write29_ValueStatus(o.AnalysisStatus));
            // Total and Repetitions are word-count members read through the cast; the match
            // categories after them are members of AnalysisStatistics.
            this.Write28_CountData("Total", "", ((global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics)(o)).Total, false, false);
            this.Write28_CountData("Repetitions", "", ((global::Garletor.ProjectApi.Implementation.Xml.WordCountStatistics)(o)).Repetitions, false, false);
            this.Write28_CountData("Perfect", "", o.Perfect, false, false);
            this.Write28_CountData("InContextExact", "", o.InContextExact, false, false);
            this.Write28_CountData("Exact", "", o.Exact, false, false);
            // Fuzzy counts form a list wrapped in a Fuzzy element, each entry written as a
            // CountData element; a null list writes no Fuzzy element.
            global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.CountData> a = o.Fuzzy;
            if ((a != null)) {
                this.WriteStartElement("Fuzzy", "", null, false);
                for (int ia = 0; (ia < a.Count); ia = (ia + 1)) {
                    this.Write28_CountData("CountData", "", ((global::Garletor.ProjectApi.Implementation.Xml.CountData)(a[ia])), false, false);
                }
                this.WriteEndElement();
            }
            // New and Locked come after the fuzzy list, so the output order is Total, Repetitions,
            // Perfect, InContextExact, Exact, Fuzzy, New, Locked.
            this.Write28_CountData("New", "", o.New, false, false);
            this.Write28_CountData("Locked", "", o.Locked, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one dictionary entry as a single FilePath attribute.
        /// </summary>
        private void Write53_AutoSuggestDictionary(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("AutoSuggestDictionary", "");
            }
            this.WriteAttribute("FilePath", "", o.FilePath);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// The base writer requires this override; it is empty, so no callbacks are registered and
        /// every object is written by the explicit methods above.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
