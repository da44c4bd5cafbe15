/*
 * Chooses which ReferenceContentConsumer is current while Word markup is read. An equation start
 * tag makes the Office Math consumer current and a comment start tag makes the plain reference
 * consumer current. The matching end tag switches back to the previous instance.
 * SwitchReferenceContentConsumer returns whatever the container then resolves, so callers get the
 * consumer for the current scope. Each start switch is undone only by
 * SwitchBackReferenceContentConsumer seeing the matching end tag, so both methods need the same
 * entity stream.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Equation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class ReferenceContentConsumerSwitchService
    {
        /// <summary>
        /// Source of the consumer returned after any switch; the switch service changes which
        /// instance it resolves.
        /// </summary>
        private readonly Container _container;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly OfficeMathReferenceContentConsumer _officeMathReferenceContentConsumer;
        private readonly ReferenceContentConsumer _referenceContentConsumer;
        private readonly SwitchCurrentInstanceService _switchCurrentInstanceService;

        public ReferenceContentConsumerSwitchService(Container container, EntityScopeContext entityScopeContext, OfficeMathReferenceContentConsumer officeMathReferenceContentConsumer, ReferenceContentConsumer referenceContentConsumer, SwitchCurrentInstanceService switchCurrentInstanceService)
        {
            _container = container;
            _entityScopeContext = entityScopeContext;
            _officeMathReferenceContentConsumer = officeMathReferenceContentConsumer;
            _referenceContentConsumer = referenceContentConsumer;
            _switchCurrentInstanceService = switchCurrentInstanceService;
        }
        /// <summary>
        /// Returns the resolved consumer even when nothing switched, so for an ordinary run it is
        /// whichever consumer was already current.
        /// </summary>
        public virtual ReferenceContentConsumer SwitchReferenceContentConsumer(Entity entity)
        {
            if (IsStartEquation(entity))
            {
                _switchCurrentInstanceService.SwitchCurrentInstance<ReferenceContentConsumer>(_officeMathReferenceContentConsumer);
            }
            // The two checks cannot both match one entity because they require different names.
            if (IsStartComment(entity))
            {
                _switchCurrentInstanceService.SwitchCurrentInstance<ReferenceContentConsumer>(_referenceContentConsumer);
            }
            return _container.Resolve<ReferenceContentConsumer>();
        }

        public virtual void SwitchBackReferenceContentConsumer(Entity entity)
        {
            // One switch-back per qualifying end tag balances the single switch made at the
            // matching start tag.
            if (IsEndEquation(entity) || IsEndComment(entity))
            {
                _switchCurrentInstanceService.SwitchBackToPreviousInstance<ReferenceContentConsumer>();
            }
        }

        private bool IsStartEquation(Entity entity)
        {
            return entity.EntityType == EntityType.StartTag && IsEquationEntity(entity);
        }

        private bool IsEndEquation(Entity entity)
        {
            return entity.EntityType == EntityType.EndTag && IsEquationEntity(entity);
        }

        private bool IsEquationEntity(Entity entity)
        {
            // m:oMathPara always counts; a bare m:oMath counts only when PreviousScope finds no
            // enclosing m:oMathPara. For example, a paragraph holding two m:oMath elements gives
            // one switch at its start and one switch-back at its end, not three of each.
            return entity.Name == "m:oMathPara" || (entity.Name == "m:oMath" && _entityScopeContext.PreviousScope("m:oMathPara") == null);
        }

        private bool IsStartComment(Entity entity)
        {
            return entity.EntityType == EntityType.StartTag && entity.Name == "w:comment";
        }

        private bool IsEndComment(Entity entity)
        {
            return entity.EntityType == EntityType.EndTag && entity.Name == "w:comment";
        }
    }
}
