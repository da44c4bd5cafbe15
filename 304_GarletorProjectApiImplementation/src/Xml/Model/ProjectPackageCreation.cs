#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProjectPackageCreation : PackageCreation {
        
        private bool createPackageTranslationMemoryField;
        
        private System.Guid packageCreationTaskGuidField;
        
        private System.Guid targetFileStatusGuidField;
        
        private System.DateTime dueDateField;
        
        private bool dueDateSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool CreatePackageTranslationMemory {
            get {
                return this.createPackageTranslationMemoryField;
            }
            set {
                this.createPackageTranslationMemoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid PackageCreationTaskGuid {
            get {
                return this.packageCreationTaskGuidField;
            }
            set {
                this.packageCreationTaskGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid TargetFileStatusGuid {
            get {
                return this.targetFileStatusGuidField;
            }
            set {
                this.targetFileStatusGuidField = value;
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
    }
}
