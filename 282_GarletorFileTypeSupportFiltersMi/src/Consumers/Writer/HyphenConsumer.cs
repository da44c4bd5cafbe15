/*
 * Writes hyphen placeholders as a Word run. The run holds an opening w:r, the current formatting,
 * then, for each metadata entry whose key is in HyphenTags, the stored markup taken from that
 * tag's tuple, and finally the closing w:r. Placeholders in diagram paragraphs, and placeholders
 * with no matching metadata, produce no output.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Writer
{
    internal class HyphenConsumer
    {
        private readonly Func<System.IO.TextWriter> _writerFactory;
        private readonly FormattingService _formattingService;

        public HyphenConsumer(Func<System.IO.TextWriter> writerFactory, FormattingService formattingService)
        {
            _writerFactory = writerFactory;
            _formattingService = formattingService;
        }

        public virtual void Consume(IPlaceholderTag placeholder)
        {
            if (!CanConsume(placeholder))
            {
                return;
            }
            // Several matching keys produce several elements inside one run, in metadata
            // enumeration order.
            var specialCharsMetaDataValues = placeholder.Properties.MetaData.Where(meta=> SpecialCharactersConstants.HyphenTags.ContainsKey(meta.Key)).ToList();

            if (specialCharsMetaDataValues.Count == 0)
            {
                return;
            }

            var xmlWriter = _writerFactory();
            xmlWriter.Write("<w:r>");
            // The formatting is fetched once and placed before all the hyphen elements, so they
            // all share the same run properties.
            xmlWriter.Write(_formattingService.GetFormattingIfExist(false));
            foreach (var metaData in specialCharsMetaDataValues)
            {
                xmlWriter.Write(SpecialCharactersConstants.HyphenTags[metaData.Key].Item3);
            }
            xmlWriter.Write("</w:r>");
        } 

        /// <summary>
        /// Consumption is refused only when the parent paragraph has a diagram paragraph parent.
        /// </summary>
        private bool CanConsume(IAbstractMarkupData placeholder)
        {
            var parentParagraph = placeholder.ParentParagraph;
            var isDiagramParagraphParent = parentParagraph.HasDiagramParagraphParent();
            var canConsume = !isDiagramParagraphParent;
            return canConsume;
        }
    }
}
