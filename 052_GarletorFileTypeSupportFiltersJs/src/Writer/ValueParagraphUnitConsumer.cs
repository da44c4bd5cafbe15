/*
 * Turns a paragraph unit into text and writes it into the JSON at the path stored in the unit's
 * context metadata. The visitor first gathers text from the target or the source side, chosen by
 * the output file's content restriction. That text is then read and the visitor cleared. Finally
 * the JsonTokenUpdater receives the path and the text.
 */
using Garletor.FileTypeSupport.Filters.Json.Parser;
using Garletor.FileTypeSupport.Filters.Json.Infrastructure;
using Garletor.FileTypeSupport.Filters.Json.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.FileTypeSupport.Filters.Json.Writer
{
    internal class ValueParagraphUnitConsumer : IParagraphUnitConsumer
    {
        /// <summary>
        /// A factory rather than a value, so the output properties are read on each Consume call,
        /// not at construction.
        /// </summary>
        private readonly Func<INativeOutputFileProperties> _nativeOutputFileProperties;
        private readonly IParagraphUnitVisitor _paragraphUnitVisitor;
        private readonly JsonTokenUpdater _jsonTokenUpdater;

        public ValueParagraphUnitConsumer(IParagraphUnitVisitor paragraphUnitVisitor, Func<INativeOutputFileProperties> nativeOutputFileProperties,
            JsonTokenUpdater jsonTokenUpdater)
        {
            _paragraphUnitVisitor = paragraphUnitVisitor;
            _nativeOutputFileProperties = nativeOutputFileProperties;
            _jsonTokenUpdater = jsonTokenUpdater;
        }

        public void Consume(IParagraphUnit paragraphUnit)
        {            
            VisitMarkUpDataElements(paragraphUnit);

            var translatedSegment = GetTargetContent();

            var json = paragraphUnit.GetDefaultContextMetadata(ParagraphUnitTokenConsumer.JsonPathMetadataKey);

            _jsonTokenUpdater.UpdateJson(json, translatedSegment);
        }

        private void VisitMarkUpDataElements(IParagraphUnit paragraphUnit)
        {
            var visitContent = _nativeOutputFileProperties().ContentRestriction == ContentRestriction.Target ?
                paragraphUnit.Target : paragraphUnit.Source;
            foreach (var markupData in visitContent)
            {
                markupData.AcceptVisitor(_paragraphUnitVisitor);
            }            
        }

        private string GetTargetContent()
        {
            var translatedSegment = _paragraphUnitVisitor.Text;
            // The same visitor instance is reused on every Consume call, so clearing here keeps
            // one paragraph's text out of the next.
            _paragraphUnitVisitor.ClearText();
            return translatedSegment;
        }       
    }
}
