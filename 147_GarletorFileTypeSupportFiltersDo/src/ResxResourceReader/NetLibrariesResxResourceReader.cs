using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.ResxResourceReader.MappedEntities;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using ICSharpCode.Decompiler.Util;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.ResxResourceReader
{
    /// <summary>
    /// Reads the entries of a compiled .resources stream without loading the types its objects are made of: strings
    /// and other plain values come as they are, the sizes and locations of controls as <see cref="MappedSize"/> and
    /// <see cref="MappedPoint"/>, and any other object as the decompiler's serialized object. It can be enumerated
    /// more than once.
    /// </summary>
    internal sealed class NetLibrariesResxResourceReader : IEnumerable<KeyValuePair<string, object>>, IDisposable
    {
        /// <summary>
        /// Compared as a prefix plus a comma, so the assembly-qualified name matches while a name
        /// such as "System.Drawing.SizeF, ..." does not.
        /// </summary>
        private const string SizeTypeName = "System.Drawing.Size";
        private const string PointTypeName = "System.Drawing.Point";

        private readonly ResourcesFile _resourcesFile;
        private readonly IBilingualContentMessageReporter _messageReporter;

        public NetLibrariesResxResourceReader(Stream resourceStream, IBilingualContentMessageReporter messageReporter)
        {
            // With leaveOpen false, disposing the resources file also closes the stream, so the
            // reader owns the stream it is given.
            _resourcesFile = new ResourcesFile(resourceStream, false);
            _messageReporter = messageReporter;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            foreach (var entry in _resourcesFile)
            {
                yield return new KeyValuePair<string, object>(entry.Key, Map(entry.Key, entry.Value));
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Takes the key only so that a warning can name the entry it is about.
        /// </summary>
        private object Map(string key, object value)
        {
            // Plain values, and serialized objects with no type name, pass through untouched.
            if (!(value is ResourceSerializedObject serializedObject) || serializedObject.TypeName == null)
            {
                return value;
            }

            var isSize = serializedObject.TypeName.StartsWith(SizeTypeName + ",", StringComparison.Ordinal);
            var isPoint = serializedObject.TypeName.StartsWith(PointTypeName + ",", StringComparison.Ordinal);
            if (!isSize && !isPoint)
            {
                return value;
            }

            try
            {
                using (var stream = serializedObject.GetStream())
                {
                    // If the stream yields anything other than a Size or a Point, control falls
                    // through to return the serialized object.
                    var deserialized = new BinaryFormatter().Deserialize(stream);
                    if (deserialized is System.Drawing.Size size)
                    {
                        return new MappedSize(size.Width, size.Height);
                    }
                    if (deserialized is System.Drawing.Point point)
                    {
                        return new MappedPoint(point.X, point.Y);
                    }
                }
            }
            catch (Exception exception) when (exception is System.Runtime.Serialization.SerializationException || exception is InvalidCastException)
            {
                // The reporter may be null. The entry key serves as both the message origin and
                // its location.
                _messageReporter?.ReportMessage(this, key, ErrorLevel.Warning, exception.Message, key);
            }

            // Reached both after a caught failure and when the deserialized type matched neither
            // check.
            return value;
        }

        public void Dispose()
        {
            // Closes the underlying stream as well, because it was not left open.
            _resourcesFile.Dispose();
        }
    }
}
