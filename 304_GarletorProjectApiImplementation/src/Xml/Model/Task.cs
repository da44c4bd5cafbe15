#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AutomaticTask))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ManualTask))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Task : GenericItem {
        
        private System.Collections.Generic.List<string> taskTemplateIdsField;
        
        private System.Collections.Generic.List<TaskFile> filesField;
        
        private System.Collections.Generic.List<OutputFile> outputFilesField;
        
        private System.Collections.Generic.List<TaskReport> reportsField;
        
        private System.Collections.Generic.List<TaskParameter> parametersField;
        
        private ExecutionResult resultField;
        
        private string complexTaskTemplateIdField;
        
        private int percentCompleteField;
        
        private string commentField;
        
        private string descriptionField;
        
        private string nameField;
        
        private TaskStatus statusField;
        
        private System.DateTime createdAtField;
        
        private System.Guid predecessorTaskGuidField;
        
        private string createdByField;
        
        private System.DateTime completedAtField;
        
        private bool completedAtSpecified;
        
        private System.DateTime startedAtField;
        
        private bool startedAtSpecified;
        
        private System.Guid complexTaskTemplateGuidField;
        
        private System.Guid taskTemplateGuidField;
        
        
        public Task() {
            this.taskTemplateIdsField = new System.Collections.Generic.List<string>();
            this.filesField = new System.Collections.Generic.List<TaskFile>();
            this.outputFilesField = new System.Collections.Generic.List<OutputFile>();
            this.reportsField = new System.Collections.Generic.List<TaskReport>();
            this.parametersField = new System.Collections.Generic.List<TaskParameter>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TaskTemplateId", IsNullable=false)]
        public System.Collections.Generic.List<string> TaskTemplateIds {
            get {
                return this.taskTemplateIdsField;
            }
            set {
                this.taskTemplateIdsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TaskFile", IsNullable=false)]
        public System.Collections.Generic.List<TaskFile> Files {
            get {
                return this.filesField;
            }
            set {
                this.filesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("OutputFile", IsNullable=false)]
        public System.Collections.Generic.List<OutputFile> OutputFiles {
            get {
                return this.outputFilesField;
            }
            set {
                this.outputFilesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Report", IsNullable=false)]
        public System.Collections.Generic.List<TaskReport> Reports {
            get {
                return this.reportsField;
            }
            set {
                this.reportsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TaskParameter", IsNullable=false)]
        public System.Collections.Generic.List<TaskParameter> Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ExecutionResult Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ComplexTaskTemplateId {
            get {
                return this.complexTaskTemplateIdField;
            }
            set {
                this.complexTaskTemplateIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PercentComplete {
            get {
                return this.percentCompleteField;
            }
            set {
                this.percentCompleteField = value;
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
        public TaskStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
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
        public System.Guid PredecessorTaskGuid {
            get {
                return this.predecessorTaskGuidField;
            }
            set {
                this.predecessorTaskGuidField = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid ComplexTaskTemplateGuid {
            get {
                return this.complexTaskTemplateGuidField;
            }
            set {
                this.complexTaskTemplateGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid TaskTemplateGuid {
            get {
                return this.taskTemplateGuidField;
            }
            set {
                this.taskTemplateGuidField = value;
            }
        }
    }
}
