/*
 * Collects state for each VML shape element and applies it when the shape closes. The start tag
 * records in the shared old-shape context whether the shape is hidden, its converted id and, if
 * the settings ask for it, its converted alternative text. A signature line may also be present in
 * that context by the time the shape closes. The end tag stores any such signature line in the
 * current sheet's grid, copies the hidden flag to a matching illustration, and resets the context
 * for the next shape.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SignatureLines
{
    internal class OldShapeRoute : IRoute<Entity>
    {
        private readonly OldShapeContext _oldShapeContext;
        private readonly ExcelParserContext _excelParserContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;
        private readonly CssParsingService _cssParsingService;
        private readonly IllustrationReferencesContext _illustrationReferencesContext;

        public OldShapeRoute(OldShapeContext oldShapeContext, ExcelParserContext excelParserContext, XlsxTextConversionService xlsxTextConversionService, CssParsingService cssParsingService, IllustrationReferencesContext illustrationReferencesContext)
        {
            _oldShapeContext = oldShapeContext;
            _excelParserContext = excelParserContext;
            _xlsxTextConversionService = xlsxTextConversionService;
            _cssParsingService = cssParsingService;
            _illustrationReferencesContext = illustrationReferencesContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("shape"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The start and end checks are independent, so an entity reporting both runs the start
            // steps first and then the end steps.
            if (entity.IsStartTag())
            {
                SetHiddenState(entity);
                ExtractId(entity);
                if(_excelParserContext.Settings.CommonSettings.ExtractAlternativeText)
                {
                    ExtractAlternativeText(entity);
                }
            }
            if (entity.IsEndTag())
            {
                if (_oldShapeContext.SignatureLine != null)
                {
                    _excelParserContext.CurrentSheet.Grid.StoreElement(_oldShapeContext.SignatureLine);
                }

                // An illustration registered under the shape id receives the hidden state gathered
                // at the start tag; a shape with no matching entry changes nothing.
                var id = _oldShapeContext.GetShapeId();
                if (_illustrationReferencesContext.TryGetValue(id, out var illustration))
                {
                    illustration.IsHidden = _oldShapeContext.IsHidden();
                }

                // Reset comes last, after both the grid store and the illustration update have
                // read the context.
                _oldShapeContext.ResetContext();
            }
        }

        /// <summary>
        /// Only ever sets the state to true; a visible shape leaves whatever hidden state the
        /// context already holds.
        /// </summary>
        private void SetHiddenState(Entity entity)
        {
            if (ShapeIsHidden(entity) || IsHiddenByWorkbookProperties())
            {
                _oldShapeContext.SetHiddenState(true);
            }
        }

        private bool ShapeIsHidden(Entity entity)
        {
            string style = entity.GetAttributeValue("style");
            if(string.IsNullOrEmpty(style))
            {
                return false;
            }

            CssParsingService.Attribute visibilityAttribute = _cssParsingService.FindAttribute(style, "visibility");
            if(visibilityAttribute == null)
            {
                return false;
            }

            // The visibility value must equal "hidden" exactly, so "Hidden" or "visible" gives
            // false.
            return visibilityAttribute.Value == "hidden";
        }

        /// <summary>
        /// Workbook-wide hiding of objects applies to shapes on any sheet except one whose
        /// relationship type is the chartsheet type.
        /// </summary>
        private bool IsHiddenByWorkbookProperties()
        {
            return _excelParserContext.WorkbookProperties.HideAllObjects &&
                _excelParserContext.CurrentSheet.Reference.RelationType != "http://schemas.openxmlformats.org/officeDocument/2006/relationships/chartsheet";
        }

        private void ExtractId(Entity entity)
        {
            // An empty id leaves the context's shape id unset; a non-empty one is converted by the
            // text conversion service before it is stored.
            string id = entity.GetAttributeByLocalName("id").Value;
            if (!string.IsNullOrEmpty(id))
            {
                var convertedId = _xlsxTextConversionService.ConvertForwardForAttributeValue(id);
                _oldShapeContext.SetShapeId(convertedId);
            }
        }

        private void ExtractAlternativeText(Entity entity)
        {
            string alternativeText = entity.GetAttributeByLocalName("alt").Value;
            if (!string.IsNullOrEmpty(alternativeText))
            {
                var convertedAlt = _xlsxTextConversionService.ConvertForwardForAttributeValue(alternativeText);
                _oldShapeContext.SetAlternativeText(convertedAlt);
            }
        }
    }
}
