#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LanguageFile : GenericItemWithSettings {
        
        private System.Collections.Generic.List<FileVersion> fileVersionsField;
        
        
        private AnalysisStatistics analysisStatisticsField;
        
        private ConfirmationStatistics confirmationStatisticsField;
        
        private TQAData tQADataField;
        
        private System.Collections.Generic.List<LanguageFileRef> childFilesField;
        
        private MergeState mergeStateField;
        
        private bool mergeStateSpecified;
        
        private string languageCodeField;
        
        private System.DateTime lastProjectPackageImportedAtField;
        
        private bool lastProjectPackageImportedAtSpecified;
        
        private System.DateTime lastReturnPackageCreatedAtField;
        
        private bool lastReturnPackageCreatedAtSpecified;
        
        private System.DateTime lastProjectPackageCreatedAtField;
        
        private bool lastProjectPackageCreatedAtSpecified;
        
        private System.DateTime lastReturnPackageImportedAtField;
        
        private bool lastReturnPackageImportedAtSpecified;
        
        private System.Guid currentProjectPackageTargetFileStatusGuidField;
        
        private System.DateTime currentProjectPackageDueDateField;
        
        private bool currentProjectPackageDueDateSpecified;
        
        private System.Guid currentProjectPackageGuidField;
        
        private System.DateTime dueDateField;
        
        private bool dueDateSpecified;
        
        private System.DateTime lastReturnPackageFileTimeStampField;
        
        private bool lastReturnPackageFileTimeStampSpecified;
        
        private int languageField;
        
        private System.Guid targetFileStatusGuidField;
        
        private System.DateTime lastWordCountFileTimeStampField;
        
        private bool lastWordCountFileTimeStampSpecified;
        
        private string checkedOutToField;
        
        private bool isReleasingOwnershipField;
        
        public LanguageFile() {
            this.fileVersionsField = new System.Collections.Generic.List<FileVersion>();
            this.childFilesField = new System.Collections.Generic.List<LanguageFileRef>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FileVersion", IsNullable=false)]
        public System.Collections.Generic.List<FileVersion> FileVersions {
            get {
                return this.fileVersionsField;
            }
            set {
                this.fileVersionsField = value;
            }
        }
        
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AnalysisStatistics AnalysisStatistics {
            get {
                return this.analysisStatisticsField;
            }
            set {
                this.analysisStatisticsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ConfirmationStatistics ConfirmationStatistics {
            get {
                return this.confirmationStatisticsField;
            }
            set {
                this.confirmationStatisticsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public TQAData TQAData {
            get {
                return this.tQADataField;
            }
            set {
                this.tQADataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LanguageFileRef", IsNullable=false)]
        public System.Collections.Generic.List<LanguageFileRef> ChildFiles {
            get {
                return this.childFilesField;
            }
            set {
                this.childFilesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MergeState MergeState {
            get {
                return this.mergeStateField;
            }
            set {
                this.mergeStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MergeStateSpecified {
            get {
                return this.mergeStateSpecified;
            }
            set {
                this.mergeStateSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LanguageCode {
            get {
                return this.languageCodeField;
            }
            set {
                this.languageCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime LastProjectPackageImportedAt {
            get {
                return this.lastProjectPackageImportedAtField;
            }
            set {
                this.lastProjectPackageImportedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastProjectPackageImportedAtSpecified {
            get {
                return this.lastProjectPackageImportedAtSpecified;
            }
            set {
                this.lastProjectPackageImportedAtSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime LastReturnPackageCreatedAt {
            get {
                return this.lastReturnPackageCreatedAtField;
            }
            set {
                this.lastReturnPackageCreatedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastReturnPackageCreatedAtSpecified {
            get {
                return this.lastReturnPackageCreatedAtSpecified;
            }
            set {
                this.lastReturnPackageCreatedAtSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime LastProjectPackageCreatedAt {
            get {
                return this.lastProjectPackageCreatedAtField;
            }
            set {
                this.lastProjectPackageCreatedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastProjectPackageCreatedAtSpecified {
            get {
                return this.lastProjectPackageCreatedAtSpecified;
            }
            set {
                this.lastProjectPackageCreatedAtSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime LastReturnPackageImportedAt {
            get {
                return this.lastReturnPackageImportedAtField;
            }
            set {
                this.lastReturnPackageImportedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastReturnPackageImportedAtSpecified {
            get {
                return this.lastReturnPackageImportedAtSpecified;
            }
            set {
                this.lastReturnPackageImportedAtSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid CurrentProjectPackageTargetFileStatusGuid {
            get {
                return this.currentProjectPackageTargetFileStatusGuidField;
            }
            set {
                this.currentProjectPackageTargetFileStatusGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime CurrentProjectPackageDueDate {
            get {
                return this.currentProjectPackageDueDateField;
            }
            set {
                this.currentProjectPackageDueDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrentProjectPackageDueDateSpecified {
            get {
                return this.currentProjectPackageDueDateSpecified;
            }
            set {
                this.currentProjectPackageDueDateSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid CurrentProjectPackageGuid {
            get {
                return this.currentProjectPackageGuidField;
            }
            set {
                this.currentProjectPackageGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime LastReturnPackageFileTimeStamp {
            get {
                return this.lastReturnPackageFileTimeStampField;
            }
            set {
                this.lastReturnPackageFileTimeStampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastReturnPackageFileTimeStampSpecified {
            get {
                return this.lastReturnPackageFileTimeStampSpecified;
            }
            set {
                this.lastReturnPackageFileTimeStampSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid TargetFileStatusGuid {
            get {
                return this.targetFileStatusGuidField;
            }
            set {
                this.targetFileStatusGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.DateTime LastWordCountFileTimeStamp {
            get {
                return this.lastWordCountFileTimeStampField;
            }
            set {
                this.lastWordCountFileTimeStampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastWordCountFileTimeStampSpecified {
            get {
                return this.lastWordCountFileTimeStampSpecified;
            }
            set {
                this.lastWordCountFileTimeStampSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string CheckedOutTo {
            get {
                return this.checkedOutToField;
            }
            set {
                this.checkedOutToField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReleasingOwnership {
            get {
                return this.isReleasingOwnershipField;
            }
            set {
                this.isReleasingOwnershipField = value;
            }
        }
    }
}
