/*
 * Builds Condition definitions from the stream of MIF entities. The dispatch route claims a
 * "Condition" collection start tag, and any collection end tag that arrives while the current
 * scope is named "Condition". On a start tag it creates a Condition, stores it as
 * ConditionInProgress in the shared ConditionParsingContext and appends it to the object model's
 * Conditions. On an end tag it clears that reference. The inner route copies five leaf values into
 * the in-progress Condition as raw strings. ConditionalDispatchRoute later finds these definitions
 * by Tag and resolves their colour and style strings.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Conditional
{
    internal class ConditionDispatchRoute : DispatchRoute<MifEntity>
    {
        /// <summary>
        /// Used only by RegisterRoutes to resolve ConditionInnerEntitiesRoute.
        /// </summary>
        private readonly IComponentContext _diContainer;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesProvider;
        private readonly EntityScopeContext _scopeContext;
        private readonly ConditionParsingContext _conditionParsingContext;
        private readonly MifObjectModelContext _mifObjectModelContext;


        public ConditionDispatchRoute(IComponentContext diContainer, ActiveRoutesConfigurationProvider activeRoutesProvider,
            EntityScopeContext scopeContext, ConditionParsingContext conditionParsingContext, MifObjectModelContext mifObjectModelContext) : base(diContainer)
        {
            _diContainer = diContainer;
            _activeRoutesProvider = activeRoutesProvider;
            _scopeContext = scopeContext;
            _conditionParsingContext = conditionParsingContext;
            _mifObjectModelContext = mifObjectModelContext;
            // Called after every field is set, so any route setup that runs here sees
            // _diContainer.
            InitializeRoutes();
        }

        protected override bool CanHandle(MifEntity message)
        {
            var startTag = message.Name == "Condition" && message.Type == EntityType.CollectionStartTag;
            // The end tag is recognised by the current scope's name, because the entity's own name
            // is not checked for it.
            var endTag = message.Type == EntityType.CollectionEndTag && _scopeContext.CurrentScope.Name == "Condition";
            return startTag || endTag;
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                var condition = new Condition();
                _conditionParsingContext.ConditionInProgress = condition;
                // The Condition is appended at its start, so later leaf tags fill the same
                // instance that is held in Conditions.
                _mifObjectModelContext.Conditions.Add(condition);
            }
            else
                _conditionParsingContext.ConditionInProgress = null;
            // Forwards both start and end tags, after the in-progress reference has been updated.
            _activeRoutesProvider.Process(message.Type, this);
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<ConditionInnerEntitiesRoute>());
        }
    }

    internal class ConditionInnerEntitiesRoute : FilterRoute<MifEntity>
    {
        private readonly ConditionParsingContext _conditionParsingContext;
        
        public ConditionInnerEntitiesRoute(ConditionParsingContext conditionParsingContext)
        {
            _conditionParsingContext = conditionParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Every leaf tag is accepted, and any name missing from the switch is ignored.
            return message.Type == EntityType.LeafTag;
        }

        protected override void Handle(MifEntity message)
        {
            var value = message.Value;
            // A Condition start tag must have set this; if it is null, any matched case throws
            // NullReferenceException.
            var condition = _conditionParsingContext.ConditionInProgress;

            switch (message.Name)
            {
                case "CTag":
                    // Tag is the key that a Conditional's InConditions references are later
                    // matched against.
                    condition.Tag = value;
                    break;
                case "CColor":
                    // Stored as a colour tag name; ConditionalDispatchRoute looks it up in
                    // ColorCatalog.
                    condition.TextColor = value;
                    break;
                case "CBackgroundColor":
                    condition.BackgroundColor = value;
                    break;
                case "CStyle":
                    // Compared later with "CStrike" and with MifConstants.CUnderlines to choose
                    // styles.
                    condition.CStyle = value;
                    break;
                case "CState":
                    // Kept raw; a Conditional is shown only if one of its matched conditions has
                    // the value "CShown".
                    condition.CState = value;
                    break;
            }
        }
    }
}
