/*
 * Plugs a fixed reader and writer pair into XmlSerializer for the ProjectTemplate type.
 * XmlSerializer1 creates the reader and writer, and ProjectTemplateSerializer routes Serialize and
 * Deserialize to their ProjectTemplate write and read methods. XmlSerializerContract tells the
 * serialization framework that ProjectTemplate is the one type it handles, through a type key
 * mapped to those method names and to a serializer instance.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ProjectTemplateSerialization {
	using System.Xml;
	using System.Collections;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	using System;
	using Garletor.ProjectApi.Implementation.Xml;
	
	
	/// <summary>
	/// The base XmlSerializer asks these factory overrides for a new reader or writer on each call,
	/// then passes it to the protected Serialize and Deserialize overrides below.
	/// </summary>
	public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
		
		protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
			return new XmlSerializationReaderProjectTemplate();
		}
		
		protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
			return new XmlSerializationWriterProjectTemplate();
		}
	}
	
	public sealed class ProjectTemplateSerializer : XmlSerializer1 {
		
		public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
			// Accepts only a ProjectTemplate start element in the empty namespace; IsStartElement
			// moves past leading whitespace and comments to content first.
			return xmlReader.IsStartElement("ProjectTemplate", "");
		}
		
		/// <summary>
		/// The writer is the one CreateWriter returned, so the cast to the ProjectTemplate writer
		/// holds.
		/// </summary>
		protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
			((XmlSerializationWriterProjectTemplate)(writer)).Write48_ProjectTemplate(objectToSerialize);
		}
		
		protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
			return ((XmlSerializationReaderProjectTemplate)(reader)).Read48_ProjectTemplate();
		}
	}
	
	public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {

        /// <summary>
        /// Three lazily built tables, each keyed by the same type key string.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;

        private System.Collections.Hashtable writeMethods = null;

        private System.Collections.Hashtable typedSerializers = null;

        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderProjectTemplate();
            }
        }

        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterProjectTemplate();
            }
        }

        public override System.Collections.Hashtable ReadMethods {
            get {
                // The table is filled in a local and stored only if the field is still null, so no
                // caller sees a half-filled table.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["Garletor.ProjectApi.Implementation.Xml.ProjectTemplate:::False:"] = "Read48_ProjectTemplate";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }

        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["Garletor.ProjectApi.Implementation.Xml.ProjectTemplate:::False:"] = "Write48_ProjectTemplate";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }

        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Maps the type key to a serializer instance, while the two tables above map
                    // the same key to method names.
                    _tmp.Add("Garletor.ProjectApi.Implementation.Xml.ProjectTemplate:::False:", new ProjectTemplateSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }

        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(ProjectTemplate))) {
                return true;
            }
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            // Returns a new serializer on each call and null for any other type, which matches
            // CanSerialize.
            if ((type == typeof(ProjectTemplate))) {
                return new ProjectTemplateSerializer();
            }
            return null;
        }
    }
}
