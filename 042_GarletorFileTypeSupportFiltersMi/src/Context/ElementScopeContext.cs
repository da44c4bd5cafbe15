using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// The fields, shapes and content controls the reader is inside, innermost last.
    /// </summary>
    internal class ElementScopeContext
    {
        private readonly List<ElementTypeEnum> _scopes = new List<ElementTypeEnum>();

        /// <summary>
        /// None when the reader is inside none of them.
        /// </summary>
        public virtual ElementTypeEnum CurrentScope => _scopes.Count == 0 ? ElementTypeEnum.None : _scopes[_scopes.Count - 1];

        public virtual void Add(ElementTypeEnum elementType)
        {
            _scopes.Add(elementType);
        }

        /// <summary>
        /// Removes the innermost scope of the type; a type that is not open is ignored.
        /// </summary>
        public virtual void Remove(ElementTypeEnum elementType)
        {
            var index = _scopes.LastIndexOf(elementType);
            if (index >= 0)
            {
                _scopes.RemoveAt(index);
            }
        }
    }
}
