using System.Linq;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Writer
{
    /// <summary>
    /// Writes the markers of a translated paragraph into the current shape's text: the rows of character and
    /// paragraph properties the text that follows takes. A row of character properties the shape inherits (from its
    /// master or a style) is given to the shape itself with the target language, so that its translation is marked
    /// with its language.
    /// </summary>
    internal class ShapeWriterService
    {
        private readonly WriterContext _writerContext;
        private readonly FormattingPropertiesService _formattingPropertiesService;
        private readonly FormattingPropertiesWriterService _formattingPropertiesWriterService;

        public ShapeWriterService(WriterContext writerContext, FormattingPropertiesService formattingPropertiesService,
            FormattingPropertiesWriterService formattingPropertiesWriterService)
        {
            _writerContext = writerContext;
            _formattingPropertiesService = formattingPropertiesService;
            _formattingPropertiesWriterService = formattingPropertiesWriterService;
        }

        public void AddCharacterProperties(int characterPropertiesId)
        {
            var shape = _writerContext.CurrentShape;
            if (shape.Chars.GetChar(characterPropertiesId) == null &&
                _formattingPropertiesService.GetInheritedCharacterPropertiesElement(shape, null, characterPropertiesId) != null)
            {
                _formattingPropertiesWriterService.SetLastCharacterProperties(characterPropertiesId);
            }

            shape.Text.Value.Add(new Cp(characterPropertiesId));
        }

        public void AddParagraphProperties(int paragraphPropertiesId)
        {
            _writerContext.CurrentShape.Text.Value.Add(new Pp(paragraphPropertiesId));
        }

        /// <summary>
        /// Gives the shape the inherited rows its translation took (one of each index).
        /// </summary>
        public void AddInheritedCharacterPropertiesToShape()
        {
            var shape = _writerContext.CurrentShape;
            foreach (var characterProperties in _writerContext.PreservedCharacterProperties.ToList())
            {
                if (shape.Chars.GetChar(characterProperties.IX) == null)
                {
                    shape.Chars.Add(characterProperties);
                }
            }
        }
    }
}
