using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.PartialSerialization;
using System.IO;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    /// <summary>
    ///     <para>Represents a (de)serializer which converts BCM documents into HTTP message bodies suitable for sending to
    ///         the LC Document Service.</para>
    /// </summary>
    public interface IDocumentTransformer
    {
        /// <summary>
        ///     <para>Returns a copy of the provided document, suitable for placing into in the HTTP message body for
        ///         an AddDocument request to the LC Document Service.</para>
        /// </summary>
        string TransformAddRequest(Document document, List<DependencyFile> dependencyFiles, string origin = null);

        /// <summary>
        ///     <para>Returns a copy of the provided document, suitable for placing into in the HTTP message body for
        ///         an UpdateDocument request to the LC Document Service.</para>
        /// </summary>
        string TransformUpdateRequest(Document document);

        /// <summary>
        ///     <para>Accepts a stream from the HTTP message body of an LC Document Service GetDocument response and
        ///         deserializes it into a BCM document.</para>
        /// </summary>
        /// <param name="stream">The stream obtained from the HTTP message body.</param>
        /// <returns>The BCM document.</returns>
        /// <remarks>The HTTP message body is expected to contain JSON because this is automatically handled by
        ///     the existing garletor.ApiClientSdk.Core dependency.</remarks>
        Document TransformGetResponse(Stream stream);

        /// <summary>
        ///     <para>Deserializes a string that represents a document and returns a BCM document.</para>
        /// </summary>
        /// <param name="document">A string that represents a document.</param>
        /// <returns>The BCM document.</returns>
        /// <remarks>The HTTP message body is expected to contain JSON because this is automatically handled by
        ///     the existing garletor.ApiClientSdk.Core dependency.</remarks>
        Document TransformGetResponse(string document);

        /// <summary>
        ///     <para>Accepts a stream from the HTTP message body of an LC Document Service GetDocument response and
        ///         deserializes it into a BCM serializer object.</para>
        /// </summary>
        /// <param name="stream">The stream obtained from the HTTP message body.</param>
        /// <param name="fileSizeLimitForInMemory">If given, defines a file size limit for storing document in memory.</param>
        /// <returns>The serializer object.</returns>
        /// <remarks>The HTTP message body is expected to contain JSON because this is automatically handled by
        ///     the existing garletor.ApiClientSdk.Core dependency.</remarks>
        IPartialBcmSerializer TransformGetResponseToSerializer(Stream stream, int? fileSizeLimitForInMemory = null);

        /// <summary>
        ///     <para>
        ///         Writes <paramref name="document" /> to the <paramref name="target" /> stream as
        ///         suitable for the HTTP message body of an UpdateDocument request to the LC Document Service.
        ///     </para>
        /// </summary>
        void WriteUpdateRequestToStream(Stream target, Document document);

        /// <summary>
        /// <para>
        /// Writes <paramref name="serializer" /> to the <paramref name="target" /> stream as
        /// suitable for the HTTP message body of an UpdateDocument request to the LC Document Service.
        /// </para>
        /// </summary>
        void WriteUpdateRequestToStream(Stream target, IPartialBcmSerializer serializer);
    }
}
