/*
 * Writes a MathFullForm entity with its translatable strings replaced by their translations. For a
 * MathFullForm inside the current paragraph unit, Handle collects every paragraph unit whose
 * MathFullFormLocation matches the entity's location. It swaps each extracted string["..."]
 * parameter in the full tag for the matching translated one, writes the whole entity and advances
 * the paragraph cursor once. The entity is marked handled first, so the copy route never writes
 * the source form.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes
{
    internal class WriteMathRoute : FilterRoute<MifEntity>
    {
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly EntityWriter _entityWriter;
        private readonly MathEquationContentParserService _mathEquationContentParserService;

        public WriteMathRoute(ParagraphUnitContext paragraphUnitContext, EntityWriter entityWriter,
            MathEquationContentParserService mathEquationContentParserService)
        {
            _paragraphUnitContext = paragraphUnitContext;
            _entityWriter = entityWriter;
            _mathEquationContentParserService = mathEquationContentParserService;
        }
        protected override bool CanHandle(MifEntity message)
        {
            var isInsideMathEquation = _paragraphUnitContext.IsInsideCurrentParagraphUnit(message.Location);
            if (!isInsideMathEquation)
            {
                return false;
            }

            return message.Name == "MathFullForm";
        }

        protected override void Handle(MifEntity message)
        {
            message.IsHandled = true;
            var equation = _paragraphUnitContext.GetAllParagraphsBy("MathFullFormLocation", message.Location.ToString()).ToList();

            // With no matching units the tag is written unchanged.
            if (equation.Any())
            {
                message.FullTag = ReplaceTranslatedContentInTagContent(message.FullTag, equation);
            }
            
            _entityWriter.WriteEntity(message);
            // Advances once per entity, however many units matched.
            _paragraphUnitContext.GoToNextParagraph();
        }

        private string ReplaceTranslatedContentInTagContent(string equationContent, List<IParagraphUnit> paragraphs)
        {
            var extractedMathFormulas = _mathEquationContentParserService.ExtractTranslatableContent(equationContent);

            // Pairs by index: paragraph i replaces formula i, so the extraction order must match
            // the order of the units. Example: formula x with target y turns string["x"] into the
            // escaped string["y"]. Replace swaps every occurrence of that formula, not only the
            // first.
            for (var i = 0; i < paragraphs.Count; i++)
            {
                var paragraph = paragraphs[i];
                var paragraphContent = RecreateStringParameter(paragraph.Target.ToString());
                var formula = RecreateStringParameter(extractedMathFormulas[i]);
                
                equationContent = equationContent.Replace(formula, paragraphContent.EscapeForMif(true));
            }

            return equationContent;
        }

        private string RecreateStringParameter(string content)
        {
            return string.Format(CultureInfo.InvariantCulture, "string[\"{0}\"]", content);
        }
    }
}
