/*
 * Writes a Server object graph as XML through the XmlSerializationWriter base. Write48_Server is
 * the entry point: it starts the document and writes an empty Server element when given null.
 * Otherwise it descends through one private method per type, each passing the child objects to the
 * next. Every per-type method follows the same steps. A null object is skipped, or written as a
 * nil tag when nullable. The runtime type must match exactly unless needType is set. Then the
 * method opens the element, writes attributes, writes child elements in a fixed order, and closes
 * it. Enums become their member names, and optional values appear only when their Specified flag
 * is true.
 */
using System;
using System.Xml;
using System.Collections;
using System.Xml.Serialization;

namespace Garletor.ProjectApi.Implementation.Xml.ServerSerialization {
    using System.Collections.Generic;
    
    
    public class XmlSerializationWriterServer : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// WriteStartDocument must come first so the XML declaration precedes the root. A null
        /// argument yields an empty Server tag and nothing else.
        /// </summary>
        public void Write48_Server(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteEmptyTag("Server", "");
                return;
            }
            // Marks the next start element as the document root before the Server element is
            // opened.
            this.TopLevelElement();
            this.Write47_Server("Server", "", ((Server)(o)), false, false);
        }
        
        /// <summary>
        /// Every caller in this class passes isNullable and needType as false, so a null child
        /// produces no element at all, and a subclass instance is rejected.
        /// </summary>
        private void Write47_Server(string n, string ns, Server o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // This is an exact type comparison. An object whose runtime type derives from Server
            // fails it and throws, because no derived-type case is handled.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Server))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType(null, "");
            }
            // WriteAttribute with a null string value writes nothing, so a null Version leaves the
            // attribute out rather than writing it empty.
            this.WriteAttribute("Version", "", o.Version);
            // The child elements appear in the output in the order of these calls: ServerInfo,
            // DefaultSettings, Workflow, Projects, ProjectTemplates, Users, Customers.
            this.Write45_ServerInfo("ServerInfo", "", o.ServerInfo, false, false);
            this.Write18_SettingsGroup("DefaultSettings", "", o.DefaultSettings, false, false);
            this.Write35_Workflow("Workflow", "", o.Workflow, false, false);
            // A null list omits the Projects wrapper entirely, while an empty list still writes an
            // empty Projects element. The same distinction holds for every wrapped list below.
            List<ProjectListItem> ProjectsArray = o.Projects;
            if ((ProjectsArray != null)) {
                this.WriteStartElement("Projects", "", null, false);
                // The cast to ICollection only supplies Count. Items are written in list order,
                // each as a ProjectListItem child of the wrapper.
                for (int i = 0; (i < ((ICollection)(ProjectsArray)).Count); i++) {
                    this.Write29_ProjectListItem("ProjectListItem", "", ((ProjectListItem)(ProjectsArray[i])), false, false);
                }
                this.WriteEndElement();
            }
            // Templates are written as ProjectTemplateListItem children inside a ProjectTemplates
            // wrapper, following the same null and empty rule as Projects.
            List<ProjectTemplateListItem> ProjectTemplatesArray = o.ProjectTemplates;
            if ((ProjectTemplatesArray != null)) {
                this.WriteStartElement("ProjectTemplates", "", null, false);
                for (int i = 0; (i < ((ICollection)(ProjectTemplatesArray)).Count); i++) {
                    this.Write25_ProjectTemplateListItem("ProjectTemplateListItem", "", ((ProjectTemplateListItem)(ProjectTemplatesArray[i])), false, false);
                }
                this.WriteEndElement();
            }
            // Each user becomes a User element inside a Users wrapper, in list order.
            List<User> UsersArray = o.Users;
            if ((UsersArray != null)) {
                this.WriteStartElement("Users", "", null, false);
                for (int i = 0; (i < ((ICollection)(UsersArray)).Count); i++) {
                    this.Write46_User("User", "", ((User)(UsersArray[i])), false, false);
                }
                this.WriteEndElement();
            }
            // Customers is the last child list; the same customer shape is also written inside
            // each project's info.
            List<Customer> CustomersArray = o.Customers;
            if ((CustomersArray != null)) {
                this.WriteStartElement("Customers", "", null, false);
                for (int i = 0; (i < ((ICollection)(CustomersArray)).Count); i++) {
                    this.Write2_Customer("Customer", "", ((Customer)(CustomersArray[i])), false, false);
                }
                this.WriteEndElement();
            }
            // Closes the Server element opened earlier; the document is complete once this
            // returns.
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a customer as a single element made only of attributes, with no children.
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
            // A Guid is a value type, so this attribute is always present. XmlConvert formats it
            // in its standard hyphenated form.
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString((System.Guid)(((System.Guid)(o.Guid)))));
            // ExternalId, Name and Email are strings and are omitted when null.
            this.WriteAttribute("ExternalId", "", o.ExternalId);
            this.WriteAttribute("Name", "", o.Name);
            this.WriteAttribute("Email", "", o.Email);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a user as a single element made only of attributes, all of them strings that are
        /// omitted when null.
        /// </summary>
        private void Write46_User(string n, string ns, User o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(User))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("User", "");
            }
            this.WriteAttribute("UserId", "", o.UserId);
            this.WriteAttribute("FullName", "", o.FullName);
            this.WriteAttribute("Description", "", o.Description);
            this.WriteAttribute("Email", "", o.Email);
            this.WriteAttribute("PhoneNumber", "", o.PhoneNumber);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a template list entry: identity and file path as attributes, then the template's
        /// general info as a nested element.
        /// </summary>
        private void Write25_ProjectTemplateListItem(string n, string ns, ProjectTemplateListItem o, bool isNullable, bool needType) {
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
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString((System.Guid)(((System.Guid)(o.Guid)))));
            this.WriteAttribute("ExternalId", "", o.ExternalId);
            this.WriteAttribute("ProjectTemplateFilePath", "", o.ProjectTemplateFilePath);
            // The nested info is a ProjectTemplateInfo element. Because isNullable is false, a
            // null info writes no child at all.
            this.Write24_GeneralProjectTemplateInfo("ProjectTemplateInfo", "", o.ProjectTemplateInfo, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes template metadata as attributes only.
        /// </summary>
        private void Write24_GeneralProjectTemplateInfo(string n, string ns, GeneralProjectTemplateInfo o, bool isNullable, bool needType) {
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
            this.WriteAttribute("Name", "", o.Name);
            this.WriteAttribute("Description", "", o.Description);
            // CreatedAt is a non-optional DateTime, so it is always written, formatted by the
            // base's FromDateTime.
            this.WriteAttribute("CreatedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(o.CreatedAt));
            this.WriteAttribute("CreatedBy", "", o.CreatedBy);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a project list entry: identity and file path as attributes, then a ProjectInfo
        /// child.
        /// </summary>
        private void Write29_ProjectListItem(string n, string ns, ProjectListItem o, bool isNullable, bool needType) {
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
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString((System.Guid)(((System.Guid)(o.Guid)))));
            this.WriteAttribute("ExternalId", "", o.ExternalId);
            this.WriteAttribute("ProjectFilePath", "", o.ProjectFilePath);
            // A null ProjectInfo leaves the entry with attributes only.
            this.Write28_GeneralProjectInfo("ProjectInfo", "", o.ProjectInfo, false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes project metadata. Four date attributes are optional, while the rest are always
        /// attempted.
        /// </summary>
        private void Write28_GeneralProjectInfo(string n, string ns, GeneralProjectInfo o, bool isNullable, bool needType) {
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
            // Each optional date is gated by its Specified flag. For example, with
            // CompletedAtSpecified false, no CompletedAt attribute is written, whatever
            // CompletedAt holds.
            if (o.CompletedAtSpecified) {
                this.WriteAttribute("CompletedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.CompletedAt))));
            }
            if (o.StartedAtSpecified) {
                this.WriteAttribute("StartedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.StartedAt))));
            }
            if (o.ArchivedAtSpecified) {
                this.WriteAttribute("ArchivedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.ArchivedAt))));
            }
            this.WriteAttribute("OrganizationID", "", o.OrganizationID);
            if (o.DueDateSpecified) {
                this.WriteAttribute("DueDate", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.DueDate))));
            }
            // The status enum is turned into text by Write27_ProjectStatus, which throws for a
            // value outside its four cases.
            this.WriteAttribute("Status", "", this.Write27_ProjectStatus(o.Status));
            this.WriteAttribute("Description", "", o.Description);
            this.WriteAttribute("Name", "", o.Name);
            // XmlConvert writes booleans as lowercase "true" or "false".
            this.WriteAttribute("IsImported", "", System.Xml.XmlConvert.ToString((bool)(((bool)(o.IsImported)))));
            this.WriteAttribute("CreatedBy", "", o.CreatedBy);
            // CreatedAt has no Specified flag here, so it is always written.
            this.WriteAttribute("CreatedAt", "", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.CreatedAt))));
            // The project's customer is written as a nested Customer element with the same layout
            // as entries in the server's Customers list. A null customer writes nothing.
            this.Write2_Customer("Customer", "", o.Customer, false, false);
            if (o.CompletedAtSpecified) {
            }
            if (o.StartedAtSpecified) {
            }
            if (o.ArchivedAtSpecified) {
            }
            if (o.DueDateSpecified) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each ProjectStatus member to its own name. For example, Started becomes "Started".
        /// An undefined value, such as 9 cast to the enum, reaches the default branch and throws
        /// with "9" and the enum's full type name.
        /// </summary>
        private string Write27_ProjectStatus(ProjectStatus v) {
            string s = null;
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
        /// Writes the workflow's identity attributes, then three wrapped lists in a fixed order:
        /// FileStatuses, AutomaticTaskTemplates, ComplexTaskTemplates.
        /// </summary>
        private void Write35_Workflow(string n, string ns, Workflow o, bool isNullable, bool needType) {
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
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString((System.Guid)(((System.Guid)(o.Guid)))));
            this.WriteAttribute("ExternalId", "", o.ExternalId);
            // InitialTaskTemplateGuid is a value type, so it is always written, even when it does
            // not match any template in the lists below.
            this.WriteAttribute("InitialTaskTemplateGuid", "", System.Xml.XmlConvert.ToString((System.Guid)(((System.Guid)(o.InitialTaskTemplateGuid)))));
            List<FileStatus> FileStatusesArray = o.FileStatuses;
            if ((FileStatusesArray != null)) {
                this.WriteStartElement("FileStatuses", "", null, false);
                // Each status is written through Write23_FileStatus in list order inside the
                // FileStatuses wrapper.
                for (int i = 0; (i < ((ICollection)(FileStatusesArray)).Count); i++) {
                    this.Write23_FileStatus("FileStatus", "", ((FileStatus)(FileStatusesArray[i])), false, false);
                }
                this.WriteEndElement();
            }
            List<AutomaticTaskTemplate> AutomaticTaskTemplatesArray = o.AutomaticTaskTemplates;
            if ((AutomaticTaskTemplatesArray != null)) {
                this.WriteStartElement("AutomaticTaskTemplates", "", null, false);
                // Automatic templates go inside an AutomaticTaskTemplates wrapper, one element per
                // item.
                for (int i = 0; (i < ((ICollection)(AutomaticTaskTemplatesArray)).Count); i++) {
                    this.Write21_AutomaticTaskTemplate("AutomaticTaskTemplate", "", ((AutomaticTaskTemplate)(AutomaticTaskTemplatesArray[i])), false, false);
                }
                this.WriteEndElement();
            }
            List<ComplexTaskTemplate> ComplexTaskTemplatesArray = o.ComplexTaskTemplates;
            if ((ComplexTaskTemplatesArray != null)) {
                this.WriteStartElement("ComplexTaskTemplates", "", null, false);
                // Complex templates come last in the workflow. Each may carry its own nested list
                // of sub-task references.
                for (int i = 0; (i < ((ICollection)(ComplexTaskTemplatesArray)).Count); i++) {
                    this.Write20_ComplexTaskTemplate("ComplexTaskTemplate", "", ((ComplexTaskTemplate)(ComplexTaskTemplatesArray[i])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a complex template's attributes, then its SubTaskTemplates wrapper when the list
        /// is non-null.
        /// </summary>
        private void Write20_ComplexTaskTemplate(string n, string ns, ComplexTaskTemplate o, bool isNullable, bool needType) {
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
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString((System.Guid)(((System.Guid)(o.Guid)))));
            this.WriteAttribute("ExternalId", "", o.ExternalId);
            this.WriteAttribute("Description", "", o.Description);
            this.WriteAttribute("Name", "", o.Name);
            List<SubTaskTemplate> SubTaskTemplatesArray = o.SubTaskTemplates;
            if ((SubTaskTemplatesArray != null)) {
                this.WriteStartElement("SubTaskTemplates", "", null, false);
                for (int i = 0; (i < ((ICollection)(SubTaskTemplatesArray)).Count); i++) {
                    // Sub-templates are written as references only; see Write19_SubTaskTemplate.
                    this.Write19_SubTaskTemplate("SubTaskTemplate", "", ((SubTaskTemplate)(SubTaskTemplatesArray[i])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// A sub-task template carries a single attribute, the Guid of the task template it points
        /// to, with no other data.
        /// </summary>
        private void Write19_SubTaskTemplate(string n, string ns, SubTaskTemplate o, bool isNullable, bool needType) {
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
            this.WriteAttribute("TaskTemplateGuid", "", System.Xml.XmlConvert.ToString((System.Guid)(((System.Guid)(o.TaskTemplateGuid)))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an automatic template as attributes only, including the Guid of the file status
        /// applied after it completes.
        /// </summary>
        private void Write21_AutomaticTaskTemplate(string n, string ns, AutomaticTaskTemplate o, bool isNullable, bool needType) {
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
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString((System.Guid)(((System.Guid)(o.Guid)))));
            this.WriteAttribute("ExternalId", "", o.ExternalId);
            this.WriteAttribute("Name", "", o.Name);
            this.WriteAttribute("Description", "", o.Description);
            // The file-status Guid is always written because it is a value type. Whether it
            // matches an entry in FileStatuses is not checked here.
            this.WriteAttribute("FileStatusAfterCompletionGuid", "", System.Xml.XmlConvert.ToString((System.Guid)(((System.Guid)(o.FileStatusAfterCompletionGuid)))));
            // WellknownName and ImplementationTypeName are plain strings, omitted when null.
            this.WriteAttribute("WellknownName", "", o.WellknownName);
            this.WriteAttribute("ImplementationTypeName", "", o.ImplementationTypeName);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a file status as attributes only. IsBilingual is always present, while the other
        /// four flags depend on their Specified companions.
        /// </summary>
        private void Write23_FileStatus(string n, string ns, FileStatus o, bool isNullable, bool needType) {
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
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString((System.Guid)(((System.Guid)(o.Guid)))));
            this.WriteAttribute("ExternalId", "", o.ExternalId);
            // Name and Description are written as stored, with no resource lookup applied.
            this.WriteAttribute("Name", "", o.Name);
            this.WriteAttribute("Description", "", o.Description);
            // IsBilingual has no Specified flag, so it is written even when false.
            this.WriteAttribute("IsBilingual", "", System.Xml.XmlConvert.ToString((bool)(((bool)(o.IsBilingual)))));
            // For example, with IsConstant true but IsConstantSpecified false, the attribute is
            // left out of the output.
            if (o.IsConstantSpecified) {
                this.WriteAttribute("IsConstant", "", System.Xml.XmlConvert.ToString((bool)(((bool)(o.IsConstant)))));
            }
            if (o.IsOriginalSpecified) {
                this.WriteAttribute("IsOriginal", "", System.Xml.XmlConvert.ToString((bool)(((bool)(o.IsOriginal)))));
            }
            if (o.IsReviewedSpecified) {
                this.WriteAttribute("IsReviewed", "", System.Xml.XmlConvert.ToString((bool)(((bool)(o.IsReviewed)))));
            }
            if (o.IsAutomaticSpecified) {
                this.WriteAttribute("IsAutomatic", "", System.Xml.XmlConvert.ToString((bool)(((bool)(o.IsAutomatic)))));
            }
            if (o.IsConstantSpecified) {
            }
            if (o.IsOriginalSpecified) {
            }
            if (o.IsReviewedSpecified) {
            }
            if (o.IsAutomaticSpecified) {
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a settings group's attributes, then each Setting directly inside the group
        /// element, with no wrapper.
        /// </summary>
        private void Write18_SettingsGroup(string n, string ns, SettingsGroup o, bool isNullable, bool needType) {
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
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString((System.Guid)(((System.Guid)(o.Guid)))));
            this.WriteAttribute("ExternalId", "", o.ExternalId);
            this.WriteAttribute("Name", "", o.Name);
            // Unlike the other lists, no container element is opened. A null list and an empty
            // list therefore give the same output: no Setting children.
            List<Setting> SettingArray = o.Setting;
            if ((SettingArray != null)) {
                for (int i = 0; (i < ((ICollection)(SettingArray)).Count); i++) {
                    this.Write17_Setting("Setting", "", ((Setting)(SettingArray[i])), false, false);
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one setting as a Name attribute plus an optional arbitrary XML child taken from
        /// Any.
        /// </summary>
        private void Write17_Setting(string n, string ns, Setting o, bool isNullable, bool needType) {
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
            this.WriteAttribute("Name", "", o.Name);
            // When Any is set, the node is written as the setting's child. When it is null, the
            // Setting element holds only its Name.
            if ((o.Any != null)) {
                // The final true argument lets the node keep its own element name and namespace
                // instead of one imposed here, since both name and namespace arguments are empty
                // or null.
                this.WriteElementLiteral(o.Any, "", null, false, true);
            }
            else if ((o.Any == null)) {
            }
            else {
                throw this.CreateInvalidAnyTypeException(o.Any);
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes server info: name and default profile Guid as attributes, then a
        /// ServerConnectionProfiles wrapper.
        /// </summary>
        private void Write45_ServerInfo(string n, string ns, ServerInfo o, bool isNullable, bool needType) {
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
            this.WriteAttribute("Name", "", o.Name);
            // The default profile Guid is always written and is not checked against the profiles
            // listed below.
            this.WriteAttribute("DefaultServerConnectionProfileGuid", "", System.Xml.XmlConvert.ToString((System.Guid)(((System.Guid)(o.DefaultServerConnectionProfileGuid)))));
            List<ServerConnectionProfile> ServerConnectionProfilesArray = o.ServerConnectionProfiles;
            if ((ServerConnectionProfilesArray != null)) {
                this.WriteStartElement("ServerConnectionProfiles", "", null, false);
                for (int i = 0; (i < ((ICollection)(ServerConnectionProfilesArray)).Count); i++) {
                    this.Write44_ServerConnectionProfile("ServerConnectionProfile", "", ((ServerConnectionProfile)(ServerConnectionProfilesArray[i])), false, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a connection profile as attributes only. Type goes through Write43_ServerType,
        /// and Port and UseSecureConnection are converted by XmlConvert.
        /// </summary>
        private void Write44_ServerConnectionProfile(string n, string ns, ServerConnectionProfile o, bool isNullable, bool needType) {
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
            this.WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString((System.Guid)(((System.Guid)(o.Guid)))));
            this.WriteAttribute("ExternalId", "", o.ExternalId);
            this.WriteAttribute("Name", "", o.Name);
            this.WriteAttribute("Type", "", this.Write43_ServerType(o.Type));
            this.WriteAttribute("Server", "", o.Server);
            // XmlConvert writes the port in invariant digits, for example 8080 as "8080",
            // regardless of the current culture.
            this.WriteAttribute("Port", "", System.Xml.XmlConvert.ToString((int)(((int)(o.Port)))));
            this.WriteAttribute("UseSecureConnection", "", System.Xml.XmlConvert.ToString((bool)(((bool)(o.UseSecureConnection)))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each of the five ServerType members to its own name. Any other value throws with
        /// the number and the enum's full type name, as Write27_ProjectStatus does.
        /// </summary>
        private string Write43_ServerType(ServerType v) {
            string s = null;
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
        /// The base class declares this method abstract. It is left empty because this writer
        /// registers no callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
