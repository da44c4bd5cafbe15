/*
 * Renames Visio masters with translated text. Only paragraph units whose default context carries
 * the master-id metadata key and whose source is non-empty are accepted. For each, the active
 * paragraph's text is extracted, the stored id is parsed, and the matching master in the writer
 * context's current diagram takes that text as its name. CurrentDiagram must be set before these
 * messages arrive.
 */
using System.Globalization;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
	internal class MasterNameParagraphUnitConsumer : Consumer<ParagraphUnitFound>
	{
		private readonly WriterContext _writerContext;
		private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;


		public MasterNameParagraphUnitConsumer(WriterContext writerContext, ParagraphUnitTextExtractor paragraphUnitTextExtractor ) 
		{
		
			_writerContext = writerContext;
		    _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
		}

		// master consumer
		protected override bool CanConsume(ParagraphUnitFound message)
		{
			var containsMetadata = message.ParagraphUnit.DefaultContextContainsMetadata(MetadataConstants.MasterIdForNameMetadataKey);
			// Units with empty source text are not consumed, so those masters keep their existing
			// names.
			return containsMetadata && !string.IsNullOrEmpty( message.ParagraphUnit.Source.ToString()); 
		}

		protected override void Consume(ParagraphUnitFound message)
		{
			
		   var paragraphUnit = message.ParagraphUnit;
		   var text = _paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit);
		   var paragraphUnitIndex = paragraphUnit.GetDefaultContextMetadata(MetadataConstants.MasterIdForNameMetadataKey);
		   // The metadata must be a plain integer such as "3", read the same in every culture; any
		   // other value throws FormatException here.
		   var masterId = int.Parse(paragraphUnitIndex, NumberStyles.Integer, CultureInfo.InvariantCulture);

		   var master = _writerContext.CurrentDiagram.Masters.GetMaster(masterId);
		  
			// When the lookup yields null for this id, the unit is dropped and nothing is renamed.
			if (master != null)
			 {
				master.Name = text;
			 }
		}
	}
}
