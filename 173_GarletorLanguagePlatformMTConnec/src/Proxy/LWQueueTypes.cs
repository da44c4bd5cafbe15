namespace Garletor.LanguagePlatform.MTConnectors.WelleTix.Proxy {
    using System;
    using System.Xml.Serialization;

    // The data types of the queue service that LWQueue's calls carry: only the members the
    // connector sets or reads are declared; the others the service sends are skipped on reading.

    /// <summary>
    /// How a job is queued: its priority.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "http://www.welletix.com/LWQueue")]
    public class JobParam {

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int prio { get; set; }
    }

    /// <summary>
    /// What a job translates: its languages, quality, encoding, input and output formats and the
    /// dictionaries it uses.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "http://www.welletix.com/LWQueue")]
    public class TranslationContext {

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sourceLangId { get; set; }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string targetLangId { get; set; }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int translationQuality { get; set; }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string encoding { get; set; }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string inputFormat { get; set; }

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string outputFormat { get; set; }

        /// <remarks/>
        [XmlElement("withDictionary", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] withDictionary { get; set; }
    }

    /// <summary>
    /// The state of a queued job, as the service reports it.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "http://www.welletix.com/LWQueue")]
    public class JobHeader {
    }

    /// <summary>
    /// What the queue server reports of itself.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "http://www.welletix.com/LWQueue")]
    public class ServerInfo {
    }

    /// <summary>
    /// What each translation server behind the queue reports of itself.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "http://www.welletix.com/LWQueue")]
    public class TServerInfo {
    }

    /// <summary>
    /// A filter that browsing and removing jobs apply.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "http://www.welletix.com/LWQueue")]
    public class FilterFlag {
    }
}
