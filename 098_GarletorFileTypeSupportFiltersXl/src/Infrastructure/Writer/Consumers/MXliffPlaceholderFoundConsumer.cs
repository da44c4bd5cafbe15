/*
 * Writes a placeholder tag back to mxliff output. If the tag's properties carry "OriginalTagText"
 * metadata, that stored text is written as is. Otherwise a node is rebuilt from the tag properties
 * by XmlNodeFromMetadataWriterService.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer.Consumers
{
	internal class MXliffPlaceholderFoundConsumer : IConsume<PlaceholderFound>
	{
		private readonly MXliffXmlWriter _writer;
		private readonly XmlNodeFromMetadataWriterService _writerXliff;


		public MXliffPlaceholderFoundConsumer(MXliffXmlWriter mXliffXmlWriter, 
											XmlNodeFromMetadataWriterService xliffXmlWriter)
		{
			_writer = mXliffXmlWriter;
			_writerXliff = xliffXmlWriter;
		}

		public void Consume(PlaceholderFound message)
		{
			var tagProperties = message.Tag.Properties;

			// Checking the key first keeps GetMetaData from being called for a tag that has no
			// stored original text.
			if (tagProperties.MetaDataContainsKey("OriginalTagText"))
			{
				string metadataStringValue = tagProperties.GetMetaData("OriginalTagText");
				_writer.WriteRaw(metadataStringValue);
			}
			else
			{
				_writerXliff.WriteNode(tagProperties);
			}				
		}
	}
}
