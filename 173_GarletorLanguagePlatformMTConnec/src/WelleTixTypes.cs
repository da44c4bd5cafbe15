using System;
using System.Xml.Serialization;

namespace Garletor.LanguagePlatform.MTConnectors.WelleTix
{
#pragma warning disable
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://api.sdlbeglobal.com/LWToD-v2")]
    public class supported_encodings_type
    {

        private string[] encodingField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("encoding")]
        public string[] encoding
        {
            get
            {
                return this.encodingField;
            }
            set
            {
                this.encodingField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.sdlbeglobal.com/LWToD-v2")]
    public class tp_language_pairs_type {
        
        private tp_language_pair_type[] language_pairsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("language_pairs")]
        public tp_language_pair_type[] language_pairs {
            get {
                return this.language_pairsField;
            }
            set {
                this.language_pairsField = value;
            }
        }
    }


    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.sdlbeglobal.com/LWToD-v2")]
    public class tp_language_pair_type {
        
        private string source_languageField;

        private string target_languageField;

        private string qp_enabledField;

        private string idField;

        /// <remarks/>
        public string source_language {
            get {
                return this.source_languageField;
            }
            set {
                this.source_languageField = value;
            }
        }

        /// <remarks/>
        public string target_language {
            get {
                return this.target_languageField;
            }
            set {
                this.target_languageField = value;
            }
        }

        /// <remarks/>
        public string qp_enabled {
            get {
                return this.qp_enabledField;
            }
            set {
                this.qp_enabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }

#pragma warning restore
}
