/*
 * Writes auto-cloned paired tags by passing each tag's display text to the format's XML writer.
 * Everything else is left to the base strategy.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.AutoCloning;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.AutoCloning
{
    internal class AutoClonedMXliffTagWriterStrategy : AutoClonedTagWriterStrategy
    {
        private readonly MXliffXmlWriter _mXliffXmlWriter;


        public AutoClonedMXliffTagWriterStrategy(XmlNodeFromMetadataWriterService writer, 
                                                 MarkupDataEventsPublisher eventsPublisher, 
                                                 CDataWriter cDataWriter, 
                                                 WriterProcessingContext context, 
                                                 MXliffXmlWriter mXliffXmlWriter) 
                                                 : base(writer, eventsPublisher, cDataWriter, context)
        {
            _mXliffXmlWriter = mXliffXmlWriter;
        }

        /// <summary>
        /// Only the display text reaches the writer. For pairs built by MXliffMarkupTagBuilder from
        /// a {x1&gt; marker, that text is x1; for formatting pairs it is cf.
        /// </summary>
        protected override void WriteStartTag(ITagPair tagPair)
        {
            _mXliffXmlWriter.WriteStartTag(tagPair.TagProperties.DisplayText);
        }

        protected override void WriteEndTag(ITagPair tagPair)
        {
            _mXliffXmlWriter.WriteEndTag(tagPair.TagProperties.DisplayText);
        }
    }
}
