#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TermbaseRecognitionOptions {
        
        private bool showWithNoAvailableTranslationField;
        
        private bool showWithNoAvailableTranslationSpecified;
        
        private int minimumMatchValueField;
        
        private int searchDepthField;
        
        private TermbaseSearchOrder searchOrderField;
        
        private bool searchOrderSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool ShowWithNoAvailableTranslation {
            get {
                return this.showWithNoAvailableTranslationField;
            }
            set {
                this.showWithNoAvailableTranslationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowWithNoAvailableTranslationSpecified {
            get {
                return this.showWithNoAvailableTranslationSpecified;
            }
            set {
                this.showWithNoAvailableTranslationSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int MinimumMatchValue {
            get {
                return this.minimumMatchValueField;
            }
            set {
                this.minimumMatchValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int SearchDepth {
            get {
                return this.searchDepthField;
            }
            set {
                this.searchDepthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public TermbaseSearchOrder SearchOrder {
            get {
                return this.searchOrderField;
            }
            set {
                this.searchOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SearchOrderSpecified {
            get {
                return this.searchOrderSpecified;
            }
            set {
                this.searchOrderSpecified = value;
            }
        }
    }
}
