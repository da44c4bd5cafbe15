using System;
using System.Xml;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Garletor.Core.Utilities
{
    /// <summary>
    /// Helper functions to simplify Xml serialization and parsing.
    /// </summary>
    public static class XmlUtil
    {
        #region Generic Serialization Helpers

        /// <summary>
        /// Serializes a class that supports the IXmlSerializable interface to a string.
        /// </summary>
        /// <typeparam name="T">Any class that supports the IXmlSerializable interface that has a default constructor.</typeparam>
        /// <param name="value">The instance of the class to serialize.</param>
        /// <returns>The resultant string from serializing the class.</returns>
        public static string Serialize <T>(T value) where T : IXmlSerializable, new()
        {
            // Passes no settings and no header, so the writer uses its default settings and only
            // the object's own WriteXml output is produced.
            return Serialize<T>(value, null, false);
        }
        /// <summary>
        /// Serializes a class that supports the IXmlSerializable interface to a string.
        /// </summary>
        /// <typeparam name="T">
        /// Any class that supports the IXmlSerializable interface that has a default constructor.
        /// </typeparam>
        /// <param name="value">The instance of the class to serialize.</param>
        /// <param name="settings">Settings used to control Xml output such as encoding of returned string.</param>
        /// <returns>The resultant string from serializing the class.</returns>
        public static string Serialize <T>(T value,XmlWriterSettings settings) where T : IXmlSerializable, new()
        {
            // Leaves the header off. Pass true to the three-argument overload to wrap the output
            // in WriteStartDocument and WriteEndDocument.
            return Serialize<T>(value, settings, false);
        }
        /// <summary>
        /// Serializes a class that supports the IXmlSerializable interface to a string.
        /// </summary>
        /// <typeparam name="T">
        /// Any class that supports the IXmlSerializable interface that has a default constructor.
        /// </typeparam>
        /// <param name="value">The instance of the class to serialize.</param>
        /// <param name="settings">Settings used to control Xml output such as encoding of returned string.</param>
        /// <returns>The resultant string from serializing the class.</returns>
        public static string Serialize <T>(T value, XmlWriterSettings settings,
            bool addXmlHeader) where T : IXmlSerializable, new()
        {
            // A struct T that implements IXmlSerializable is never null, so this check only ever
            // fires for reference types.
            if (value == null)
            {
                string message = "{0} cannot be null in call to Serialize.";
                // The message names T by its full type name. The exception's parameter name stays
                // "value".
                throw new ArgumentNullException("value", string.Format(CultureInfo.InvariantCulture, message,
                    typeof(T).ToString()));
            }
            // Setup serializer that uses passed in value.
            // Use a string builder to hold the Xml in memory without the BOM preamble (which is what StringWriter does)
            StringBuilder sb = new StringBuilder();
            // The writer targets a StringBuilder, which holds UTF-16 text. Any Encoding in
            // settings does not change the string, and a header written here reports utf-16.
            using (XmlWriter writer = settings != null ? XmlWriter.Create(sb, settings) : XmlWriter.Create(sb))
            {
                // WriteStartDocument must come before any content. If settings request
                // ConformanceLevel.Fragment, the writer throws InvalidOperationException here.
                if (addXmlHeader)
                {
                    writer.WriteStartDocument();
                }
                // No wrapper element is added around the object. WriteXml must write its own root
                // element, or the result has no single root.
                value.WriteXml(writer);
                if (addXmlHeader)
                {
                    // WriteEndDocument closes any elements that WriteXml left open before the
                    // document ends.
                    writer.WriteEndDocument();
                }
            }
            // The string is read only after the using block has disposed the writer. Disposal
            // flushes buffered output, and reading earlier can return truncated XML.
            return sb.ToString();
        }
        /// <summary>
        /// Serializes a class that supports the IXmlSerializable interface to a file.
        /// </summary>
        /// <typeparam name="T">Any class that supports the IXmlSerializable interface that has a default constructor.</typeparam>
        /// <param name="value">The instance of the class to serialize.</param>
        /// <param name="pathToFile">The path to the output file.</param>
        public static void SerializeToFile <T>(T value, string pathToFile) where T : IXmlSerializable, new()
        {
            // Same defaults as the string overload: default writer settings and no header.
            SerializeToFile<T>(value, pathToFile, null, false);
        }
        /// <summary>
        /// Serializes a class that supports the IXmlSerializable interface to a file.
        /// </summary>
        /// <typeparam name="T">Any class that supports the IXmlSerializable interface that has a default constructor.</typeparam>
        /// <param name="value">The instance of the class to serialize.</param>
        /// <param name="pathToFile">The path to the output file.</param>
        /// <param name="settings">Settings used to control Xml output such as encoding of the file.</param>
        public static void SerializeToFile <T>(T value, string pathToFile, XmlWriterSettings settings) where T : IXmlSerializable, new()
        {
            // Leaves the header off. Pass true to the four-argument overload to add one.
            SerializeToFile<T>(value, pathToFile, settings, false);
        }
        /// <summary>
        /// Serializes a class that supports the IXmlSerializable interface to a file.
        /// </summary>
        /// <typeparam name="T">Any class that supports the IXmlSerializable interface that has a default constructor.</typeparam>
        /// <param name="value">The instance of the class to serialize.</param>
        /// <param name="pathToFile">The path to the output file.</param>
        /// <param name="settings">Settings used to control Xml output such as encoding of the file.</param>
        public static void SerializeToFile <T>(T value, string pathToFile, XmlWriterSettings settings, bool addXmlHeader) where T : IXmlSerializable, new()
        {
            // The value check runs before the path check and before the file is opened. A null
            // value therefore never creates or truncates the target file.
            if (value == null)
            {
                string message = "{0} cannot be null in call to Serialize.";
                throw new ArgumentNullException("value", String.Format(CultureInfo.InvariantCulture, message, typeof(T).ToString()));
            }
            if (pathToFile == null)
            {
                throw new ArgumentNullException("path", "Path cannot be null in call to Serialize.");
            }
            // FileMode.Create creates the file or truncates an existing one before any XML is
            // written. An exception thrown from WriteXml leaves a partial or empty file behind.
            using (FileStream fs = new FileStream(pathToFile, FileMode.Create))
            {
                // The writer is disposed before the stream, so its buffer is flushed into the file
                // first. Unlike string output, settings.Encoding decides the bytes written here.
                using (XmlWriter writer = settings != null ? XmlWriter.Create(fs, settings) : XmlWriter.Create(fs))
                {
                    if (addXmlHeader)
                    {
                        writer.WriteStartDocument();
                    }
                    // WriteXml must write its own root element here as well, because this method
                    // adds none.
                    value.WriteXml(writer);
                    if (addXmlHeader)
                    {
                        writer.WriteEndDocument();
                    }
                }
            }
        }
        /// <summary>
        /// Deserializes a class that supports the IXmlSerializable interface from a string.
        /// </summary>
        /// <typeparam name="T">
        /// Any class that supports the IXmlSerializable interface that has a default constructor.
        /// </typeparam>
        /// <param name="value">The input Xml string used to create the class.</param>
        /// <returns>The deserialized class instance.</returns>
        public static T Deserialize <T>(string value) where T : IXmlSerializable, new()
        {
            // Uses default reader settings.
            return Deserialize<T>(value, null);
        }
        /// <summary>
        /// Deserializes a class that supports the IXmlSerializable interface from a string.
        /// </summary>
        /// <typeparam name="T">
        /// Any class that supports the IXmlSerializable interface that has a default constructor.
        /// </typeparam>
        /// <param name="value">The input Xml string used to create the class.</param>
        /// <param name="settings">Settings used to control the Xml input.</param>
        /// <returns>The deserialized class instance.</returns>
        public static T Deserialize <T>(string value, XmlReaderSettings settings) where T : IXmlSerializable, new()
        {
            // Only null is rejected here. Empty or malformed text gets through and fails later
            // inside the reader with an XmlException.
            if (value == null)
            {
                string message = "Xml string cannot be null in call to Deserialize.";
                throw new ArgumentNullException("value", message);
            }
            // Setup serializer to read object from string.
            T t = new T();
            using (StringReader sr = new StringReader(value))
            {
                // A reader from XmlReader.Create starts before the first node. The object's
                // ReadXml must call Read or MoveToContent itself before it inspects anything.
                using (XmlReader reader = settings != null ? XmlReader.Create(sr, settings) : XmlReader.Create(sr))
                {
                    // The object is built with its default constructor first, and ReadXml fills it
                    // in place. Whatever state ReadXml does not set keeps its constructor value.
                    t.ReadXml(reader);
                }
            }
            return t;
        }
        /// <summary>
        /// Deserializes a class that supports the IXmlSerializable interface from a string.
        /// </summary>
        /// <typeparam name="T">
        /// Any class that supports the IXmlSerializable interface that has a default constructor.
        /// </typeparam>
        /// <param name="pathToFile">The path to the input file.</param>
        /// <returns>The deserialized class instance.</returns>
        public static T DeserializeFromFile <T>(string pathToFile) where T : IXmlSerializable, new()
        {
            // Uses default reader settings.
            return DeserializeFromFile<T>(pathToFile, null);
        }
        /// <summary>
        /// Deserializes a class that supports the IXmlSerializable interface from a string.
        /// </summary>
        /// <typeparam name="T">
        /// Any class that supports the IXmlSerializable interface that has a default constructor.
        /// </typeparam>
        /// <param name="pathToFile">The path to the input file.</param>
        /// <param name="settings">Settings used to control the Xml input.</param>
        /// <returns>The deserialized class instance.</returns>
        public static T DeserializeFromFile <T>(string pathToFile, XmlReaderSettings settings) where T : IXmlSerializable, new()
        {
            if (pathToFile == null)
            {
                throw new ArgumentNullException("pathToFile", "You must specify a source file containing the object to Deserialize.");
            }
            // This check gives a FileNotFoundException that carries the path. Opening the file
            // below can still raise other I/O exceptions.
            if (!File.Exists(pathToFile))
            {
                throw new FileNotFoundException("File containing object to Deserialize does not exist", pathToFile);
            }
            T t = new T();
            using (FileStream fs = new FileStream(pathToFile, FileMode.Open))
            {
                using (XmlReader reader = settings != null ? XmlReader.Create(fs, settings) : XmlReader.Create(fs))
                {
                    // The reader passed in here also starts before the first node, the same as for
                    // string input.
                    t.ReadXml(reader);
                }
            }
            return t;
        }
        #endregion

        #region XmlWriter Helpers
        /// <summary>
        /// Writes an element to the output stream.
        /// <remarks>
        /// null values are written as empty elements.
        /// </remarks>
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the element to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteElementValue(XmlWriter writer, string name, string value)
        {
            // A null string is written as an empty element, so it reads back as an empty string
            // rather than as a missing element.
            WriteElementValue <string>(writer, name, value == null ? string.Empty : value);
        }
        /// <summary>
        /// Writes an element to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the element to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteElementValue(XmlWriter writer, string name, int value)
        {
            // The value types delegate to the generic writer below, which applies one null check
            // and one element shape to all of them.
            WriteElementValue <int>(writer, name, value);
        }
        /// <summary>
        /// Writes an element to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the element to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteElementValue(XmlWriter writer, string name, long value)
        {
            WriteElementValue <long>(writer, name, value);
        }
        /// <summary>
        /// Writes an element to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the element to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteElementValue(XmlWriter writer, string name, bool value)
        {
            WriteElementValue <bool>(writer, name, value);
        }
        /// <summary>
        /// Writes an element to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the element to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteElementValue(XmlWriter writer, string name, DateTime value)
        {
            WriteElementValue <DateTime>(writer, name, value);
        }
        /// <summary>
        /// Writes an element to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the element to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteElementValue(XmlWriter writer, string name, decimal value)
        {
            WriteElementValue <decimal>(writer, name, value);
        }
        /// <summary>
        /// Writes an element to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the element to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteElementValue(XmlWriter writer, string name, double value)
        {
            WriteElementValue <double>(writer, name, value);
        }
        /// <summary>
        /// Writes an element to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the element to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteElementValue(XmlWriter writer, string name, float value)
        {
            WriteElementValue <float>(writer, name, value);
        }
        /// <summary>
        /// T is unconstrained, so WriteValue binds to its object overload. The boxed value is then
        /// converted by its runtime type using XML Schema formats: booleans as true or false,
        /// numbers in invariant form, and DateTime in ISO 8601 form.
        /// </summary>
        private static void WriteElementValue <T>(XmlWriter writer, string name, T value)
        {
            // Both checks run before anything is written, so a failed call leaves the writer's
            // output unchanged.
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            // Start, value and end are written together, so every call yields one complete element
            // named name.
            writer.WriteStartElement(name);
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an attribute to the output stream.
        /// <remarks>
        /// null values are written as empty elements.
        /// </remarks>
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the attribute to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteAttributeValue(XmlWriter writer, string name, string value)
        {
            // A null string is written as name="" rather than being left out. ReadAttributeString
            // then returns an empty string for it, not null.
            WriteAttributeValue<string>(writer, name, (value == null) ? string.Empty : value);
        }
        /// <summary>
        /// Writes an attribute to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the attribute to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteAttributeValue(XmlWriter writer, string name, int value)
        {
            WriteAttributeValue<int>(writer, name, value);
        }
        /// <summary>
        /// Writes an attribute to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the attribute to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteAttributeValue(XmlWriter writer, string name, long value)
        {
            WriteAttributeValue<long>(writer, name, value);
        }
        /// <summary>
        /// Writes an attribute to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the attribute to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteAttributeValue(XmlWriter writer, string name, bool value)
        {
            WriteAttributeValue<bool>(writer, name, value);
        }
        /// <summary>
        /// Writes an attribute to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the attribute to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteAttributeValue(XmlWriter writer, string name, DateTime value)
        {
            WriteAttributeValue <DateTime>(writer, name, value);
        }
        /// <summary>
        /// Writes an attribute to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the attribute to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteAttributeValue(XmlWriter writer, string name, decimal value)
        {
            WriteAttributeValue <decimal>(writer, name, value);
        }
        /// <summary>
        /// Writes an attribute to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the attribute to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteAttributeValue(XmlWriter writer, string name, double value)
        {
            WriteAttributeValue <double>(writer, name, value);
        }
        /// <summary>
        /// Writes an attribute to the output stream.
        /// </summary>
        /// <param name="writer">Writer to write to.</param>
        /// <param name="name">Name of the attribute to write.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteAttributeValue(XmlWriter writer, string name, float value)
        {
            WriteAttributeValue <float>(writer, name, value);
        }
        /// <summary>
        /// This follows the same boxing path as WriteElementValue, so attribute and element values
        /// share one text format.
        /// </summary>
        private static void WriteAttributeValue <T>(XmlWriter writer, string name, T value)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            // WriteStartAttribute is only valid while the writer is still on a start element with
            // no content written. Call these helpers before any child elements.
            writer.WriteStartAttribute(name);
            writer.WriteValue(value);
            writer.WriteEndAttribute();
        }

        #endregion

        #region XmlReader Helpers

        /// <summary>
        /// Reads an attribute as a string from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>If found, attribute value, otherwise <c>null</c>.</returns>
        public static string ReadAttributeString(XmlReader reader, string name)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            // GetAttribute does not move the reader. The reader must be positioned on the element
            // that owns the attribute, and a missing attribute gives null.
            return reader.GetAttribute(name);
        }
        /// <summary>
        /// Reads an attribute as a nullable boolean value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>If attribute value is found, returns its boolean value, otherwise returns <c>false</c>.</returns>
        public static bool? ReadNullableAttributeBoolean(XmlReader reader,
            string name)
        {
            string value = ReadAttributeString(reader, name);
            if (value == null)
            {
                return false;
            }
            // bool.Parse ignores case and surrounding whitespace, so "True" and " false " both
            // parse. "1" and "0" throw FormatException.
            return bool.Parse(value);
        }
        /// <summary>
        /// Reads an attribute as a boolean value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>Attribute value, otherwise <c>false</c>.</returns>
        public static bool ReadAttributeBoolean(XmlReader reader, string name)
        {
            // An unparseable value surfaces as the FormatException from bool.Parse, not as the
            // InvalidOperationException below.
            bool? value = ReadNullableAttributeBoolean(reader, name);
            if (!value.HasValue)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                    "Boolean attribute {0} not found", name));
            }
            return value.Value;
        }
        /// <summary>
        /// Reads an attribute as a nullable integer value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>If attribute value is found, returns a nullable integer, otherwise returns null.</returns>
        public static int? ReadNullableAttributeInt32(XmlReader reader,
            string name)
        {
            string value = ReadAttributeString(reader, name);
            if (value == null)
            {
                return null;
            }
            // With the invariant culture, "-42" gives -42. "4.2" and "1,000" throw
            // FormatException, and "3000000000" throws OverflowException.
            return int.Parse(value, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Reads an attribute as an integer value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>Attribute value.</returns>
        /// <exception cref="InvalidOperationException">
        /// If attribute value is null, an <see cref="InvalidOperationException"/>
        /// is thrown.
        /// </exception>
        public static int ReadAttributeInt32(XmlReader reader, string name)
        {
            // Only a missing attribute ends up here as InvalidOperationException. A malformed
            // value fails earlier with a parse exception.
            int? value = ReadNullableAttributeInt32(reader, name);
            if (!value.HasValue)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                    "Int32 attribute {0} not found", name));
            }
            return value.Value;
        }
        /// <summary>
        /// Reads an attribute as a nullable long value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>If attribute value is found, returns a nullable long, otherwise returns null.</returns>
        public static long? ReadNullableAttributeInt64(XmlReader reader,
            string name)
        {
            string value = ReadAttributeString(reader, name);
            if (value == null)
            {
                return null;
            }
            // Same parsing rules as Int32 but with the 64-bit range, so "3000000000" parses and
            // "1e3" throws FormatException.
            return long.Parse(value, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Reads an attribute as a long value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>Attribute value.</returns>
        /// <exception cref="InvalidOperationException">
        /// If attribute value is null, an <see cref="InvalidOperationException"/>
        /// is thrown.
        /// </exception>
        public static long ReadAttributeInt64(XmlReader reader, string name)
        {
            long? value = ReadNullableAttributeInt64(reader, name);
            if (!value.HasValue)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                    "Int64 attribute {0} not found", name));
            }
            return value.Value;
        }
        /// <summary>
        /// Reads an attribute as a nullable double value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>If attribute value is found, returns a nullable double, otherwise returns null.</returns>
        public static double? ReadNullableAttributeDouble(XmlReader reader,
            string name)
        {
            string value = ReadAttributeString(reader, name);
            if (value == null)
            {
                return null;
            }
            // Invariant parsing treats the comma as a group separator. "1.5E3" gives 1500, and
            // "1,5" gives 15, not 1.5.
            return double.Parse(value, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Reads an attribute as a double value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>Attribute value.</returns>
        /// <exception cref="InvalidOperationException">
        /// If attribute value is null, an <see cref="InvalidOperationException"/>
        /// is thrown.
        /// </exception>
        public static double ReadAttributeDouble(XmlReader reader, string name)
        {
            double? value = ReadNullableAttributeDouble(reader, name);
            if (!value.HasValue)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                    "Double attribute {0} not found", name));
            }
            return value.Value;
        }
        /// <summary>
        /// Reads an attribute as a nullable Guid value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>If attribute value is found, returns a nullable Guid, otherwise returns null.</returns>
        public static Guid? ReadNullableAttributeGuid(XmlReader reader,
            string name)
        {
            string value = ReadAttributeString(reader, name);
            if (value == null)
            {
                return null;
            }
            // The Guid constructor accepts 32 hex digits, with or without hyphens, and optionally
            // wrapped in braces or parentheses. Any other text throws FormatException.
            return new Guid(value);
        }
        /// <summary>
        /// Reads an attribute as a Guid value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>Attribute value.</returns>
        /// <exception cref="InvalidOperationException">
        /// If attribute value is null, an <see cref="InvalidOperationException"/>
        /// is thrown.
        /// </exception>
        public static Guid ReadAttributeGuid(XmlReader reader, string name)
        {
            Guid? value = ReadNullableAttributeGuid(reader, name);
            if (!value.HasValue)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                    "Guid attribute {0} not found", name));
            }
            return value.Value;
        }
        /// <summary>
        /// Reads an attribute as a nullable decimal value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>If attribute value is found, returns a nullable decimal, otherwise returns null.</returns>
        public static decimal? ReadNullableAttributeDecimal(XmlReader reader,
            string name)
        {
            string value = ReadAttributeString(reader, name);
            if (value == null)
            {
                return null;
            }
            // The default number style allows group separators, so "1,234.5" gives 1234.5.
            // Exponent notation such as "1E3" throws FormatException.
            return decimal.Parse(value, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Reads an attribute as a decimal value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>Attribute value.</returns>
        /// <exception cref="InvalidOperationException">
        /// If attribute value is null, an <see cref="InvalidOperationException"/>
        /// is thrown.
        /// </exception>
        public static decimal ReadAttributeDecimal(XmlReader reader,
            string name)
        {
            decimal? value = ReadNullableAttributeDecimal(reader, name);
            if (!value.HasValue)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                    "Decimal attribute {0} not found", name));
            }
            return value.Value;
        }

        /// <summary>
        /// Reads an attribute as a nullable DateTime value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>If attribute value is found, returns a nullable DateTime, otherwise returns null.</returns>
        public static DateTime? ReadNullableAttributeDateTime(XmlReader reader, string name)
        {
            string value = ReadAttributeString(reader, name);
            if (value == null)
            {
                return null;
            }
            // Text with no offset comes back with DateTimeKind.Unspecified. Text ending in "Z" or
            // carrying an offset is converted to local time with DateTimeKind.Local.
            return DateTime.Parse(value, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Reads an attribute as a DateTime value from the reader.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>Attribute value.</returns>
        /// <exception cref="InvalidOperationException">
        /// If attribute value is null, an <see cref="InvalidOperationException"/>
        /// is thrown.
        /// </exception>
        public static DateTime ReadAttributeDateTime(XmlReader reader, string name)
        {
            DateTime? value = ReadNullableAttributeDateTime(reader, name);
            if (!value.HasValue)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                    "DateTime attribute {0} not found", name));
            }
            return value.Value;
        }
        /// <summary>
        /// Parses the attribute on the specified reader by enum type.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <param name="enumType">The type of enum to create.</param>
        /// <returns>The enum for the specific value, otherwise <c>null</c>.</returns>
        public static object ParseAttributeEnum(XmlReader reader, string name,
            Type enumType)
        {
            if (enumType == null)
            {
                throw new ArgumentNullException("enumType");
            }
            // The enum type is checked before the attribute is read, so a null type throws even
            // when the attribute is absent.
            string value = ReadAttributeString(reader, name);
            if (value == null)
            {
                return null;
            }
            // Matching ignores case, so "red" matches Red. Comma-separated names combine flags,
            // and a numeric string such as "5" parses even if no member has that value.
            return Enum.Parse(enumType, value, true);
        }
        /// <summary>
        /// Parses the attribute on the specified reader by enum type, where the attribute 
        /// value is a 32-bit signed integer.
        /// </summary>
        /// <param name="reader">The XmlReader to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <param name="enumType">The type of enum to create.</param>
        /// <returns>The enum for the specific value, otherwise <c>null</c>.</returns>
        public static object ParseAttributeEnumToObject(XmlReader reader, string name,
            Type enumType)
        {
            if (enumType == null)
            {
                throw new ArgumentNullException("enumType");
            }
            // The attribute is read as Int32 text, so a member name here throws FormatException.
            int? value = ReadNullableAttributeInt32(reader, name);
            if (!value.HasValue)
            {
                return null;
            }
            // Enum.ToObject does not check that the number is defined. A value of 99 comes back as
            // that enum type holding 99, boxed as object.
            return Enum.ToObject(enumType, value.Value);
        }

        #endregion

        #region XPathNavigation Helpers

        /// <summary>
        /// Moves the navigator to the attribute with the given name.
        /// <para>
        /// This method uses the MoveToAttribute() method of XPathNavigator.
        /// </para>
        /// </summary>
        /// <param name="navigator">Navigator to use.</param>
        /// <param name="name">Attribute name.</param>
        /// <param name="namespaceURI">Namespace URI to use, can be <c>null</c>.</param>
        /// <returns><c>true</c> if the attribute was found, otherwise <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException">
        /// The <i>navigator</i> or <i>name</i> parameters are <c>null</c>.
        /// </exception>
        static bool MoveToAttribute(XPathNavigator navigator,
            string name, string namespaceURI)
        {
            if (navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            // XPathNavigator needs an empty string, not null, to match an attribute with no
            // namespace. On success the navigator sits on the attribute node, and on failure it
            // does not move.
            return navigator.MoveToAttribute(name,
                (namespaceURI == null) ? string.Empty : namespaceURI);
        }
        /// <summary>
        /// Reads an attribute as a string from the reader.
        /// </summary>
        /// <param name="navigator">The XPathNavigator to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>If found, attribute value, otherwise <c>null</c>.</returns>
        public static string ReadAttributeString(XPathNavigator navigator,
            string name)
        {
            return ReadAttributeString(navigator, name, null);
        }
        /// <summary>
        /// Reads an attribute as a string from the reader.
        /// </summary>
        /// <param name="navigator">The XPathNavigator to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <param name="namespaceURI">Namespace URI to use, can be <c>null</c>.</param>
        /// <returns>If found, attribute value, otherwise <c>null</c>.</returns>
        public static string ReadAttributeString(XPathNavigator navigator,
            string name, string namespaceURI)
        {
            string result = null;
            // The value is taken while the navigator sits on the attribute. MoveToParent then
            // returns it to the owning element, so callers can read several attributes in a row.
            if (MoveToAttribute(navigator, name, namespaceURI))
            {
                result = navigator.Value;
                navigator.MoveToParent();
            }
            return result;
        }
        /// <summary>
        /// Reads an attribute as a boolean value from the navigator.
        /// </summary>
        /// <param name="navigator">The XPathNavigator to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>Attribute value, otherwise <c>false</c>.</returns>
        public static bool ReadAttributeBoolean(XPathNavigator navigator,
            string name)
        {
            // Passing a null namespace matches only attributes with no namespace URI.
            return ReadAttributeBoolean(navigator, name, null);
        }
        /// <summary>
        /// Reads an attribute as a boolean value from the navigator.
        /// </summary>
        /// <param name="navigator">The XPathNavigator to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <param name="namespaceURI">Namespace URI to use, can be <c>null</c>.</param>
        /// <returns>Attribute value, otherwise <c>false</c>.</returns>
        public static bool ReadAttributeBoolean(XPathNavigator navigator,
            string name, string namespaceURI)
        {
            // A missing attribute and an attribute whose value is "false" both return false here.
            bool value = false;
            if (MoveToAttribute(navigator, name, namespaceURI))
            {
                // bool.Parse applies here too, so "1" throws FormatException.
                value = bool.Parse(navigator.Value);
                navigator.MoveToParent();
            }
            return value;
        }
        /// <summary>
        /// Reads an attribute as an integer value from the navigator.
        /// </summary>
        /// <param name="navigator">The XPathNavigator to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <param name="namespaceURI">Namespace URI to use, can be <c>null</c>.</param>
        /// <returns>Attribute value, otherwise <c>int.MinValue</c>.</returns>
        public static int ReadAttributeInt32(XPathNavigator navigator,
            string name, string namespaceURI)
        {
            // int.MinValue marks a missing attribute. An attribute that actually holds -2147483648
            // cannot be told apart from a missing one; use ReadNullableAttributeInt32 when that
            // matters.
            int value = int.MinValue;
            if (MoveToAttribute(navigator, name, namespaceURI))
            {
                value = int.Parse(navigator.Value, CultureInfo.InvariantCulture);
                navigator.MoveToParent();
            }
            return value;
        }
        /// <summary>
        /// Reads an attribute as an integer value from the navigator.
        /// </summary>
        /// <param name="navigator">The XPathNavigator to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <param name="namespaceURI">Namespace URI to use, can be <c>null</c>.</param>
        /// <returns>Attribute value, otherwise <c>null</c>.</returns>
        public static int? ReadNullableAttributeInt32(XPathNavigator navigator,
            string name, string namespaceURI)
        {
            // A missing attribute returns null, and only a present attribute goes through
            // int.Parse, with the same invariant rules as the reader version.
            int? value = null;
            if (MoveToAttribute(navigator, name, namespaceURI))
            {
                value = int.Parse(navigator.Value, CultureInfo.InvariantCulture);
                navigator.MoveToParent();
            }
            return value;
        }
        /// <summary>
        /// Reads an attribute as an integer value from the navigator.
        /// </summary>
        /// <param name="navigator">The XPathNavigator to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>Attribute value, otherwise <c>int.MinValue</c>.</returns>
        public static int ReadAttributeInt32(XPathNavigator navigator, string name)
        {
            // Passing a null namespace matches only attributes with no namespace URI.
            return ReadAttributeInt32(navigator, name, null);
        }
        /// <summary>
        /// Reads an attribute as a long value from the navigator.
        /// </summary>
        /// <param name="navigator">The XPathNavigator to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <param name="namespaceURI">Namespace URI to use, can be <c>null</c>.</param>
        /// <returns>Attribute value, otherwise <c>long.MinValue</c>.</returns>
        public static long ReadAttributeInt64(XPathNavigator navigator,
            string name, string namespaceURI)
        {
            // long.MinValue marks a missing attribute, the same sentinel rule as the Int32
            // version.
            long value = long.MinValue;
            if (MoveToAttribute(navigator, name, namespaceURI))
            {
                value = long.Parse(navigator.Value, CultureInfo.InvariantCulture);
                navigator.MoveToParent();
            }
            return value;
        }
        /// <summary>
        /// Reads an attribute as a long value from the navigator.
        /// </summary>
        /// <param name="navigator">The XPathNavigator to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>Attribute value, otherwise <c>long.MinValue</c>.</returns>
        public static long ReadAttributeInt64(XPathNavigator navigator, string name)
        {
            return ReadAttributeInt64(navigator, name, null);
        }
        /// <summary>
        /// Reads an attribute as a Guid value from the reader.
        /// </summary>
        /// <param name="navigator">The XPathNavigator to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <param name="namespaceURI">Namespace URI to use, can be <c>null</c>.</param>
        /// <returns>Attribute value, otherwise <c>Guid.Empty</c>.</returns>
        public static Guid ReadAttributeGuid(XPathNavigator navigator,
            string name, string namespaceURI)
        {
            string value = null;
            // The navigator moves back to the element before parsing. A malformed Guid therefore
            // throws without leaving the navigator on the attribute.
            if (MoveToAttribute(navigator, name, namespaceURI))
            {
                value = navigator.Value;
                navigator.MoveToParent();
            }
            if (value == null)
            {
                return Guid.Empty;
            }
            return new Guid(value);
        }
        /// <summary>
        /// Reads an attribute as a Guid value from the reader.
        /// </summary>
        /// <param name="navigator">The XPathNavigator to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <returns>Attribute value, otherwise <c>Guid.Empty</c>.</returns>
        public static Guid ReadAttributeGuid(XPathNavigator navigator, string name)
        {
            return ReadAttributeGuid(navigator, name, null);
        }
        /// <summary>
        /// Parses the attribute on the specified navigator by enum type.
        /// </summary>
        /// <param name="navigator">The XPathNavigator to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <param name="enumType">The type of enum to create.</param>
        /// <param name="namespaceURI">Namespace URI to use, can be <c>null</c>.</param>
        /// <returns>The enum for the specific value, otherwise <c>null</c>.</returns>
        public static object ParseAttributeEnum(XPathNavigator navigator,
            string name, Type enumType, string namespaceURI)
        {
            if (enumType == null)
            {
                throw new ArgumentNullException("enumType");
            }
            // Reads with the same namespace rule as ReadAttributeString, then parses names
            // ignoring case, like the reader version.
            string value = ReadAttributeString(navigator, name, namespaceURI);
            if (value == null)
            {
                return null;
            }
            return Enum.Parse(enumType, value, true);
        }
        /// <summary>
        /// Parses the attribute on the specified navigator by enum type, where the attribute 
        /// value is a 32-bit signed integer.
        /// </summary>
        /// <param name="navigator">The XPathNavigator to read from.</param>
        /// <param name="name">Attribute name to read.</param>
        /// <param name="enumType">The type of enum to create.</param>
        /// <param name="namespaceURI">Namespace URI to use, can be <c>null</c>.</param>
        /// <returns>The enum for the specific value, otherwise <c>null</c>.</returns>
        public static object ParseAttributeEnumToObject(XPathNavigator navigator,
            string name, Type enumType, string namespaceURI)
        {
            if (enumType == null)
            {
                throw new ArgumentNullException("enumType");
            }
            // A missing attribute gives null, and a non-numeric value throws FormatException from
            // int.Parse.
            int? value = ReadNullableAttributeInt32(navigator, name, namespaceURI);
            if (!value.HasValue)
            {
                return null;
            }
            return Enum.ToObject(enumType, value.Value);
        }

        /// <summary>
        /// <para>
        /// Clones the XPathNavigator, executes the select on the cloned navigator and 
        /// returns the XPathNodeIterator. The canonical use of this method is
        /// where the caller does not want to change the current position of the XPathNavigator.
        /// </para>
        /// <para>
        /// If the XPathExpression contains the result type
        /// XPathResultType.NodeSet, you must use the returned XPathNodeIterator to traverse the nodeset,
        /// returned by the Evaluate method.
        /// </para>
        /// <para>
        /// The new node set contains the nodes that match the supplied XPath expression.
        /// However, certain XPath node set operations can cause document ordering of the node set to be lost. 
        /// The following is a list of the operations that can cause the output node set to lose document order.
        /// </para>
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// Node set functions (for example, the Position property)
        /// lose document order if the expression returns an unsorted node set.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// The Union operator ( | ) loses document order if either of the node sets
        /// passed to this operator is an unordered node set.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// All operations where the output is influenced by the position of a node set item, such as predicates
        /// or a position function, lose document order if the argument is an unordered node set.
        /// </description>
        /// </item>
        /// </list>
        /// </summary>
        /// <param name="navigator">The XPathNavigator to clone and select(execute) from.</param>
        /// <param name="xPathExpression">The required XPath expression string.</param>
        /// <returns>
        /// An XPathNodeIterator containing the node set that matches the specified XPath expression.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// If <i>navigator</i> or <i>xPathExpression</i> is <c>null</c>.
        /// </exception>
        public static XPathNodeIterator XPathNavigatorCloneSelect(XPathNavigator navigator, string xPathExpression)
        {
            if(navigator == null)
            {
                throw new ArgumentNullException("navigator");
            }
            if(xPathExpression == null)
            {
                throw new ArgumentNullException("xPathExpression");
            }
            // Clone the navigator so that the position of the original navigator is not modified.
            XPathNavigator nav = navigator.Clone();
            // The iterator is tied to the clone, so moving through its results never changes the
            // caller's navigator. Select(string) has no namespace manager, so an expression that
            // uses a prefix throws XPathException.
            return nav.Select(xPathExpression);
        }

        #endregion

    }
}
