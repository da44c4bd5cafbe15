/*
 * Lets XmlSerializer use prepared reading and writing code for the Application type and for no
 * other type. Reader and Writer supply the reader and writer classes. Three lazily built tables,
 * all keyed by the same string, map Application to its read method name, its write method name and
 * a typed serializer. CanSerialize and GetSerializer accept only that exact type.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation.XmlSerialization.ApplicationSerialization
{
    public class XmlSerializerContract : XmlSerializerImplementation
    {
        Hashtable readMethods = null;

        Hashtable writeMethods = null;

        Hashtable typedSerializers = null;

        /// <summary>
        /// Each access creates a new reader, so no reader state is shared between calls.
        /// </summary>
        public override XmlSerializationReader Reader
        {
            get
            {
                return new XmlSerializationReaderApplication();
            }
        }

        /// <summary>
        /// Each access creates a new writer instance, as Reader does.
        /// </summary>
        public override XmlSerializationWriter Writer
        {
            get
            {
                return new XmlSerializationWriterApplication();
            }
        }

        public override Hashtable ReadMethods
        {
            get
            {
                if (readMethods == null)
                {
                    // The table is filled in a local first and stored only if the field is still
                    // null, so the field never holds a half-filled table.
                    Hashtable a = new Hashtable();
                    // This key string is the same one used in WriteMethods and TypedSerializers,
                    // which keeps the three entries for Application matched.
                    a["Garletor.ProjectApi.Implementation.Xml.Application:::False:"] = (object)"Read4_Application";
                    if ((readMethods == null))
                    {
                        readMethods = a;
                    }
                }
                return readMethods;
            }
        }

        public override Hashtable WriteMethods
        {
            get
            {
                if (writeMethods == null)
                {
                    Hashtable a = new Hashtable();
                    a["Garletor.ProjectApi.Implementation.Xml.Application:::False:"] = (object)"Write4_Application";
                    if ((writeMethods == null))
                    {
                        writeMethods = a;
                    }
                }
                return writeMethods;
            }
        }

        public override Hashtable TypedSerializers
        {
            get
            {
                if (typedSerializers == null)
                {
                    Hashtable a = new Hashtable();
                    a.Add("Garletor.ProjectApi.Implementation.Xml.Application:::False:", new ApplicationSerializer());
                    if ((typedSerializers == null))
                    {
                        typedSerializers = a;
                    }
                }
                return typedSerializers;
            }
        }

        public override Boolean CanSerialize(Type type)
        {
            // This is an exact type comparison, so a type derived from Application returns false.
            if ((type == typeof(Garletor.ProjectApi.Implementation.Xml.Application)))
            {
                return true;
            }
            return false;
        }

        public override XmlSerializer GetSerializer(Type type)
        {
            if ((type == typeof(Garletor.ProjectApi.Implementation.Xml.Application)))
            {
                // Each call creates a new serializer, and other types get null, which agrees with
                // CanSerialize.
                return new ApplicationSerializer();
            }
            return null;
        }
    }
}
