#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConfirmationStatistics {
        
        private CountData unspecifiedField;
        
        private CountData draftField;
        
        private CountData translatedField;
        
        private CountData rejectedTranslationField;
        
        private CountData approvedTranslationField;
        
        private CountData rejectedSignOffField;
        
        private CountData approvedSignOffField;
        
        private System.DateTime fileTimeStampField;
        
        private bool fileTimeStampSpecified;
        
        private ValueStatus statusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CountData Unspecified {
            get {
                return this.unspecifiedField;
            }
            set {
                this.unspecifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CountData Draft {
            get {
                return this.draftField;
            }
            set {
                this.draftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CountData Translated {
            get {
                return this.translatedField;
            }
            set {
                this.translatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public CountData RejectedTranslation {
            get {
                return this.rejectedTranslationField;
            }
            set {
                this.rejectedTranslationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public CountData ApprovedTranslation {
            get {
                return this.approvedTranslationField;
            }
            set {
                this.approvedTranslationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public CountData RejectedSignOff {
            get {
                return this.rejectedSignOffField;
            }
            set {
                this.rejectedSignOffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public CountData ApprovedSignOff {
            get {
                return this.approvedSignOffField;
            }
            set {
                this.approvedSignOffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime FileTimeStamp {
            get {
                return this.fileTimeStampField;
            }
            set {
                this.fileTimeStampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FileTimeStampSpecified {
            get {
                return this.fileTimeStampSpecified;
            }
            set {
                this.fileTimeStampSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ValueStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
}
