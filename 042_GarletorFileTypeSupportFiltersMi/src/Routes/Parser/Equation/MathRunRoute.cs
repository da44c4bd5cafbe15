/*
 * Turns each math run into its own paragraph unit. The m:r start tag records the run position and
 * makes a new unit the current container of EquationContext, and text routes fill that container.
 * The m:r end tag stamps run properties and positions on the unit, stores it and adds it to the
 * parser's subparagraph units. The equation context is cleared after every run end, whether or not
 * a unit was kept.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation
{
    internal class MathRunRoute : IRoute<Entity>
    {
        private readonly EquationContext _equationContext;
        private readonly MathTranslatableTextService _mathTranslService;
        private readonly DocxParserContext _docxParserContext;


        public MathRunRoute(
            EquationContext equationContext,
            MathTranslatableTextService mathTranslatableTextService,
            DocxParserContext docxParserContext)
        {
            _equationContext = equationContext;
            _mathTranslService = mathTranslatableTextService;
            _docxParserContext = docxParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "m:r";
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _equationContext.RunStartsAt = entity.Position;
                _equationContext.MathTextParagraph = _mathTranslService.CreateParagraphUnit();
                _equationContext.SetParagraphAsCurrentContainer();
            }
            if (entity.IsEndTag())
            {
                // A run that received no content produces no unit; for example, a run holding only
                // "=", which MathTextRoute skips.
                if (_equationContext.MathTextParagraph != null
                    && _equationContext.CurrentContainer.Any())
                {
                    SetRunProperties();
                    SetLocationDetails(entity);
                    _equationContext.StoreParagarphUnitForLaterProcessing(entity);
                    _docxParserContext.SubparagraphUnits.Add(_equationContext.MathTextParagraph);
                }
                _equationContext.ClearAfterEachRun();
            }
        }

        private void SetRunProperties()
        {
            // Run properties collected during the run are stored as the unit's RunProperties
            // metadata string.
            var runProperties = _equationContext.RunProperties.CollectTagContent();
            _equationContext.MathTextParagraph.SetDefaultContextMetadata("RunProperties", runProperties);
        }
        private void SetLocationDetails(Entity entity)
        {
            // StartsAt comes from the position recorded at the start tag and EndsAt from the end
            // tag; a run from position 10 to 42 gets "10" and "42".
            _equationContext.MathTextParagraph.SetDefaultContextMetadata("StartsAt", _equationContext.RunStartsAt.ToString());
            _equationContext.MathTextParagraph.SetDefaultContextMetadata("EndsAt", entity.Position.ToString());
        }
    }
}
