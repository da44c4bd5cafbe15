using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
    internal static partial class ServicesRegistrar
    {
        private static bool IsInsideField(ElementScopeContext elementContext)
        {
            // True only when the current scope is exactly the field element type; elements nested
            // deeper under a field need the scope itself to report Field.
            return elementContext.CurrentScope is ElementTypeEnum.Field;
        }
        private static bool CheckContentControlParentScope(EntityScopeContext entityContext)
        {
            // The names are WordprocessingML element names with the "w:" prefix, matched
            // case-sensitively, so a scope named "p" without the prefix fails the check.
            return entityContext.CurrentScope.Name == "w:p" || entityContext.CurrentScope.Name == "w:body"
               || entityContext.CurrentScope.Name == "w:txbxContent";
        }
    }
}
