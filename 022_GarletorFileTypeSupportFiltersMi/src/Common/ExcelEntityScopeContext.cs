using System.Collections.Generic;
using System.Linq;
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
        private readonly List<string> _names = new List<string>();
        private readonly List<Entity> _scopes = new List<Entity>();
        private bool _closeIsPending;
        private bool _innermostScopeIsCurrentEntity;

        public override IList<Entity> Scopes => _scopes;

        public override Entity CurrentScope => _scopes.Count == 0 ? null : _scopes[_scopes.Count - 1];

        /// <summary>
        /// The innermost scope around the current entity.
        /// </summary>
        public override string ParentScopeName
        {
            get
            {
                var parentIndex = _names.Count - 1 - (_innermostScopeIsCurrentEntity ? 1 : 0);
                return parentIndex < 0 ? null : _names[parentIndex];
            }
        }

        public override void StartScope(string name, Entity entity)
        {
            _names.Add(name);
            _scopes.Add(entity);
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
            if (_scopes.Count == 0)
            {
                return;
            }

            _closeIsPending = true;
            _innermostScopeIsCurrentEntity = true;
        }

        public override void Clear()
        {
            _names.Clear();
            _scopes.Clear();
            _closeIsPending = false;
            _innermostScopeIsCurrentEntity = false;
        }

        public override bool IsInScope(params string[] names)
        {
            return EndsWith(_names.Count, names);
        }

        public override bool HasParents(Entity entity, params string[] names)
        {
            return EndsWith(ParentCount(), names);
        }

        public override bool IsInScopeIncludingCurrentEntity(string entityName, params string[] names)
        {
            var scopeNames = _names.Take(ParentCount()).Concat(new[] { entityName }).ToList();
            return scopeNames.Count >= names.Length &&
                   !names.Where((name, index) => scopeNames[scopeNames.Count - names.Length + index] != name).Any();
        }

        /// <summary>
        /// The names are given from the innermost outwards: ("v", "tx") is a v element directly in
        /// a tx element, anywhere among the parents.
        /// </summary>
        public override bool HasSequenceInParents(params string[] names)
        {
            if (names.Length == 0)
            {
                return true;
            }

            for (var innermost = ParentCount() - 1; innermost >= names.Length - 1; innermost--)
            {
                var matches = true;
                for (var index = 0; index < names.Length && matches; index++)
                {
                    matches = _names[innermost - index] == names[index];
                }

                if (matches)
                {
                    return true;
                }
            }

            return false;
        }

        public override Entity PreviousScope(string name)
        {
            var index = _names.LastIndexOf(name);
            return index < 0 ? null : _scopes[index];
        }

        private int ParentCount()
        {
            return _names.Count - (_innermostScopeIsCurrentEntity ? 1 : 0);
        }

        private void RemoveInnermostScope()
        {
            if (_scopes.Count == 0)
            {
                return;
            }

            _names.RemoveAt(_names.Count - 1);
            _scopes.RemoveAt(_scopes.Count - 1);
        }

        private bool EndsWith(int count, string[] names)
        {
            if (names.Length > count)
            {
                return false;
            }

            var offset = count - names.Length;
            return !names.Where((name, index) => _names[offset + index] != name).Any();
        }
    }
}
