/*
 * Writes translated text back into DrawingML as run markup through a MarkupWriter set up
 * beforehand. Setup must run first, because every tag is written with the namespace and writer it
 * stores. Each public write call saves the language and parent run properties in fields. The
 * private helpers then use those fields for every run and line break that call emits. Each run
 * gets a cloned run-properties entity with lang and dirty attributes added, and its text is
 * converted backward before it is written.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Attribute = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Attribute;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings
{
    internal class DrawingTextRunWriter
    {
        private readonly PptxTextConversionService _pptxTextConversionService;
        private readonly FontMappingService _fontMappingService;
        private MarkupWriter _markupWriter;
        private string _drawingMLNamespace;
        private string _language;
        private DrawingRunProperties _runProperties;

        public DrawingTextRunWriter(PptxTextConversionService pptxTextConversionService, FontMappingService fontMappingService)
        {
            _pptxTextConversionService = pptxTextConversionService;
            _fontMappingService = fontMappingService;
        }

        public void Setup(MarkupWriter markupWriter, string drawingMlNamespace)
        {
            _markupWriter = markupWriter;
            _drawingMLNamespace = drawingMlNamespace;
        }

        /// <summary>
        /// Splits the text at each '\n' so every line becomes its own run, with a br element
        /// between lines. For "ab\ncd" the output is r(ab), br, r(cd). For "\n\n" it is two br
        /// elements and no runs, because empty buffers are skipped. A trailing newline leaves no
        /// empty run after the final br.
        /// </summary>
        public void WriteRunsForText(string text, string language, DrawingRunProperties parentRunProperties)
        {
            _language = language;
            _runProperties = parentRunProperties;

            StringBuilder textBuilder = new StringBuilder();

            foreach (char c in text)
            {
                if (c == '\n')
                {
                    ExtractTextFromBuilder(textBuilder);
                    WriteNewLine();
                    continue;
                }

                textBuilder.Append(c);
            }

            ExtractTextFromBuilder(textBuilder);
        }

        /// <summary>
        /// Writes the whole text as a single run with no newline splitting. Any '\n' stays inside
        /// the run text.
        /// </summary>
        public void WriteTextRun(string text, string language, DrawingRunProperties parentRunProperties)
        {
            _language = language;
            _runProperties = parentRunProperties;

            WriteTextRun(text);
        }

        /// <summary>
        /// The br element carries its own run properties, so a line break takes the same formatting
        /// as the runs around it.
        /// </summary>
        private void WriteNewLine()
        {
            WriteStartTag("br");

            WriteRunProperties();

            WriteEndTag("br");
        }

        private void ExtractTextFromBuilder(StringBuilder textBuilder)
        {
            if(textBuilder.Length > 0)
            {
                WriteTextRun(textBuilder.ToString());
                textBuilder.Clear();
            }
        }

        private void WriteTextRun(string text)
        {
            WriteStartTag("r");

            WriteRunProperties();

            WriteStartTag("t");

            string convertedText = _pptxTextConversionService.ConvertBackward(text);

            _markupWriter.Write(convertedText);

            WriteEndTag("t");

            WriteEndTag("r");
        }

        /// <summary>
        /// When the parent properties are empty, they are replaced by a default self-closing rPr.
        /// The replacement is stored in the field, so later runs and breaks in the same call reuse
        /// it. The entity is cloned before the lang and dirty attributes are inserted, which keeps
        /// the stored properties unchanged between runs. The closing rPr tag is written only for a
        /// non-empty, non-self-closing entity, because a self-closing tag already ends itself.
        /// </summary>
        private void WriteRunProperties()
        {
            if (_runProperties.IsEmpty)
            {
                _runProperties = BuildDefaultTargetRunProperties();
            }

            Entity runPropertiesEntity = _runProperties.RunPropertiesEntity.Clone();
            SetTargetRunPropertiesAttributes(runPropertiesEntity.Attributes);
            _markupWriter.WriteEntity(runPropertiesEntity, _drawingMLNamespace);

            _fontMappingService.UpdateFontMapping(_runProperties.DrawingFont);
            _markupWriter.Write(_runProperties.GetAllInnerEntitiesTagContent());

            if (!_runProperties.IsEmpty && !runPropertiesEntity.IsEmptyTag())
            {
                WriteEndTag("rPr");
            }
        }

        private static DrawingRunProperties BuildDefaultTargetRunProperties()
        {
            DrawingRunProperties defaultRunProperties = new DrawingRunProperties();

            EntityBuilder entityBuilder = new EntityBuilder();

            defaultRunProperties.RunPropertiesEntity = entityBuilder.EmptyTag("rPr").Build();

            return defaultRunProperties;
        }

        /// <summary>
        /// Both attributes are inserted at index 0, so the final order is lang, then dirty, then
        /// the attributes the entity already had.
        /// </summary>
        private void SetTargetRunPropertiesAttributes(List<Attribute> attributes)
        {
            Attribute dirtySpellingAttribute = Attribute.Boolean("dirty", true, true);
            attributes.Insert(0, dirtySpellingAttribute);

            Attribute languageAttribute = new Attribute("lang", _language);
            attributes.Insert(0, languageAttribute);
        }

        private void WriteStartTag(string localName)
        {
            _markupWriter.WriteStartTag(localName, _drawingMLNamespace);
        }

        private void WriteEndTag(string localName)
        {
            _markupWriter.WriteEndTag(localName, _drawingMLNamespace);
        }
    }
}
