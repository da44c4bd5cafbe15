#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AnalysisStatistics))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class WordCountStatistics {
        
        private CountData totalField;
        
        private CountData repetitionsField;
        
        private System.DateTime wordCountFileTimeStampField;
        
        private bool wordCountFileTimeStampSpecified;
        
        private ValueStatus wordCountStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CountData Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CountData Repetitions {
            get {
                return this.repetitionsField;
            }
            set {
                this.repetitionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime WordCountFileTimeStamp {
            get {
                return this.wordCountFileTimeStampField;
            }
            set {
                this.wordCountFileTimeStampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WordCountFileTimeStampSpecified {
            get {
                return this.wordCountFileTimeStampSpecified;
            }
            set {
                this.wordCountFileTimeStampSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ValueStatus WordCountStatus {
            get {
                return this.wordCountStatusField;
            }
            set {
                this.wordCountStatusField = value;
            }
        }
    }
}
