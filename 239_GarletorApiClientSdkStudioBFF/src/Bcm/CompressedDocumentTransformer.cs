/*
 * Implements the document transformer contract by applying gzip on top of JSON. Add requests
 * compress the serialized document into a string and wrap it, with its name, origin and dependency
 * files, in a DocumentFile envelope that stays plain JSON. Update requests are either a compressed
 * string or a gzip stream written to a caller's stream. Responses are read by decompressing the
 * stream or string before deserializing. Stream ownership differs by method: TransformGetResponse
 * leaves its input open, while the serializer path and both stream writers dispose the stream they
 * are given.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.PartialSerialization;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using DependencyFile = Garletor.Core.Bcm.BcmModel.DependencyFile;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    /// <summary>
    /// Implementation of IDocumentTransformer that uses Gzip compression/decompression.
    /// </summary>
    internal class CompressedDocumentTransformer : IDocumentTransformer
    {
        public string TransformAddRequest(Document document, List<DependencyFile> dependencyFiles, string origin = null)
        {
            var doc = JsonConvert.SerializeObject(document);
            doc = StringCompressor.Compress(doc);
            var df = new DocumentFile
            {
                Id = document.Id,
                DocJson = doc,
                Properties = new DocumentProperties
                {
                    FileName = document.Name,
                    Origin = origin
                },
                DependencyFiles = dependencyFiles
            };

            return JsonConvert.SerializeObject(df);
        }

        public string TransformUpdateRequest(Document document)
        {
            var doc = JsonConvert.SerializeObject(document);
            return StringCompressor.Compress(doc);
        }

        public Document TransformGetResponse(Stream stream)
        {
            // The stream is left open; only the decompressing wrapper is disposed.
            using (var dzipStream = new GZipStream(stream, CompressionMode.Decompress, leaveOpen: true))
            {
                // leaveStreamOpen is true so the deserializer does not dispose the gzip wrapper;
                // the enclosing using does that.
                return StreamJsonSerializer.DeserializeStream<Document>(dzipStream, leaveStreamOpen: true);
            }
        }

        public Document TransformGetResponse(string document)
        {
            return Document.DeserializeFromString(StringCompressor.Decompress(document), false);
        }

        public IPartialBcmSerializer TransformGetResponseToSerializer(Stream stream, int? fileSizeLimitForInMemory)
        {
            var factory = new PartialBcmSerializerFactory();
            if (fileSizeLimitForInMemory.HasValue)
            {
                factory.FileSizeLimitInMBForInMemory = fileSizeLimitForInMemory.Value;
            }
            // Disposing this wrapper on return also closes the input stream, since leaveOpen is
            // not set.
            using (var dzipStream = new GZipStream(stream, CompressionMode.Decompress))
            {
                return factory.CreateSerializer(dzipStream, false);
            }
        }

        public void WriteUpdateRequestToStream(Stream target, Document document)
        {
            WriteUpdateRequestImpl(target, (writer) => WriteDocumentContent(document, writer));
        }

        public void WriteUpdateRequestToStream(Stream target, IPartialBcmSerializer serializer)
        {
            // Passes the SaveAsJson overload that takes a StreamWriter, so the serializer writes
            // through the gzip writer.
            WriteUpdateRequestImpl(target, serializer.SaveAsJson);
        }

        private static void WriteUpdateRequestImpl(Stream target, System.Action<StreamWriter> writeDocumentContent)
        {
            // The target is disposed only after the gzip stream, opened with leaveOpen, has been
            // disposed and has written its trailer, so the compressed data is complete before the
            // target closes.
            using (target)
            {
                WriteCompressedFileContentToTarget(writeDocumentContent, target);
            }
        }

        private static void WriteDocumentContent(Document document, StreamWriter streamWriter)
        {
            using (var jsonTextWriter = new JsonTextWriter(streamWriter))
            {
                // Uses the shared compact serializer settings rather than the JsonConvert defaults
                // that the string-returning methods use.
                var jsonSerializer = SerializedRequestContentBuilder.CreateJsonSerializer();
                jsonSerializer.Serialize(jsonTextWriter, document);
            }
        }

        private static void WriteCompressedFileContentToTarget(System.Action<StreamWriter> writeDocumentContent, Stream target)
        {
            using (var gZipStream = new GZipStream(target, CompressionMode.Compress, leaveOpen: true))
            {
                using (var gZipStreamWriter = new StreamWriter(gZipStream))
                {
                    writeDocumentContent(gZipStreamWriter);
                }
            }
        }
    }
}
