#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TQAData {
        
        private bool tQAResultField;
        
        private string documentCategoryField;
        
        private string evaluationCommentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool TQAResult {
            get {
                return this.tQAResultField;
            }
            set {
                this.tQAResultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DocumentCategory {
            get {
                return this.documentCategoryField;
            }
            set {
                this.documentCategoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EvaluationComment {
            get {
                return this.evaluationCommentField;
            }
            set {
                this.evaluationCommentField = value;
            }
        }
    }
}
