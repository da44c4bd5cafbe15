/*
 * Builds the color catalog. Each Color start tag adds a new Color object to the catalog in the MIF
 * object model context and sets it as the current color in ColorParsingContext. The matching end
 * tag resets the current color to null.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.ColorCatalog
{
    //EntityScope/cColor
    internal class ColorRoute : FilterRoute<MifMarkupReader.MifEntity>
    {
        private readonly Parser.Parsing.Formatting.ColorCatalog.ColorParsingContext _colorParsingContext;
        private readonly Parser.MifObjectModel.MifObjectModelContext _mifObjectModelContext;
        private readonly Parsing.EntityScope.EntityScopeContext _entityScopeContext;

        public ColorRoute(Parser.Parsing.Formatting.ColorCatalog.ColorParsingContext colorParsingContext, Parser.MifObjectModel.MifObjectModelContext mifObjectModelContext, Parsing.EntityScope.EntityScopeContext entityScopeContext)
        {
            _colorParsingContext = colorParsingContext;
            _mifObjectModelContext = mifObjectModelContext;
            _entityScopeContext = entityScopeContext;
        }

        protected override bool CanHandle(MifMarkupReader.MifEntity message)
        {
            // The start test checks the tag name at any depth. The end test checks the current
            // scope name instead of message.Name, so it holds only while the Color collection is
            // still on the scope stack when this route runs.
            var startEntity = message.Type == MifMarkupReader.EntityType.CollectionStartTag &&
                              message.Name =="Color";

            var endEntity = message.Type == MifMarkupReader.EntityType.CollectionEndTag &&
                            _entityScopeContext.CurrentScope.Name == "Color";

            return startEntity || endEntity;
        }

        protected override void Handle(MifMarkupReader.MifEntity message)
        {
            if(message.Type == MifMarkupReader.EntityType.CollectionStartTag)
            {
                var color = new Parser.MifObjectModel.Color();
                // The color is added to the catalog before any of its properties are set, so
                // catalog order follows the order of Color collections in the file.
                _mifObjectModelContext.ColorCatalog.Add(color);
                _colorParsingContext.CurrentColor = color;
            }
            else
            {
                _colorParsingContext.CurrentColor = null;
            }
        }
    }
}
