using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace Garletor.ProjectApi.Implementation.ProjectTrackingXml
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class project {

        private System.Collections.Generic.List<status> statusesField = new System.Collections.Generic.List<status>();

        private static System.Xml.Serialization.XmlSerializer _serializer;

        private sourcelanguage sourcelanguageField;

        private System.Collections.Generic.List<language> targetlanguagesField = new System.Collections.Generic.List<language>();

        private string versionField;

        private string nameField;

        private string idField;

        private string createdbyField;

        private string duedateField;

	    public static System.Xml.Serialization.XmlSerializer Serializer
	    {
		    get 
		    {
			    if( _serializer == null ) 
			    {
				    _serializer = new Garletor.ProjectApi.Implementation.ProjectTrackingXml.projectSerialization.projectSerializer(); 
			    }

			    return _serializer;
		    }
	    }


	    public static project Deserialize(string xml)
	    {
		    using( StringReader reader = new StringReader(xml) )
		    {
				    return ((project)(Serializer.Deserialize(reader)));
		    }
	    }

	    public string Serialize()
	    {
		    StringBuilder sb = new StringBuilder();
		    using( StringWriter sw = new StringWriter(sb) )
		    {
			    Serializer.Serialize(sw, this);
		    }

		    return sb.ToString();
	    }

        /// <remarks/>
        [System.Xml.Serialization.XmlArray(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public System.Collections.Generic.List<status> statuses {
            get {
                return this.statusesField;
            }
            set {
                this.statusesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("source-language", Order=1)]
        public sourcelanguage sourcelanguage {
            get {
                return this.sourcelanguageField;
            }
            set {
                this.sourcelanguageField = value;
            }
        }

        /// <remarks/>
 		[System.Xml.Serialization.XmlArray("target-languages", Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public System.Collections.Generic.List<language> targetlanguages {
            get {
                return this.targetlanguagesField;
            }
            set {
                this.targetlanguagesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string createdby {
            get {
                return this.createdbyField;
            }
            set {
                this.createdbyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string duedate {
            get {
                return this.duedateField;
            }
            set {
                this.duedateField = value;
            }
        }
    }
}
