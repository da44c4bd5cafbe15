/*
 * Pairs a text box's body entities with its own list styles, which start empty.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations
{
    internal class TextBox
    {
        private readonly IEnumerable<Entity> _bodyEntities;

        public TextListStyles TextListStyles { get; set; }

        public IEnumerable<Entity> BodyEntities => _bodyEntities;

        public TextBox(IEnumerable<Entity> bodyEntities)
        {
            _bodyEntities = bodyEntities;
            TextListStyles = new TextListStyles();
        }
    }
}
