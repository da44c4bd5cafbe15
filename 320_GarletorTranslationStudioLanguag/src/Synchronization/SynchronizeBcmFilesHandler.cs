/*
 * Copies identifiers and details from an original BCM document on disk into a newly produced BCM
 * document. Both documents become partial serializers through the same transformer: one reads the
 * file stream, the other reads the new document serialized to an in-memory JSON stream.
 * BcmDocumentDetailsCopier copies from the original into the new serializer, which is then written
 * to JSON and deserialized into a new Document.
 */
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Bcm;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.PartialSerialization;

namespace Garletor.TranslationStudio.LanguageCloud.Synchronization
{
	public class SynchronizeBcmFilesHandler : ISynchronizeBcmFilesHandler
	{
		public Document SynchronizeIds(string originalBcmDocumentPath, Document newBcmDocument)
		{
			var transformer = new DocumentTransformerFactory().GetDocumentTransformer(false);
			var originalDocumentSerializer = GetPartialBcmSerializerFromFile(originalBcmDocumentPath, transformer);
			var newDocumentSerializer = GetPartialBcmSerializerFromBcmDocument(transformer, newBcmDocument);
			BcmDocumentDetailsCopier.CheckAndCopyDetails(originalDocumentSerializer, newDocumentSerializer);
			var bcmDocumentJson = GetJsonFromPartialSerializer(newDocumentSerializer);
			// JSON nested deeper than 200 levels throws during this deserialization.
			return JsonConvert.DeserializeObject<Document>(bcmDocumentJson, new JsonSerializerSettings { MaxDepth = 200 });
		}

		private static string GetJsonFromPartialSerializer(IPartialBcmSerializer newDocumetSerializer)
		{
			var sb = new StringBuilder();
			// The writer fills sb and is flushed before disposal, so sb holds the complete JSON
			// when it is read.
			using (TextWriter writer = new StringWriter(sb))
			{
				newDocumetSerializer.SaveAsJson(writer);
				writer.Flush();
			}

			return sb.ToString();
		}

		private static IPartialBcmSerializer GetPartialBcmSerializerFromBcmDocument(
			IDocumentTransformer transformer,
			Document newBcmDocument)
		{
			var jsonSerializer = new JsonSerializer();
			using (var stream = new MemoryStream())
			{
				using (var sw = new StreamWriter(stream))
				{
					jsonSerializer.Serialize(sw, newBcmDocument);
					// Flushing pushes the buffered JSON into the memory stream, and the seek
					// rewinds it. Without the rewind, the transformer would start reading at the
					// end and see no content.
					sw.Flush();
					stream.Seek(0, SeekOrigin.Begin);
					// The memory stream is disposed as soon as this returns, so the transformer
					// must finish reading first.
					return transformer.TransformGetResponseToSerializer(stream);
				}
			}
		}

		private static IPartialBcmSerializer GetPartialBcmSerializerFromFile(string originalBcmDocumentPath, IDocumentTransformer transformer)
		{
			// The transformer finishes reading before the stream is disposed.
			using (var fileStream = new FileStream(originalBcmDocumentPath, FileMode.Open, FileAccess.Read))
			{
				return transformer.TransformGetResponseToSerializer(fileStream);
			}
		}
	}
}
