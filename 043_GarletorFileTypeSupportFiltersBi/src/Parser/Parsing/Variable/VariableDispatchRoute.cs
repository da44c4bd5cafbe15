/*
 * Parses a MIF Variable collection into the paragraph line being built. A start tag creates a
 * Variable, stores it in VariableParsingContext and appends it to the current ParaLine's contents;
 * the matching end tag resets that context. Both tags are then passed to
 * ActiveRoutesConfigurationProvider. Inner entities go to VariableNameRoute, which RegisterRoutes
 * adds alongside this route itself.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Variable
{
    internal class VariableDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly ParaLineCreationContext _paraLineCreationContext;
        private readonly IComponentContext _diContainer;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesConfigurationProvider;
        private readonly VariableParsingContext _variableParsingContext;

        public VariableDispatchRoute(IComponentContext diContainer) : base(diContainer)
        {
            _entityScopeContext = diContainer.Resolve<EntityScopeContext>();
            _paraLineCreationContext = diContainer.Resolve<ParaLineCreationContext>();
            _activeRoutesConfigurationProvider = diContainer.Resolve<ActiveRoutesConfigurationProvider>();
            _variableParsingContext = diContainer.Resolve<VariableParsingContext>();
            _diContainer = diContainer;
        }

        protected override bool CanHandle(MifEntity message)
        {
            var isVariableStart = message.Type == EntityType.CollectionStartTag && message.Name == "Variable";
            // An end tag is matched through the current entity scope rather than by its own name,
            // so it counts only while the scope named "Variable" is still open.
            var isVariableEnd = message.Type == EntityType.CollectionEndTag && _entityScopeContext.CurrentScope.Name == "Variable";

            return isVariableStart | isVariableEnd;
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                // Takes the start tag's Location, so the variable can be traced back to its place
                // in the source.
                var variable = new Parser.MifObjectModel.Variable.Variable { Location = message.Location };

                _variableParsingContext.VariableInProgress = variable;

                // Requires ParaLineCreationContext.ParaLineInProgress to be set; a Variable start
                // tag outside a paragraph line would dereference null here.
                _paraLineCreationContext.ParaLineInProgress.Contents.Add(variable);
            }
            else
            {
                _variableParsingContext.Reset();
            }

            // Called after the context update, so on a start tag the new Variable is already in
            // progress, and on an end tag the context is already reset.
            _activeRoutesConfigurationProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<VariableNameRoute>());
        }
    }
}
