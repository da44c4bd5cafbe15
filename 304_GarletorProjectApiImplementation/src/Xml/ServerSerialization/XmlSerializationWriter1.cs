/*
 * Provides XML serialization for the Server type by plugging its own reader and writer classes
 * into the XmlSerializer framework. XmlSerializer1 hands out XmlSerializationReaderServer and
 * XmlSerializationWriterServer instances, and ServerSerializer casts them back to call
 * Read48_Server and Write48_Server, so the two must stay paired. XmlSerializerContract exposes the
 * same reader, writer and serializer through XmlSerializerImplementation, with lazily built tables
 * that hold a single type key.
 */
using System;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
namespace Garletor.ProjectApi.Implementation.Xml.ServerSerialization {
    /// <summary>
    /// Overriding both factory methods here guarantees that every subclass receives the Server
    /// reader and writer, which the casts in ServerSerializer depend on.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {

		protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
			return new XmlSerializationReaderServer();
		}
		protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
			return new XmlSerializationWriterServer();
		}
	}


    ///<summary>Xml serializer for the Server type.</summary>
    public sealed class ServerSerializer : XmlSerializer1 {

        /// <summary>
        /// IsStartElement first moves to content, so leading whitespace or comments are skipped;
        /// only a "Server" element with an empty namespace matches.
        /// </summary>
        public override bool CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement("Server", "");
        }

        /// <summary>
        /// The cast holds only because CreateWriter returns XmlSerializationWriterServer; any other
        /// writer would throw InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterServer)writer).Write48_Server(objectToSerialize);
        }

        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderServer)reader).Read48_Server();
        }
    }


    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
		
		private Hashtable readMethods = null;
		
		private Hashtable writeMethods = null;
		
		private Hashtable typedSerializers = null;
		
		/// <summary>
		/// Each get builds a new reader, so callers never share one.
		/// </summary>
		public override System.Xml.Serialization.XmlSerializationReader Reader {
			get {
				return new XmlSerializationReaderServer();
			}
		}
		
		public override System.Xml.Serialization.XmlSerializationWriter Writer {
			get {
				return new XmlSerializationWriterServer();
			}
		}
		
		public override Hashtable ReadMethods {
			get {
				// The table is filled in a local first, so the field is only ever assigned a
				// complete table.
				if ((readMethods == null)) {
					Hashtable _tmp = new Hashtable();
					_tmp["Garletor.ProjectApi.Implementation.Xml.Server:::False:"] = "Read48_Server";
					if ((readMethods == null)) {
						readMethods = _tmp;
					}
				}
				return readMethods;
			}
		}
		
		public override Hashtable WriteMethods {
			get {
				if ((writeMethods == null)) {
					Hashtable _tmp = new Hashtable();
					_tmp["Garletor.ProjectApi.Implementation.Xml.Server:::False:"] = "Write48_Server";
					if ((writeMethods == null)) {
						writeMethods = _tmp;
					}
				}
				return writeMethods;
			}
		}
		
		public override Hashtable TypedSerializers {
			get {
				if ((typedSerializers == null)) {
					Hashtable _tmp = new Hashtable();
					_tmp.Add("Garletor.ProjectApi.Implementation.Xml.Server:::False:", new ServerSerializer());
					if ((typedSerializers == null)) {
						typedSerializers = _tmp;
					}
				}
				return typedSerializers;
			}
		}
		
		/// <summary>
		/// Comparison is by exact type, so subclasses of Server are rejected.
		/// </summary>
		public override System.Boolean CanSerialize(System.Type type) {
			if ((type == typeof(Garletor.ProjectApi.Implementation.Xml.Server))) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Returns null for every other type and creates a new serializer per call, unlike the
		/// cached one in TypedSerializers.
		/// </summary>
		public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
			if ((type == typeof(Garletor.ProjectApi.Implementation.Xml.Server))) {
				return new ServerSerializer();
			}
			return null;
		}
	}
}
