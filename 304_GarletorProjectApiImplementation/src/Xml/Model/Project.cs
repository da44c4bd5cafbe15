#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PackageProject))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Project : ProjectConfiguration {
        
        
        
        
        
        
        private Termbase masterTermbaseField;
        
        private Workflow workflowField;
        
        private GeneralProjectInfo generalProjectInfoField;
        
        private string sourceLanguageCodeField;
        
        private System.Collections.Generic.List<ProjectFile> projectFilesField;
        
        private WordCountStatistics wordCountStatisticsField;
        
        private ProjectTasks tasksField;
        
        private PackageOperations packageOperationsField;
        
        private string versionField;
        
        private string ownerField;
        
        private System.Guid projectTemplateGuidField;
        
        private System.Guid referenceProjectGuidField;
        
        
        private System.Collections.Generic.List<Termbase> termbasesField;
        
        
        
        
        private System.Xml.XmlElement anyField;
        
        public Project() {
            this.projectFilesField = new System.Collections.Generic.List<ProjectFile>();
            this.termbasesField = new System.Collections.Generic.List<Termbase>();
        }
        
        
        
        
        
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Termbase MasterTermbase {
            get {
                return this.masterTermbaseField;
            }
            set {
                this.masterTermbaseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Workflow Workflow {
            get {
                return this.workflowField;
            }
            set {
                this.workflowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GeneralProjectInfo GeneralProjectInfo {
            get {
                return this.generalProjectInfoField;
            }
            set {
                this.generalProjectInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SourceLanguageCode {
            get {
                return this.sourceLanguageCodeField;
            }
            set {
                this.sourceLanguageCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ProjectFile", IsNullable=false)]
        public System.Collections.Generic.List<ProjectFile> ProjectFiles {
            get {
                return this.projectFilesField;
            }
            set {
                this.projectFilesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public WordCountStatistics WordCountStatistics {
            get {
                return this.wordCountStatisticsField;
            }
            set {
                this.wordCountStatisticsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ProjectTasks Tasks {
            get {
                return this.tasksField;
            }
            set {
                this.tasksField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public PackageOperations PackageOperations {
            get {
                return this.packageOperationsField;
            }
            set {
                this.packageOperationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid ProjectTemplateGuid {
            get {
                return this.projectTemplateGuidField;
            }
            set {
                this.projectTemplateGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid ReferenceProjectGuid {
            get {
                return this.referenceProjectGuidField;
            }
            set {
                this.referenceProjectGuidField = value;
            }
        }
        
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Collections.Generic.List<Termbase> Termbases {
            get {
                return this.termbasesField;
            }
            set {
                this.termbasesField = value;
            }
        }
        
        
        
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
}
