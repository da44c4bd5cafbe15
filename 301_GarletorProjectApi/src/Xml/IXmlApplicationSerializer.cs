using System;
using System.IO;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.Xml
{
    /// <summary>
    /// Defines a service interface for exchanging model data
    /// for a given task.
    /// </summary>
    public interface IXmlApplicationSerializer
    {
        /// <summary>
        /// Serializes the supplied Studio object instance to the supplied stream.
        /// </summary>
        /// <param name="stream">Stream to write document to</param>
        /// <param name="o">Object to serialize</param>
        void Serialize(Stream stream, object o);

        /// <summary>
        /// Deserializes the first instance found in the supplied stream
        /// into a Studio object.
        /// </summary>
        /// <param name="stream">Containing Studio XML</param>
        /// <returns>Studio object instance</returns>
        object Deserialize(Stream stream);
    }
}
