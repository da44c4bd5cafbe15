using System.IO;
using Garletor.ApiClientSdk.StudioBFF.Bcm;
using Garletor.Core.Bcm.BcmModel;
using Xunit;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// The cloud back-end client's (239) document transformers, which turn a BCM document into a request body and a
	/// response body back into the document.
	/// </summary>
	public class StudioBffDocumentTransformerTests
	{
		[Fact]
		public void The_compressing_transformer_reads_back_the_document_body_it_writes()
		{
			var transformer = new DocumentTransformerFactory().GetDocumentTransformer(true);
			var body = new MemoryStream();
			transformer.WriteUpdateRequestToStream(body, new Document { Id = "doc-1", Name = "Manual.docx" });

			var document = transformer.TransformGetResponse(new MemoryStream(body.ToArray()));

			Assert.Equal("doc-1", document.Id);
			Assert.Equal("Manual.docx", document.Name);
		}
	}
}
