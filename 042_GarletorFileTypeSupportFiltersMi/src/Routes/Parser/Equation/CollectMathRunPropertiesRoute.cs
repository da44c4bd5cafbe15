/*
 * Routes the run-properties markup found inside an equation into the equation context's
 * RunProperties collection. An entity qualifies when it is a w:rPr or m:rPr element itself, or
 * when the scope context reports that one of those elements is open. As a result, the properties
 * element and everything nested in it are gathered there in the order they arrive.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation
{
    internal class CollectMathRunPropertiesRoute : IRoute<Entity>
    {
        private readonly EquationContext _equationContext;
        private readonly EntityScopeContext _entityScopeContext;

        public CollectMathRunPropertiesRoute(
            EquationContext equationContext,
            EntityScopeContext entityScopeContext)
        {
            _equationContext = equationContext;
            _entityScopeContext = entityScopeContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Either test is enough. The name tests compare only the name and not the tag kind, so
            // they match both the opening and the closing tag of w:rPr or m:rPr.
            return IsInRunPropertiesScope() ||
                   entity.Name == "w:rPr" ||
                   entity.Name == "m:rPr";
        }

        public void Handle(Entity entity)
        {
            // Entities are appended in arrival order. This route never removes, deduplicates or
            // clears entries, so the equation context decides how long they live.
            _equationContext.RunProperties.Add(entity);
        }

        private bool IsInRunPropertiesScope()
        {
            return _entityScopeContext.IsInScope("w:rPr") ||
                   _entityScopeContext.IsInScope("m:rPr");
        }
    }
}
