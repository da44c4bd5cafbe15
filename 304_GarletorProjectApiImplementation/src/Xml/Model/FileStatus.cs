#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FileStatus : GenericItem {
        
        private string nameField;
        
        private string descriptionField;
        
        private bool isBilingualField;
        
        private bool isConstantField;
        
        private bool isConstantSpecified;
        
        private bool isOriginalField;
        
        private bool isOriginalSpecified;
        
        private bool isReviewedField;
        
        private bool isReviewedSpecified;
        
        private bool isAutomaticField;
        
        private bool isAutomaticSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsBilingual {
            get {
                return this.isBilingualField;
            }
            set {
                this.isBilingualField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsConstant {
            get {
                return this.isConstantField;
            }
            set {
                this.isConstantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsConstantSpecified {
            get {
                return this.isConstantSpecified;
            }
            set {
                this.isConstantSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsOriginal {
            get {
                return this.isOriginalField;
            }
            set {
                this.isOriginalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsOriginalSpecified {
            get {
                return this.isOriginalSpecified;
            }
            set {
                this.isOriginalSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsReviewed {
            get {
                return this.isReviewedField;
            }
            set {
                this.isReviewedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsReviewedSpecified {
            get {
                return this.isReviewedSpecified;
            }
            set {
                this.isReviewedSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsAutomatic {
            get {
                return this.isAutomaticField;
            }
            set {
                this.isAutomaticField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAutomaticSpecified {
            get {
                return this.isAutomaticSpecified;
            }
            set {
                this.isAutomaticSpecified = value;
            }
        }
    }
}
