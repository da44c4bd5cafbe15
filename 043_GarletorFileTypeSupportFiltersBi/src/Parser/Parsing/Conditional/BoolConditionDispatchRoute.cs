/*
 * Builds BoolCondition objects from the stream of MIF entities. The dispatch route claims a
 * "BoolCond" collection start tag, and any collection end tag that arrives while the current scope
 * is named "BoolCond". On a start tag it creates a BoolCondition, stores it as the in-progress
 * object in the shared ConditionParsingContext and appends it to the object model's
 * BoolConditions. On an end tag it clears that reference. The inner route fills the in-progress
 * object from the "BoolCondExpr" and "BoolCondState" leaf tags, so it depends on a start tag
 * having been handled first.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Conditional
{
    internal class BoolConditionDispatchRoute : DispatchRoute<MifEntity>
    {
        /// <summary>
        /// Kept after construction because RegisterRoutes resolves the inner route from it.
        /// </summary>
        private readonly IComponentContext _diContainer;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesProvider;
        private readonly EntityScopeContext _scopeContext;
        private readonly ConditionParsingContext _conditionParsingContext;
        private readonly MifObjectModelContext _mifObjectModelContext;

        public BoolConditionDispatchRoute(IComponentContext diContainer, ActiveRoutesConfigurationProvider activeRoutesProvider,
            EntityScopeContext scopeContext, ConditionParsingContext conditionParsingContext,
            MifObjectModelContext mifObjectModelContext) : base(diContainer)
        {
            _diContainer = diContainer;
            _activeRoutesProvider = activeRoutesProvider;
            _scopeContext = scopeContext;
            _conditionParsingContext = conditionParsingContext;
            _mifObjectModelContext = mifObjectModelContext;
            // Kept after the field assignments, so any route setup that runs here already sees
            // _diContainer, which RegisterRoutes needs.
            InitializeRoutes();
        }

        protected override bool CanHandle(MifEntity message)
        {
            var startTag = message.Name == "BoolCond" && message.Type == EntityType.CollectionStartTag;
            // End tags are matched by the enclosing scope's name, not by message.Name.
            var endTag = message.Type == EntityType.CollectionEndTag && _scopeContext.CurrentScope.Name == "BoolCond";
            return startTag || endTag;
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                var boolCondition = new BoolCondition();
                // The inner route reads the object from this shared context.
                _conditionParsingContext.BoolConditionInProgress = boolCondition;
                // The object is added at its start, so the entry in BoolConditions is the same
                // instance that later leaf tags fill in.
                _mifObjectModelContext.BoolConditions.Add(boolCondition);
            }
            else
                _conditionParsingContext.BoolConditionInProgress = null;
            // Runs for both start and end tags, after the in-progress reference has been set or
            // cleared.
            _activeRoutesProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<BoolConditionInnerEntitiesRoute>());
        }
    }

    internal class BoolConditionInnerEntitiesRoute : FilterRoute<MifEntity>
    {
        private readonly ConditionParsingContext _conditionParsingContext;
        
        public BoolConditionInnerEntitiesRoute(ConditionParsingContext conditionParsingContext)
        {
            _conditionParsingContext = conditionParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Every leaf tag is accepted here, and the switch silently ignores any name it does
            // not list.
            return message.Type == EntityType.LeafTag;
        }

        protected override void Handle(MifEntity message)
        {
            var value = message.Value;
            // A BoolCond start tag must have set this first; if it is null, both assignments below
            // throw NullReferenceException.
            var boolCondition = _conditionParsingContext.BoolConditionInProgress;

            switch (message.Name)
            {
                case "BoolCondExpr":
                    boolCondition.Expression = value;
                    break;
                case "BoolCondState":
                    // Uses an exact, case-sensitive match: "Active" gives true, and any other
                    // value, such as "Inactive" or an empty string, gives false.
                    boolCondition.Active = value == "Active";
                    break;
            }
        }
    }
}
