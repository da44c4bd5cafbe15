using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common
{
    /// <summary>
    /// The scope of the workbook parts as the spreadsheet routes read it: an element's start tag
    /// and its end tag are inside the element's own scope (a cell route sees "c" in scope at the
    /// cell's start and end tags), so a scope opens as its start tag comes and closes only after
    /// its end tag has been handled, when the next entity comes. Parents are the scopes around
    /// the entity: the element of a start or end tag being handled is not its own parent.
    /// </summary>
    internal class ExcelEntityScopeContext : EntityScopeContext
    {
        private bool _closeIsPending;
        private bool _innermostScopeIsCurrentEntity;

        /// <summary>
        /// The scopes around the current entity: the innermost scope is left out while it is the
        /// current entity's own.
        /// </summary>
        protected override int ParentCount => Scopes.Count - (_innermostScopeIsCurrentEntity ? 1 : 0);

        public override void StartScope(string name, Entity entity)
        {
            AddScope(name, entity);
            _innermostScopeIsCurrentEntity = true;
        }

        /// <summary>
        /// Called as each entity comes, before its scope is started or closed: the scope whose end
        /// tag came last is closed now.
        /// </summary>
        public override void OpenStartedScope()
        {
            if (_closeIsPending)
            {
                RemoveInnermostScope();
                _closeIsPending = false;
            }

            _innermostScopeIsCurrentEntity = false;
        }

        public override void CloseScope()
        {
            if (Scopes.Count == 0)
            {
                return;
            }

            _closeIsPending = true;
            _innermostScopeIsCurrentEntity = true;
        }

        public override void Clear()
        {
            base.Clear();
            _closeIsPending = false;
            _innermostScopeIsCurrentEntity = false;
        }
    }
}
