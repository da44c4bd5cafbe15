/*
 * Implements the document transformer contract without compression. Documents go out as JSON
 * strings or as JSON written straight to a stream, and come back by deserializing a stream or a
 * string. The add request embeds the document JSON as a string inside a DocumentFile envelope, so
 * the document is serialized twice. The response readers and the document stream writer close the
 * stream they receive.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.PartialSerialization;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DependencyFile = Garletor.ApiClientSdk.StudioBFF.Models.DependencyFile;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    public class DocumentTransformer : IDocumentTransformer
    {
        /// <summary>
        /// The parameter names the Core DependencyFile in full because the alias in this file
        /// points DependencyFile at the Models type.
        /// </summary>
        public string TransformAddRequest(Document document, List<Garletor.Core.Bcm.BcmModel.DependencyFile> dependencyFiles, string origin = null)
        {
            var doc = JsonConvert.SerializeObject(document);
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
            return JsonConvert.SerializeObject(document);
        }

        public Document TransformGetResponse(Stream stream)
        {
            try
            {
                return StreamJsonSerializer.DeserializeStream<Document>(stream, leaveStreamOpen: false);
            }
            finally
            {
                // Closes the stream even when deserialization throws.
                stream.Close();
            }
        }

        public Document TransformGetResponse(string document)
        {
            return Document.DeserializeFromString(document, false);
        }

        public IPartialBcmSerializer TransformGetResponseToSerializer(Stream stream, int? fileSizeLimitForInMemory)
        {
            var factory = new PartialBcmSerializerFactory();
            if (fileSizeLimitForInMemory.HasValue)
            {
                factory.FileSizeLimitInMBForInMemory = fileSizeLimitForInMemory.Value;
            }
            using (stream)
            {
                return factory.CreateSerializer(stream, false);
            }
        }

        public void WriteUpdateRequestToStream(Stream target, Document document)
        {
            // Writes UTF-8 without a byte order mark, and disposing the writer also closes target.
            using (var textWriter = new StreamWriter(target, new UTF8Encoding(false), bufferSize: 10 * 1024))
            using (var jsonWriter = new JsonTextWriter(textWriter){ Formatting = Formatting.None })
            {
                var serializer = SerializedRequestContentBuilder.CreateJsonSerializer();
                serializer.Serialize(jsonWriter, document);
            }
        }

        public void WriteUpdateRequestToStream(Stream target, IPartialBcmSerializer serializer)
        {
            // Writes straight to target without a writer of its own, so this method does not close
            // target itself.
            serializer.SaveAsJson(target);
        }
    }
}
