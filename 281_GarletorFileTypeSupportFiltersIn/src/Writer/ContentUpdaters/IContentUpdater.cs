/*
 * Contract for updaters that accept a list of writer parts and update content from a tag parser.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer.ContentUpdaters
{
	public interface IContentUpdater
	{
		void AddWriterParts(IList<WriterPart> parts);
		void UpdateContent(ITagParser tagParser);
	}
}
