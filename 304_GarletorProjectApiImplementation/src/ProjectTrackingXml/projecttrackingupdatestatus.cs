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
    [System.Xml.Serialization.XmlRootAttribute("project-tracking-updatestatus", Namespace="", IsNullable=false)]
    public class projecttrackingupdatestatus {

        private System.Collections.Generic.List<updatestatusDocument> documentField = new System.Collections.Generic.List<updatestatusDocument>();
		
        private string projectidField;

		private static System.Xml.Serialization.XmlSerializer _serializer;

		public static System.Xml.Serialization.XmlSerializer Serializer
		{
			get 
			{
				if( _serializer == null ) 
				{
					_serializer = new Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatusSerialization.projecttrackingupdatestatusSerializer(); 
				}

				return _serializer;
			}
		}


		public static projecttrackingupdatestatus Deserialize(string xml)
		{
			using( StringReader reader = new StringReader(xml) )
			{
					return ((projecttrackingupdatestatus)(Serializer.Deserialize(reader)));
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
        [System.Xml.Serialization.XmlElementAttribute("document", Order=0)]
        public System.Collections.Generic.List<updatestatusDocument> document {
            get {
                return this.documentField;
            }
            set {
                this.documentField = value;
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
