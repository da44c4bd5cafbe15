/*
 * Builds the character formatting used when writing text into the writer context's current shape.
 * It looks up the properties by id, fills in every property through FormattingPropertiesService,
 * then sets the target language on the result.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Writer
{
    internal class FormattingPropertiesWriterService
    {
        private readonly WriterContext _writerContext;
        private readonly FormattingPropertiesService _formattingPropertiesService;

        public FormattingPropertiesWriterService(WriterContext writerContext, FormattingPropertiesService formattingPropertiesService)
        {
            _writerContext = writerContext;
            _formattingPropertiesService = formattingPropertiesService;
        }

        public void SetLastCharacterProperties(int charId)
        {
            // The clone is stored, so the stacked copy is a separate object from the one the
            // lookup returned.
            var cp = (Char)GetCharacterPropertiesElement(charId).Clone();
            _writerContext.PreserveCharacterPropertiesIntoStack(cp);
        }

        public Char GetCharacterPropertiesElement(int cpId)
        {
            return GetCharacterPropertiesElement(_writerContext.CurrentShape, cpId);
        }

        private Char GetCharacterPropertiesElement(Shape currentShape, int cpId)
        {
            // Properties the writer context holds for this id take precedence; the shape's
            // inherited element is used only when that lookup returns null.
            var ret = _writerContext.GetCharacterPropertiesBy(cpId) ??
                      _formattingPropertiesService.GetInheritedCharacterPropertiesElement(currentShape, null, cpId);

            ret = _formattingPropertiesService.GetCharacterPropertiesWithAllPropertiesPopulated(currentShape, ret);

            SetLanguageId(ret);

            return ret;
        }

        private void SetLanguageId(Char characterPropertiesElement)
        {
            // Overwrites any language the source formatting carried, so written runs carry the
            // target culture's LCID.
            characterPropertiesElement.LangID.Value = _writerContext.TargetLanguageCultureInfo.LCID;
        }
    }
}
