#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AnalysisStatistics : WordCountStatistics {
        
        private CountData perfectField;
        
        private CountData inContextExactField;
        
        private CountData exactField;
        
        private System.Collections.Generic.List<CountData> fuzzyField;
        
        private CountData newField;
        
        private CountData lockedField;
        
        private System.DateTime analysisFileTimeStampField;
        
        private bool analysisFileTimeStampSpecified;
        
        private ValueStatus analysisStatusField;
        
        public AnalysisStatistics() {
            this.fuzzyField = new System.Collections.Generic.List<CountData>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CountData Perfect {
            get {
                return this.perfectField;
            }
            set {
                this.perfectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CountData InContextExact {
            get {
                return this.inContextExactField;
            }
            set {
                this.inContextExactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CountData Exact {
            get {
                return this.exactField;
            }
            set {
                this.exactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("CountData", IsNullable=false)]
        public System.Collections.Generic.List<CountData> Fuzzy {
            get {
                return this.fuzzyField;
            }
            set {
                this.fuzzyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public CountData New {
            get {
                return this.newField;
            }
            set {
                this.newField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public CountData Locked {
            get {
                return this.lockedField;
            }
            set {
                this.lockedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime AnalysisFileTimeStamp {
            get {
                return this.analysisFileTimeStampField;
            }
            set {
                this.analysisFileTimeStampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnalysisFileTimeStampSpecified {
            get {
                return this.analysisFileTimeStampSpecified;
            }
            set {
                this.analysisFileTimeStampSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ValueStatus AnalysisStatus {
            get {
                return this.analysisStatusField;
            }
            set {
                this.analysisStatusField = value;
            }
        }
    }
}
