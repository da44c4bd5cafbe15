/*
 * Tracks the nesting of MIF collections as a stack of their start tags. Start tags are pushed and
 * end tags pop the top entry. Routes can ask for the current scope, the parent scope, or whether
 * any open collection has a given name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.EntityScope
{
    internal class EntityScopeContext
    {
        private readonly List<MifEntity> _scope;

        /// <summary>
        /// On an empty stack this returns a fresh entity of type None instead of null, so callers
        /// can read Name without a null check.
        /// </summary>
        public MifEntity CurrentScope => _scope.Count > 0 ? _scope.Last() : new MifEntity{Type = EntityType.None};

        public MifEntity ParentScope => _scope.Count > 1 ? _scope[_scope.Count - 2] : new MifEntity{Type = EntityType.None};

        public EntityScopeContext()
        {
            _scope = new List<MifEntity>();
        }

        public void Process(MifEntity entity)
        {
            if (entity.Type == EntityType.CollectionStartTag)
            {
                _scope.Add(entity);
            }
            else if (entity.Type == EntityType.CollectionEndTag)
            {
                if (_scope.Count == 0)
                {
                    throw new FileTypeSupportException(string.Format(CultureInfo.InvariantCulture, Messages.UnexpectedTokenException, entity.Location.LineIndex + 1));
                }
                _scope.RemoveAt(_scope.Count - 1);
            }
        }

        public bool OneAncestorIs(string ancestorName)
        {
            return _scope.FindLastIndex(e => e.Name == ancestorName) > -1;
        }
    }
}
