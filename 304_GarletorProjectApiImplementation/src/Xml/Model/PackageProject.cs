#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PackageProject : Project {
        
        private System.Collections.Generic.List<TaskRef> packageTasksField;
        
        private PackageLicenseInfo packageLicenseInfoField;
        
        private System.DateTime packageCreatedAtField;
        
        private string packageCreatedByField;
        
        private string commentField;
        
        private System.Guid packageGuidField;
        
        private PackageType packageTypeField;
        
        public PackageProject() {
            this.packageTasksField = new System.Collections.Generic.List<TaskRef>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TaskRef", IsNullable=false)]
        public System.Collections.Generic.List<TaskRef> PackageTasks {
            get {
                return this.packageTasksField;
            }
            set {
                this.packageTasksField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PackageLicenseInfo PackageLicenseInfo {
            get {
                return this.packageLicenseInfoField;
            }
            set {
                this.packageLicenseInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime PackageCreatedAt {
            get {
                return this.packageCreatedAtField;
            }
            set {
                this.packageCreatedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PackageCreatedBy {
            get {
                return this.packageCreatedByField;
            }
            set {
                this.packageCreatedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid PackageGuid {
            get {
                return this.packageGuidField;
            }
            set {
                this.packageGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PackageType PackageType {
            get {
                return this.packageTypeField;
            }
            set {
                this.packageTypeField = value;
            }
        }
    }
}
