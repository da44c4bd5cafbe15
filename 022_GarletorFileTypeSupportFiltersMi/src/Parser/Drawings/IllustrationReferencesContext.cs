/*
 * Keeps illustrations indexed by shape id for later lookup. The first illustration added under an
 * id is kept, and later ones with the same id are ignored.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class IllustrationReferencesContext
    {
        private readonly Dictionary<string, Illustration> _illustrationReferences;

        public IllustrationReferencesContext() 
        {
            _illustrationReferences = new Dictionary<string, Illustration>();
        }

        public void AddIllustrationReference(string shapeId, Illustration illustration)
        {
            if (!_illustrationReferences.ContainsKey(shapeId))
                _illustrationReferences.Add(shapeId, illustration);
        }

        /// <summary>
        /// Returns false for an unknown id, leaving illustration null.
        /// </summary>
        public bool TryGetValue(string shapeId, out Illustration illustration)
        {
            return _illustrationReferences.TryGetValue(shapeId, out illustration);
        }
    }
}
