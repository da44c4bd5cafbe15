/*
 * Decides whether an entity listed in WordFormattingConstants.HiddenFormattingEntities is passed
 * to HiddenPropertyConsumer. The decision uses the entity scope and the hidden state already
 * recorded for the current style.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Style;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Style
{
    internal class ExtractHiddenPropertyValueRoute : IRoute<Entity>
    {
        private readonly StyleContext _styleContext;
        private readonly HiddenPropertyConsumer _hiddenPropertyConsumer;
        private readonly EntityScopeContext _entityScopeContext;

        public ExtractHiddenPropertyValueRoute(StyleContext styleContext, HiddenPropertyConsumer hiddenPropertyConsumer, EntityScopeContext entityScopeContext)
        {
            _styleContext = styleContext;
            _hiddenPropertyConsumer = hiddenPropertyConsumer;
            _entityScopeContext = entityScopeContext;
        }

        public bool CanHandle(Entity entity)
        {
            return WordFormattingConstants.HiddenFormattingEntities.Contains(entity.Name);
        }

        public void Handle(Entity entity)
        {
            // Inside a w:rPrDefault scope the entity is always consumed. Elsewhere it is consumed
            // only while the current style has no hidden property set to true, so once a style is
            // hidden, a later hidden element in it is not consumed.
            if (_entityScopeContext.PreviousScope("w:rPrDefault") != null || ElementValueMustBeReplaced())
            {
                _hiddenPropertyConsumer.Consume(entity);
            }
        }

        private bool ElementValueMustBeReplaced()
        {
            // The hidden state is looked up in StyleContext by the current StyleId.
            return !_styleContext.StyleContainsHiddenPropertyWithTrueValue(_styleContext.StyleId);
        }
    }
}
