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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("project-tracking-updateowner", Namespace="", IsNullable=false)]
    public class projecttrackingupdateowner {

        private owner ownerField;

        private System.Collections.Generic.List<updateOwnerDocument> documentsField = new System.Collections.Generic.List<updateOwnerDocument>();
		
        private string projectidField;

		private static System.Xml.Serialization.XmlSerializer _serializer;

		public static System.Xml.Serialization.XmlSerializer Serializer
		{
			get 
			{
				if( _serializer == null ) 
				{
					_serializer = new Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.projecttrackingupdateownerSerializer(); 
				}

				return _serializer;
			}
		}


		public static projecttrackingupdateowner Deserialize(string xml)
		{
			using( StringReader reader = new StringReader(xml) )
			{
					return ((projecttrackingupdateowner)(Serializer.Deserialize(reader)));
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
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public owner owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArray(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("document", IsNullable=false)]
        public System.Collections.Generic.List<updateOwnerDocument> documents {
            get {
                return this.documentsField;
            }
            set {
                this.documentsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string projectid {
            get {
                return this.projectidField;
            }
            set {
                this.projectidField = value;
            }
        }
    }
}
