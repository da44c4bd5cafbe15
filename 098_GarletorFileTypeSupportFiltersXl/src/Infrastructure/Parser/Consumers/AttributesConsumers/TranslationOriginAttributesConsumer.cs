/*
 * Reads the gross score and translation origin attributes into the unit attribute context for the
 * markup builder.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders.BuilderContext;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Consumers.AttributesConsumers
{
    internal class TranslationOriginAttributesConsumer : IConsume<XmlNodeAttributeParsed>
    {
        private readonly TranslationUnitAttributesContext _context;

        public TranslationOriginAttributesConsumer(TranslationUnitAttributesContext context)
        {
            _context = context;
        }

        public void Consume(XmlNodeAttributeParsed message)
        {
            if(message.Name=="m:gross-score")
            {
                // The value is parsed with the invariant culture and scaled by 100. Convert.ToByte
                // rounds to the nearest integer, so "0.85" becomes 85 and "1" becomes 100. Values
                // above 2.55 or below zero throw an OverflowException, and non-numeric text throws
                // a FormatException.
                _context.GrossScore = Convert.ToByte((Convert.ToDouble(message.Value,CultureInfo.InvariantCulture.NumberFormat) * 100));
                return;
            }

            // A null value leaves the previously stored origin type in place.
            if (message.Name == "m:trans-origin" && message.Value != null)
            {
                _context.TranslationOriginType = message.Value;
            }
        }

        


    }
}
