/*
 * Writes the equation markup stored under the MathEquation metadata key of a placeholder,
 * unchanged, to the writer the factory returns.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer
{
    internal class EquationPlaceholderConsumer
    {
        private readonly Func<TextWriter> _writerFactory;

        public EquationPlaceholderConsumer(Func<TextWriter> writerFactory)
        {
            _writerFactory = writerFactory;
        }

        public virtual void Consume(IPlaceholderTag placeholder)
        {
            string equationXml = ((IMetaDataContainer)placeholder.Properties).GetMetaData("MathEquation");

            // The factory is called for each placeholder, so output goes to whichever writer it
            // returns at that moment.
            var textWriter = _writerFactory();
            textWriter.Write(equationXml);
        }
    }
}
