/*
 * Builds Conditional entries inside paragraph lines and resolves their formatting once they close.
 * A "Conditional" start tag creates a Conditional carrying the entity's Location. It becomes both
 * the in-progress and the last conditional, and it is appended to the contents of the paragraph
 * line being built. An end tag matches the tag names in the conditional's InConditions against the
 * Condition definitions already in the object model. It then derives text and background colours,
 * styles, visibility and track-change colour and style, and clears the in-progress reference. Only
 * definitions parsed before the end tag can match.
 */
using System.Linq;
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.ParaLine;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Conditional
{
    internal class ConditionalDispatchRoute : DispatchRoute<MifEntity>
    {
        private readonly IComponentContext _diContainer;
        private readonly ActiveRoutesConfigurationProvider _activeRoutesProvider;
        private readonly EntityScopeContext _scopeContext;
        private readonly ConditionalParsingContext _conditionalParsingContext;
        private readonly ParaLineCreationContext _paraLineCreationContext;
        private readonly MifObjectModelContext _mifObjectModelContext;

        public ConditionalDispatchRoute(IComponentContext diContainer, ActiveRoutesConfigurationProvider activeRoutesProvider,
            EntityScopeContext scopeContext, ConditionalParsingContext conditionalParsingContext, 
            ParaLineCreationContext paraLineCreationContext, MifObjectModelContext mifObjectModelContext) : base(diContainer)
        {
            _diContainer = diContainer;
            _activeRoutesProvider = activeRoutesProvider;
            _scopeContext = scopeContext;
            _conditionalParsingContext = conditionalParsingContext;
            _paraLineCreationContext = paraLineCreationContext;
            _mifObjectModelContext = mifObjectModelContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            var startTag = message.Name == "Conditional" && message.Type == EntityType.CollectionStartTag;
            var endTag = message.Type == EntityType.CollectionEndTag && _scopeContext.CurrentScope.Name == "Conditional";
            return startTag || endTag;
        }

        protected override void Handle(MifEntity message)
        {
            if (message.Type == EntityType.CollectionStartTag)
            {
                var conditional = new Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional.Conditional
                {
                    Location = message.Location
                };
                _conditionalParsingContext.ConditionalInProgress = conditional;
                // LastConditional is not cleared at the end tag, so it keeps pointing to the most
                // recently started Conditional.
                _conditionalParsingContext.LastConditional = conditional;
                // Requires a paragraph line in progress; if ParaLineInProgress is null, this
                // throws.
                AddToParent(conditional);
            }
            else
            {
                var tagReferences = _conditionalParsingContext.ConditionalInProgress.InConditions;
                // References with no defined Condition are dropped. If two definitions share a
                // tag, both match. The list keeps the object model's order.
                var conditions = _mifObjectModelContext.Conditions.Where(x => tagReferences.Contains(x.Tag)).ToList();

                // Only non-track-change conditions feed these colours; the track-change colour is
                // resolved separately below.
                SetConditionalColors(out var color, out var backgroundColor, conditions);

                _conditionalParsingContext.ConditionalInProgress.TextColor = color?.GetFrameworkColor();
                _conditionalParsingContext.ConditionalInProgress.BackgroundColor = backgroundColor?.GetFrameworkColor();
                _conditionalParsingContext.ConditionalInProgress.Styles = GetStyles(conditions);
                // With no matched conditions, Any returns false, so the Conditional is marked
                // hidden. With one "CShown" and one "CHidden" condition it is shown.
                _conditionalParsingContext.ConditionalInProgress.Shown = conditions.Any(x => x.CState == "CShown");

                // Both track-change values come from the first matched track-change condition
                // only.
                _conditionalParsingContext.ConditionalInProgress.TrackChangeColor = GetTrackChangeColor(conditions);
                _conditionalParsingContext.ConditionalInProgress.TrackChangeStyle = GetTrackChangeStyle(conditions);

                // Cleared last because every line above reads it.
                _conditionalParsingContext.ConditionalInProgress = null;
            }

            _activeRoutesProvider.Process(message.Type, this);
        }

        /// <summary>
        /// Virtual, so the place where a new Conditional is attached can be overridden.
        /// </summary>
        public virtual void AddToParent(Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional.Conditional conditional)
        {
            _paraLineCreationContext.ParaLineInProgress.Contents.Add(conditional);
        }
        
        private System.Collections.Generic.List<string> GetStyles(System.Collections.Generic.List<Condition> conditions)
        {
            var styles = new System.Collections.Generic.List<string>();
            // Track-change conditions are left out. Example: one condition with "CStrike" and one
            // whose CStyle is in CUnderlines give [Strikethrough.Name, Underline.Name]. Two strike
            // conditions add Strikethrough.Name twice.
            foreach (var condition in conditions.Where(x => !IsTrackChange(x)))
            {
                if (condition.CStyle == "CStrike")
                    styles.Add(Strikethrough.Name);
                if (MifConstants.CUnderlines.Contains(condition.CStyle))
                    styles.Add(Underline.Name);
            }
            return styles;
        }
        
        private void SetConditionalColors(out Color color, out Color backgroundColor, System.Collections.Generic.List<Condition> conditions)
        {
            color = null;
            backgroundColor = null;
            // The first colour found becomes the base, and later ones are merged into it in list
            // order.
            foreach (var condition in conditions.Where(x => !IsTrackChange(x)))
            {
                SetConditionalColor(ref color, condition.TextColor);
                SetConditionalColor(ref backgroundColor, condition.BackgroundColor);
            }
        }

        private void SetConditionalColor(ref Color color, string conditionColor)
        {
            // An unknown or null colour tag finds nothing here, so foundColor is null.
            var foundColor = _mifObjectModelContext.ColorCatalog.FirstOrDefault(x => x.ColorTag == conditionColor);
            if (color == null)
                color = foundColor?.Clone();
            else if (foundColor != null) color.Merge(foundColor);
        }
        
        private System.Drawing.Color? GetTrackChangeColor(System.Collections.Generic.List<Condition> conditions)
        {
            // Takes the first track-change condition in list order; any others are ignored.
            var condition = conditions.FirstOrDefault(IsTrackChange);
            if (condition == null)
                return null;

            Color color = null;
            // Starts from null, so the result is that condition's catalog colour alone, or null if
            // its TextColor tag is not in ColorCatalog.
            SetConditionalColor(ref color, condition.TextColor);
            return color?.GetFrameworkColor();
        }
        
        private string GetTrackChangeStyle(System.Collections.Generic.List<Condition> conditions)
        {
            var condition = conditions.FirstOrDefault(IsTrackChange);
            if (condition == null)
                return null;
            // Same style rules as GetStyles, but only one value is returned, and "CStrike" is
            // checked first.
            if (condition.CStyle == "CStrike")
                return Strikethrough.Name;
            if (MifConstants.CUnderlines.Contains(condition.CStyle))
                return Underline.Name;
            return null;
        }

        private static bool IsTrackChange(Condition x)
        {
            // Only these two exact tag names count as track changes; everything else is an
            // ordinary condition.
            return x.Tag == "FM8_TRACK_CHANGES_ADDED" || x.Tag == "FM8_TRACK_CHANGES_DELETED";
        }

        protected override void RegisterRoutes()
        {
            this.AddRoute(this);
            this.AddRoute(_diContainer.Resolve<InConditionRoute>());
        }
    }
}
