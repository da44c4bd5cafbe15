#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GeneralProjectInfo {
        
        private Customer customerField;
        
        private bool isInPlaceField;
        
        private System.DateTime dueDateField;
        
        private bool dueDateSpecified;
        
        private System.DateTime archivedAtField;
        
        private bool archivedAtSpecified;
        
        private string packageConvertorField;
        
        private string languageCloudLocationField;
        
        private bool isCloudBasedField;
        
        private bool isSecureField;
        
        private bool isSecureSpecified;
        
        private System.DateTime completedAtField;
        
        private bool completedAtSpecified;
        
        private bool isImportedField;
        
        private string descriptionField;
        
        private string nameField;
        
        private System.DateTime createdAtField;
        
        private System.DateTime startedAtField;
        
        private bool startedAtSpecified;
        
        private ProjectStatus statusField;
        
        private string createdByField;
        
        private string organizationIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Customer Customer {
            get {
                return this.customerField;
            }
            set {
                this.customerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsInPlace {
            get {
                return this.isInPlaceField;
            }
            set {
                this.isInPlaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime DueDate {
            get {
                return this.dueDateField;
            }
            set {
                this.dueDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DueDateSpecified {
            get {
                return this.dueDateSpecified;
            }
            set {
                this.dueDateSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime ArchivedAt {
            get {
                return this.archivedAtField;
            }
            set {
                this.archivedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ArchivedAtSpecified {
            get {
                return this.archivedAtSpecified;
            }
            set {
                this.archivedAtSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PackageConvertor {
            get {
                return this.packageConvertorField;
            }
            set {
                this.packageConvertorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LanguageCloudLocation {
            get {
                return this.languageCloudLocationField;
            }
            set {
                this.languageCloudLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsCloudBased {
            get {
                return this.isCloudBasedField;
            }
            set {
                this.isCloudBasedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsSecure {
            get {
                return this.isSecureField;
            }
            set {
                this.isSecureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSecureSpecified {
            get {
                return this.isSecureSpecified;
            }
            set {
                this.isSecureSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime CompletedAt {
            get {
                return this.completedAtField;
            }
            set {
                this.completedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CompletedAtSpecified {
            get {
                return this.completedAtSpecified;
            }
            set {
                this.completedAtSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsImported {
            get {
                return this.isImportedField;
            }
            set {
                this.isImportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime CreatedAt {
            get {
                return this.createdAtField;
            }
            set {
                this.createdAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime StartedAt {
            get {
                return this.startedAtField;
            }
            set {
                this.startedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartedAtSpecified {
            get {
                return this.startedAtSpecified;
            }
            set {
                this.startedAtSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ProjectStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string OrganizationID {
            get {
                return this.organizationIDField;
            }
            set {
                this.organizationIDField = value;
            }
        }
    }
}
