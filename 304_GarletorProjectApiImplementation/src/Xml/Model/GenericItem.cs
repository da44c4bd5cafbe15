#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComplexTaskTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Customer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileStatus))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileVersion))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FilterDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericItemWithSettings))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProjectFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProjectListItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProjectTemplateListItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServerConnectionProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SettingsBundle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Task))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskReport))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Termbase))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TermbaseServer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Workflow))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GenericItem {
        
        private System.Guid guidField;
        
        private string externalIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExternalId {
            get {
                return this.externalIdField;
            }
            set {
                this.externalIdField = value;
            }
        }
    }
}
