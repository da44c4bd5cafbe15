namespace Garletor.ProjectApi.Implementation.ProjectTrackingXml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class words {
        
        private int untranslatedField;
        
        private int fuzzyField;
        
        private int hundredField;
        
        private int translatedField;
        
        private int repetitionsField;
        
        private int contexttmField;
        
        private int fuzzy1Field;
        
        private int fuzzy2Field;
        
        private int fuzzy3Field;
        
        private int fuzzy4Field;
        
        private int nomatchField;
        
        private int totalField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int untranslated {
            get {
                return this.untranslatedField;
            }
            set {
                this.untranslatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fuzzy {
            get {
                return this.fuzzyField;
            }
            set {
                this.fuzzyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int hundred {
            get {
                return this.hundredField;
            }
            set {
                this.hundredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int translated {
            get {
                return this.translatedField;
            }
            set {
                this.translatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int repetitions {
            get {
                return this.repetitionsField;
            }
            set {
                this.repetitionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int contexttm {
            get {
                return this.contexttmField;
            }
            set {
                this.contexttmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fuzzy1 {
            get {
                return this.fuzzy1Field;
            }
            set {
                this.fuzzy1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fuzzy2 {
            get {
                return this.fuzzy2Field;
            }
            set {
                this.fuzzy2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fuzzy3 {
            get {
                return this.fuzzy3Field;
            }
            set {
                this.fuzzy3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fuzzy4 {
            get {
                return this.fuzzy4Field;
            }
            set {
                this.fuzzy4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int nomatch {
            get {
                return this.nomatchField;
            }
            set {
                this.nomatchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
    }
}
