using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context
{
    /// <summary>
    /// The elements the current entity is inside, outermost first, each under the name its part's
    /// scope route gives it. Sequences of names are given outermost first, except for
    /// HasSequenceInParents, which reads from the innermost scope outwards.
    /// </summary>
    internal class EntityScopeContext
    {
        private readonly List<string> _names = new List<string>();
        private readonly List<Entity> _scopes = new List<Entity>();
        private string _startedScopeName;
        private Entity _startedScope;

        /// <summary>
        /// The open element scopes, outermost first.
        /// </summary>
        public IList<Entity> Scopes => _scopes;

        /// <summary>
        /// The innermost open element, or null outside every element.
        /// </summary>
        public Entity CurrentScope => _scopes.Count == 0 ? null : _scopes[_scopes.Count - 1];

        /// <summary>
        /// The name of the element the entity being handled is in, or null.
        /// </summary>
        public string ParentScopeName => ParentCount == 0 ? null : _names[ParentCount - 1];

        /// <summary>
        /// How many of the open scopes are around the entity being handled.
        /// </summary>
        protected virtual int ParentCount => _names.Count;

        /// <summary>
        /// Notes an element whose start tag is being handled; its scope opens with the next entity.
        /// </summary>
        public virtual void StartScope(string name, Entity entity)
        {
            _startedScopeName = name;
            _startedScope = entity;
        }

        public virtual void OpenStartedScope()
        {
            if (_startedScope == null)
            {
                return;
            }

            AddScope(_startedScopeName, _startedScope);
            _startedScopeName = null;
            _startedScope = null;
        }

        /// <summary>
        /// Closes the innermost scope, at its end tag.
        /// </summary>
        public virtual void CloseScope()
        {
            RemoveInnermostScope();
        }

        public virtual void Clear()
        {
            _names.Clear();
            _scopes.Clear();
            _startedScopeName = null;
            _startedScope = null;
        }

        /// <summary>
        /// True when the innermost scopes, ending with the current one, are the given names.
        /// </summary>
        public bool IsInScope(params string[] names)
        {
            return EndsWith(_names.Count, names);
        }

        /// <summary>
        /// True when the elements around the entity being handled end with the given names.
        /// </summary>
        public bool HasParents(Entity entity, params string[] names)
        {
            return EndsWith(ParentCount, names);
        }

        /// <summary>
        /// True when the open scopes followed by the entity's own name end with the given names.
        /// </summary>
        public bool IsInScopeIncludingCurrentEntity(string entityName, params string[] names)
        {
            var scopeNames = _names.Take(ParentCount).Concat(new[] { entityName }).ToList();
            return scopeNames.Count >= names.Length &&
                   !names.Where((name, index) => scopeNames[scopeNames.Count - names.Length + index] != name).Any();
        }

        /// <summary>
        /// True when the names, innermost first, follow each other somewhere in the open scopes.
        /// </summary>
        public bool HasSequenceInParents(params string[] names)
        {
            if (names.Length == 0)
            {
                return true;
            }

            for (var innermost = ParentCount - 1; innermost >= names.Length - 1; innermost--)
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

        /// <summary>
        /// The nearest open element with the given name, or null.
        /// </summary>
        public Entity PreviousScope(string name)
        {
            var index = _names.LastIndexOf(name);
            return index < 0 ? null : _scopes[index];
        }

        protected void AddScope(string name, Entity entity)
        {
            _names.Add(name);
            _scopes.Add(entity);
        }

        protected void RemoveInnermostScope()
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
