/*
 * Decides whether a hidden-formatting property met while reading styles is handed to the
 * hidden-property consumer. Names outside the hidden-formatting set are ignored. A match is
 * consumed when the scope context returns an earlier w:rPrDefault scope, or when the current
 * style, identified by the style context's style id, does not already hold a hidden property set
 * to true.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Style;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Style
{
    internal class ExtractHiddenPropertyValueRoute
    {
        private readonly StyleProcessingContext _context;
        private readonly HiddenPropertyConsumer _hiddenPropertyConsumer;
        private readonly EntityScopeContext _entityScopeContext;


        public ExtractHiddenPropertyValueRoute(StyleProcessingContext context,
                                               HiddenPropertyConsumer hiddenPropertyConsumer,
                                               EntityScopeContext entityScopeContext)
        {
            _context = context;
            _hiddenPropertyConsumer = hiddenPropertyConsumer;
            _entityScopeContext = entityScopeContext;
        }

        public void Handle(Entity entity)
        {
            if (!FormattingConstants.HiddenFormattingEntities.Contains(entity.Name))
            {
                return;
            }

            if (_entityScopeContext.PreviousScope("w:rPrDefault") != null || ElementValueMustBeReplaced())
            {
                _hiddenPropertyConsumer.Consume(entity);
            }
        }

        /// <summary>
        /// True when the style has no hidden property with a true value, so a true value already on
        /// the style is not replaced.
        /// </summary>
        private bool ElementValueMustBeReplaced()
        {
            return !_context.StyleContainsHiddenPropertyWithTrueValue(_context.StyleId);
        }
    }
}
