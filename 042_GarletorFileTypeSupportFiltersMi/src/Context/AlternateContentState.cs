/*
 * Holds the entity that started an alternate-content block and whether that block is hidden.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    internal class AlternateContentState
    {
        public Entity StartTagEntity { get; set; }
        public bool IsHidden { get; set; }
    }
}
