/*
 * Plain property holders for objects supplied at run time, with one set for the parser and one for
 * the writer.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Bootstrap
{
	internal class GlobalInstancesContainerForParser
	{
		public IDocumentItemFactory ItemFactory { get; set; }
		public IBilingualContentMessageReporter MessageReporter { get; set; }
		public IBilingualContentHandler Output { get; set; }
		public IPropertiesFactory PropertiesFactory { get; set; }
		public IProgressReporter ProgressReporter { get; set; }
	}

	/// <summary>
	/// The writer module registers one of these per container and resolves its three properties
	/// from it, so the setters must run first.
	/// </summary>
	internal class GlobalInstancesContainerForWriter
	{
		public IBilingualContentMessageReporter MessageReporter { get; set; }
		public INativeOutputFileProperties OutputFileProperties { get; set; }
		public TextWriter TextWriter { get; set; }
	}
}
