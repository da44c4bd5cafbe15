#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LanguageDirection : GenericItemWithSettings {
        
        private System.Collections.Generic.List<AutoSuggestDictionary> autoSuggestDictionariesField;
        
        private AnalysisStatistics analysisStatisticsField;
        
        private ConfirmationStatistics confirmationStatisticsField;
        
        private CascadeItem cascadeItemField;
        
        private string targetLanguageCodeField;
        
        private string sourceLanguageCodeField;
        
        public LanguageDirection() {
            this.autoSuggestDictionariesField = new System.Collections.Generic.List<AutoSuggestDictionary>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AutoSuggestDictionary", IsNullable=false)]
        public System.Collections.Generic.List<AutoSuggestDictionary> AutoSuggestDictionaries {
            get {
                return this.autoSuggestDictionariesField;
            }
            set {
                this.autoSuggestDictionariesField = value;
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
        public CascadeItem CascadeItem {
            get {
                return this.cascadeItemField;
            }
            set {
                this.cascadeItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TargetLanguageCode {
            get {
                return this.targetLanguageCodeField;
            }
            set {
                this.targetLanguageCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SourceLanguageCode {
            get {
                return this.sourceLanguageCodeField;
            }
            set {
                this.sourceLanguageCodeField = value;
            }
        }
    }
}
