#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PackageOperations {
        
        private System.Collections.Generic.List<ProjectPackageCreation> projectPackageCreationOperationsField;
        
        private System.Collections.Generic.List<ProjectPackageImport> projectPackageImportOperationsField;
        
        private System.Collections.Generic.List<ReturnPackageCreation> returnPackageCreationOperationsField;
        
        private System.Collections.Generic.List<ReturnPackageImport> returnPackageImportOperationsField;
        
        public PackageOperations() {
            this.projectPackageCreationOperationsField = new System.Collections.Generic.List<ProjectPackageCreation>();
            this.projectPackageImportOperationsField = new System.Collections.Generic.List<ProjectPackageImport>();
            this.returnPackageCreationOperationsField = new System.Collections.Generic.List<ReturnPackageCreation>();
            this.returnPackageImportOperationsField = new System.Collections.Generic.List<ReturnPackageImport>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ProjectPackageCreation", IsNullable=false)]
        public System.Collections.Generic.List<ProjectPackageCreation> ProjectPackageCreationOperations {
            get {
                return this.projectPackageCreationOperationsField;
            }
            set {
                this.projectPackageCreationOperationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ProjectPackageImport", IsNullable=false)]
        public System.Collections.Generic.List<ProjectPackageImport> ProjectPackageImportOperations {
            get {
                return this.projectPackageImportOperationsField;
            }
            set {
                this.projectPackageImportOperationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ReturnPackageCreation", IsNullable=false)]
        public System.Collections.Generic.List<ReturnPackageCreation> ReturnPackageCreationOperations {
            get {
                return this.returnPackageCreationOperationsField;
            }
            set {
                this.returnPackageCreationOperationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ReturnPackageImport", IsNullable=false)]
        public System.Collections.Generic.List<ReturnPackageImport> ReturnPackageImportOperations {
            get {
                return this.returnPackageImportOperationsField;
            }
            set {
                this.returnPackageImportOperationsField = value;
            }
        }
    }
}
