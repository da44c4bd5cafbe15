#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TermbaseConfiguration {
        
        private TermbaseServer termbaseServerField;
        
        private System.Collections.Generic.List<Termbase> termbasesField;
        
        private System.Collections.Generic.List<TermbaseLanguageIndexMapping> languageIndexMappingsField;
        
        private TermbaseRecognitionOptions recognitionOptionsField;
        
        public TermbaseConfiguration() {
            this.termbasesField = new System.Collections.Generic.List<Termbase>();
            this.languageIndexMappingsField = new System.Collections.Generic.List<TermbaseLanguageIndexMapping>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TermbaseServer TermbaseServer {
            get {
                return this.termbaseServerField;
            }
            set {
                this.termbaseServerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Termbases", Order=1)]
        public System.Collections.Generic.List<Termbase> Termbases {
            get {
                return this.termbasesField;
            }
            set {
                this.termbasesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LanguageIndexMappings", Order=2)]
        public System.Collections.Generic.List<TermbaseLanguageIndexMapping> LanguageIndexMappings {
            get {
                return this.languageIndexMappingsField;
            }
            set {
                this.languageIndexMappingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public TermbaseRecognitionOptions RecognitionOptions {
            get {
                return this.recognitionOptionsField;
            }
            set {
                this.recognitionOptionsField = value;
            }
        }
    }
}
