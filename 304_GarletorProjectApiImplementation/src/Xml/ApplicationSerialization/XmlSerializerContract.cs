/*
 * Maps the Application type to its serializer and to its read and write method names, for lookup
 * through the XmlSerializerImplementation overrides. The three tables are built on first access
 * and share one key string for Application, so that key must stay identical in all of them.
 * Application is the only supported type: CanSerialize returns false and GetSerializer returns
 * null for anything else.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Garletor.ProjectApi.Implementation.Xml.ApplicationSerialization
{
    public class XmlSerializerContract : XmlSerializerImplementation
    {
        #region XmlSerializerImplementation

        /// <summary>
        /// A new reader is returned on every access, and the same holds for Writer; no instance is
        /// shared between callers.
        /// </summary>
        public override XmlSerializationReader Reader
        {
            get { return new XmlSerializationReaderApplication(); }
        }

        public override XmlSerializationWriter Writer
        {
            get { return new XmlSerializationWriterApplication(); }
        }

        private Hashtable readMethods = null;

        public override Hashtable ReadMethods
        {
            get
            {
                if (readMethods == null)
                {
                    Hashtable tmp = new Hashtable();
                    tmp["Garletor.ProjectApi.Implementation.Xml.Application:::False:"] = "Read48_Application";
                    // The table is filled in a local first and only then stored in the field, so
                    // no caller gets a partly built table. If two callers race, each builds an
                    // equal one. The same pattern is used for WriteMethods and TypedSerializers.
                    if (readMethods == null) readMethods = tmp;
                }

                return readMethods;
            }
        }

        private Hashtable writeMethods = null;

        public override Hashtable WriteMethods
        {
            get
            {
                if (writeMethods == null)
                {
                    Hashtable tmp = new Hashtable();
                    tmp["Garletor.ProjectApi.Implementation.Xml.Application:::False:"] = "Write48_Application";
                    if (writeMethods == null) writeMethods = tmp;
                }

                return writeMethods;
            }
        }

        private Hashtable typedSerializers = null;

        public override Hashtable TypedSerializers
        {
            get
            {
                if (typedSerializers == null)
                {
                    Hashtable tmp = new Hashtable();
                    // This ApplicationSerializer is kept in the cached table and reused.
                    // GetSerializer, in contrast, returns a new one on every call.
                    tmp.Add("Garletor.ProjectApi.Implementation.Xml.Application:::False:", new ApplicationSerializer());
                    if (typedSerializers == null) typedSerializers = tmp;
                }

                return typedSerializers;
            }
        }

        public override bool CanSerialize(System.Type type)
        {
            if (type == typeof(Application)) return true;
            return false;
        }

        public override XmlSerializer GetSerializer(System.Type type)
        {
            if (type == typeof(Application)) return new ApplicationSerializer();
            return null;
        }

        #endregion
    }
}
