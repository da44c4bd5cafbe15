/*
 * Read-only view over a list of illustrations; the parameterless constructor starts with an empty
 * list, while the other stores the given list itself.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    internal class UserShapesCollection
    {
        private readonly List<Illustration> _illustrations;

        public UserShapesCollection() : this(new List<Illustration>())
        {
        }

        public UserShapesCollection(List<Illustration> illustrations)
        {
            _illustrations = illustrations;
        }

        /// <summary>
        /// The list is stored, not copied, so later changes made through the list given to the
        /// constructor show through this view.
        /// </summary>
        public IEnumerable<Illustration> Illustrations => _illustrations;
    }
}
