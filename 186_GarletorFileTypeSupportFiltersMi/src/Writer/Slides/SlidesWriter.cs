/*
 * Drives the writing of slide parts. It hands the target of each slide relationship recorded in
 * PowerPointWriterContext to DrawingTextFileWriter, together with the slide dispatcher
 * configuration.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides
{
	internal class SlidesWriter : IArchivePartWriter
	{
		private readonly PowerPointWriterContext _powerPointWriterContext;
		private readonly SlideDispatcherConfiguration _dispatcherConfiguration;
		private readonly DrawingTextFileWriter _drawingTextFileWriter;

		public SlidesWriter(PowerPointWriterContext powerPointWriterContext, SlideDispatcherConfiguration dispatcherConfiguration, DrawingTextFileWriter drawingTextFileWriter)
		{
			_powerPointWriterContext = powerPointWriterContext;
			_dispatcherConfiguration = dispatcherConfiguration;
			_drawingTextFileWriter = drawingTextFileWriter;
		}

		public void Execute()
		{
			// Select is lazy, so SlideRelationships is read only when WriteFiles enumerates the
			// targets. An empty relationship list passes an empty sequence.
			_drawingTextFileWriter.WriteFiles(_powerPointWriterContext.SlideRelationships.Select(r => r.Target), _dispatcherConfiguration);
		}
	}
}
