#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CascadeEntryItem {
        
        private TranslationProviderItem mainTranslationProviderItemField;
        
        private System.Collections.Generic.List<TranslationProviderItem> projectTranslationProviderItemField;
        
        private bool performConcordanceSearchField;
        
        private int penaltyField;
        
        private bool performUpdateField;
        
        private bool performNormalSearchField;
        
        public CascadeEntryItem() {
            this.projectTranslationProviderItemField = new System.Collections.Generic.List<TranslationProviderItem>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TranslationProviderItem MainTranslationProviderItem {
            get {
                return this.mainTranslationProviderItemField;
            }
            set {
                this.mainTranslationProviderItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProjectTranslationProviderItem", Order=1)]
        public System.Collections.Generic.List<TranslationProviderItem> ProjectTranslationProviderItem {
            get {
                return this.projectTranslationProviderItemField;
            }
            set {
                this.projectTranslationProviderItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool PerformConcordanceSearch {
            get {
                return this.performConcordanceSearchField;
            }
            set {
                this.performConcordanceSearchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Penalty {
            get {
                return this.penaltyField;
            }
            set {
                this.penaltyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool PerformUpdate {
            get {
                return this.performUpdateField;
            }
            set {
                this.performUpdateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool PerformNormalSearch {
            get {
                return this.performNormalSearchField;
            }
            set {
                this.performNormalSearchField = value;
            }
        }
    }
}
