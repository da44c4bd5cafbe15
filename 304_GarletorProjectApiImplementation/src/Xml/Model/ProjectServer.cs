/*
 * Maps an XML document with the root element ProjectServer and an empty namespace to objects for
 * XmlSerializer. Four ordered wrapper elements hold lists of projects, project templates, users
 * and customers. A single Workflow element follows them, and a Version attribute sits on the root.
 * The constructor creates the four lists, so a new instance can be filled with Add calls before it
 * is serialized.
 */
#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The list a projects provider keeps in its folder: its projects, project templates, users,
    /// customers and workflow.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("ProjectServer", Namespace="", IsNullable=false)]
    public class ProjectServer {
        
        /// <summary>
        /// Each list is written as a wrapper element named after its property, with one child per
        /// entry named by XmlArrayItem. Order fixes these wrappers at positions 0 to 3, ahead of
        /// Workflow at 4.
        /// </summary>
        private System.Collections.Generic.List<ProjectListItem> projectsField;
        
        private System.Collections.Generic.List<ProjectTemplateListItem> projectTemplatesField;
        
        private System.Collections.Generic.List<User> usersField;
        
        private System.Collections.Generic.List<Customer> customersField;
        
        private Workflow workflowField;
        
        private string versionField;
        
        /// <summary>
        /// Only the list fields are created here; workflowField and versionField stay null until
        /// something sets them.
        /// </summary>
        public ProjectServer() {
            this.projectsField = new System.Collections.Generic.List<ProjectListItem>();
            this.projectTemplatesField = new System.Collections.Generic.List<ProjectTemplateListItem>();
            this.usersField = new System.Collections.Generic.List<User>();
            this.customersField = new System.Collections.Generic.List<Customer>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ProjectListItem", IsNullable=false)]
        public System.Collections.Generic.List<ProjectListItem> Projects {
            get {
                return this.projectsField;
            }
            set {
                // Assigning null replaces the list made by the constructor, so later reads return
                // null instead of an empty list.
                this.projectsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ProjectTemplateListItem", IsNullable=false)]
        public System.Collections.Generic.List<ProjectTemplateListItem> ProjectTemplates {
            get {
                return this.projectTemplatesField;
            }
            set {
                this.projectTemplatesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("User", IsNullable=false)]
        public System.Collections.Generic.List<User> Users {
            get {
                return this.usersField;
            }
            set {
                this.usersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Customer", IsNullable=false)]
        public System.Collections.Generic.List<Customer> Customers {
            get {
                return this.customersField;
            }
            set {
                this.customersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public Workflow Workflow {
            get {
                // Holds null when no Workflow was set or read, and XmlSerializer leaves a null
                // element out when writing.
                return this.workflowField;
            }
            set {
                this.workflowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version {
            // Version is a root attribute rather than an element, so it takes no Order. Any new
            // element member needs an Order value, because the serializer rejects a mix of ordered
            // and unordered elements.
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
}
